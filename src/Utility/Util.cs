namespace SOLRITRA.GrpcService.Utility
{
    public static class Util
    {
        /// <summary>Returns its argument (used in query projections to assign a sub-message or null).</summary>
        public static T Assign<T>(T value) => value;
    }
}

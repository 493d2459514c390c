namespace SOLRITRA.Utility
{
    /// <summary>Conversions that the services use on message values.</summary>
    public static class TypeConverter
    {
        /// <summary>Unix time in seconds (a message's int64) to local time, as the code stores DateTime.Now.</summary>
        public static DateTime UnixTimeStampToDateTime(long unixTimeStamp) =>
            DateTime.UnixEpoch.AddSeconds(unixTimeStamp).ToLocalTime();
    }
}

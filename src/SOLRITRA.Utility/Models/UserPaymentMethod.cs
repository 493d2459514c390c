namespace SOLRITRA.Utility.Models
{
    /// <summary>The Stripe customer and selected payment method of a unit.</summary>
    public class UserPaymentMethod
    {
        public Guid UserPaymentMethodId { get; set; }
        public Guid? UnitId { get; set; }
        public string Customer { get; set; }
        public string SelectedKey { get; set; }
    }
}

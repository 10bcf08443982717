/*
 * Search fields for payments: the payer and the payment method.
 */
namespace jalneLin.Filing.CommonLayer.Data.Filter.Taxes
{
    public class Payment
    {
        public string Payer { get; set; }
        public string Method { get; set; }
    }
}

/*
 * Copies a stored payment's soid, payer, method and amount into the API shape. The payment's Date
 * is left out.
 */
namespace jalneLin.Filing.CommonLayer.Data.API.Taxes
{
    public class Payment
    {
        public Payment(Model.Taxes.Payment payment)
        {
            Soid = payment.Soid;
            Payer = payment.Payer;
            Method = payment.Method;
            Amount = payment.Amount;
        }

        public string Soid { get; set; }
        public string Payer { get; set; }
        public string Method { get; set; }
        public decimal Amount { get; set; }
    }
}

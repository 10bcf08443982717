/*
 * Copies a stored check's soid, number, payee and amount into the API shape. The model's Date is
 * not carried over, and a null check throws.
 */
namespace jalneLin.Filing.CommonLayer.Data.API.Taxes
{
    public class Check
    {
        public Check(Model.Taxes.Check check)
        {
            Soid = check.Soid;
            Number = check.Number;
            Payee = check.Payee;
            Amount = check.Amount;
        }

        public string Soid { get; set; }
        public string Number { get; set; }
        public string Payee { get; set; }
        public decimal Amount { get; set; }
    }
}

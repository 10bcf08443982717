/*
 * Spouse details as TaxpayerFull copies them, with the model's MiddleName carried as
 * MiddleInitial.
 */
namespace jalneLin.Filing.CommonLayer.Data.API.Taxes.RabbitTax
{
    public class Spouse
    {
        public string FirstName { get; set; }
        public string MiddleInitial { get; set; }
        public string LastName { get; set; }
        public string SSN { get; set; }
        public bool Blind { get; set; }
    }
}

/*
 * A dependent as the RabbitTax API shows it. TaxpayerFull fills MonthsInHousehold from the model's
 * MonthsAtHome.
 */
namespace jalneLin.Filing.CommonLayer.Data.API.Taxes.RabbitTax
{
    public class Dependent
    {
        public string Soid { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string SSN { get; set; }
        public string Relationship { get; set; }
        public int MonthsInHousehold { get; set; }
    }
}

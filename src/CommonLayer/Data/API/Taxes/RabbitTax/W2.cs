/*
 * One W-2 as the RabbitTax API takes it: the employer, wages and federal tax withheld, plus its
 * soid.
 */
namespace jalneLin.Filing.CommonLayer.Data.API.Taxes.RabbitTax
{
    public class W2
    {
        public string Soid { get; set; }
        public string Employer { get; set; }
        public decimal Wages { get; set; }
        public decimal FederalTaxWithheld { get; set; }
    }
}

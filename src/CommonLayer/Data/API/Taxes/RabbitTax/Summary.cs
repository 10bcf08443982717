/*
 * Returned by GetSummary; the example prints its wages, federal tax withheld and dependent count.
 */
namespace jalneLin.Filing.CommonLayer.Data.API.Taxes.RabbitTax
{
    public class Summary
    {
        public string FilingStatus { get; set; }
        public int Dependents { get; set; }
        public decimal Wages { get; set; }
        public decimal FederalTaxWithheld { get; set; }
    }
}

/*
 * One person on a return, used by Individual for both taxpayer and spouse. TaxpayerFull copies
 * FilingStatus, PECFContributor and DigitalAssetReceived only for the taxpayer.
 */
namespace jalneLin.Filing.CommonLayer.Data.Model.Taxes
{
    public class Person
    {
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string SSN { get; set; }
        public string FilingStatus { get; set; }
        public bool PECFContributor { get; set; }
        public bool DigitalAssetReceived { get; set; }
        public bool Blind { get; set; }
    }
}

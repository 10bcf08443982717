/*
 * Flat view of the taxpayer plus the first address, built by TaxpayerFull. MiddleInitial takes the
 * model's MiddleName, ElectionCampaign takes PECFContributor, and DigitalAssets takes
 * DigitalAssetReceived. The address fields come from Address, not Person.
 */
namespace jalneLin.Filing.CommonLayer.Data.API.Taxes.RabbitTax
{
    public class Taxpayer
    {
        public string FirstName { get; set; }
        public string MiddleInitial { get; set; }
        public string LastName { get; set; }
        public string SSN { get; set; }
        public bool ElectionCampaign { get; set; }
        public string FilingStatus { get; set; }
        public bool DigitalAssets { get; set; }
        public bool Blind { get; set; }
        public string Street { get; set; }
        public string Line2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string ZipCode { get; set; }
    }
}

/*
 * A postal address with two street lines; Individual keeps a list, and TaxpayerFull uses the
 * first.
 */
namespace jalneLin.Filing.CommonLayer.Data.Model.Taxes
{
    public class Address
    {
        public string Street { get; set; }
        public string Line2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string ZipCode { get; set; }
    }
}

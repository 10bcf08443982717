/*
 * A stored preparer with name, PTIN and firm; the API shape drops the firm.
 */
namespace jalneLin.Filing.CommonLayer.Data.Model.Taxes
{
    public class Preparer : DataObject
    {
        public string Name { get; set; }
        public string PTIN { get; set; }
        public string Firm { get; set; }
    }
}

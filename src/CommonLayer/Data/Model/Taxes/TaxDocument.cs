/*
 * A document record in an individual's list, with its name, year, owner and free-text comments.
 */
namespace jalneLin.Filing.CommonLayer.Data.Model.Taxes
{
    public class TaxDocument : DataObject
    {
        public string DocumentName { get; set; }
        public int Year { get; set; }
        public string Owner { get; set; }
        public string Comments { get; set; }
    }
}

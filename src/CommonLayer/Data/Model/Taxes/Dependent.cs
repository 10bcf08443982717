/*
 * A dependent in an individual's list; as a DataObject, each one gets its own soid.
 */
namespace jalneLin.Filing.CommonLayer.Data.Model.Taxes
{
    public class Dependent : DataObject
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string SSN { get; set; }
        public string Relationship { get; set; }
        public int MonthsAtHome { get; set; }
    }
}

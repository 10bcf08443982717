/*
 * A stored key and value pair that belongs to the named list.
 */
namespace jalneLin.Filing.CommonLayer.Data.Model.Taxes
{
    public class ListData : DataObject
    {
        public string ListName { get; set; }
        public string Key { get; set; }
        public string Value { get; set; }
    }
}

/*
 * Search fields for list entries: the list name and the key.
 */
namespace jalneLin.Filing.CommonLayer.Data.Filter.Taxes
{
    public class ListData
    {
        public string ListName { get; set; }
        public string Key { get; set; }
    }
}

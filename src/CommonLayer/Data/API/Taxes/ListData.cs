/*
 * Copies a stored list entry's soid, list name, key and value one to one into the API shape.
 * Nothing is left out or changed.
 */
namespace jalneLin.Filing.CommonLayer.Data.API.Taxes
{
    public class ListData
    {
        public ListData(Model.Taxes.ListData listData)
        {
            Soid = listData.Soid;
            ListName = listData.ListName;
            Key = listData.Key;
            Value = listData.Value;
        }

        public string Soid { get; set; }
        public string ListName { get; set; }
        public string Key { get; set; }
        public string Value { get; set; }
    }
}

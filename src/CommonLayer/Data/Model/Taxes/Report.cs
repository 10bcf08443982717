/*
 * A stored report whose Content body is kept out of the API shape.
 */
namespace jalneLin.Filing.CommonLayer.Data.Model.Taxes
{
    public class Report : DataObject
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string Content { get; set; }
    }
}

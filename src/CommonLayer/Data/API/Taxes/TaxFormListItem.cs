/*
 * The list view of a tax form keeps its description, whereas TaxForm keeps the state and realm
 * instead.
 */
namespace jalneLin.Filing.CommonLayer.Data.API.Taxes
{
    public class TaxFormListItem
    {
        public TaxFormListItem(Model.Taxes.TaxForm taxForm)
        {
            Soid = taxForm.Soid;
            Name = taxForm.Name;
            Description = taxForm.Description;
        }

        public string Soid { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }
}

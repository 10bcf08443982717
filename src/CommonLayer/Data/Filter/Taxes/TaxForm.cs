/*
 * Search fields for tax forms: the name, state and realm.
 */
namespace jalneLin.Filing.CommonLayer.Data.Filter.Taxes
{
    public class TaxForm
    {
        public string Name { get; set; }
        public string State { get; set; }
        public string Realm { get; set; }
    }
}

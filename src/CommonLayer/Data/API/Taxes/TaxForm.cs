/*
 * Copies a stored tax form's soid, name, state and realm. The description, sequence and ticket
 * list are left out of this shape.
 */
namespace jalneLin.Filing.CommonLayer.Data.API.Taxes
{
    public class TaxForm
    {
        public TaxForm(Model.Taxes.TaxForm taxForm)
        {
            Soid = taxForm.Soid;
            Name = taxForm.Name;
            State = taxForm.State;
            Realm = taxForm.Realm;
        }

        public string Soid { get; set; }
        public string Name { get; set; }
        public string State { get; set; }
        public string Realm { get; set; }
    }
}

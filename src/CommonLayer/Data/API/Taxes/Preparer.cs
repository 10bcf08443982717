/*
 * Copies a stored preparer's soid, name and PTIN into the API shape, and the Firm is not carried
 * over.
 */
namespace jalneLin.Filing.CommonLayer.Data.API.Taxes
{
    public class Preparer
    {
        public Preparer(Model.Taxes.Preparer preparer)
        {
            Soid = preparer.Soid;
            Name = preparer.Name;
            PTIN = preparer.PTIN;
        }

        public string Soid { get; set; }
        public string Name { get; set; }
        public string PTIN { get; set; }
    }
}

/*
 * Check search fields; the example program sets only Payee.
 */
namespace jalneLin.Filing.CommonLayer.Data.Filter.Taxes
{
    public class Check
    {
        public string Number { get; set; }
        public string Payee { get; set; }
    }
}

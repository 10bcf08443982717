/*
 * Search fields for preparers: the preparer's name and the PTIN.
 */
namespace jalneLin.Filing.CommonLayer.Data.Filter.Taxes
{
    public class Preparer
    {
        public string Name { get; set; }
        public string PTIN { get; set; }
    }
}

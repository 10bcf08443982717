/*
 * Search field for reports: only the report name can be given.
 */
namespace jalneLin.Filing.CommonLayer.Data.Filter.Taxes
{
    public class Report
    {
        public string Name { get; set; }
    }
}

/*
 * Copies a stored report's soid, name and description, and the Content body stays out of the API
 * shape.
 */
namespace jalneLin.Filing.CommonLayer.Data.API.Taxes
{
    public class Report
    {
        public Report(Model.Taxes.Report report)
        {
            Soid = report.Soid;
            Name = report.Name;
            Description = report.Description;
        }

        public string Soid { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }
}

/*
 * Passes report list, paging, get, save and delete calls through to the inherited service methods
 * under report names, and adds a name search.
 */
using System.Collections.Generic;
using System.Linq;
using jalneLin.Filing.CommonLayer.Data.Model.Taxes;

namespace jalneLin.Filing.ServiceLayer.Taxes
{
    public class ReportManager : ServiceManager<Report>
    {
        public IEnumerable<Report> GetReportList()
        {
            return GetList();
        }

        public IEnumerable<Report> GetReportList(int pageSize, int pageNumber)
        {
            return GetList(pageSize, pageNumber);
        }

        public Report GetReport(string soid)
        {
            return Get(soid);
        }

        public string SaveReport(Report report)
        {
            return Save(report);
        }

        public void DeleteReport(string soid)
        {
            Delete(soid);
        }

        public IEnumerable<CommonLayer.Data.API.Taxes.Report> Search(CommonLayer.Data.Filter.Taxes.Report filter)
        {
            // Only the name is tested, so the filter "monthly" alone selects the report named
            // "Monthly returns" from everything GetList yields.
            return GetList().Where(r => Matches(r.Name, filter.Name)).Select(r => new CommonLayer.Data.API.Taxes.Report(r));
        }
    }
}

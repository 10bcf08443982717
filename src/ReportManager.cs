/*
 * Passes report requests to a new service-layer ReportManager on each call, and adds only two
 * rules of its own. A page size of zero returns the full unpaged list, and Update writes an access
 * log entry before applying the change.
 */
using jalneLin.Filing.CommonLayer.Data.API.Taxes;
using jalneLin.Filing.CommonLayer.Data.Filter.Taxes;
using jalneLin.Filing.CommonLayer.Data.Model.Taxes;
using jalneLin.Filing.CommonLayer.Core.Serialization;
using jalneLin.Filing.CommonLayer.Core.Utility;
using jalneLin.Filing.ServiceLayer.Taxes;
using System.Collections.Generic;
using System.Linq;

namespace jalneLin.Filing.BusinessLayer.Taxes
{
    public class ReportManager
    {
        /// <summary>
        /// This reads from the service layer on every call and caches nothing.
        /// </summary>
        public IEnumerable<CommonLayer.Data.Model.Taxes.Report> GetReportList()
        {
            return new ServiceLayer.Taxes.ReportManager().GetReportList();
        }
        public long GetDocumentCount()
        {
            return new ServiceLayer.Taxes.ReportManager().GetDocumentCount();
        }
        public List<CommonLayer.Data.Model.Taxes.Report> GetReportList(int pageSize, int pageNumber)
        {
            // A page size of zero means no paging: every report is returned and pageNumber is
            // ignored, so (0, 5) gives the full list.
            if (pageSize == 0) return GetReportList().ToList();
            return new ServiceLayer.Taxes.ReportManager().GetReportList(pageSize, pageNumber).ToList();
        }
        public IEnumerable<jalneLin.Filing.CommonLayer.Data.API.Taxes.Report> Search(CommonLayer.Data.Filter.Taxes.Report filter)
        {
            return new ServiceLayer.Taxes.ReportManager().Search(filter);
        }
        public CommonLayer.Data.Model.Taxes.Report GetReport(string soid)
        {
            return new ServiceLayer.Taxes.ReportManager().GetReport(soid);
        }
        public string SaveReport(CommonLayer.Data.Model.Taxes.Report report)
        {
            return new ServiceLayer.Taxes.ReportManager().SaveReport(report);
        }

        public void DeleteReport(string soid)
        {
            new ServiceLayer.Taxes.ReportManager().DeleteReport(soid);
        }

        public UpdateResult Update(string userName, string userSoid, string ip, string soid, string fieldName, string data)
        {
            ServiceLayer.Taxes.ReportManager manager = new ServiceLayer.Taxes.ReportManager();
            // The log entry is written before the service Update runs, so it is recorded whatever
            // the update then returns or throws. "Report" tags the entity type in the log.
            Log.Access.Record(userName, userSoid, ip, "Report", soid, fieldName, data);
            return manager.Update(userName, userSoid, soid, fieldName, data);
        }
        public void SerializeCollection()
        {
            new ServiceLayer.Taxes.ReportManager().SerializeCollection();
        }
        public void DeserializeCollection()
        {
            new ServiceLayer.Taxes.ReportManager().DeserializeCollection();
        }
        public void Clear()
        {
            new ServiceLayer.Taxes.ReportManager().Clear();
        }
    }
}

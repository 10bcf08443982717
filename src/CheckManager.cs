/*
 * Exposes check records to callers by forwarding each request to the service-layer CheckManager,
 * and creates a fresh service instance on every call, so this class holds no state of its own.
 * Reads, paging, search, save, delete, serialize, deserialize and clear pass straight through.
 * Update is the one method that adds work: it writes an access-log entry before it delegates. The
 * service type shares this class's simple name, so it is always written with a namespace
 * qualifier; otherwise it would resolve to this class.
 */
using System.Collections.Generic;
using System.Linq;
using jalneLin.Filing.CommonLayer.Data.Model.Taxes;
using jalneLin.Filing.CommonLayer.Data;
using jalneLin.Filing.ServiceLayer.Taxes;
using jalneLin.Filing.CommonLayer.Core.Serialization;
using jalneLin.Filing.CommonLayer.Core.Utility;

namespace jalneLin.Filing.BusinessLayer.Taxes
{
    public class CheckManager
    {
        public IEnumerable<Check> GetCheckList()
        {
            return new jalneLin.Filing.ServiceLayer.Taxes.CheckManager().GetCheckList();
        }
        
        public long GetDocumentCount()
        {
            return new ServiceLayer.Taxes.CheckManager().GetDocumentCount();
        }
        
        /// <summary>
        /// A pageSize of zero means no paging: the full list is fetched and copied into a List, and
        /// pageNumber is ignored. Any other value, including a negative one, is handed to the
        /// service unchanged.
        /// </summary>
        public List<Check> GetCheckList(int pageSize, int pageNumber)
        {
            if (pageSize == 0)
            {
                return GetCheckList().ToList();
            }
            else
            {
                
                return new ServiceLayer.Taxes.CheckManager().GetCheckList(pageSize, pageNumber).ToList();
            }
        }
        public IEnumerable<CommonLayer.Data.API.Taxes.Check> Search(CommonLayer.Data.Filter.Taxes.Check filter)
        {
            return new jalneLin.Filing.ServiceLayer.Taxes.CheckManager().Search(filter);
        }
        
        public Check GetCheck(string soid)
        {
            return new jalneLin.Filing.ServiceLayer.Taxes.CheckManager().GetCheck(soid);
        }
        
        public string SaveCheck(Check check)
        {
            return new jalneLin.Filing.ServiceLayer.Taxes.CheckManager().SaveCheck(check);
        }
        
        public void DeleteCheck(string soid)
        {
            new jalneLin.Filing.ServiceLayer.Taxes.CheckManager().DeleteCheck(soid);
        }
        /// <summary>
        /// The log entry, which includes the caller's ip, is written before the service update
        /// runs, so it exists even when the update then fails. The ip goes only to the log and is
        /// not passed to the service.
        /// </summary>
        public UpdateResult Update(string userName, string userSoid, string ip, string soid, string fieldName, string data)
        {
            jalneLin.Filing.ServiceLayer.Taxes.CheckManager svc = new ServiceLayer.Taxes.CheckManager();
            // Capture the update details in the audit log
            Log.Access.Record(userName, userSoid, ip, "Check", soid, fieldName, data);
            return svc.Update(userName, userSoid, soid, fieldName, data);
        }
        
        public void SerializeCollection()
        {
            new jalneLin.Filing.ServiceLayer.Taxes.CheckManager().SerializeCollection();
        }
        
        public void DeserializeCollection()
        {
            new jalneLin.Filing.ServiceLayer.Taxes.CheckManager().DeserializeCollection();

        }
        
        public void Clear()
        {
            new jalneLin.Filing.ServiceLayer.Taxes.CheckManager().Clear();
        }
      
    }
}

/*
 * Serves preparer records by forwarding each call to the service-layer PreparerManager. It
 * constructs that service anew for every request, so this class shares no state between calls.
 * List, count, paging, search, get, save, delete and the collection serialize, deserialize and
 * clear operations are direct pass-throughs. Update adds an access-log record before delegating.
 * Service types are namespace-qualified because the bare name PreparerManager resolves to this
 * class.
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
    public class PreparerManager
    {
        public IEnumerable<Preparer> GetPreparerList()
        {
            return new jalneLin.Filing.ServiceLayer.Taxes.PreparerManager().GetPreparerList();
        }
        
        public long GetDocumentCount()
        {
            return new ServiceLayer.Taxes.PreparerManager().GetDocumentCount();
        }
        
        /// <summary>
        /// When pageSize is 0, all preparers come back as one List regardless of pageNumber. Any
        /// nonzero size, negative ones included, is sent to the service as is.
        /// </summary>
        public List<Preparer> GetPreparerList(int pageSize, int pageNumber)
        {
            if (pageSize == 0)
            {
                return GetPreparerList().ToList();
            }
            else
            {
                
                return new ServiceLayer.Taxes.PreparerManager().GetPreparerList(pageSize, pageNumber).ToList();
            }
        }
        public IEnumerable<CommonLayer.Data.API.Taxes.Preparer> Search(CommonLayer.Data.Filter.Taxes.Preparer filter)
        {
            return new jalneLin.Filing.ServiceLayer.Taxes.PreparerManager().Search(filter);
        }
        
        public Preparer GetPreparer(string soid)
        {
            return new jalneLin.Filing.ServiceLayer.Taxes.PreparerManager().GetPreparer(soid);
        }
        
        public string SavePreparer(Preparer preparer)
        {
            return new jalneLin.Filing.ServiceLayer.Taxes.PreparerManager().SavePreparer(preparer);
        }
        
        public void DeletePreparer(string soid)
        {
            new jalneLin.Filing.ServiceLayer.Taxes.PreparerManager().DeletePreparer(soid);
        }
        /// <summary>
        /// The log record is made before the service update, so it is kept even if that update
        /// throws. The ip is part of the log record and is omitted from the service call.
        /// </summary>
        public UpdateResult Update(string userName, string userSoid, string ip, string soid, string fieldName, string data)
        {
            jalneLin.Filing.ServiceLayer.Taxes.PreparerManager svc = new ServiceLayer.Taxes.PreparerManager();
            // Capture the update details in the audit log
            Log.Access.Record(userName, userSoid, ip, "Preparer", soid, fieldName, data);
            return svc.Update(userName, userSoid, soid, fieldName, data);
        }
        
        public void SerializeCollection()
        {
            new jalneLin.Filing.ServiceLayer.Taxes.PreparerManager().SerializeCollection();
        }
        
        public void DeserializeCollection()
        {
            new jalneLin.Filing.ServiceLayer.Taxes.PreparerManager().DeserializeCollection();

        }
        
        public void Clear()
        {
            new jalneLin.Filing.ServiceLayer.Taxes.PreparerManager().Clear();
        }
      
    }
}

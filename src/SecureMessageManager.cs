/*
 * A thin front for secure messages that opens a fresh service-layer SecureMessageManager for each
 * call and returns its results. It changes the service behavior in only two places. Paged listing
 * with a page size of zero returns every message, and Update records who changed which field, from
 * which ip and with what data, before passing the change on.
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
    public class SecureMessageManager
    {
        /// <summary>
        /// The full list is fetched from the service each time; nothing is held between calls.
        /// </summary>
        public IEnumerable<CommonLayer.Data.Model.Taxes.SecureMessage> GetSecureMessageList()
        {
            return new ServiceLayer.Taxes.SecureMessageManager().GetSecureMessageList();
        }
        public long GetDocumentCount()
        {
            return new ServiceLayer.Taxes.SecureMessageManager().GetDocumentCount();
        }
        public List<CommonLayer.Data.Model.Taxes.SecureMessage> GetSecureMessageList(int pageSize, int pageNumber)
        {
            // Zero is the "no paging" signal. For example, (0, 3) returns all messages, not the
            // third page, and pageNumber is unused.
            if (pageSize == 0) return GetSecureMessageList().ToList();
            return new ServiceLayer.Taxes.SecureMessageManager().GetSecureMessageList(pageSize, pageNumber).ToList();
        }
        public IEnumerable<jalneLin.Filing.CommonLayer.Data.API.Taxes.SecureMessage> Search(CommonLayer.Data.Filter.Taxes.SecureMessage filter)
        {
            return new ServiceLayer.Taxes.SecureMessageManager().Search(filter);
        }
        public CommonLayer.Data.Model.Taxes.SecureMessage GetSecureMessage(string soid)
        {
            return new ServiceLayer.Taxes.SecureMessageManager().GetSecureMessage(soid);
        }
        public string SaveSecureMessage(CommonLayer.Data.Model.Taxes.SecureMessage secureMessage)
        {
            return new ServiceLayer.Taxes.SecureMessageManager().SaveSecureMessage(secureMessage);
        }

        public void DeleteSecureMessage(string soid)
        {
            new ServiceLayer.Taxes.SecureMessageManager().DeleteSecureMessage(soid);
        }

        public UpdateResult Update(string userName, string userSoid, string ip, string soid, string fieldName, string data)
        {
            ServiceLayer.Taxes.SecureMessageManager manager = new ServiceLayer.Taxes.SecureMessageManager();
            // Logging comes first, so the access record exists even when the service update fails
            // or rejects the field. The entity tag "SecureMessage" identifies the collection in
            // the log.
            Log.Access.Record(userName, userSoid, ip, "SecureMessage", soid, fieldName, data);
            return manager.Update(userName, userSoid, soid, fieldName, data);
        }
        public void SerializeCollection()
        {
            new ServiceLayer.Taxes.SecureMessageManager().SerializeCollection();
        }
        public void DeserializeCollection()
        {
            new ServiceLayer.Taxes.SecureMessageManager().DeserializeCollection();
        }
        public void Clear()
        {
            new ServiceLayer.Taxes.SecureMessageManager().Clear();
        }
    }
}

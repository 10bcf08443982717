/*
 * Stores and fetches secure messages by soid through the inherited service calls, using
 * message-named wrappers, and searches by sender, recipient and subject.
 */
using System.Collections.Generic;
using System.Linq;
using jalneLin.Filing.CommonLayer.Data.Model.Taxes;

namespace jalneLin.Filing.ServiceLayer.Taxes
{
    public class SecureMessageManager : ServiceManager<SecureMessage>
    {
        public IEnumerable<SecureMessage> GetSecureMessageList()
        {
            return GetList();
        }

        public IEnumerable<SecureMessage> GetSecureMessageList(int pageSize, int pageNumber)
        {
            return GetList(pageSize, pageNumber);
        }

        public SecureMessage GetSecureMessage(string soid)
        {
            return Get(soid);
        }

        public string SaveSecureMessage(SecureMessage secureMessage)
        {
            return Save(secureMessage);
        }

        public void DeleteSecureMessage(string soid)
        {
            Delete(soid);
        }

        public IEnumerable<CommonLayer.Data.API.Taxes.SecureMessage> Search(CommonLayer.Data.Filter.Taxes.SecureMessage filter)
        {
            // All three criteria must pass, and an unset one does not block a match. In the tests
            // a recipient of "eva" and a subject of "w-2" find only the reply, whose subject
            // contains "W-2".
            return GetList().Where(r => Matches(r.From, filter.From) && Matches(r.To, filter.To) && Matches(r.Subject, filter.Subject)).Select(r => new CommonLayer.Data.API.Taxes.SecureMessage(r));
        }
    }
}

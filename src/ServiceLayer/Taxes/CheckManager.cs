/*
 * Exposes check records through check-named wrappers that pass straight to the inherited list,
 * paged list, get, save and delete calls, and adds a search over check number and payee.
 */
using System.Collections.Generic;
using System.Linq;
using jalneLin.Filing.CommonLayer.Data.Model.Taxes;

namespace jalneLin.Filing.ServiceLayer.Taxes
{
    public class CheckManager : ServiceManager<Check>
    {
        public IEnumerable<Check> GetCheckList()
        {
            return GetList();
        }

        public IEnumerable<Check> GetCheckList(int pageSize, int pageNumber)
        {
            return GetList(pageSize, pageNumber);
        }

        public Check GetCheck(string soid)
        {
            return Get(soid);
        }

        public string SaveCheck(Check check)
        {
            return Save(check);
        }

        public void DeleteCheck(string soid)
        {
            Delete(soid);
        }

        public IEnumerable<CommonLayer.Data.API.Taxes.Check> Search(CommonLayer.Data.Filter.Taxes.Check filter)
        {
            // Both criteria must pass. The tests show the lowercase fragment "acme" matching a
            // payee that begins with a capital.
            return GetList().Where(r => Matches(r.Number, filter.Number) && Matches(r.Payee, filter.Payee)).Select(r => new CommonLayer.Data.API.Taxes.Check(r));
        }
    }
}

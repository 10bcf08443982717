/*
 * Provides preparer-named pass-through methods over the inherited list, paging, get, save and
 * delete calls, and a search over preparer name and PTIN.
 */
using System.Collections.Generic;
using System.Linq;
using jalneLin.Filing.CommonLayer.Data.Model.Taxes;

namespace jalneLin.Filing.ServiceLayer.Taxes
{
    public class PreparerManager : ServiceManager<Preparer>
    {
        public IEnumerable<Preparer> GetPreparerList()
        {
            return GetList();
        }

        public IEnumerable<Preparer> GetPreparerList(int pageSize, int pageNumber)
        {
            return GetList(pageSize, pageNumber);
        }

        public Preparer GetPreparer(string soid)
        {
            return Get(soid);
        }

        public string SavePreparer(Preparer preparer)
        {
            return Save(preparer);
        }

        public void DeletePreparer(string soid)
        {
            Delete(soid);
        }

        public IEnumerable<CommonLayer.Data.API.Taxes.Preparer> Search(CommonLayer.Data.Filter.Taxes.Preparer filter)
        {
            // A fragment inside a value is enough to match: the tests find the preparer whose PTIN
            // is "P07654321" with a filter of just "7654" and no name.
            return GetList().Where(r => Matches(r.Name, filter.Name) && Matches(r.PTIN, filter.PTIN)).Select(r => new CommonLayer.Data.API.Taxes.Preparer(r));
        }
    }
}

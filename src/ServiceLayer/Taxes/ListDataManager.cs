/*
 * Gives lookup-list entries named wrappers around the inherited list, paging, get, save and delete
 * calls, plus a search that needs both the list name and the key to match.
 */
using System.Collections.Generic;
using System.Linq;
using jalneLin.Filing.CommonLayer.Data.Model.Taxes;

namespace jalneLin.Filing.ServiceLayer.Taxes
{
    public class ListDataManager : ServiceManager<ListData>
    {
        public IEnumerable<ListData> GetListDataList()
        {
            return GetList();
        }

        public IEnumerable<ListData> GetListDataList(int pageSize, int pageNumber)
        {
            return GetList(pageSize, pageNumber);
        }

        public ListData GetListData(string soid)
        {
            return Get(soid);
        }

        public string SaveListData(ListData listData)
        {
            return Save(listData);
        }

        public void DeleteListData(string soid)
        {
            Delete(soid);
        }

        public IEnumerable<CommonLayer.Data.API.Taxes.ListData> Search(CommonLayer.Data.Filter.Taxes.ListData filter)
        {
            // Every record from GetList is filtered in memory. The tests show "states" and "ny"
            // selecting the entry saved as "States" and "NY", so case does not matter.
            return GetList().Where(r => Matches(r.ListName, filter.ListName) && Matches(r.Key, filter.Key)).Select(r => new CommonLayer.Data.API.Taxes.ListData(r));
        }
    }
}

/*
 * Exposes tax-form definitions through named pass-throughs to the inherited storage calls, and
 * adds a search that combines form name, state and realm.
 */
using System.Collections.Generic;
using System.Linq;
using jalneLin.Filing.CommonLayer.Data.Model.Taxes;

namespace jalneLin.Filing.ServiceLayer.Taxes
{
    public class TaxFormManager : ServiceManager<TaxForm>
    {
        public IEnumerable<TaxForm> GetTaxFormList()
        {
            return GetList();
        }

        public IEnumerable<TaxForm> GetTaxFormList(int pageSize, int pageNumber)
        {
            return GetList(pageSize, pageNumber);
        }

        public TaxForm GetTaxForm(string soid)
        {
            return Get(soid);
        }

        public string SaveTaxForm(TaxForm taxForm)
        {
            return Save(taxForm);
        }

        public void DeleteTaxForm(string soid)
        {
            Delete(soid);
        }

        public IEnumerable<CommonLayer.Data.API.Taxes.TaxForm> Search(CommonLayer.Data.Filter.Taxes.TaxForm filter)
        {
            // The three Matches results are joined with AND. The tests pick the form saved with
            // state "PR" by filtering on "pr" and realm "Personal", with no name given; the realm
            // alone does not decide, since the other form shares it.
            return GetList().Where(r => Matches(r.Name, filter.Name) && Matches(r.State, filter.State) && Matches(r.Realm, filter.Realm)).Select(r => new CommonLayer.Data.API.Taxes.TaxForm(r));
        }
    }
}

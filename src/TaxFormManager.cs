/*
 * Fronts the service-layer TaxFormManager for tax form records and adds lookups built on the full
 * form list. The state, realm and form-list helpers each reload the whole list and filter it in
 * memory. The remaining methods pass straight to the service, with a page size of zero returning
 * everything and Update logging access before the change.
 */
using jalneLin.Filing.CommonLayer.Data.API.Taxes;
using jalneLin.Filing.CommonLayer.Data.Filter.Taxes;
using jalneLin.Filing.CommonLayer.Data.Model.Taxes;
using jalneLin.Filing.CommonLayer.Core.Serialization;
using jalneLin.Filing.CommonLayer.Core.Utility;
using jalneLin.Filing.ServiceLayer.Taxes;
using System.Collections.Generic;
using System.Linq;
using jalneLin.Filing.ServiceLayer.Importers;

namespace jalneLin.Filing.BusinessLayer.Taxes
{
    public class TaxFormManager
    {
        #region Reference Data 
        public void ImportData(string name) 
        {
            // Clearing before the Excel workbook named by name is read through ExcelTaxForms means
            // an import replaces every stored form rather than merging with them.
            new ServiceLayer.Taxes.TaxFormManager().Clear();
            new ExcelTaxForms(name).ReadDocument();
        }
        public List<string> GetTaxFormStateList()
        {
            List<string> result = new List<string>();
            // "Federal" always comes first, and the other states follow in sorted order. The
            // Contains check keeps Federal from appearing twice when forms also list it as a
            // state; for example, forms in NY, Federal and CA give Federal, CA, NY.
            result.Add("Federal");
            foreach (var state in GetTaxFormList().Select(t => t.State).Distinct().OrderBy(t => t))
            {
                if (!result.Contains(state))
                {
                    result.Add(state);
                }
            }
            return result;
        }
        public List<string> GetTaxFormRealmList(string state)
        {
            List<string> result = new List<string>();
            // This follows the same pattern with "Personal" fixed first. Only forms whose State
            // equals the given state contribute realms.
            result.Add("Personal");
            foreach (var realm in GetTaxFormList().Where(t => t.State == state).Select(t => t.Realm).Distinct().OrderBy(t => t))
            {
                if (!result.Contains(realm))
                {
                    result.Add(realm);
                }
            }
            return result;
        }
        public IEnumerable<TaxFormListItem> GetTaxFormList(string state, string realm)
        {
            // Forms are ordered by Sequence and wrapped lazily, so the list is fetched only when
            // the result is enumerated, and again on each enumeration.
            foreach (CommonLayer.Data.Model.Taxes.TaxForm taxForm in GetTaxFormList().Where(t => t.State == state && t.Realm == realm).OrderBy(t => t.Sequence))
            {
                yield return new TaxFormListItem(taxForm);
            }
        }
        public IEnumerable<TaxFormListItem> GetTaxFormForTicketList(string ticket)
        {
            // Forms with an empty Tickets collection are skipped before HasTicket is called on
            // them.
            foreach (CommonLayer.Data.Model.Taxes.TaxForm taxForm in GetTaxFormList().Where(t => t.Tickets.Any() && t.HasTicket(ticket)).OrderBy(t => t.Sequence))
            {
                yield return new TaxFormListItem(taxForm);
            }
        }
        #endregion
        public IEnumerable<CommonLayer.Data.Model.Taxes.TaxForm> GetTaxFormList()
        {
            return new ServiceLayer.Taxes.TaxFormManager().GetTaxFormList();
        }
        public long GetDocumentCount()
        {
            return new ServiceLayer.Taxes.TaxFormManager().GetDocumentCount();
        }
        public List<CommonLayer.Data.Model.Taxes.TaxForm> GetTaxFormList(int pageSize, int pageNumber)
        {
            // A page size of zero returns every form and ignores pageNumber.
            if (pageSize == 0) return GetTaxFormList().ToList();
            return new ServiceLayer.Taxes.TaxFormManager().GetTaxFormList(pageSize, pageNumber).ToList();
        }
        public IEnumerable<jalneLin.Filing.CommonLayer.Data.API.Taxes.TaxForm> Search(CommonLayer.Data.Filter.Taxes.TaxForm filter)
        {
            return new ServiceLayer.Taxes.TaxFormManager().Search(filter);
        }
        public CommonLayer.Data.Model.Taxes.TaxForm GetTaxForm(string soid)
        {
            return new ServiceLayer.Taxes.TaxFormManager().GetTaxForm(soid);
        }
        public string SaveTaxForm(CommonLayer.Data.Model.Taxes.TaxForm taxForm)
        {
            return new ServiceLayer.Taxes.TaxFormManager().SaveTaxForm(taxForm);
        }

        public void DeleteTaxForm(string soid)
        {
            new ServiceLayer.Taxes.TaxFormManager().DeleteTaxForm(soid);
        }

        public UpdateResult Update(string userName, string userSoid, string ip, string soid, string fieldName, string data)
        {
            ServiceLayer.Taxes.TaxFormManager manager = new ServiceLayer.Taxes.TaxFormManager();
            // The access record tagged "TaxForm" is written before the service applies the update.
            Log.Access.Record(userName, userSoid, ip, "TaxForm", soid, fieldName, data);
            return manager.Update(userName, userSoid, soid, fieldName, data);
        }
        public void SerializeCollection()
        {
            new ServiceLayer.Taxes.TaxFormManager().SerializeCollection();
        }
        public void DeserializeCollection()
        {
            new ServiceLayer.Taxes.TaxFormManager().DeserializeCollection();
        }
        public void Clear()
        {
            new ServiceLayer.Taxes.TaxFormManager().Clear();
        }
    }
}

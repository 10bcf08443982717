/*
 * Wraps the inherited storage calls for individual returns under individual-specific names. It
 * adds a search by the taxpayer's last name and SSN, which reads both from each stored record's
 * Taxpayer.
 */
using System.Collections.Generic;
using System.Linq;
using jalneLin.Filing.CommonLayer.Data.Model.Taxes;

namespace jalneLin.Filing.ServiceLayer.Taxes
{
    public class IndividualManager : ServiceManager<Individual>
    {
        public IEnumerable<Individual> GetIndividualList()
        {
            return GetList();
        }

        public IEnumerable<Individual> GetIndividualList(int pageSize, int pageNumber)
        {
            return GetList(pageSize, pageNumber);
        }

        public Individual GetIndividual(string soid)
        {
            return Get(soid);
        }

        public string SaveIndividual(Individual individual)
        {
            return Save(individual);
        }

        public void DeleteIndividual(string soid)
        {
            Delete(soid);
        }

        public IEnumerable<CommonLayer.Data.API.Taxes.Individual> Search(CommonLayer.Data.Filter.Taxes.Individual filter)
        {
            // Matching works on fragments: the tests find a record with "rive" for the last name
            // and "22-3333" for the SSN. The returned API record carries the taxpayer's first
            // name.
            return GetList().Where(r => Matches(r.Taxpayer.LastName, filter.LastName) && Matches(r.Taxpayer.SSN, filter.SSN)).Select(r => new CommonLayer.Data.API.Taxes.Individual(r));
        }
    }
}

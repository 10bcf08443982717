/*
 * Exposes individual records by forwarding every request to the service-layer IndividualManager. A
 * new service instance is built per call, so nothing is cached or shared between calls made
 * through this class. Listing, paging, search, single-record get, save, delete and the collection
 * serialize, deserialize and clear calls pass through unchanged. Update also records an access-log
 * entry before delegating. Service-layer names carry a namespace prefix because the bare name
 * IndividualManager would bind to this class.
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
    public class IndividualManager
    {
        public IEnumerable<Individual> GetIndividualList()
        {
            return new jalneLin.Filing.ServiceLayer.Taxes.IndividualManager().GetIndividualList();
        }
        
        public long GetDocumentCount()
        {
            return new ServiceLayer.Taxes.IndividualManager().GetDocumentCount();
        }
        
        /// <summary>
        /// Zero is the no-paging case: every individual is returned as a List and pageNumber has no
        /// effect. Nonzero sizes, negative ones included, go to the service exactly as given.
        /// </summary>
        public List<Individual> GetIndividualList(int pageSize, int pageNumber)
        {
            if (pageSize == 0)
            {
                return GetIndividualList().ToList();
            }
            else
            {
                
                return new ServiceLayer.Taxes.IndividualManager().GetIndividualList(pageSize, pageNumber).ToList();
            }
        }
        public IEnumerable<CommonLayer.Data.API.Taxes.Individual> Search(CommonLayer.Data.Filter.Taxes.Individual filter)
        {
            return new jalneLin.Filing.ServiceLayer.Taxes.IndividualManager().Search(filter);
        }
        
        public Individual GetIndividual(string soid)
        {
            return new jalneLin.Filing.ServiceLayer.Taxes.IndividualManager().GetIndividual(soid);
        }
        
        public string SaveIndividual(Individual individual)
        {
            return new jalneLin.Filing.ServiceLayer.Taxes.IndividualManager().SaveIndividual(individual);
        }
        
        public void DeleteIndividual(string soid)
        {
            new jalneLin.Filing.ServiceLayer.Taxes.IndividualManager().DeleteIndividual(soid);
        }
        /// <summary>
        /// Logging happens first, so an update that throws inside the service still leaves its
        /// attempt in the log. The ip argument is recorded there but is not part of the service
        /// call.
        /// </summary>
        public UpdateResult Update(string userName, string userSoid, string ip, string soid, string fieldName, string data)
        {
            jalneLin.Filing.ServiceLayer.Taxes.IndividualManager svc = new ServiceLayer.Taxes.IndividualManager();
            // Capture the update details in the audit log
            Log.Access.Record(userName, userSoid, ip, "Individual", soid, fieldName, data);
            return svc.Update(userName, userSoid, soid, fieldName, data);
        }
        
        public void SerializeCollection()
        {
            new jalneLin.Filing.ServiceLayer.Taxes.IndividualManager().SerializeCollection();
        }
        
        public void DeserializeCollection()
        {
            new jalneLin.Filing.ServiceLayer.Taxes.IndividualManager().DeserializeCollection();

        }
        
        public void Clear()
        {
            new jalneLin.Filing.ServiceLayer.Taxes.IndividualManager().Clear();
        }
      
    }
}

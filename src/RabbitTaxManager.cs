/*
 * Maps the RabbitTax API shapes onto one stored Individual record and back. Each method that
 * changes data loads the Individual by taxpayer id through a new IndividualManager, edits its
 * taxpayer, spouse, address, dependent or document lists in memory, then saves the whole
 * Individual again, so nothing is stored until that SaveIndividual call. W2 forms and free-text
 * documents share TaxDocumentList and are told apart by DocumentName, "W2" or "Document"; a W2 is
 * kept as JSON in Comments. Registration saves the Individual first because the soid it returns
 * becomes the User's Soid, which Login returns on a match.
 */
using jalneLin.Filing.CommonLayer.Data.API.Taxes.RabbitTax;
using jalneLin.Filing.CommonLayer.Core.Extensions;
using jalneLin.Filing.CommonLayer.Data.Model.Taxes;
using jalneLin.Filing.ServiceLayer.Admin;
using jalneLin.Filing.ServiceLayer.Taxes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
namespace jalneLin.Filing.BusinessLayer.Taxes
{
    public class RabbitTaxManager
    {
        #region Registration
        /// <summary>
        /// Only the full name is kept, and it goes into LastName; no first name is set. The
        /// Individual has to be saved before the User so that its returned soid can link the two
        /// records.
        /// </summary>
        public void Register(Registration data)
        {
            IndividualManager manager = new IndividualManager();

            Individual individual = new Individual();
            individual.Taxpayer.LastName = data.FullName;
            individual.EmailAddressList.Add(new EmailAddress() { Address = data.EmailAddress });
            individual.PhoneNumberList.Add(new PhoneNumber() { Number = data.PhoneNumber });
            string soid = manager.SaveIndividual(individual);

            var user = new CommonLayer.Data.Model.Admin.User();
            user.Soid = soid;
            user.UserName = data.EmailAddress;
            // The password is stored in its Base64Encode form, which is the form Login compares
            // against.
            user.Password = data.Password.Base64Encode();
            new UserManager().SaveUser(user);
        }

        /// <summary>
        /// Scans every user for an exact UserName match whose stored password equals the
        /// Base64Encode of the given password. Returns that user's Soid, or null when none matches.
        /// If user names repeat, the first match in list order wins.
        /// </summary>
        public string Login(CommonLayer.Data.API.Taxes.RabbitTax.Credentials credentials)
        {
            var user = new UserManager().GetUserList().FirstOrDefault(u => u.UserName == credentials.Username && u.Password == credentials.Password.Base64Encode());
            if(user == null)return null;
            return user.Soid;
        }
        #endregion Registration

        #region Taxpayer
        public TaxpayerFull GetTaxpayerFull(string taxpayerId)
        {
            // Wraps the stored Individual in a TaxpayerFull and saves nothing.
            return new TaxpayerFull(new IndividualManager().GetIndividual(taxpayerId));
        }
        public void UpdateTaxpayer(string taxpayerId, CommonLayer.Data.API.Taxes.RabbitTax.Taxpayer taxpayer)
        {
            IndividualManager manager = new IndividualManager();
            Individual individual = manager.GetIndividual(taxpayerId);
            individual.Taxpayer.FirstName = taxpayer.FirstName;
            // The API's middle initial is written into the model's MiddleName field.
            individual.Taxpayer.MiddleName = taxpayer.MiddleInitial;
            individual.Taxpayer.LastName = taxpayer.LastName;
            individual.Taxpayer.SSN = taxpayer.SSN;
            // The two models use different names here: ElectionCampaign maps to PECFContributor,
            // and DigitalAssets maps to DigitalAssetReceived.
            individual.Taxpayer.PECFContributor = taxpayer.ElectionCampaign;
            individual.Taxpayer.FilingStatus = taxpayer.FilingStatus;
            individual.Taxpayer.DigitalAssetReceived = taxpayer.DigitalAssets;
            individual.Taxpayer.Blind = taxpayer.Blind;

            // Only the first address is edited. When the list is empty, a new Address is appended
            // first, so the assignments below always have a target.
            var address = individual.AddressList.FirstOrDefault();
            if (address == null)
            {
                address = new Address();
                individual.AddressList.Add(address);
            }
            address.Street = taxpayer.Street;
            address.Line2 = taxpayer.Line2;
            address.City = taxpayer.City;
            address.State = taxpayer.State;
            address.ZipCode = taxpayer.ZipCode;
            manager.SaveIndividual(individual);
        }
        #endregion Taxpayer

        #region Spouse
        public void UpdateSpouse(string taxpayerId, CommonLayer.Data.API.Taxes.RabbitTax.Spouse spouse)
        {
            IndividualManager manager = new IndividualManager();
            Individual individual = manager.GetIndividual(taxpayerId);
            // Writes into the existing Spouse object and does not create one as the address code
            // does. If Spouse is null, this first assignment throws.
            individual.Spouse.FirstName = spouse.FirstName;
            individual.Spouse.MiddleName = spouse.MiddleInitial;
            individual.Spouse.LastName = spouse.LastName;
            individual.Spouse.SSN = spouse.SSN;
            individual.Spouse.Blind = spouse.Blind;
            manager.SaveIndividual(individual);

        }
        #endregion Spouse

        #region Dependents
        public void AddDependent(string taxpayerId, CommonLayer.Data.API.Taxes.RabbitTax.Dependent dependent)
        {
            IndividualManager manager = new IndividualManager();
            Individual individual = manager.GetIndividual(taxpayerId);
            // Builds a new model Dependent from the API one, with MonthsInHousehold becoming
            // MonthsAtHome. No Soid is set here.
            var d = new CommonLayer.Data.Model.Taxes.Dependent();
            d.FirstName = dependent.FirstName;
            d.LastName = dependent.LastName;
            d.SSN = dependent.SSN;
            d.Relationship = dependent.Relationship;
            d.MonthsAtHome = dependent.MonthsInHousehold;
            individual.DependentList.Add(d);
            manager.SaveIndividual(individual);
        }
        public void UpdateDependent(string taxpayerId, string dependentId,CommonLayer.Data.API.Taxes.RabbitTax.Dependent dependent)
        {
            IndividualManager manager = new IndividualManager();
            Individual individual = manager.GetIndividual(taxpayerId);
            // Finds the dependent by Soid.
            CommonLayer.Data.Model.Taxes.Dependent d = individual.DependentList.FirstOrDefault(d => d.Soid == dependentId);
            // An unknown id falls back to AddDependent, which loads and saves the Individual
            // itself, so this method returns without a second save. The added dependent does not
            // take dependentId as its id.
            if (d == null)
            {
                AddDependent(taxpayerId, dependent);
                return;
            }
            else
            {
                d.FirstName = dependent.FirstName;
                d.LastName = dependent.LastName;
                d.SSN = dependent.SSN;
                d.Relationship = dependent.Relationship;
                d.MonthsAtHome = dependent.MonthsInHousehold;
            }
            manager.SaveIndividual(individual);
        }
        public void DeleteDependent(string taxpayerId, string dependentId)
        {
            IndividualManager manager = new IndividualManager();
            Individual individual = manager.GetIndividual(taxpayerId);
            CommonLayer.Data.Model.Taxes.Dependent d = individual.DependentList.FirstOrDefault(d => d.Soid == dependentId);
            // A missing id removes nothing, but the Individual is still saved.
            if (d != null) individual.DependentList.Remove(d);
            manager.SaveIndividual(individual);
        }
        #endregion Dependents

        #region W2
        public void AddW2(string taxpayerId, string ownerName, W2 w2)
        {
            IndividualManager manager = new IndividualManager();
            Individual individual = manager.GetIndividual(taxpayerId);
            TaxDocument d = new TaxDocument();
            d.DocumentName = "W2";
            // Year is the calendar year on the day the W2 is added, not a year taken from the W2.
            // The whole W2 object is serialized into Comments.
            d.Year = DateTime.Today.Year;
            d.Owner = ownerName;
            d.Comments = JsonSerializer.Serialize(w2);
            individual.TaxDocumentList.Add(d);
            manager.SaveIndividual(individual);
        }
        public List<W2> GetW2List(string taxpayerId)
        {
            Individual individual = new IndividualManager().GetIndividual(taxpayerId);
            List<W2> result = new List<W2>();
            // Only documents named "W2" are read. Each JSON body is deserialized and then given
            // the document's Soid, so the returned W2 carries the storage id whatever its JSON
            // held.
            foreach(var d in individual.TaxDocumentList.Where(d => d.DocumentName == "W2"))
            {
                var w2 = JsonSerializer.Deserialize<W2>(d.Comments);
                w2.Soid = d.Soid;
                result.Add(w2);
            }
            return result;
        }
        public W2 GetW2(string taxpayerId, string w2Id)
        {
            TaxDocument result = new IndividualManager().GetIndividual(taxpayerId).TaxDocumentList.FirstOrDefault(d => d.Soid == w2Id);

            // Returns null when no document has that Soid. The match is on Soid only; DocumentName
            // is not checked.
            if (result == null) return null;
            var w2= JsonSerializer.Deserialize<W2>(result.Comments);
            w2.Soid = result.Soid;
            return w2;
        }
        public void UpdateW2(string taxpayerId, string w2Id, W2 w2)
        {
            IndividualManager manager = new IndividualManager();
            Individual individual = manager.GetIndividual(taxpayerId);
            TaxDocument d = individual.TaxDocumentList.FirstOrDefault(d => d.Soid == w2Id);
            // An unknown id is ignored and nothing is saved. Only Comments is rewritten, so Owner
            // and Year keep their first values.
            if (d == null) return;
            d.Comments = JsonSerializer.Serialize(w2);
            manager.SaveIndividual(individual);
        }
        public void DeleteW2(string taxpayerId, string w2Id)
        {
            IndividualManager manager = new IndividualManager();
            Individual individual = manager.GetIndividual(taxpayerId);
            TaxDocument d = individual.TaxDocumentList.FirstOrDefault(d => d.Soid == w2Id);
            // An unknown id returns without saving.
            if (d == null) return;
            individual.TaxDocumentList.Remove(d);
            manager.SaveIndividual(individual);
        }
        #endregion W2

        #region Documents
        public void AddTaxpayerDocument(string taxpayerId, string document)
        {
            IndividualManager manager = new IndividualManager();
            Individual individual = manager.GetIndividual(taxpayerId);
            // Taxpayer documents are keyed by the fixed owner string "Taxpayer"; spouse documents
            // use "Spouse".
            SetDocument(individual, "Taxpayer", document);
            manager.SaveIndividual(individual);
        }
        public string GetTaxpayerDocument(string taxpayerId)
        {
            IndividualManager manager = new IndividualManager();
            Individual individual = manager.GetIndividual(taxpayerId);
            return GetDocument(individual, "Taxpayer");
        }
        public void AddSpouseDocument(string taxpayerId, string document)
        {
            IndividualManager manager = new IndividualManager();
            Individual individual = manager.GetIndividual(taxpayerId);
            SetDocument(individual, "Spouse", document);
            manager.SaveIndividual(individual);
        }
        public string GetSpouseDocument(string taxpayerId  )
        {
            IndividualManager manager = new IndividualManager();
            Individual individual = manager.GetIndividual(taxpayerId);
            return GetDocument(individual, "Spouse");
        }
        public void AddDependentDocument(string taxpayerId, string dependentId, string document)
        {
            IndividualManager manager = new IndividualManager();
            Individual individual = manager.GetIndividual(taxpayerId);
            // A dependent's document uses the dependentId itself as Owner, so the same id must be
            // passed to GetDependentDocument to read it back.
            SetDocument(individual, dependentId, document);
            manager.SaveIndividual(individual);
        }
        public string GetDependentDocument(string taxpayerId, string dependentId)
        {
            IndividualManager manager = new IndividualManager();
            Individual individual = manager.GetIndividual(taxpayerId);
            return GetDocument(individual, dependentId);
        }
        /// <summary>
        /// Keeps one document for each owner: a new one takes the place of the earlier.
        /// </summary>
        private static void SetDocument(Individual individual, string owner, string document)
        {
            // Removing before adding keeps one entry per owner across repeated calls. W2 entries
            // are never touched because the filter also requires the "Document" name.
            individual.TaxDocumentList.RemoveAll(d => d.DocumentName == "Document" && d.Owner == owner);
            TaxDocument d = new TaxDocument();
            d.DocumentName = "Document";
            d.Year = DateTime.Today.Year;
            d.Owner = owner;
            d.Comments = document;
            individual.TaxDocumentList.Add(d);
        }
        private static string GetDocument(Individual individual, string owner)
        {
            // Returns null when that owner has no document.
            return individual.TaxDocumentList.FirstOrDefault(d => d.DocumentName == "Document" && d.Owner == owner)?.Comments;
        }
        #endregion Documents

        /// <summary>
        /// Dependents is the count of DependentList entries. Wages and FederalTaxWithheld are
        /// summed over every W2 document; for example, two W2s with wages 30000 and 20000 give
        /// Wages 50000.
        /// </summary>
        public Summary GetSummary(string taxpayerId)
        {
            IndividualManager manager = new IndividualManager();
            Individual individual = manager.GetIndividual(taxpayerId);
            Summary result = new Summary();
            result.FilingStatus = individual.Taxpayer.FilingStatus;
            result.Dependents = individual.DependentList.Count;
            foreach (var d in individual.TaxDocumentList.Where(d => d.DocumentName == "W2"))
            {
                var w2 = JsonSerializer.Deserialize<W2>(d.Comments);
                result.Wages += w2.Wages;
                result.FederalTaxWithheld += w2.FederalTaxWithheld;
            }
            return result;
        }
    }
}

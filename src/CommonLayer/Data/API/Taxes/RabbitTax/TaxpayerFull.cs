/*
 * Flattens a stored Individual into one object for the RabbitTax API: the taxpayer with an
 * address, the spouse, the dependents, one email and one phone. Only the first entry of each
 * contact list is kept, so any extra addresses, emails and phones are dropped.
 */
using System.Collections.Generic;
using System.Linq;
using jalneLin.Filing.CommonLayer.Data.Model.Taxes;

namespace jalneLin.Filing.CommonLayer.Data.API.Taxes.RabbitTax
{
    public class TaxpayerFull
    {
        public TaxpayerFull(Model.Taxes.Individual individual)
        {
            // An individual with no address still yields a Taxpayer because a blank Address is
            // used in its place, and all five address fields then come through null.
            Address address = individual.AddressList.FirstOrDefault() ?? new Address();
            Taxpayer = new Taxpayer()
            {
                FirstName = individual.Taxpayer.FirstName,
                MiddleInitial = individual.Taxpayer.MiddleName,
                LastName = individual.Taxpayer.LastName,
                SSN = individual.Taxpayer.SSN,
                ElectionCampaign = individual.Taxpayer.PECFContributor,
                FilingStatus = individual.Taxpayer.FilingStatus,
                DigitalAssets = individual.Taxpayer.DigitalAssetReceived,
                Blind = individual.Taxpayer.Blind,
                Street = address.Street,
                Line2 = address.Line2,
                City = address.City,
                State = address.State,
                ZipCode = address.ZipCode
            };
            // The spouse is built even when none was entered, so the default Person gives null
            // names and SSN and a false Blind.
            Spouse = new Spouse()
            {
                FirstName = individual.Spouse.FirstName,
                MiddleInitial = individual.Spouse.MiddleName,
                LastName = individual.Spouse.LastName,
                SSN = individual.Spouse.SSN,
                Blind = individual.Spouse.Blind
            };
            // Each dependent keeps its model soid, and MonthsAtHome is renamed MonthsInHousehold.
            Dependents = individual.DependentList.Select(d => new Dependent()
            {
                Soid = d.Soid,
                FirstName = d.FirstName,
                LastName = d.LastName,
                SSN = d.SSN,
                Relationship = d.Relationship,
                MonthsInHousehold = d.MonthsAtHome
            }).ToList();
            // The null-conditional access leaves EmailAddress and PhoneNumber null, instead of
            // throwing, when their lists are empty.
            EmailAddress = individual.EmailAddressList.FirstOrDefault()?.Address;
            PhoneNumber = individual.PhoneNumberList.FirstOrDefault()?.Number;
        }

        public Taxpayer Taxpayer { get; set; }
        public Spouse Spouse { get; set; }
        public List<Dependent> Dependents { get; set; }
        public string EmailAddress { get; set; }
        public string PhoneNumber { get; set; }
    }
}

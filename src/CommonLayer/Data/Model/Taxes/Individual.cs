/*
 * A stored individual return holding a taxpayer, a spouse and lists of addresses, emails, phones,
 * dependents and tax documents. Every member starts as a new empty object, so a freshly built
 * instance needs no null checks before it is read or added to.
 */
using System.Collections.Generic;

namespace jalneLin.Filing.CommonLayer.Data.Model.Taxes
{
    public class Individual : DataObject
    {
        public Person Taxpayer { get; set; } = new Person();
        public Person Spouse { get; set; } = new Person();
        public List<Address> AddressList { get; set; } = new List<Address>();
        public List<EmailAddress> EmailAddressList { get; set; } = new List<EmailAddress>();
        public List<PhoneNumber> PhoneNumberList { get; set; } = new List<PhoneNumber>();
        public List<Dependent> DependentList { get; set; } = new List<Dependent>();
        public List<TaxDocument> TaxDocumentList { get; set; } = new List<TaxDocument>();
    }
}

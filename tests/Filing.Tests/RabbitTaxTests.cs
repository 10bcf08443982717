/*
 * Drives the registration-based tax manager through account creation and login, taxpayer and
 * spouse details, dependents, W-2s, one stored document per owner and the wage summary. Each test
 * registers a fresh random email so it works on its own account. The soid returned by login is the
 * key for every later call.
 */
using System;
using System.Linq;
using jalneLin.Filing.BusinessLayer.Taxes;
using jalneLin.Filing.CommonLayer.Data.API.Taxes.RabbitTax;
using jalneLin.Filing.ServiceLayer.Admin;
using Xunit;

namespace jalneLin.Filing.Tests
{
    public class RabbitTaxTests
    {
        private readonly RabbitTaxManager manager = new RabbitTaxManager();

        /// <summary>
        /// Registers with a fixed password, logs in with it, and returns the soid that Login gives
        /// on success.
        /// </summary>
        private string Register(string email)
        {
            manager.Register(new Registration() { FullName = "Ana Rivera", EmailAddress = email, PhoneNumber = "787-555-0100", Password = "s3cret" });
            return manager.Login(new Credentials() { Username = email, Password = "s3cret" });
        }

        [Fact]
        public void RegisteredUserLogsIn()
        {
            string email = Guid.NewGuid() + "@example.com";
            string soid = Register(email);

            Assert.NotNull(soid);
            // The stored password must equal a fixed encoded string, not the plain text entered at
            // registration.
            Assert.Equal("czNjcmV0", new UserManager().GetUserList().Single(u => u.UserName == email).Password);
            // A wrong password makes Login return null instead of a soid.
            Assert.Null(manager.Login(new Credentials() { Username = email, Password = "wrong" }));
            TaxpayerFull full = manager.GetTaxpayerFull(soid);
            // The whole registration FullName is read back as the taxpayer's LastName.
            Assert.Equal("Ana Rivera", full.Taxpayer.LastName);
            Assert.Equal(email, full.EmailAddress);
            Assert.Equal("787-555-0100", full.PhoneNumber);
        }

        [Fact]
        public void TaxpayerAndSpouseAreStored()
        {
            string soid = Register(Guid.NewGuid() + "@example.com");

            manager.UpdateTaxpayer(soid, new Taxpayer() { FirstName = "Ana", MiddleInitial = "M", LastName = "Rivera", SSN = "111-22-3333", FilingStatus = "MarriedJoint", ElectionCampaign = true, City = "Ponce", ZipCode = "00716" });
            // Spouse details are stored apart from the taxpayer's, and the checks below read both
            // back from one TaxpayerFull.
            manager.UpdateSpouse(soid, new Spouse() { FirstName = "Luis", LastName = "Ortiz", Blind = true });

            TaxpayerFull full = manager.GetTaxpayerFull(soid);
            Assert.Equal("M", full.Taxpayer.MiddleInitial);
            Assert.Equal("MarriedJoint", full.Taxpayer.FilingStatus);
            Assert.True(full.Taxpayer.ElectionCampaign);
            Assert.Equal("Ponce", full.Taxpayer.City);
            Assert.Equal("Luis", full.Spouse.FirstName);
            Assert.True(full.Spouse.Blind);
        }

        [Fact]
        public void DependentsAreAddedUpdatedAndDeleted()
        {
            string soid = Register(Guid.NewGuid() + "@example.com");
            manager.AddDependent(soid, new Dependent() { FirstName = "Leo", MonthsInHousehold = 12 });
            string leo = manager.GetTaxpayerFull(soid).Dependents.Single().Soid;

            manager.UpdateDependent(soid, leo, new Dependent() { FirstName = "Leon", MonthsInHousehold = 6 });
            // An unknown dependent id appends a new dependent after the existing one; the ordered
            // name check below relies on this.
            manager.UpdateDependent(soid, "unknown", new Dependent() { FirstName = "Mia" });

            Assert.Equal(new[] { "Leon", "Mia" }, manager.GetTaxpayerFull(soid).Dependents.Select(d => d.FirstName));
            // The update replaced the months in household as well as the name, so the first
            // dependent now reports 6.
            Assert.Equal(6, manager.GetTaxpayerFull(soid).Dependents.First().MonthsInHousehold);
            manager.DeleteDependent(soid, leo);
            Assert.Equal("Mia", manager.GetTaxpayerFull(soid).Dependents.Single().FirstName);
        }

        [Fact]
        public void W2sAreKept()
        {
            string soid = Register(Guid.NewGuid() + "@example.com");
            manager.AddW2(soid, "Taxpayer", new W2() { Employer = "Acme", Wages = 30000m, FederalTaxWithheld = 2500m });
            string w2Id = manager.GetW2List(soid).Single().Soid;

            manager.UpdateW2(soid, w2Id, new W2() { Employer = "Acme PR", Wages = 31000m });

            Assert.Equal("Acme PR", manager.GetW2(soid, w2Id).Employer);
            Assert.Equal(31000m, manager.GetW2List(soid).Single().Wages);
            manager.DeleteW2(soid, w2Id);
            Assert.Empty(manager.GetW2List(soid));
            // After deletion, GetW2 returns null rather than throwing.
            Assert.Null(manager.GetW2(soid, w2Id));
        }

        [Fact]
        public void OneDocumentIsKeptForEachOwner()
        {
            string soid = Register(Guid.NewGuid() + "@example.com");
            manager.AddDependent(soid, new Dependent() { FirstName = "Leo" });
            string leo = manager.GetTaxpayerFull(soid).Dependents.Single().Soid;
            // Before any document is added, the taxpayer's document reads as null.
            Assert.Null(manager.GetTaxpayerDocument(soid));

            manager.AddTaxpayerDocument(soid, "first");
            manager.AddTaxpayerDocument(soid, "second");
            manager.AddSpouseDocument(soid, "spouse");
            manager.AddDependentDocument(soid, leo, "dependent");

            // The second taxpayer document replaces the first, so the three owners hold three
            // documents in total.
            Assert.Equal("second", manager.GetTaxpayerDocument(soid));
            Assert.Equal("spouse", manager.GetSpouseDocument(soid));
            Assert.Equal("dependent", manager.GetDependentDocument(soid, leo));
            Assert.Equal(3, new IndividualManager().GetIndividual(soid).TaxDocumentList.Count);
        }

        [Fact]
        public void SummaryTotalsTheW2s()
        {
            string soid = Register(Guid.NewGuid() + "@example.com");
            manager.UpdateTaxpayer(soid, new Taxpayer() { FilingStatus = "Single" });
            manager.AddDependent(soid, new Dependent() { FirstName = "Leo" });
            manager.AddW2(soid, "Taxpayer", new W2() { Wages = 30000m, FederalTaxWithheld = 2500m });
            manager.AddW2(soid, "Spouse", new W2() { Wages = 12000.50m, FederalTaxWithheld = 800m });
            // A document that is not a W-2 must leave the totals below unchanged.
            manager.AddTaxpayerDocument(soid, "not a W-2");

            Summary summary = manager.GetSummary(soid);

            Assert.Equal("Single", summary.FilingStatus);
            Assert.Equal(1, summary.Dependents);
            // Wages from both the taxpayer's and the spouse's W-2 are summed: 30,000 + 12,000.50 =
            // 42,000.50, and withholding is 2,500 + 800 = 3,300.
            Assert.Equal(42000.50m, summary.Wages);
            Assert.Equal(3300m, summary.FederalTaxWithheld);
        }
    }
}

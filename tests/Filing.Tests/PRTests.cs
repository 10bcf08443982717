/*
 * Exercises the Puerto Rico manager end to end: clients are created from demographics, and W-2 and
 * local W-2 records are added, updated and deleted. Each assertion checks the form or summary
 * values the computation gives back. The expected numbers follow from the 3,500 single exemption
 * and the bracket table. One test checks that entered amounts carry into an explicit Compute call.
 */
using System;
using System.Linq;
using jalneLin.Filing.BusinessLayer.Taxes;
using jalneLin.Filing.CommonLayer.Data.Model.Taxes;
using Xunit;

namespace jalneLin.Filing.Tests
{
    public class PRTests
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, and each test also creates its own
        /// client id.
        /// </summary>
        private readonly PRManager manager = new PRManager();

        /// <summary>
        /// Every client starts with the same name, SSN and city, so tests tell clients apart only
        /// by the returned id.
        /// </summary>
        private string CreateClient(string filingStatus, int dependents)
        {
            return manager.CreateClient(new FederalIndividual.Demographics() { FirstName = "Ana", LastName = "Rivera", SSN = "111-22-3333", FilingStatus = filingStatus, Dependents = dependents, City = "Ponce" });
        }

        [Fact]
        public void ClientsAreCreatedListedUpdatedAndDeleted()
        {
            string id = CreateClient("Single", 0);

            Assert.Equal("Rivera", manager.GetClientList().Single(c => c.ReturnId == id).LastName);
            Assert.Equal("Ponce", manager.GetDemographics(id).City);
            FederalIndividual.Demographics profile = manager.GetClientProfile(id);
            profile.City = "Mayaguez";
            manager.UpdateClientProfile(id, profile);
            Assert.Equal("Mayaguez", manager.GetClientProfile(id).City);
            Assert.Equal("Mayaguez", manager.GetDemographics(id).City);
            manager.DeleteClient(id);
            Assert.DoesNotContain(manager.GetClientList(), c => c.ReturnId == id);
        }

        [Fact]
        public void W2sFillForm1040()
        {
            string id = CreateClient("Single", 0);
            string first = manager.AddW2(id, new FederalIndividual.W2() { Employer = "Acme", Wages = 20000m, FederalTaxWithheld = 1000m });
            manager.AddW2(id, new FederalIndividual.W2() { Wages = 5000m, FederalTaxWithheld = 200m });

            manager.UpdateW2(id, first, new FederalIndividual.W2() { Id = first, Employer = "Acme PR", Wages = 21000m, FederalTaxWithheld = 1000m });
            // An id that matches no W-2 adds the record instead. The list grows to three, and
            // wages total 21,000 + 5,000 + 1,000 = 27,000.
            manager.UpdateW2(id, "unknown", new FederalIndividual.W2() { Id = "third", Wages = 1000m });

            Assert.Equal("Acme PR", manager.GetW2(id, first).Employer);
            Assert.Equal(3, manager.GetW2List(id).Count);
            Assert.Equal(27000m, manager.GetF1040(id).Wages);
            manager.DeleteW2(id, first);
            // Deleting the updated W-2 leaves 5,000 + 1,000 = 6,000 of wages and only the 200
            // withheld on the second one.
            Assert.Equal(6000m, manager.GetF1040(id).Wages);
            Assert.Equal(200m, manager.GetF1040(id).FederalTaxWithheld);
        }

        [Fact]
        public void W2PRsAreComputedIntoTheSummary()
        {
            string id = CreateClient("Single", 0);
            string w2PRId = manager.AddW2PR(id, new PRIndividual.W2PR() { Employer = "Acme", Wages = 40000m, TaxWithheld = 3000m });

            PRIndividual.Summary summary = manager.GetSummary(id);
            // 40,000 of wages less the 3,500 single exemption gives 36,500, taxed at 1120 + 11,500
            // × 0.14 = 2730. The 3,000 withheld leaves a 270 refund.
            Assert.Equal(36500m, summary.NetTaxableIncome);
            Assert.Equal(2730m, summary.Tax);
            Assert.Equal(270m, summary.Refund);
            Assert.Equal(0m, summary.BalanceDue);

            manager.UpdateW2PR(id, w2PRId, new PRIndividual.W2PR() { Id = w2PRId, Employer = "Acme", Wages = 40000m, TaxWithheld = 2000m });
            Assert.Equal(2000m, manager.GetW2PR(id, w2PRId).TaxWithheld);
            // With only 2,000 withheld, the same 2730 of tax leaves 730 due and no refund.
            Assert.Equal(730m, manager.GetSummary(id).BalanceDue);
            Assert.Equal(0m, manager.GetSummary(id).Refund);

            // An unknown id appends a second local W-2, so after the first is deleted only its
            // 1,000 of wages remains in Part 1.
            manager.UpdateW2PR(id, "unknown", new PRIndividual.W2PR() { Id = "second", Wages = 1000m });
            Assert.Equal(2, manager.GetW2PRList(id).Count);
            manager.DeleteW2PR(id, w2PRId);
            Assert.Equal(1000m, manager.GetPart1(id).Wages);
        }

        [Theory]
        [InlineData(8000, 0)]
        [InlineData(20000, 770)]
        [InlineData(30000, 1820)]
        [InlineData(50000, 5555)]
        [InlineData(70000.50, 11235.17)]
        public void TaxFollowsTheTable(decimal netTaxableIncome, decimal tax)
        {
            string id = CreateClient("Single", 0);
            // Adding 3,500 to the wages cancels the single personal exemption, so net taxable
            // income equals the test value. For example, 50,000 gives 3430 + 8,500 × 0.25 = 5555.
            manager.AddW2PR(id, new PRIndividual.W2PR() { Wages = netTaxableIncome + 3500m });

            Assert.Equal(netTaxableIncome, manager.GetPart3(id).NetTaxableIncome);
            Assert.Equal(tax, manager.GetPart3(id).Tax);
        }

        [Fact]
        public void ExemptionsFollowFilingStatusAndDependents()
        {
            string id = CreateClient("Single", 0);
            manager.AddW2PR(id, new PRIndividual.W2PR() { Wages = 5000m });
            PRIndividual.Demographics demographics = manager.GetDemographics(id);
            demographics.FilingStatus = "MarriedJoint";
            demographics.Dependents = 2;

            manager.UpdateTaxpayer(id, demographics);

            Assert.Equal(7000m, manager.GetPart2(id).PersonalExemption);
            Assert.Equal(5000m, manager.GetPart2(id).DependentExemption);
            // 5,000 of wages against 7,000 + 2 × 2,500 of exemptions would be negative, so the
            // result clamps to 0.
            Assert.Equal(0m, manager.GetPart3(id).NetTaxableIncome);
        }

        [Fact]
        public void EnteredAmountsCountInTheNextCompute()
        {
            string id = CreateClient("Single", 0);
            manager.AddW2PR(id, new PRIndividual.W2PR() { Wages = 30000m, TaxWithheld = 1000m });

            manager.UpdatePart1(id, new PRIndividual.Part1() { OtherIncome = 2000m });
            manager.UpdatePart2(id, new PRIndividual.Part2() { Deductions = 3500m });
            manager.UpdatePart3(id, new PRIndividual.Part3() { EstimatedPayments = 500m });
            manager.UpdateSummary(id, new PRIndividual.Summary() { Tax = 1m });
            // The entered summary tax is read back as stored until Compute runs and replaces it.
            Assert.Equal(1m, manager.GetSummary(id).Tax);
            PRIndividual computed = manager.Compute(id);

            Assert.Equal(32000m, computed.TaxSummary.GrossIncome);
            Assert.Equal(25000m, computed.TaxSummary.NetTaxableIncome);
            Assert.Equal(1500m, computed.TaxSummary.Payments);
            // Gross income is 30,000 + 2,000. Less 3,500 of deductions and 3,500 of exemption it
            // is 25,000, taxed at 16,000 × 0.07 = 1120. Payments of 1,000 + 500 then leave 380 to
            // refund.
            Assert.Equal(380m, manager.GetSummary(id).Refund);
        }

        [Fact]
        public void IdOutsideTheDataRootIsRefused()
        {
            // A client id that climbs out of the data folder is rejected with ArgumentException
            // rather than read.
            Assert.Throws<ArgumentException>(() => manager.GetClientProfile("../outside"));
        }
    }
}

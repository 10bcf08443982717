/*
 * Runs the same create, read, page, count, search and delete sequence against each record manager.
 * It then checks field-level Update with its access-log line and failure results, a serialize,
 * clear and deserialize round trip, and import of lookup lists from a JSON file in the test data
 * folder. The paging assertions use Later to predict which of two new records lands on page two,
 * and most tests call Clear first so document counts start from zero.
 */
using System;
using System.IO;
using System.Linq;
using jalneLin.Filing.BusinessLayer.Taxes;
using jalneLin.Filing.CommonLayer.Core.Serialization;
using jalneLin.Filing.CommonLayer.Data.Model.Taxes;
using Xunit;
using Filter = jalneLin.Filing.CommonLayer.Data.Filter.Taxes;

namespace jalneLin.Filing.Tests
{
    public class RecordTests
    {
        /// <summary>
        /// Returns the soid that sorts later by ordinal comparison. With a page size of 1, page 2
        /// is expected to hold that record, so the assertions expect lists ordered by ascending
        /// soid with pages counted from one.
        /// </summary>
        private static string Later(string first, string second)
        {
            return string.CompareOrdinal(first, second) > 0 ? first : second;
        }

        [Fact]
        public void Checks()
        {
            CheckManager manager = new CheckManager();
            // Emptying the collection first keeps the count at exactly the two records saved here,
            // whatever earlier runs left behind.
            manager.Clear();
            string first = manager.SaveCheck(new Check() { Number = "101", Payee = "Acme Supplies", Amount = 12.5m });
            string second = manager.SaveCheck(new Check() { Number = "102", Payee = "Island Power" });

            Assert.Equal(12.5m, manager.GetCheck(first).Amount);
            Assert.Equal(Later(first, second), manager.GetCheckList(1, 2).Single().Soid);
            Assert.Equal(2, manager.GetDocumentCount());
            Assert.Equal(first, manager.Search(new Filter.Check() { Payee = "acme" }).Single().Soid);
            // Both criteria must match, and no record has a payee containing "acme" with number
            // "102", so the result is empty.
            Assert.Empty(manager.Search(new Filter.Check() { Payee = "acme", Number = "102" }));
            manager.DeleteCheck(first);
            // A deleted soid reads back as null.
            Assert.Null(manager.GetCheck(first));
            Assert.Equal(second, manager.GetCheckList().Single().Soid);
        }

        [Fact]
        public void Payments()
        {
            PaymentManager manager = new PaymentManager();
            manager.Clear();
            string first = manager.SavePayment(new Payment() { Payer = "Ana Rivera", Method = "Card", Amount = 80m });
            string second = manager.SavePayment(new Payment() { Payer = "Luis Ortiz", Method = "Cash" });

            Assert.Equal(80m, manager.GetPayment(first).Amount);
            Assert.Equal(Later(first, second), manager.GetPaymentList(1, 2).Single().Soid);
            Assert.Equal(2, manager.GetDocumentCount());
            // Uppercase "CASH" finds the record saved as "Cash", so method matching ignores case.
            Assert.Equal(second, manager.Search(new Filter.Payment() { Method = "CASH" }).Single().Soid);
            manager.DeletePayment(first);
            Assert.Equal(second, manager.GetPaymentList().Single().Soid);
        }

        [Fact]
        public void Preparers()
        {
            PreparerManager manager = new PreparerManager();
            manager.Clear();
            string first = manager.SavePreparer(new Preparer() { Name = "Eva Colon", PTIN = "P01234567", Firm = "Colon CPA" });
            string second = manager.SavePreparer(new Preparer() { Name = "Juan Diaz", PTIN = "P07654321" });

            Assert.Equal("Colon CPA", manager.GetPreparer(first).Firm);
            Assert.Equal(Later(first, second), manager.GetPreparerList(1, 2).Single().Soid);
            Assert.Equal(2, manager.GetDocumentCount());
            // A PTIN fragment taken from the middle of the value is enough to match.
            Assert.Equal(second, manager.Search(new Filter.Preparer() { PTIN = "7654" }).Single().Soid);
            manager.DeletePreparer(first);
            Assert.Equal(second, manager.GetPreparerList().Single().Soid);
        }

        [Fact]
        public void ListData()
        {
            ListDataManager manager = new ListDataManager();
            manager.Clear();
            string first = manager.SaveListData(new ListData() { ListName = "States", Key = "PR", Value = "Puerto Rico" });
            string second = manager.SaveListData(new ListData() { ListName = "States", Key = "NY", Value = "New York" });

            Assert.Equal("Puerto Rico", manager.GetListData(first).Value);
            Assert.Equal(Later(first, second), manager.GetListDataList(1, 2).Single().Soid);
            Assert.Equal(2, manager.GetDocumentCount());
            // A list name and key in lowercase still select the entry saved with other casing.
            Assert.Equal(second, manager.Search(new Filter.ListData() { ListName = "states", Key = "ny" }).Single().Soid);
            manager.DeleteListData(first);
            Assert.Equal(second, manager.GetListDataList().Single().Soid);
        }

        [Fact]
        public void Reports()
        {
            ReportManager manager = new ReportManager();
            manager.Clear();
            string first = manager.SaveReport(new Report() { Name = "Monthly returns", Content = "12" });
            string second = manager.SaveReport(new Report() { Name = "Payments due" });

            Assert.Equal("12", manager.GetReport(first).Content);
            Assert.Equal(Later(first, second), manager.GetReportList(1, 2).Single().Soid);
            Assert.Equal(2, manager.GetDocumentCount());
            // A lowercase word from the start of the name selects that report.
            Assert.Equal(first, manager.Search(new Filter.Report() { Name = "monthly" }).Single().Soid);
            manager.DeleteReport(first);
            Assert.Equal(second, manager.GetReportList().Single().Soid);
        }

        [Fact]
        public void SecureMessages()
        {
            SecureMessageManager manager = new SecureMessageManager();
            manager.Clear();
            string first = manager.SaveSecureMessage(new SecureMessage() { From = "eva", To = "ana", Subject = "Your W-2", Body = "Please send it." });
            string second = manager.SaveSecureMessage(new SecureMessage() { From = "ana", To = "eva", Subject = "Re: Your W-2" });

            Assert.Equal("Please send it.", manager.GetSecureMessage(first).Body);
            Assert.Equal(Later(first, second), manager.GetSecureMessageList(1, 2).Single().Soid);
            Assert.Equal(2, manager.GetDocumentCount());
            // The first message has the recipient "ana", so only the reply passes the recipient
            // filter.
            Assert.Equal(second, manager.Search(new Filter.SecureMessage() { To = "eva", Subject = "w-2" }).Single().Soid);
            manager.DeleteSecureMessage(first);
            Assert.Equal(second, manager.GetSecureMessageList().Single().Soid);
        }

        [Fact]
        public void TaxForms()
        {
            TaxFormManager manager = new TaxFormManager();
            manager.Clear();
            string first = manager.SaveTaxForm(new TaxForm() { Name = "1040", State = "Federal", Realm = "Personal", Sequence = 3 });
            string second = manager.SaveTaxForm(new TaxForm() { Name = "482", State = "PR", Realm = "Personal" });

            Assert.Equal(3, manager.GetTaxForm(first).Sequence);
            Assert.Equal(Later(first, second), manager.GetTaxFormList(1, 2).Single().Soid);
            Assert.Equal(2, manager.GetDocumentCount());
            // Both forms share the realm, so the lowercase state filter decides which one is
            // returned.
            Assert.Equal(second, manager.Search(new Filter.TaxForm() { State = "pr", Realm = "Personal" }).Single().Soid);
            manager.DeleteTaxForm(first);
            Assert.Equal(second, manager.GetTaxFormList().Single().Soid);
        }

        [Fact]
        public void Individuals()
        {
            IndividualManager manager = new IndividualManager();
            manager.Clear();
            Individual ana = new Individual();
            ana.Taxpayer.FirstName = "Ana";
            ana.Taxpayer.LastName = "Rivera";
            ana.Taxpayer.SSN = "111-22-3333";
            // Taxpayer and DependentList are used without being assigned, so a new Individual
            // already holds both.
            ana.DependentList.Add(new Dependent() { FirstName = "Leo" });
            string first = manager.SaveIndividual(ana);
            string second = manager.SaveIndividual(new Individual());

            Assert.Equal("Leo", manager.GetIndividual(first).DependentList.Single().FirstName);
            Assert.Equal(Later(first, second), manager.GetIndividualList(1, 2).Single().Soid);
            Assert.Equal(2, manager.GetDocumentCount());
            // Search returns API records. Both fragments must match, and the record found carries
            // the first name from Taxpayer.
            Assert.Equal("Ana", manager.Search(new Filter.Individual() { LastName = "rive", SSN = "22-3333" }).Single().FirstName);
            manager.DeleteIndividual(first);
            Assert.Equal(second, manager.GetIndividualList().Single().Soid);
        }

        [Fact]
        public void UpdateSetsTheFieldAndLogsTheCall()
        {
            // Clear is not needed here, because the test reads back only the record it saves.
            CheckManager manager = new CheckManager();
            string soid = manager.SaveCheck(new Check() { Number = "201", Amount = 10m });

            // The field name is given in lowercase and still accepted. Each value arrives as text,
            // which the manager converts to the field's type.
            Assert.True(manager.Update("eva", "u1", "127.0.0.1", soid, "amount", "99.95").Success);
            Assert.True(manager.Update("eva", "u1", "127.0.0.1", soid, "Payee", "Acme").Success);
            // The date is passed as a quoted JSON string, unlike the bare text used for Payee.
            Assert.True(manager.Update("eva", "u1", "127.0.0.1", soid, "Date", "\"2024-04-15\"").Success);

            Check check = manager.GetCheck(soid);
            Assert.Equal(99.95m, check.Amount);
            Assert.Equal("Acme", check.Payee);
            Assert.Equal(new DateTime(2024, 4, 15), check.Date);
            // The log sits under Logs in the test data root, and its last line must come from the
            // most recent Update.
            string line = File.ReadLines(Path.Combine(TestDataRoot.Path, "Logs", "access.log")).Last();
            // Each logged line ends with the first three Update arguments, the record type name,
            // the soid, the field name and the raw value text, all separated by tabs.
            Assert.EndsWith("\teva\tu1\t127.0.0.1\tCheck\t" + soid + "\tDate\t\"2024-04-15\"", line);
        }

        [Fact]
        public void UpdateThatFailsChangesNothing()
        {
            TaxFormManager manager = new TaxFormManager();
            string soid = manager.SaveTaxForm(new TaxForm() { Name = "482", Sequence = 1 });

            // Three failure cases: a field the type lacks, a soid with no record, and text that
            // cannot become the numeric Sequence value.
            UpdateResult noField = manager.Update("eva", "u1", "127.0.0.1", soid, "Colour", "red");
            UpdateResult noRecord = manager.Update("eva", "u1", "127.0.0.1", "missing", "Name", "x");
            UpdateResult badData = manager.Update("eva", "u1", "127.0.0.1", soid, "Sequence", "first");

            Assert.False(noField.Success);
            Assert.Contains("Colour", noField.Message);
            Assert.False(noRecord.Success);
            Assert.Contains("missing", noRecord.Message);
            Assert.False(badData.Success);
            // The failed conversion leaves Sequence at its saved value of 1.
            Assert.Equal(1, manager.GetTaxForm(soid).Sequence);
            Assert.True(manager.Update("eva", "u1", "127.0.0.1", soid, "Tickets", "[\"W2\"]").Success);
            // A JSON array sets the list field, and a lookup with lowercase "w2" still finds "W2".
            Assert.True(manager.GetTaxForm(soid).HasTicket("w2"));
        }

        [Fact]
        public void SerializedCollectionComesBackAfterClear()
        {
            ReportManager manager = new ReportManager();
            manager.Clear();
            manager.SaveReport(new Report() { Name = "Monthly returns" });
            manager.SaveReport(new Report() { Name = "Payments due" });

            manager.SerializeCollection();
            manager.Clear();
            // Clear removes every document, so anything read after DeserializeCollection must come
            // from the serialized copy.
            Assert.Equal(0, manager.GetDocumentCount());
            manager.DeserializeCollection();

            // The names are sorted before comparing because the reloaded order is not asserted.
            Assert.Equal(new[] { "Monthly returns", "Payments due" }, manager.GetReportList().Select(r => r.Name).OrderBy(n => n));
        }

        [Fact]
        public void LookupListsAreImportedAndRead()
        {
            // Each top-level key becomes a lookup list name, and its object maps keys to display
            // values.
            File.WriteAllText(Path.Combine(TestDataRoot.Path, "lookups.json"), "{\"States\":{\"PR\":\"Puerto Rico\",\"NY\":\"New York\"},\"FilingStatus\":{\"S\":\"Single\"}}");
            ListDataManager manager = new ListDataManager();

            // ImportData gets a path relative to the test data root, where the file was just
            // written.
            manager.ImportData("lookups.json");

            Assert.Contains("States", manager.GetLookupListNames());
            Assert.Contains("FilingStatus", manager.GetLookupListNames());
            Assert.Equal("Puerto Rico", manager.GetLookupList("States")["PR"]);
            // A list name that steps outside the data folder is refused with ArgumentException.
            Assert.Throws<ArgumentException>(() => manager.GetLookupList("../lookups"));
        }
    }
}

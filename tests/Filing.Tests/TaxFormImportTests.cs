/*
 * Writes small Excel workbooks of tax form rows into the test data folder, imports them with
 * TaxFormManager and checks what it reports. WriteWorkbook puts a fixed header row above one row
 * per value array. A second import then checks that only the newest data is listed.
 */
using System.IO;
using System.Linq;
using ClosedXML.Excel;
using jalneLin.Filing.BusinessLayer.Taxes;
using Xunit;

namespace jalneLin.Filing.Tests
{
    public class TaxFormImportTests
    {
        /// <summary>
        /// Each row array must hold six values in header order.
        /// </summary>
        private static void WriteWorkbook(string name, params object[][] rows)
        {
            using XLWorkbook workbook = new XLWorkbook();
            IXLWorksheet sheet = workbook.AddWorksheet("Forms");
            string[] headers = { "Sequence", "Name", "State", "Realm", "Tickets", "Description" };
            for (int column = 0; column < headers.Length; column++)
            {
                sheet.Cell(1, column + 1).Value = headers[column];
            }
            for (int row = 0; row < rows.Length; row++)
            {
                for (int column = 0; column < headers.Length; column++)
                {
                    // ClosedXML cells are 1-based and row 1 holds the headers, so data row 0 lands
                    // on sheet row 2.
                    sheet.Cell(row + 2, column + 1).Value = XLCellValue.FromObject(rows[row][column]);
                }
            }
            // Saved under TestDataRoot.Path, the folder also set as DataRoot, while ImportData
            // receives only the file name.
            workbook.SaveAs(Path.Combine(TestDataRoot.Path, name));
        }

        [Fact]
        public void ImportedFormsAnswerTheReferenceLists()
        {
            TaxFormManager manager = new TaxFormManager();
            WriteWorkbook("forms.xlsx",
                new object[] { 2, "1040", "Federal", "Personal", "W2, 1099", "Individual return" },
                new object[] { 1, "W-4", "Federal", "Personal", "", "Withholding" },
                new object[] { 1, "482", "PR", "Personal", " w2 ", "PR return" },
                new object[] { 1, "480.6", "PR", "Business", "", "Informative return" },
                new object[] { 3, "", "PR", "Business", "", "No name" });

            manager.ImportData("forms.xlsx");

            // Five rows are written but four are expected, because the row with an empty Name is
            // not counted.
            Assert.Equal(4, manager.GetDocumentCount());
            Assert.Equal(new[] { "Federal", "PR" }, manager.GetTaxFormStateList());
            Assert.Equal(new[] { "Personal", "Business" }, manager.GetTaxFormRealmList("PR"));
            // W-4 has Sequence 1 and 1040 has Sequence 2, so the expected order follows Sequence
            // rather than row order.
            Assert.Equal(new[] { "W-4", "1040" }, manager.GetTaxFormList("Federal", "Personal").Select(f => f.Name));
            Assert.Equal("Withholding", manager.GetTaxFormList("Federal", "Personal").First().Description);
            // Form 482's " w2 " is expected to match "W2", and it comes first by Sequence.
            Assert.Equal(new[] { "482", "1040" }, manager.GetTaxFormForTicketList("W2").Select(f => f.Name));

            WriteWorkbook("forms2.xlsx", new object[] { 1, "1040-SR", "Federal", "Personal", "", "" });
            manager.ImportData("forms2.xlsx");
            Assert.Equal("1040-SR", manager.GetTaxFormList().Single().Name);
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ClosedXML.Excel;
using jalneLin.Filing.CommonLayer.Core.Utility;
using jalneLin.Filing.CommonLayer.Data.Model.Taxes;
using jalneLin.Filing.ServiceLayer.Taxes;

namespace jalneLin.Filing.ServiceLayer.Importers
{
    /// <summary>
    /// Reads tax forms from the first worksheet of a workbook in the data root: row 1 holds the
    /// headers Name, Description, State, Realm, Sequence and Tickets, in any order, and each
    /// later row with a Name is one form. Tickets is a comma-separated list.
    /// </summary>
    public class ExcelTaxForms
    {
        private readonly string name;

        public ExcelTaxForms(string name)
        {
            this.name = name;
        }

        public void ReadDocument()
        {
            using XLWorkbook workbook = new XLWorkbook(Path.Combine(Config.Instance.GetAppSetting("DataRoot"), name));
            IXLWorksheet sheet = workbook.Worksheet(1);
            Dictionary<string, int> columns = sheet.Row(1).CellsUsed().ToDictionary(c => c.GetString(), c => c.Address.ColumnNumber);
            TaxFormManager manager = new TaxFormManager();
            foreach (IXLRow row in sheet.RowsUsed().Where(r => r.RowNumber() > 1 && r.Cell(columns["Name"]).GetString() != ""))
            {
                TaxForm taxForm = new TaxForm();
                taxForm.Name = row.Cell(columns["Name"]).GetString();
                taxForm.Description = row.Cell(columns["Description"]).GetString();
                taxForm.State = row.Cell(columns["State"]).GetString();
                taxForm.Realm = row.Cell(columns["Realm"]).GetString();
                taxForm.Sequence = row.Cell(columns["Sequence"]).GetValue<int>();
                taxForm.Tickets = row.Cell(columns["Tickets"]).GetString().Split(',', StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries).ToList();
                manager.SaveTaxForm(taxForm);
            }
        }
    }
}

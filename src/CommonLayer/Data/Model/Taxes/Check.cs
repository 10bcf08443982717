/*
 * A stored check with number, payee, amount and date; the API shape drops the date.
 */
using System;

namespace jalneLin.Filing.CommonLayer.Data.Model.Taxes
{
    public class Check : DataObject
    {
        public string Number { get; set; }
        public string Payee { get; set; }
        public decimal Amount { get; set; }
        public DateTime Date { get; set; }
    }
}

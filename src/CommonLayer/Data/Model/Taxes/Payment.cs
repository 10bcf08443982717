/*
 * A stored payment with payer, method, amount and date; the API shape leaves the date out.
 */
using System;

namespace jalneLin.Filing.CommonLayer.Data.Model.Taxes
{
    public class Payment : DataObject
    {
        public string Payer { get; set; }
        public string Method { get; set; }
        public decimal Amount { get; set; }
        public DateTime Date { get; set; }
    }
}

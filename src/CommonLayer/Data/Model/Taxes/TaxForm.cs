/*
 * A stored tax form with a sequence number and a list of tickets. HasTicket matches a ticket in
 * any letter case, and an empty list always yields false.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace jalneLin.Filing.CommonLayer.Data.Model.Taxes
{
    public class TaxForm : DataObject
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string State { get; set; }
        public string Realm { get; set; }
        public int Sequence { get; set; }
        public List<string> Tickets { get; set; } = new List<string>();

        public bool HasTicket(string ticket)
        {
            return Tickets.Any(t => string.Equals(t, ticket, StringComparison.OrdinalIgnoreCase));
        }
    }
}

/*
 * Runs one pass through three areas. It registers and logs in a RabbitTax user, adds a W-2 and
 * prints the summary. It then creates a Puerto Rico client, adds a W-2PR and prints its totals.
 * Last, it saves a check and searches for it by payee. The ids returned by Login and CreateClient
 * are passed to every later call on the same manager.
 */
using System;
using System.Linq;
using jalneLin.Filing.BusinessLayer.Taxes;
using jalneLin.Filing.CommonLayer.Data.API.Taxes.RabbitTax;
using jalneLin.Filing.CommonLayer.Data.Model.Taxes;

namespace jalneLin.Filing.Example
{
    public class Program
    {
        public static void Main()
        {
            RabbitTaxManager rabbitTax = new RabbitTaxManager();
            // The "N" format gives 32 hex digits without hyphens, and the first 8 of them make the
            // email address differ on every run.
            string email = "ana." + Guid.NewGuid().ToString("N").Substring(0, 8) + "@example.com";
            rabbitTax.Register(new Registration() { FullName = "Ana Rivera", EmailAddress = email, PhoneNumber = "787-555-0100", Password = "s3cret" });
            // Login gets the email address just registered as its Username, with the same
            // password.
            string taxpayerId = rabbitTax.Login(new Credentials() { Username = email, Password = "s3cret" });
            Console.WriteLine("RabbitTax login of " + email + ": " + taxpayerId);
            rabbitTax.AddW2(taxpayerId, "Taxpayer", new W2() { Employer = "Acme", Wages = 40000m, FederalTaxWithheld = 3200m });
            Summary summary = rabbitTax.GetSummary(taxpayerId);
            Console.WriteLine("RabbitTax summary: wages " + summary.Wages + ", federal tax withheld " + summary.FederalTaxWithheld + ", dependents " + summary.Dependents);

            PRManager pr = new PRManager();
            string clientId = pr.CreateClient(new FederalIndividual.Demographics() { FirstName = "Ana", LastName = "Rivera", FilingStatus = "Single" });
            pr.AddW2PR(clientId, new PRIndividual.W2PR() { Employer = "Acme", Wages = 40000m, TaxWithheld = 3000m });
            PRIndividual.Summary prSummary = pr.GetSummary(clientId);
            Console.WriteLine("PR return " + clientId + ": net taxable income " + prSummary.NetTaxableIncome + ", tax " + prSummary.Tax + ", refund " + prSummary.Refund + ", balance due " + prSummary.BalanceDue);

            CheckManager checks = new CheckManager();
            string checkId = checks.SaveCheck(new Check() { Number = "1001", Payee = "Island Power", Amount = 125.40m, Date = DateTime.Today });
            Console.WriteLine("Saved check " + checkId);
            // This Check is the filter type, not the model saved above, and only its Payee is set,
            // in lowercase.
            foreach (var found in checks.Search(new CommonLayer.Data.Filter.Taxes.Check() { Payee = "island" }))
            {
                Console.WriteLine("Found check " + found.Number + " to " + found.Payee + " for " + found.Amount);
            }
        }
    }
}

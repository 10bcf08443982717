/*
 * Computes a Puerto Rico individual return in place. W-2 totals fill the federal form, and local
 * W-2 wages plus entered other income give gross income. Exemptions depend on filing status and
 * dependents, and a five-bracket table turns net taxable income into tax. Part 1 and Part 2 must
 * be filled before Part 3, which reads them, and the summary comes last because it copies Part 1
 * and Part 3.
 */
using System;
using System.Linq;
using jalneLin.Filing.CommonLayer.Data.Model.Taxes;

namespace jalneLin.Filing.ServiceLayer.TaxEngine.States.PR
{
    /// <summary>
    /// The Puerto Rico individual tax computation.
    /// </summary>
    public class Individual
    {
        public void Compute(PRIndividual data)
        {
            data.Form1040.Wages = data.W2List.Sum(w => w.Wages);
            data.Form1040.FederalTaxWithheld = data.W2List.Sum(w => w.FederalTaxWithheld);

            data.FormPart1.Wages = data.W2PRList.Sum(w => w.Wages);
            data.FormPart1.GrossIncome = data.FormPart1.Wages + data.FormPart1.OtherIncome;

            data.FormPart2.PersonalExemption = data.PersonalInformation.FilingStatus == "MarriedJoint" ? 7000m : 3500m;
            data.FormPart2.DependentExemption = 2500m * data.PersonalInformation.Dependents;

            // Negative results clamp to zero: 5,000 of wages against exemptions of 7,000 and 5,000
            // gives 0, not -7,000.
            data.FormPart3.NetTaxableIncome = Math.Max(0m, data.FormPart1.GrossIncome - data.FormPart2.Deductions - data.FormPart2.PersonalExemption - data.FormPart2.DependentExemption);
            data.FormPart3.TaxWithheld = data.W2PRList.Sum(w => w.TaxWithheld);
            data.FormPart3.Tax = ComputeTax(data.FormPart3.NetTaxableIncome);

            data.TaxSummary.GrossIncome = data.FormPart1.GrossIncome;
            data.TaxSummary.NetTaxableIncome = data.FormPart3.NetTaxableIncome;
            data.TaxSummary.Tax = data.FormPart3.Tax;
            data.TaxSummary.Payments = data.FormPart3.TaxWithheld + data.FormPart3.EstimatedPayments;
            decimal overpayment = data.TaxSummary.Payments - data.TaxSummary.Tax;
            // A difference of zero leaves both Refund and BalanceDue at 0; otherwise exactly one
            // of them is positive.
            data.TaxSummary.Refund = overpayment > 0 ? overpayment : 0m;
            data.TaxSummary.BalanceDue = overpayment > 0 ? 0m : -overpayment;
        }

        /// <summary>
        /// Each bracket's base is the tax at its lower edge, so the table is continuous: 1120 =
        /// 16,000 × 0.07 and 3430 = 1120 + 16,500 × 0.14. For 36,500 the tax is 1120 + 11,500 ×
        /// 0.14 = 2730.
        /// </summary>
        private static decimal ComputeTax(decimal netTaxableIncome)
        {
            decimal tax;
            if (netTaxableIncome <= 9000m)
            {
                tax = 0m;
            }
            else if (netTaxableIncome <= 25000m)
            {
                tax = (netTaxableIncome - 9000m) * 0.07m;
            }
            else if (netTaxableIncome <= 41500m)
            {
                tax = 1120m + (netTaxableIncome - 25000m) * 0.14m;
            }
            else if (netTaxableIncome <= 61500m)
            {
                tax = 3430m + (netTaxableIncome - 41500m) * 0.25m;
            }
            else
            {
                tax = 8430m + (netTaxableIncome - 61500m) * 0.33m;
            }
            // Rounds to cents with halves going away from zero, so 70,000.50 gives 11235.165,
            // which becomes 11235.17.
            return Math.Round(tax, 2, MidpointRounding.AwayFromZero);
        }
    }
}

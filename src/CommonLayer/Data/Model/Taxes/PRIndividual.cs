/*
 * Holds a Puerto Rico return as nested parts: the client profile, personal information, form parts
 * one to three, two W-2 lists, a summary and the Form 1040 totals. Every part starts as a new
 * empty object except ClientProfile, which stays null until one is assigned.
 */
using System.Collections.Generic;

namespace jalneLin.Filing.CommonLayer.Data.Model.Taxes
{
    /// <summary>
    /// A Puerto Rico individual return. Amounts marked as entered come from the preparer; the
    /// others are set by the tax engine's Compute.
    /// </summary>
    public class PRIndividual
    {
        /// <summary>
        /// This is the only part with no default, so any code that reads it must allow for null.
        /// </summary>
        public FederalIndividual.Demographics ClientProfile { get; set; }
        /// <summary>
        /// Filled from the client profile by Demographics.Adjust. It has no State field, so the
        /// profile's State is not copied into it.
        /// </summary>
        public Demographics PersonalInformation { get; set; } = new Demographics();
        public Part1 FormPart1 { get; set; } = new Part1();
        public Part2 FormPart2 { get; set; } = new Part2();
        public Part3 FormPart3 { get; set; } = new Part3();
        /// <summary>
        /// Federal W-2s and Puerto Rico W-2PRs are kept in separate lists, and their withholding
        /// fields have different names.
        /// </summary>
        public List<FederalIndividual.W2> W2List { get; set; } = new List<FederalIndividual.W2>();
        public List<W2PR> W2PRList { get; set; } = new List<W2PR>();
        public Summary TaxSummary { get; set; } = new Summary();
        public FederalIndividual.Form1040 Form1040 { get; set; } = new FederalIndividual.Form1040();

        public class Demographics
        {
            public string FirstName { get; set; }
            public string LastName { get; set; }
            public string SSN { get; set; }
            public string FilingStatus { get; set; }
            public int Dependents { get; set; }
            public string Street { get; set; }
            public string City { get; set; }
            public string ZipCode { get; set; }

            /// <summary>
            /// Overwrites all eight fields with the profile's values, including nulls, so a partly
            /// filled profile clears fields set before. A null profile throws.
            /// </summary>
            public void Adjust(FederalIndividual.Demographics clientProfile)
            {
                FirstName = clientProfile.FirstName;
                LastName = clientProfile.LastName;
                SSN = clientProfile.SSN;
                FilingStatus = clientProfile.FilingStatus;
                Dependents = clientProfile.Dependents;
                Street = clientProfile.Street;
                City = clientProfile.City;
                ZipCode = clientProfile.ZipCode;
            }
        }

        /// <summary>
        /// Form 499R-2/W-2PR.
        /// </summary>
        public class W2PR
        {
            /// <summary>
            /// A string Id rather than a soid, because W2PR is not a DataObject and nothing assigns
            /// the Id automatically.
            /// </summary>
            public string Id { get; set; }
            public string Employer { get; set; }
            public decimal Wages { get; set; }
            public decimal TaxWithheld { get; set; }
        }

        public class Part1
        {
            public decimal Wages { get; set; }
            // Entered
            public decimal OtherIncome { get; set; }
            public decimal GrossIncome { get; set; }
        }

        public class Part2
        {
            // Entered
            public decimal Deductions { get; set; }
            public decimal PersonalExemption { get; set; }
            public decimal DependentExemption { get; set; }
        }

        public class Part3
        {
            public decimal NetTaxableIncome { get; set; }
            public decimal Tax { get; set; }
            public decimal TaxWithheld { get; set; }
            // Entered
            public decimal EstimatedPayments { get; set; }
        }

        public class Summary
        {
            public decimal GrossIncome { get; set; }
            public decimal NetTaxableIncome { get; set; }
            public decimal Tax { get; set; }
            public decimal Payments { get; set; }
            public decimal Refund { get; set; }
            public decimal BalanceDue { get; set; }
        }
    }
}

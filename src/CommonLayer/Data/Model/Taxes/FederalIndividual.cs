namespace jalneLin.Filing.CommonLayer.Data.Model.Taxes
{
    /// <summary>
    /// The federal parts of a return that the Puerto Rico return carries: the client profile,
    /// the W-2s and the Form 1040 totals.
    /// </summary>
    public class FederalIndividual
    {
        public class Demographics
        {
            public string FirstName { get; set; }
            public string LastName { get; set; }
            public string SSN { get; set; }
            public string FilingStatus { get; set; }
            public int Dependents { get; set; }
            public string Street { get; set; }
            public string City { get; set; }
            public string State { get; set; }
            public string ZipCode { get; set; }
        }

        public class W2
        {
            public string Id { get; set; }
            public string Employer { get; set; }
            // Box 1
            public decimal Wages { get; set; }
            // Box 2
            public decimal FederalTaxWithheld { get; set; }
        }

        public class Form1040
        {
            // Line 1a
            public decimal Wages { get; set; }
            // Line 25a
            public decimal FederalTaxWithheld { get; set; }
        }
    }
}

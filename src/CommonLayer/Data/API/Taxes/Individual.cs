/*
 * Takes a stored individual's soid and the taxpayer's first and last names. The spouse, addresses
 * and every other list are left out.
 */
namespace jalneLin.Filing.CommonLayer.Data.API.Taxes
{
    public class Individual
    {
        public Individual(Model.Taxes.Individual individual)
        {
            Soid = individual.Soid;
            FirstName = individual.Taxpayer.FirstName;
            LastName = individual.Taxpayer.LastName;
        }

        public string Soid { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
    }
}

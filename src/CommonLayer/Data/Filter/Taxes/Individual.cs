/*
 * Search fields for individuals: a last name and an SSN.
 */
namespace jalneLin.Filing.CommonLayer.Data.Filter.Taxes
{
    public class Individual
    {
        public string LastName { get; set; }
        public string SSN { get; set; }
    }
}

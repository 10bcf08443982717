/*
 * One email address in an individual's list, with no soid of its own.
 */
namespace jalneLin.Filing.CommonLayer.Data.Model.Taxes
{
    public class EmailAddress
    {
        public string Address { get; set; }
    }
}

/*
 * One phone number in an individual's list, stored as plain text.
 */
namespace jalneLin.Filing.CommonLayer.Data.Model.Taxes
{
    public class PhoneNumber
    {
        public string Number { get; set; }
    }
}

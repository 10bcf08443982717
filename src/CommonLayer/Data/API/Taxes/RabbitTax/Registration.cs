/*
 * Input to Register: the person's full name, email address, phone number and password.
 */
namespace jalneLin.Filing.CommonLayer.Data.API.Taxes.RabbitTax
{
    public class Registration
    {
        public string FullName { get; set; }
        public string EmailAddress { get; set; }
        public string PhoneNumber { get; set; }
        public string Password { get; set; }
    }
}

/*
 * Login input; the example program passes the email address as Username.
 */
namespace jalneLin.Filing.CommonLayer.Data.API.Taxes.RabbitTax
{
    public class Credentials
    {
        public string Username { get; set; }
        public string Password { get; set; }
    }
}

/*
 * Stored user record holding a user name and a password, keyed by soid.
 */
namespace jalneLin.Filing.CommonLayer.Data.Model.Admin
{
    public class User : DataObject
    {
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}

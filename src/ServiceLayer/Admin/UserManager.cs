/*
 * Exposes user listing and saving over the shared service base. GetUserList returns every stored
 * user ordered by soid, and SaveUser returns the saved soid.
 */
using System.Collections.Generic;
using jalneLin.Filing.CommonLayer.Data.Model.Admin;

namespace jalneLin.Filing.ServiceLayer.Admin
{
    public class UserManager : ServiceManager<User>
    {
        public IEnumerable<User> GetUserList()
        {
            return GetList();
        }

        public string SaveUser(User user)
        {
            return Save(user);
        }
    }
}

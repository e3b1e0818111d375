/*
 * Business-layer pass-through that hands the JSON string to the data-layer UserRegister and
 * returns its reply unchanged.
 */
using SystemHelpLibrary.DAL;

namespace SystemHelpLibrary.BLL
{
   public class UserRegister
    {
        public string PostInfo(string Json)
        {
            SystemHelpLibrary.DAL.UserRegister ur = new SystemHelpLibrary.DAL.UserRegister();
            return ur.PostInfo(Json);
        }
    }
}

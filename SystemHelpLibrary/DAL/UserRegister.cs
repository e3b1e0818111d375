/*
 * Posts user registration data to the server as infos= followed by the JSON, using SocketHttpPost,
 * and returns the reply text.
 */
using System.Data.SQLite;
using JalsaVel;
using SystemHelpLibrary.Common;

namespace SystemHelpLibrary.DAL
{
    public class UserRegister
    {

        public string PostInfo(string Json)
        {
            string paramers = "/UserRegister";
            RequestParam reqp = new RequestParam()
            {
                bPost = true,
                pPostData = "infos=" + Json,
                uiPostLen = ("infos=" + Json).Length
            };
            string factPath = Parameters.CurrentServer + paramers;
            string backstr = SocketHttpPost.WebRequest(factPath, reqp);
            return backstr;
        }
    }
}

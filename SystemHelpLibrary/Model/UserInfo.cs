/*
 * Data holder for user account details, a hardware id, a sign and a call type, all as unvalidated
 * auto-properties.
 */
namespace SystemHelpLibrary.Model
{
    public class UserInfo
    {
        public string SN { get; set; }
        public string UName { get; set; }
        public string UPwd { get; set; }
        public string UNick { get; set; }
        public string HardID { get; set; }
        public string Sign { get; set; }
        public string CallType { get; set; }
    }
}

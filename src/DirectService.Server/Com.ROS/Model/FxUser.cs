
/*
 * A record of auto-properties with no logic; psw is an ordinary string that holds whatever it is
 * given, and inuse and usertype are ints that read 0 when unset.
 */
namespace DirectService.Server.Com.ROS.Model
{
    public sealed class FxUser
    {
        public int userid { get; set; }
        public int inuse { get; set; }
        public int usertype { get; set; }
        public string usercode { get; set; }
        public string username { get; set; }
        public string psw { get; set; }
        public string tele { get; set; }
        public string email { get; set; }
        public string qq { get; set; }
        public string address { get; set; }
        public int comid { get; set; }
    }
}


/*
 * All five members can be null, including boxid and parentid, and the type has no logic.
 */
namespace DirectService.Server.Com.ROS.Model
{
    public sealed class LjmailBox
    {
        public int? boxid { get; set; }
        public string boxname { get; set; }
        public int? empid { get; set; }
        public int? parentid { get; set; }
        public int? boxtype { get; set; }
    }
}

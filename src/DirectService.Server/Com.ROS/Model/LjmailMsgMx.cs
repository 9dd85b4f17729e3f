
/*
 * Every member here can be null; msgid matches LjmailMsg.msgid by name but is int? here and a
 * plain int there.
 */
namespace DirectService.Server.Com.ROS.Model
{
    public sealed class LjmailMsgMx
    {
        public int? msgid { get; set; }
        public int? printid { get; set; }
        public int? comid { get; set; }
        public string comname { get; set; }
        public int? empid { get; set; }
        public string empname { get; set; }
        public int? reltype { get; set; }
        public int? relid { get; set; }
        public string ljmail { get; set; }
        public int? ifread { get; set; }
    }
}

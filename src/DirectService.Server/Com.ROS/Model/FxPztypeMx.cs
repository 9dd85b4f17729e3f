/*
 * Carries the same comid and typeid_erp members as FxPztypeDef, plus its own int and string
 * fields, and has no logic.
 */
namespace DirectService.Server.Com.ROS.Model
{
    public sealed class FxPztypeMx
    {
        public int comid { get; set; }
        public int typeid_erp { get; set; }
        public int pztype { get; set; }
        public string dscrp { get; set; }
        public string tdscrp { get; set; }
        public int ifdft { get; set; }
    }
}

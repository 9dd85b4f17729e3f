
/*
 * Four auto-properties with no logic: comid, typeid_erp and usechflag are ints, and typename is a
 * string.
 */
namespace DirectService.Server.Com.ROS.Model
{
    public sealed class FxPztypeDef
    {
        public int comid { get; set; }
        public int typeid_erp { get; set; }
        public string typename { get; set; }
        public int usechflag { get; set; }
    }
}

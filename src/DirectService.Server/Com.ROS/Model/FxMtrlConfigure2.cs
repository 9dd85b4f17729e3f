/*
 * Holds eight settable values, four ints and four strings, and has no behaviour; unset ints read 0
 * and unset strings read null.
 */
namespace DirectService.Server.Com.ROS.Model
{
    public sealed class FxMtrlConfigure2
    {
        public int comid { get; set; }
        public int pzid_erp { get; set; }
        public int printid { get; set; }
        public int Mtrlid_erp { get; set; }
        public string pzcode { get; set; }
        public string pzname { get; set; }
        public string pzcodemx { get; set; }
        public string pznamemx { get; set; }
    }
}

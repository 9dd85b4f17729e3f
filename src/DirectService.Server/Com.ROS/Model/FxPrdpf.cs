/*
 * A record of auto-properties with no logic; its ints and the decimal sonscale read 0 when unset,
 * and its strings read null.
 */
namespace DirectService.Server.Com.ROS.Model
{
    /// <summary>
    /// 生产配方
    /// </summary>
    public sealed class FxPrdpf
    {
        public int comid { get; set; }
        public int mtrlid_erp { get; set; }
        public string pfcode { get; set; }
        public string pfgroup { get; set; }
        public int sonmtrlid_erp { get; set; }
        public int wrkgrpid { get; set; }
        public string sonpfcode { get; set; }
        /// <summary>
        /// sonscale is a decimal, so a value such as 0.25 is kept exactly rather than as binary
        /// floating point.
        /// </summary>
        public decimal sonscale { get; set; }
        public int ifover { get; set; }
        public int dipztype { get; set; }
        public string status { get; set; }
        public string woodcode { get; set; }
        public string pcode { get; set; }
    }
}

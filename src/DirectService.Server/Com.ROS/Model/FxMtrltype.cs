
/*
 * A record of auto-properties with no logic. parentid and sonflag are plain ints beside
 * mtrltypeid. picdata holds raw bytes and stays null until set. category is the only nullable int.
 */
namespace DirectService.Server.Com.ROS.Model
{
    public sealed class FxMtrltype
    {
        public int comid { get; set; }
        public int mtrltypeid { get; set; }
        public string mtrltype { get; set; }
        public string handtype { get; set; }
        public int sonflag { get; set; }
        public int parentid { get; set; }
        public int mtrltypeid_erp { get; set; }
        public byte[] picdata { get; set; }
        public int? category { get; set; }
        public int lp { get; set; }
        public int sortid { get; set; }
    }
}

/*
 * Plain data row with two optional material ids (mtrlid_p and mtrlid), a code, a description and
 * an optional quantity. It has no behavior.
 */
namespace WelbeNex.Com.ModelErp
{
    /// <summary>
    /// 成品需求分析包件行(u_tmp_mtrl_pt / u_tmp_mtrl_ptpackmx)
    /// </summary>
    public sealed class TmpMtrlPt
    {
        public int? mtrlid_p { get; set; }

        public int? mtrlid { get; set; }

        public string mtrlcode_p { get; set; }

        public string dscrp { get; set; }

        public decimal? addsaleqty { get; set; }
    }
}

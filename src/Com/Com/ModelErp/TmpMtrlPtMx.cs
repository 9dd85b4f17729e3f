/*
 * Plain data row with an optional material id, quantity and plan price, plus pfcode and wpcode
 * texts. Nullable members stay null until they are set.
 */
namespace WelbeNex.Com.ModelErp
{
    /// <summary>
    /// 成品需求分析明细转销售预测单行(u_tmp_mtrl_ptmx)
    /// </summary>
    public sealed class TmpMtrlPtMx
    {
        public int? mtrlid { get; set; }

        public decimal? realQty { get; set; }

        public decimal? planprice { get; set; }

        public string pfcode { get; set; }

        public string wpcode { get; set; }
    }
}

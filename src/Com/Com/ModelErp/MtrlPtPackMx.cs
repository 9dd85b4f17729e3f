/*
 * Plain data row with a print id, an optional pmtrlid, a material id and an optional realQty. It
 * has no behavior.
 */
namespace WelbeNex.Com.ModelErp
{
    /// <summary>
    /// 销售预测单明细对应的包件(u_SaleTaskMx / u_tmp_mtrl_ptpackmx)
    /// </summary>
    public sealed class MtrlPtPackMx
    {
        public int printid { get; set; }

        public int? pmtrlid { get; set; }

        public int mtrlid { get; set; }

        public decimal? realQty { get; set; }
    }
}

/*
 * Maps one row per pid and mtrlid pair, the same composite key as u_tmp_mtrl_pt, with a narrower
 * set of nullable quantity columns and a reason string.
 */
using System;
using TelteVel.DAL.SQL;
using TelteVel.DAL;
namespace WelbeNex.DAL2.Modle
{
    /// <summary>
    ///计划-日计划-明细(只显示型号计划明细)
    ///字段描述：ls_tmp_mtrl_ptmx 
    /// </summary> 
    [Serializable()]
    [PK("pid,mtrlid")]
    public sealed class u_tmp_mtrl_ptmx
    {
        //主键
        [Attr_pk]
        public Int32 pid { get; set; }

        //主键
        [Attr_pk]
        public Int32 mtrlid { get; set; }

        public Decimal? ptqty { get; set; }

        public Decimal? addptqty { get; set; }

        public Decimal? moresaleqty { get; set; }

        public Decimal? refQty { get; set; }

        public Decimal? realQty { get; set; }

        public String reason { get; set; }
    }
}

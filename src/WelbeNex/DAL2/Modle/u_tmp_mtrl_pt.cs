/*
 * Maps one row per pid and mtrlid pair; both key parts are non-nullable Int32 and hold 0 until
 * set.
 */
using System;
using TelteVel.DAL.SQL;
using TelteVel.DAL;
namespace WelbeNex.DAL2.Modle
{
    /// <summary>
    ///计划-日计划-明细(按物料型号)
    ///字段描述：ls_tmp_mtrl_pt 
    /// </summary> 
    [Serializable()]
    [PK("pid,mtrlid")]
    public sealed class u_tmp_mtrl_pt
    {
        //主键
        [Attr_pk]
        public Int32 pid { get; set; }
        //主键
        [Attr_pk]
        public Int32 mtrlid { get; set; }
        /// <summary>
        /// All quantity columns are Decimal? with no derived logic in the class: values such as
        /// finalckqty or finalnotptqty are stored as given, not computed from ckqty or notptqty
        /// here.
        /// </summary>
        public Decimal? ckqty { get; set; }

        public Decimal? addsaleqty { get; set; }

        public Decimal? addptqty { get; set; }

        public Decimal? finalckqty { get; set; }

        public Decimal? ptqty { get; set; }

        public Decimal? notptqty { get; set; }

        public Decimal? finalnotptqty { get; set; }

        public String dscrp { get; set; }

        public Decimal? salerqqty { get; set; }

        public Decimal? wareqty { get; set; }

        public Decimal? planqty { get; set; }

        public Decimal? moresaleqty { get; set; }
    }
}

/*
 * Maps one row per pid; the same pid name is the leading key part of u_tmp_mtrl_pt,
 * u_tmp_mtrl_ptmx and u_tmp_mtrl_ptpackmx.
 */
using System;
using TelteVel.DAL.SQL;
using TelteVel.DAL;
namespace WelbeNex.DAL2.Modle
{
    /// <summary>
    /// 实体类u_tmp_mtrl_pt_plancode 。(属性说明自动提取数据库字段的描述信息)
    /// </summary> 
    [Serializable()]
    [PK("pid")]
    public sealed class u_tmp_mtrl_pt_plancode
    {        
        //主键
        [Attr_pk]
        public Int32 pid { get; set; }

        public Int32? scid { get; set; }

        public String plancode { get; set; }

        public String opemp { get; set; }

        public DateTime? opdate { get; set; }

        /// <summary>
        /// saleOutWareDateA and saleOutWareDateZ are separate nullable dates with no check in the
        /// class that A falls before Z.
        /// </summary>
        public DateTime? saleOutWareDateA { get; set; }

        public DateTime? saleOutWareDateZ { get; set; }

        public Decimal? saleAvgParm { get; set; }

        public String forecastExpression { get; set; }

        public Int32? status { get; set; }

        public String confirmEmp { get; set; }

        public DateTime? confirmDate { get; set; }
        
    }
}

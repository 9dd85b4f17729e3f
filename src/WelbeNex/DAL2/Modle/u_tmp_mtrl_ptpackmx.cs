/*
 * Maps rows keyed by pid, mtrlid and pmtrlid, so one pid and mtrlid pair can hold several rows
 * that differ only in pmtrlid.
 */
using System;
using TelteVel.DAL.SQL;
using TelteVel.DAL;
namespace WelbeNex.DAL2.Modle
{
    /// <summary>
    /// 实体类u_tmp_mtrl_ptpackmx 。(属性说明自动提取数据库字段的描述信息)
    /// </summary> 
    [Serializable()]
    [PK("pid,mtrlid,pmtrlid")]
    public sealed class u_tmp_mtrl_ptpackmx
    {        
        [Attr_pk]
        public Int32 pid { get; set; }        
        [Attr_pk]
        public Int32 mtrlid { get; set; }        
        /// <summary>
        /// Third key part; the key columns are non-nullable Int32, so an unset one holds 0 rather
        /// than null.
        /// </summary>
        [Attr_pk]
        public Int32 pmtrlid { get; set; }
        public Decimal? addsaleqty { get; set; }
        public Decimal? addptqty { get; set; }
        public Decimal? refQty { get; set; }
        public Decimal? realQty { get; set; }
        public String reason { get; set; }
    }
}

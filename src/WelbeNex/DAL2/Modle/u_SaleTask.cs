/*
 * Maps one u_SaleTask row for TelteVel.DAL.SQL. PK names the composite key scid and TaskID, which
 * Attr_pk also marks on the two properties. Every column is nullable, so an unset value stays
 * null.
 */
using System;
using TelteVel.DAL.SQL;

namespace WelbeNex.DAL2.Modle
{
    /// <summary>
    ///字段描述：u_SaleTask 销售预测单主表
    /// </summary> 
    [Serializable()]
    [PK("scid,TaskID")]
    public sealed class u_SaleTask
    {
        //主键
        [Attr_pk]
        public Int32? scid { get; set; }
        //主键
        [Attr_pk]
        public Int32? TaskID { get; set; }

        public string TaskCode { get; set; }

        public Int32? kind { get; set; }

        public DateTime? taskdate { get; set; }

        public DateTime? requiredate { get; set; }

        public Int32? Status { get; set; }

        public string opemp { get; set; }

        public DateTime? opdate { get; set; }

        public Int32? level { get; set; }

        public Int32? mxrowcount { get; set; }

        public Int32? rel_pid { get; set; }

        public string Dscrp { get; set; }
    }
}

/*
 * Maps rows of u_SaleTaskMx_ddmx as a serializable entity with a seven-part key: scid, taskid and
 * printid plus sonmtrlid, status, woodcode and pcode, each marked with Attr_pk and listed in the
 * PK attribute. Its first three key parts carry the same names as the whole key of u_SaleTaskMx.
 * The key parts are non-nullable Int32 or string while every other column is nullable, so an
 * integer key part holds 0 until assigned.
 */
using System;
using TelteVel.DAL.SQL;
using TelteVel.DAL;
namespace WelbeNex.DAL2.Modle
{
    /// <summary>
    ///字段描述：u_SaleTaskMx_ddmx 
    /// </summary> 
    [Serializable()]
    [PK("scid,taskid,printid,sonmtrlid,status,woodcode,pcode")]
    public sealed class u_SaleTaskMx_ddmx
    {
        //主键
        [Attr_pk]
        public Int32 scid { get; set; }
        //主键
        [Attr_pk]
        public Int32 taskid { get; set; }
        //主键
        [Attr_pk]
        public Int32 printid { get; set; }

        /// <summary>
        /// Not a key part; rows are distinguished by sonmtrlid and the other key columns, so one
        /// mtrlid can appear on many rows.
        /// </summary>
        public Int32? mtrlid { get; set; }
        //主键
        [Attr_pk]
        public Int32 sonmtrlid { get; set; }
        //主键
        [Attr_pk]
        public string status { get; set; }
        //主键
        [Attr_pk]
        public string woodcode { get; set; }
        //主键
        [Attr_pk]
        public string pcode { get; set; }

        /// <summary>
        /// Quantity columns from here down are Decimal? and carry no checks, so any value or null
        /// may be set.
        /// </summary>
        public Decimal? saleqty { get; set; }

        public Int32? ctmint { get; set; }

        public Decimal? otherrqqty { get; set; }

        public Decimal? otherrqqty_sale { get; set; }

        public Decimal? otherrqqty_notaudit { get; set; }

        public Decimal? wareqty { get; set; }

        public Decimal? wmqty { get; set; }

        public Decimal? bqty { get; set; }

        public Decimal? wqty { get; set; }

        public Decimal? pqty { get; set; }

        public Decimal? pqty2 { get; set; }

        public Decimal? rqbuyqty { get; set; }

        public Decimal? rqwfjgqty { get; set; }

        public Decimal? unrqbuyqty { get; set; }

        public Decimal? unrqwfjgqty { get; set; }

        public Decimal? ckwareqty { get; set; }

        public Decimal? fpqty { get; set; }

        public Decimal? fpplanqty { get; set; }

        public Decimal? fpunconsignedqty { get; set; }

        public Decimal? truerqqty { get; set; }

        public Decimal? consignedqty { get; set; }

        public Decimal? ddnotconsignqty { get; set; }

        public Decimal? minqty { get; set; }
    }
}

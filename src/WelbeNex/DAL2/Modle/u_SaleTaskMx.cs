/*
 * Maps one row of u_SaleTaskMx as a plain serializable entity whose composite key is scid, TaskID
 * and printid, declared once in the class-level PK attribute and again by marking each of those
 * properties with Attr_pk. Every property is a nullable value type or a string, so each can hold
 * null, the key parts included; an instance built in code has null key parts until all three are
 * assigned. The class holds no logic, only auto-properties.
 */
using TelteVel.DAL.SQL;
using System;

namespace WelbeNex.DAL2.Modle
{

	/// <summary>
	/// 字段描述：u_SaleTaskMx 
	/// </summary> 
	[Serializable()]
	[PK("scid,TaskID,printid")]
	public sealed class u_SaleTaskMx
	{
		//主键
		[Attr_pk]
		public int? scid { get; set; }
		/// <summary>
		/// Second key part; its casing matches the TaskID entry in the PK attribute string.
		/// </summary>
		[Attr_pk]
		public int? TaskID { get; set; }
		/// <summary>
		/// Not a key part: rows with the same scid and TaskID are told apart by printid, not by
		/// MtrlID, so one MtrlID may appear on several rows.
		/// </summary>
		public int? MtrlID { get; set; }
		/// <summary>
		/// Quantities and prices here and below are decimal? rather than double, so stored amounts
		/// keep exact decimal digits.
		/// </summary>
		public decimal? SaleQty { get; set; }
		public decimal? PlPrice { get; set; }
		public decimal? fprice { get; set; }
		public decimal? rebate { get; set; }
		public decimal? Price { get; set; }
		public decimal? consignedQty { get; set; }
		public decimal? AssignQty { get; set; }
		public string mxdscrp { get; set; }
		public string status { get; set; }
		//主键
		[Attr_pk]
		public int? printid { get; set; }
		public string pcode { get; set; }
		public string woodcode { get; set; }
		public string mtrlcuscode { get; set; }
		public string mtrlchangecode { get; set; }
		public decimal? enprice { get; set; }
		public int? ctmint { get; set; }
		public int? outtype { get; set; }
		public decimal? dftsaleprice { get; set; }
		public decimal? bqty { get; set; }
		public decimal? pqty { get; set; }
		public int? stopflag { get; set; }
		public string stopemp { get; set; }
		/// <summary>
		/// DateTime? columns such as this one can hold null, unlike a plain DateTime.
		/// </summary>
		public DateTime? stopdate { get; set; }
		public string stopreason { get; set; }
		public int? bjflag { get; set; }
		public DateTime? bjdate { get; set; }
		public string bjemp { get; set; }
		public decimal? wqty { get; set; }
		public string auditemp { get; set; }
		public int? auditflag { get; set; }
		public DateTime? auditdate { get; set; }
		public decimal? lqty { get; set; }
		public decimal? finishbqty { get; set; }
		public DateTime? dddate { get; set; }
		public string ddemp { get; set; }
		public int? ddflag { get; set; }
		public decimal? mqty { get; set; }
		public DateTime? requiredate { get; set; }
		public string pfcode { get; set; }
		public string mxdscrp2 { get; set; }
		public decimal? scidprice { get; set; }
		public decimal? inwareqty { get; set; }
		public string outtypestr { get; set; }
		public string changedscrp { get; set; }
		public int? quoteid { get; set; }
		public string quotecode { get; set; }
		public int? quoteprintid { get; set; }
		public string pricetype { get; set; }
		public decimal? capacity { get; set; }
		public decimal? nprice { get; set; }
		public decimal? saleoutqty { get; set; }
		public decimal? stopqty { get; set; }
		public decimal? fpqty { get; set; }
		public int? poid { get; set; }
		public decimal? taxrate { get; set; }
		public DateTime? perfinishdate { get; set; }
		public decimal? addqty { get; set; }
		public string priceformula { get; set; }
		public string saleoutcodestr { get; set; }
		public DateTime? accomplishdate { get; set; }
		public int? sampleid { get; set; }
		public decimal? enacprice { get; set; }
		public decimal? net_weight { get; set; }
		public decimal? gross_weight { get; set; }
		public decimal? cubage { get; set; }
		public int? fjcnt { get; set; }
		public string fjstr { get; set; }
		public decimal? porebate { get; set; }
		public string remindmxdscrp { get; set; }
		public int? ifnotckware { get; set; }
		public int? scid_p { get; set; }
		public decimal? dlamt { get; set; }
		public decimal? backrate { get; set; }
		public decimal? dlprice { get; set; }
		public int? iffg { get; set; }
		public decimal? fgqty { get; set; }
		public decimal? limitprice { get; set; }
		/// <summary>
		/// Last mapped column; all properties are plain auto-properties with no validation, so any
		/// value, including a negative quantity, is kept as set.
		/// </summary>
		public string wpcode { get; set; }
	}
}

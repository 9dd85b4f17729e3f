namespace DirectService.Server.Com.Models
{
    using DirectService.Server.Com.ROS.Model;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Goods record shared by CartItem and TaskMx. MtrlItemCompare treats two records as equal when
    /// fxmtrlid matches. packqty, cubage, the weights, fxmtrlid_ori and mtrlid_ori are
    /// non-nullable, so an unset value reads 0. price and fxmtrlid stay null instead. invtype is a
    /// byte, so it holds 0 to 255.
    /// </summary>
    public sealed class MtrlItem
    {
        /// <summary>
        /// 订货商品ID
        /// </summary>
        public int? fxmtrlid { get; set; }
        /// <summary>
        /// 供应商ID
        /// </summary>
        public int? comid { get; set; }
        /// <summary>
        /// 上游供应商
        /// </summary>
        public int? sptcomid { get; set; }
        /// <summary>
        /// 物料ID
        /// </summary>
        public int? mtrlid_erp { get; set; }

        /// <summary>
        /// 商品编码
        /// </summary>
        public string mtrlcode { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string mtrlname { get; set; }
        /// <summary>
        /// 商品型号
        /// </summary>
        public string mtrlmode { get; set; }

        /// <summary>
        /// 青蓝/红包区分
        /// </summary>
        public string mtrlsectype { get; set; }

        /// <summary>
        /// 自动编码型号格式
        /// </summary>
        public string zxmtrlmode { get; set; }
        /// <summary>
        /// 用户型号格式
        /// </summary>
        public string usermtrlmode { get; set; }

        /// <summary>
        /// 基本单位
        /// </summary>
        public string unit { get; set; }
        /// <summary>
        /// 图片信息
        /// </summary>
        public string picdata { get; set; }
        /// <summary>
        /// 报价
        /// </summary>
        public decimal? price { get; set; }
        /// <summary>
        /// 单张原价（未计算累加基价）
        /// </summary>
        public decimal? price_ori { get; set; }
        /// <summary>
        /// 赋予一个订货主档ID
        /// </summary>
        public int? poid { get; set; }
        public string podscrp { get; set; }
        /// <summary>
        /// 描述
        /// </summary>
        public string descrp { get; set; }
        /// <summary>
        /// 商品详情
        /// </summary>
        public string detail { get; set; }
        /// <summary>
        /// 默认状态
        /// </summary>
        public int? statusflag { get; set; }
        public int? statustype { get; set; }
        /// <summary>
        /// 木材等级
        /// </summary>
        public int? woodcodeflag { get; set; }
        /// <summary>
        /// 木材等级状态
        /// </summary>
        public int? woodcodetype { get; set; }
        /// <summary>
        /// 信息码
        /// </summary>
        public int? pcodeflag { get; set; }
        /// <summary>
        /// 信息码状态
        /// </summary>
        public int? pcodetype { get; set; }
        /// <summary>
        /// 默认 状态
        /// </summary>
        public string dftStatus { get; set; }
        /// <summary>
        /// 默认木材等级
        /// </summary>
        public string dftWoodcode { get; set; }
        /// <summary>
        /// 默认信息码
        /// </summary>
        public string dftPcode { get; set; }
        /// <summary>
        /// 单体包装数量
        /// </summary>
        public decimal packqty { get; set; }
        /// <summary>
        /// 立方数
        /// </summary>
        public decimal cubage { get; set; }
        /// <summary>
        /// 标准单张实重
        /// </summary>
        public decimal net_weight { get; set; }
        /// <summary>
        /// 标准单张毛重
        /// </summary>
        public decimal gross_weight { get; set; }
        /// <summary>
        /// 商品分类ID
        /// </summary>
        public int scid { get; set; }
        /// <summary>
        /// //看板采购显示用-状态
        /// </summary>
        public string statusname { get; set; }
        /// <summary>
        /// //看板采购显示用-木材等级
        /// </summary>
        public string woodcodename { get; set; }
        /// <summary>
        /// //看板采购显示用-信息码
        /// </summary>
        public string pcodename { get; set; }
        /// <summary>
        /// 存货类型
        /// </summary>
        public byte invtype { get; set; }
        /// <summary>
        /// 组商品计数
        /// </summary>
        public int? groupCount { get; set; }

        /// <summary>
        /// 是否配钞
        /// </summary>
        public int ifpack { get; set; }
        /// <summary>
        /// 可验证做成样品
        /// </summary>
        public int ifModelPro { get; set; }

        /// <summary>
        /// 要用日期
        /// </summary>
        public DateTime? requiredate { get; set; }
        /// <summary>
        /// 原售卖方的商品ID
        /// </summary>
        public int fxmtrlid_ori { get; set; }
        /// <summary>
        /// 原售卖方的物料ID
        /// </summary>
        public int mtrlid_ori { get; set; }
        /// <summary>
        /// groups, recommands and fastpz default to null, not to an empty list, so check them
        /// before iterating.
        /// </summary>
        public List<FxMtrlGroup> groups { get; set; }
        /// <summary>
        /// Holds further MtrlItem records nested inside this one.
        /// </summary>
        public List<MtrlItem> recommands { get; set; }
        public List<FxMtrldefStatusmx> fastpz { get; set; }
    }
}

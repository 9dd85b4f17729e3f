namespace DirectService.Server.Com.ROS.Model
{
    /// <summary>
    /// Two fields carry a customer number: relid is an int and cusid is a string. FiebQuote.cusid
    /// is an int?, so matching the two cusid fields needs a conversion.
    /// </summary>
    public sealed class FxCompany
    {
        /// <summary>
        /// 公司编码
        /// </summary>
        public int comid { get; set; }

        /// <summary>
        /// 唯一ID
        /// </summary>
        public int inuse { get; set; }

        /// <summary>
        /// 业务类型
        /// </summary>
        public int relationtype { get; set; }

        /// <summary>
        /// 公司代号
        /// </summary>
        public string relcode { get; set; }

        /// <summary>
        /// 客户编号
        /// </summary>
        public int relid { get; set; }

        /// <summary>
        /// 公司名称
        /// </summary>
        public string comname { get; set; }

        /// <summary>
        /// 公司简称
        /// </summary>
        public string simplename { get; set; }

        /// <summary>
        /// 前缀
        /// </summary>
        public string precode { get; set; }

        /// <summary>
        /// 公司等级
        /// </summary>
        public string custype { get; set; }

        /// <summary>
        /// 电话
        /// </summary>
        public string tele { get; set; }

        /// <summary>
        /// 地址
        /// </summary>
        public string address { get; set; }

        /// <summary>
        /// 运输责任业务员
        /// </summary>
        public string freight { get; set; }

        /// <summary>
        /// 运输责任电话
        /// </summary>
        public string freight_tele { get; set; }

        /// <summary>
        /// 客户编号
        /// </summary>
        public string cusid { get; set; }

        /// <summary>
        /// EPR：商家编码
        /// </summary>
        public string erpsccode { get; set; }
        /// <summary>
        /// A non-nullable int that reads 0 when unset. It is separate from taskInterval.
        /// </summary>
        public int interval { get; set; }

        /// <summary>
        /// erp中对应的商家简称
        /// </summary>
        public string fx_title_erp { get; set; }
        /// <summary>
        /// These three strings have no default and may be null.
        /// </summary>
        public string erpOutrepName { get; set; }
        /// <summary>
        /// erpOutrepTele and erpOutrepTele1 are independent columns; neither one fills in for the
        /// other here.
        /// </summary>
        public string erpOutrepTele { get; set; }
        public string erpOutrepTele1 { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string dscrp { get; set; }

        /// <summary>
        /// 任务单密分
        /// </summary>
        public int taskInterval { get; set; }

        /// <summary>
        /// 海外外贸商 逻辑不在使用
        /// </summary>
        public int Fxcomid { get; set; }
        /// <summary>
        /// A separate property from relationtype; setting one leaves the other unchanged.
        /// </summary>
        public int Reltype { get; set; }

        /// <summary>
        /// 公司所属区域
        /// </summary>
        public string relareastr { get; set; }
        /// <summary>
        /// logo
        /// </summary>
        public byte[] logoData { get; set; }

        /// <summary>
        /// 文件名
        /// </summary>
        public string fileName { get; set; }

        /// <summary>
        /// 文件类型
        /// </summary>
        public string fileType { get; set; }
    }
}

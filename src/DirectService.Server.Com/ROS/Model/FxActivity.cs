using System;

namespace DirectService.Server.Com.ROS.Model
{
    /// <summary>
    /// 特价管理
    /// </summary>
    public sealed class FxActivity
    {
        /// <summary>
        /// ID 主键
        /// </summary>
        public int aid { get; set; }

        /// <summary>
        /// 活动编码
        /// </summary>
        public string acode { get; set; }

        /// <summary>
        /// 适用公司 外键（Fx_Company 主键：comID）
        /// </summary>
        public int comid { get; set; }

        /// <summary>
        /// 是否展示 限额0【默认】
        /// </summary>
        public int ifshow { get; set; }

        /// <summary>
        /// 活动开始时间
        /// </summary>
        public DateTime? begindate { get; set; }

        /// <summary>
        /// 活动结束时间
        /// </summary>
        public DateTime? enddate { get; set; }

        /// <summary>
        /// 限额 0.00【默认】
        /// </summary>
        public decimal LimitNum { get; set; }

        /// <summary>
        /// 已购数量 0.00【默认】
        /// </summary>
        public decimal SaleNum { get; set; }

        /// <summary>
        /// 文件名,可为 NULL
        /// </summary>
        public string fileName { get; set; }

        /// <summary>
        /// 文件类型,可为 NULL
        /// </summary>
        public string fileType { get; set; }

        /// <summary>
        /// 文件md5,可为 NULL
        /// </summary>
        public string filemd5 { get; set; }

        /// <summary>
        /// 预览图,可为 NULL
        /// </summary>
        public string detail { get; set; }

        /// <summary>
        /// 材料类型 TIP：Typeid＝10 材料类型
        /// </summary>
        public int mtrlstyle { get; set; }

        /// <summary>
        /// 公司类型 TIP：Typeid＝1 业务关系
        /// </summary>
        public int custstyle { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string dscrp { get; set; }

        /// <summary>
        /// 录入人
        /// </summary>
        public string opemp { get; set; }

        /// <summary>
        /// 录入时间
        /// </summary>
        public DateTime opdate { get; set; }

        /// <summary>
        /// 修改人
        /// </summary>
        public string modemp { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime? moddate { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        public string title { get; set; }

        /// <summary>
        /// 图片 
        /// </summary>
        public byte[] filedata { get; set; }
    }
}

namespace DirectService.Server.Com.ROS.Model
{
    /// <summary>
    /// 产品配置 Fx_MtrlConfigure
    /// </summary>
    public sealed class FxMtrlConfigure
    {
        /// <summary>
        /// 公司编码
        /// </summary>
        public int comid { get; set; }

        /// <summary>
        /// 类别ID
        /// </summary>
        public int cid_erp { get; set; }

        /// <summary>
        /// 跨公司获取的唯一标识
        /// </summary>
        public int Mtrlid_erp { get; set; }

        /// <summary>
        /// 编码
        /// </summary>
        public string code { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 英文名称
        /// </summary>
        public string ename { get; set; }

        /// <summary>
        /// 1--标卡  2--电子  3--吸塑  4--正面  5--型盒  6--合页  7--产品  2--手工项目  
        /// </summary>
        public int type { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string dscrp { get; set; }

        /// <summary>
        /// 计划价
        /// </summary>
        public decimal Planprice { get; set; }

        /// <summary>
        /// 打印价
        /// </summary>
        public decimal price { get; set; }

        /// <summary>
        /// 默认票证类型
        /// </summary>
        public int DefaultPZ { get; set; }

        /// <summary>
        /// 是否自动排版  0--否 1--是 --- 2--横印自动  | 3--竖印自动 | 4--竖印打卡 | 5--横印打卡
        /// </summary>
        public int ifzj { get; set; }

        /// <summary>
        /// 标准产能
        /// </summary>
        public decimal capacity { get; set; }

        /// <summary>
        /// 最大产能
        /// </summary>
        public decimal capaparm { get; set; }

        /// <summary>
        /// 净重
        /// </summary>
        public decimal net_weight { get; set; }

        /// <summary>
        /// 毛重
        /// </summary>
        public decimal gross_weight { get; set; }

        /// <summary>
        /// 体积
        /// </summary>
        public decimal cubage { get; set; }
    }
}

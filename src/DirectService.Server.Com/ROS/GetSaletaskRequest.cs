using TelteVel.Net.SPI.Com;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 取得采购单列表请求类
    /// </summary>
    public sealed class GetSaletaskRequest : ITokenRequest<GetSaletaskResponse>
    {
        public string token { get; set; } = null;
        public int pageSize { get; set; }
        public int pageNum { get; set; }
        /// <summary>
        /// 1.草单 2.未审定 3.已审定
        /// 4.未完成 5.已完成 6.已取消
        /// </summary>
        public int status { get; set; }
        /// <summary>
        /// 日期下限，空字符串为不设下限
        /// </summary>
        public string dateA { get; set; }
        /// <summary>
        /// 日期上限，空字符串为不设上限
        /// </summary>
        public string dateZ { get; set; }
        /// <summary>
        /// 模糊查询,采购商、业务员、单号、备注、公用备注检索，空字符串为不设检索条件
        /// </summary>
        public string likeStr { get; set; }

        /// <summary>
        /// status defaults to 0, outside the 1 to 6 list above; the string filters default to null,
        /// while empty strings are the documented way to drop them.
        /// </summary>
        public string GetApiName()
        {
            return "GetSaletask";
        }
    }
}

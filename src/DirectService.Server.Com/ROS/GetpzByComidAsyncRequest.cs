using TelteVel.Net.SPI.Com;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 取得某供应商颜色、木皮花色代码、色号代码、花色明细列表、色号明细列表请求类
    /// </summary>
    public sealed class GetpzByComidAsyncRequest : ITokenRequest<GetpzByComidAsyncResponse>
    {
        public string token { get; set; } = null;

        /// <summary>
        /// 某供应商ID
        /// </summary>
        public int comid { get; set; }

        /// <summary>
        ///0或空为以下七種表，
        ///1 為花色
        ///2 為色號
        ///3 為花色和色號
        ///4 為 配件表[FxMtrlConfigure],
        ///5 为 陈材色号[FxColorPcode]
        ///6 为花纹报价表FXCUSLIST,
        ///没有设置的话默认为0
        ///是否单独取花色表，色号表
        ///若不设置，则七种表返回就统统返回
        ///若设置，则只会返回对应的设置的那一张表
        /// </summary>
        public int selectTable { get; set; }

        /// <summary>
        /// selectTable defaults to 0, which returns all seven tables; a value from 1 to 6 returns
        /// only its own table.
        /// </summary>
        public string GetApiName()
        {
            return "GetpzByComidAsync";
        }
    }
}

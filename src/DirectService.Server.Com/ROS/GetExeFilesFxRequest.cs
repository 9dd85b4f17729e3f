/*
 * Asks for the binary contents of the named files; it implements ILJRequest rather than
 * ITokenRequest, so it carries no token.
 */
using TelteVel.Net.SPI.Com;
using System.Collections.Generic;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 获取可执行文件请求类
    /// </summary>
    public sealed class GetExeFilesFxRequest : ILJRequest<GetExeFilesFxResponse>
    {
        /// <summary>
        /// 要取得的文件名
        /// </summary>
        public List<string> FileNames { get; set; } = null;

        public string GetApiName()
        {
            return "GetExeFilesFx";
        }
    }
}

/*
 * Request with no parameters and no token for the MD5 list of the executable files, answered by
 * GetExeMd5sFxResponse.
 */
using TelteVel.Net.SPI.Com;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 获取可执行文件MD5请求类
    /// </summary>
    public sealed class GetExeMd5sFxRequest : ILJRequest<GetExeMd5sFxResponse>
    {
        public string GetApiName()
        {
            return "GetExeMd5sFx";
        }
    }
}

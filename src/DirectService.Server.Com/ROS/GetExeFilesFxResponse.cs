/*
 * Response whose FileDatas holds raw file contents, one byte array per entry; the list stays null
 * until it is assigned.
 */
using TelteVel.Net.SPI.Com;
using System.Collections.Generic;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 获取可执行文件返回类
    /// </summary>
    public sealed class GetExeFilesFxResponse : LJResponse
    {
        /// <summary>
        /// 二进制文件
        /// </summary>
        public List<byte[]> FileDatas { get; set; }

        public GetExeFilesFxResponse()
        {

        }
    }
}

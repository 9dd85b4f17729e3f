/*
 * Response with two separate string lists, file names and their MD5 values; nothing in the type
 * ties their lengths together, so a caller that pairs them by index should check both counts.
 */
using TelteVel.Net.SPI.Com;
using System.Collections.Generic;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 获取可执行文件MD5返回类
    /// </summary>
    public sealed class GetExeMd5sFxResponse : LJResponse
    {
        /// <summary>
        /// 所有文件的文件名
        /// </summary>
        public List<string> FileNames { get; set; }
        /// <summary>
        /// 所有文件的文件MD5
        /// </summary>
        public List<string> FileMD5s { get; set; }

        public GetExeMd5sFxResponse()
        {
        }
    }
}

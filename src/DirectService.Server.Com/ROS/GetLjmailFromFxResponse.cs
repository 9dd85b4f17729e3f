/*
 * Obsolete response with a single count field; like its request, any reference to it compiles with
 * a warning.
 */
using DirectService.Server.Com.ROS.Model;
using TelteVel.Net.SPI.Com;
using System;

namespace DirectService.Server.Com.ROS
{
    [Obsolete("停用")]
    /// <summary>
    /// 商家获取系统邮件返回类
    /// 汇报实际保存的记录数
    /// </summary>
    public sealed class GetLjmailFromFxResponse : LJResponse
    {
        public int PassCnt { get; set; }
    }
}

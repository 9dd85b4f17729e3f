/*
 * Sends FxFileFj records with an operator and a mode, and gets back in fileids the ids that belong
 * to the files. It replaces PushFiles, which is marked obsolete.
 */
using DirectService.Server.Com.ROS.Model;
using TelteVel.Net.SPI.Com;
using System.Collections.Generic;

namespace DirectService.Server.Com.ROS
{
    public sealed class UpdateFileFjRequest : ITokenRequest<UpdateFileFjResponse>
    {
        /// <summary>
        /// 访问控制标识
        /// </summary>
        public string token
        {
            get;
            set;
        }
        public List<FxFileFj> fileFjs { get; set; }
        public string opemp { get; set; }
        /// <summary>
        /// Plain int; its allowed values are not defined in this class.
        /// </summary>
        public int mode { get; set; }

        public string GetApiName()
        {
            return "UpdateFileFj";
        }
    }

    /// <summary>
    /// Holds ints only; nothing in this class states that their order matches fileFjs.
    /// </summary>
    public sealed class UpdateFileFjResponse : LJResponse
    {
        /// <summary>
        /// 文件对应的ID
        /// </summary>
        public List<int> fileids { get; set; }
    }
}

/*
 * Uploads one or more files as raw byte arrays in fileDatas, with no names or types attached; the
 * response adds no fields.
 */
using TelteVel.Net.SPI.Com;
using System.Collections.Generic;

namespace DirectService.Server.Com.ROS
{
    public sealed class UploadFileMapRequest : ITokenRequest<UploadFileMapResponse>
    {
        public string token
        {
            get;
            set;
        }
        /// <summary>
        /// Each element holds a whole file's bytes, so the entire batch sits in memory at once.
        /// </summary>
        public List<byte[]> fileDatas { get; set; }

        /// <summary>
        /// 接口名字
        /// </summary>
        /// <returns></returns>
        public string GetApiName()
        {
            return "UploadFileMap";
        }
    }

    public sealed class UploadFileMapResponse : LJResponse
    {
    }
}

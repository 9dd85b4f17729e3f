/*
 * Looks up FxWrkgrpJd rows by a string taskcode. Unlike the Taskid variant, the response also
 * returns FxSaletaskmx rows.
 */
using TelteVel.Net.SPI.Com;
using System.Collections.Generic;

namespace DirectService.Server.Com.ROS
{
    public sealed class GetWrkgrpJdByTaskcodeRequest : ITokenRequest<GetWrkgrpJdByTaskcodeResponse>
    {
        public string token
        {
            get;
            set;
        }

        public string taskcode
        {
            get;
            set;
        }

        public string GetApiName()
        {
            return "GetWrkgrpJdByTaskcode";
        }

    }

    public sealed class GetWrkgrpJdByTaskcodeResponse : LJResponse
    {
        /// <summary>
        /// 销售任务--工单--进度
        /// </summary>
        public List<DirectService.Server.Com.ROS.Model.FxWrkgrpJd> jds { get; set; }
        /// <summary>
        /// Only this by-code response carries detail rows; GetWrkgrpJdByTaskidResponse returns jds
        /// alone.
        /// </summary>
        public List<DirectService.Server.Com.ROS.Model.FxSaletaskmx> mxs { get; set; }
    }
}

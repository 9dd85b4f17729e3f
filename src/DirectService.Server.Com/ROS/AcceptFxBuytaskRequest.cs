/*
 * Request and response pair for the AcceptFxBuytask call: the request carries token, tid, opemp
 * and taskcode strings, and the response adds nothing to LJResponse.
 */
namespace DirectService.Server.Com.ROS
{
    using TelteVel.Net.SPI.Com;

    /// <summary>
    /// 采购受理
    /// </summary>
    public sealed class AcceptFxBuytaskRequest : ITokenRequest<AcceptFxBuytaskResponse>
    {
        public string token { get; set; }
        public string tid { get; set; }
        public string opemp { get; set; }
        public string taskcode { get; set; }

        public string GetApiName()
        {
            return "AcceptFxBuytask";
        }
    }

    public sealed class AcceptFxBuytaskResponse : LJResponse
    {
    }
}

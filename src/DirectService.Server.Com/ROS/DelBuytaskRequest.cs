/*
 * DelBuytask request that names one buy task by its integer taskid under a token. The response has
 * no fields of its own.
 */
using TelteVel.Net.SPI.Com;
using System.Runtime.Serialization;
using DirectService.Server.Com.ROS.Model;

namespace DirectService.Server.Com.ROS
{
    [DataContract]
    public sealed class DelBuytaskRequest:ITokenRequest<DelBuytaskResponse>
    {
        public string token { get; set; }
        public int taskid { get; set; }
        public string GetApiName()
        {
            return "DelBuytask";
        }
    }

    [DataContract]
    public sealed class DelBuytaskResponse : LJResponse
    {
    }
}

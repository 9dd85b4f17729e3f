/*
 * GetDwLayout request carrying a token and a dwname string. It is typed to return
 * GetDwLayoutResponse.
 */
using TelteVel.Net.SPI.Com;
using System.Runtime.Serialization;
using DirectService.Server.Com.ROS.Model;


namespace DirectService.Server.Com.ROS
{
    [DataContract]
    public sealed class GetDwLayoutRequest : ITokenRequest<GetDwLayoutResponse>
    {
        public string token { get; set; }
        public string dwname { get; set; }
        public string GetApiName()
        {
            return "GetDwLayout";
        }
    }
}

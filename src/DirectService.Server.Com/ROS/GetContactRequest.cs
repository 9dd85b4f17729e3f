/*
 * GetContact request that holds only a token, with no filter. Its response returns the
 * FxLjmailContact list in List.
 */
using System.Collections.Generic;
using TelteVel.Net.SPI.Com;
using System.Runtime.Serialization;
using DirectService.Server.Com.ROS.Model;

namespace DirectService.Server.Com.ROS
{
    [DataContract]
    public sealed class GetContactRequest : ITokenRequest<GetContactResponse>
    {
        public string token { get; set; }
        public string GetApiName()
        {
            return "GetContact";
        }
    }

    [DataContract]
    public sealed class GetContactResponse : LJResponse
    {
        public List<FxLjmailContact> List { get; set; }
    }
}

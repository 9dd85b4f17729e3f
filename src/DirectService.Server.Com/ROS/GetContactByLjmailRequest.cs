/*
 * GetContactByLjmail request that sends an integer Commid and a Ljmail string under a token. The
 * response returns a single FxLjmailContact, not a list.
 */
using TelteVel.Net.SPI.Com;
using System.Runtime.Serialization;
using DirectService.Server.Com.ROS.Model;

namespace DirectService.Server.Com.ROS
{
    [DataContract]
    public sealed class GetContactByLjmailRequest : ITokenRequest<GetContactByLjmailResponse>
    {
        public string token { get; set; }
        public int Commid { get; set; }
        public string Ljmail { get; set; }

        public string GetApiName()
        {
            return "GetContactByLjmail";
        }
    }

    [DataContract]
    public sealed class GetContactByLjmailResponse : LJResponse
    {
        public FxLjmailContact Contact { get; set; }
    }
}

/*
 * AddUser request carrying a token, an integer relationtype, a relcode string and a single FxUser
 * record in userinfo. The response has no fields beyond LJResponse.
 */
using TelteVel.Net.SPI.Com;
using System.Runtime.Serialization;
using DirectService.Server.Com.ROS.Model;

namespace DirectService.Server.Com.ROS
{
    [DataContract]
    public sealed class AddUserRequest : ITokenRequest<AddUserResponse>
    {
        public string token { get; set; }

        public int relationtype { get; set; }

        public string relcode { get; set; }

        public FxUser userinfo { get; set; }
        public string GetApiName()
        {
            return "AddUser";
        }
    }

    [DataContract]
    public sealed class AddUserResponse : LJResponse
    {
    }
}

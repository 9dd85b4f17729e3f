/*
 * Request for SaveUser that sends a token and user fields, with userid, cusid, inuse and usertype
 * all nullable. The response returns a nullable userid.
 */
using TelteVel.Net.SPI.Com;
using System;

namespace Norlatro.Com
{
    public sealed class SaveUserRequest : ITokenRequest<SaveUserResponse>
    {
        public String token { get; set; }
        /// <summary>
        /// Every int field here is int?, so each one can be left null instead of defaulting to 0.
        /// </summary>
        public int? userid { get; set; }
        public int? cusid { get; set; }
        public String usercode { get; set; }
        public String username { get; set; }
        public String tele { get; set; }
        public String email { get; set; }
        public String qq { get; set; }
        public String address { get; set; }
        public int? inuse { get; set; }
        public int? usertype { get; set; }

        public string GetApiName()
        {
            return "SaveUser";
        }
    }

    public sealed class SaveUserResponse : LJResponse
    {
        public int? userid { get; set; }
    }
}

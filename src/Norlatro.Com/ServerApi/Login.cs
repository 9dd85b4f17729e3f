/*
 * Request and response pair for Login: a usercode and psw go out, and the response returns the
 * user's name together with customer, contact and freight fields.
 */
using TelteVel.Net.SPI.Com;
using System;

namespace Norlatro.Com
{
    /// <summary>
    /// LoginRequest implements ILJRequest, not ITokenRequest, yet still declares a token property.
    /// </summary>
    public sealed class LoginRequest : ILJRequest<LoginResponse>
    {
        public String token { get; set; }
        public String usercode { get; set; }
        public String psw { get; set; }

        public string GetApiName()
        {
            return "Login";
        }
    }

    public sealed class LoginResponse : LJResponse
    {
        public String username { get; set; }
        public int cusid { get; set; }
        public String cuscode { get; set; }
        public String cusname { get; set; }
        public String custype { get; set; }

        public String tele { get; set; }
        public String address { get; set; }
        public String freight { get; set; }
        public String freight_tele { get; set; }
    }
}

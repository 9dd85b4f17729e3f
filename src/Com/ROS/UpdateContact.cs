/*
 * Token-only request with no contact data fields, so it holds nothing beyond the token; the
 * response is empty.
 */
using TelteVel.Net.SPI.Com;

namespace DirectService.Server.Com.ROS
{
    public sealed class UpdateContactRequest : ITokenRequest<UpdateContactResponse>
    {
        /// <summary>
        /// 访问控制标识
        /// </summary>
        public string token
        {
            get;
            set;
        }
        public string GetApiName()
        {
            return "UpdateContact";
        }
    }

    public sealed class UpdateContactResponse : LJResponse
    { 
    }
}

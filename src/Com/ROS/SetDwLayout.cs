/*
 * Saves one FxUserDwlayout object under a token; the response carries no fields of its own.
 */
using DirectService.Server.Com.ROS.Model;
using TelteVel.Net.SPI.Com;

namespace DirectService.Server.Com.ROS
{
    public sealed class SetDwLayoutRequest : ITokenRequest<SetDwLayoutResponse>
    {
        /// <summary>
        /// 访问控制标识
        /// </summary>
        public string token
        {
            get;
            set;
        }

        /// <summary>
        /// A single object rather than a list, so each request carries one layout.
        /// </summary>
        public FxUserDwlayout layout { get; set; }

        public string GetApiName()
        {
            return "SetDwLayout";
        }
    }

    public sealed class SetDwLayoutResponse : LJResponse
    { 
    }
}

/*
 * Sends the edit bill identified by Billid, with a note in Postscript; the response has no fields
 * of its own.
 */
using TelteVel.Net.SPI.Com;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// Properties here use capitalised names, unlike most requests in this namespace, which matters
    /// to any code that maps names by case.
    /// </summary>
    public sealed class SendSptPriceRequest : ITokenRequest<SendSptPriceResponse>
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
        /// 编辑单ID
        /// </summary>
        public int Billid { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Postscript { get; set; }

        public string GetApiName()
        {
            return "SendSptPrice";
        }
    }

    public sealed class SendSptPriceResponse : LJResponse
    { 
    }
}

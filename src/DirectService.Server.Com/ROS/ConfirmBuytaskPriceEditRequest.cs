/*
 * Request and response for the ConfirmBuytaskPriceEdit call, identified only by token, opemp and
 * tid strings; the response type is an empty subclass of LJResponse.
 */
namespace DirectService.Server.Com.ROS
{
    using TelteVel.Net.SPI.Com;

    /// <summary>
    /// 改价受单
    /// </summary>
    public sealed class ConfirmBuytaskPriceEditRequest : ITokenRequest<ConfirmBuytaskPriceEditResponse>
    {
        public string token { get; set; }
        public string opemp { get; set; }
        public string tid { get; set; }

        public string GetApiName()
        {
            return "ConfirmBuytaskPriceEdit";
        }
    }
    public sealed class ConfirmBuytaskPriceEditResponse : LJResponse
    {

    }
}

/*
 * Carries tid and an operator in opemp for the UnConfirmBuytaskPriceEdit operation; the response
 * adds nothing to LJResponse.
 */
using TelteVel.Net.SPI.Com;

namespace DirectService.Server.Com.ROS
{
    public sealed class UnConfirmBuytaskPriceEditRequest : ITokenRequest<UnConfirmBuytaskPriceEditResponse>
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
        /// 操作员
        /// </summary>
        public string opemp { get; set; }
        /// <summary>
        /// 凭证号
        /// </summary>
        public string tid { get; set; }

        /// <summary>
        /// This constant is all that separates this request from UnConfirmBuytaskRequest.
        /// </summary>
        public string GetApiName()
        {
            return "UnConfirmBuytaskPriceEdit";
        }
    }

    public sealed class UnConfirmBuytaskPriceEditResponse : LJResponse
    { 
    }
}

/*
 * Request for the EditRegInfo call carrying a single FxCompany under comInfo with the token; the
 * response declares no members of its own.
 */
namespace DirectService.Server.Com.ROS
{
    using TelteVel.Net.SPI.Com;
    using DirectService.Server.Com.ROS.Model;

    public sealed class EditRegInfoRequest : ITokenRequest<EditRegInfoResponse>
    {
        public string token { get; set; }
        public FxCompany comInfo { get; set; }
        public string GetApiName()
        {
            return "EditRegInfo";
        }
    }

    public sealed class EditRegInfoResponse : LJResponse
    {
    }
}

/*
 * Request for the EditCustInfo call carrying a list of FxCompany records in one batch with the
 * token, whereas EditRegInfo sends a single FxCompany; the response adds no fields.
 */
namespace DirectService.Server.Com.ROS
{
    using TelteVel.Net.SPI.Com;
    using System.Collections.Generic;
    using System.Web;
    using DirectService.Server.Com.ROS.Model;
    /// <summary>
    /// 编辑客户信息
    /// </summary>
    public sealed class EditCustInfoRequest : ITokenRequest<EditCustInfoResponse>
    {
        public string token { get; set; }
        public List<FxCompany> list { get; set; }
        public string GetApiName()
        {
            return "EditCustInfo";
        }

    }
    public sealed class EditCustInfoResponse : LJResponse
    {


    }
}

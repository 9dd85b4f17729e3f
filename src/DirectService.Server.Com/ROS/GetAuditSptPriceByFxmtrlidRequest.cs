/*
 * GetAuditSptPriceByFxmtrlid uses the same record type, FxSptPriceChangemx, both ways. The request
 * sends rows in ReqList and the response returns rows in RspList.
 */
using System.Collections.Generic;
using TelteVel.Net.SPI.Com;
using System.Runtime.Serialization;
using DirectService.Server.Com.ROS.Model;

namespace DirectService.Server.Com.ROS
{
    [DataContract]
    public sealed class GetAuditSptPriceByFxmtrlidRequest : ITokenRequest<GetAuditSptPriceByFxmtrlidResponse>
    {
        public string token { get; set; }
        public List<FxSptPriceChangemx> ReqList { get; set; }

        public string GetApiName()
        {
            return "GetAuditSptPriceByFxmtrlid";
        }
    }

    [DataContract]
    public sealed class GetAuditSptPriceByFxmtrlidResponse : LJResponse
    {
        public List<FxSptPriceChangemx> RspList { get; set; }
    }
}

/*
 * Returns the same FxMtrltype list as GetSptMtrltype, but the request adds sptcomid to narrow the
 * lookup.
 */
using TelteVel.Net.SPI.Com;
using System.Collections.Generic;

namespace DirectService.Server.Com.ROS
{
    public sealed class GetSptMtrltypeBySptcomidRequest : ITokenRequest<GetSptMtrltypeBySptcomidResponse>
    {
        public string token
        {
            get;
            set;
        }
        /// <summary>
        /// Int that defaults to 0 when not set; no check here rejects zero or negative ids.
        /// </summary>
        public int sptcomid { get; set; }

        public string GetApiName()
        {
            return "GetSptMtrltypeBySptcomid";
        }

    }

    public sealed class GetSptMtrltypeBySptcomidResponse : LJResponse
    {
        /// <summary>
        /// 材料类别
        /// </summary>
        public List<DirectService.Server.Com.ROS.Model.FxMtrltype> mtrltypes { get; set; }
    }
}

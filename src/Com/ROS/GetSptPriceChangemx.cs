/*
 * Fetches the FxSptPriceChangemx detail rows of one bill chosen by billid; the rows come back in
 * mxs.
 */
using TelteVel.Net.SPI.Com;
using System.Collections.Generic;

namespace DirectService.Server.Com.ROS
{
    public sealed class GetSptPriceChangemxRequest : ITokenRequest<GetSptPriceChangemxResponse>
    {
        public string token
        {
            get;
            set;
        }
        //主键ID
        public int billid { get; set; }

        public string GetApiName()
        {
            return "GetSptPriceChangemx";
        }
    }

    /// <summary>
    /// Nothing in this class guarantees that mxs is non-null, even when there are no rows.
    /// </summary>
    public sealed class GetSptPriceChangemxResponse : LJResponse
    {
        public List<DirectService.Server.Com.ROS.Model.FxSptPriceChangemx> mxs { get; set; }
    }
}

/*
 * Request and response pair for GetFjData: token, taskid, printid and erpuser go out, and a single
 * byte array comes back in data.
 */
using TelteVel.Net.SPI.Com;
using System;

namespace Norlatro.Com
{
    public sealed class GetFjDataRequest : ITokenRequest<GetFjDataResponse>
    {
        public String token { get; set; }
        public int taskid { get; set; }
        public int printid { get; set; }
        public String erpuser { get; set; }

        public string GetApiName()
        {
            return "GetFjData";
        }
    }

    public sealed class GetFjDataResponse: LJResponse
    {
        public byte[] data { get; set; }
    }
}

/*
 * Token-only request for GetTaskCount, whose response returns cnt as an int array rather than a
 * single number.
 */
using TelteVel.Net.SPI.Com;
using System;

namespace Norlatro.Com
{
    public sealed class GetTaskCountRequest : ITokenRequest<GetTaskCountResponse>
    {
        public String token { get; set; }

        public string GetApiName()
        {
            return "GetTaskCount";
        }
    }

    public sealed class GetTaskCountResponse:LJResponse
    {
        public int[] cnt { get; set; }
    }
}

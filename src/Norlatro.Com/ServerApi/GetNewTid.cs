/*
 * Token-only request for GetNewTid. The response holds tid as a string, the same type that
 * SetInwareRequest takes in its tid property.
 */
using TelteVel.Net.SPI.Com;
using System;

namespace Norlatro.Com
{
    public sealed class GetNewTidRequest : ITokenRequest<GetNewTidResponse>
    {
        public String token { get; set; }

        public string GetApiName()
        {
            return "GetNewTid";
        }
    }

    public sealed class GetNewTidResponse : LJResponse
    {
        public string tid { get; set; }
    }
}

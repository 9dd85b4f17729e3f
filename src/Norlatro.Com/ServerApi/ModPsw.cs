/*
 * Request for ModPsw carrying a token with oldpsw and newpsw strings; the response adds no members
 * beyond LJResponse.
 */
using TelteVel.Net.SPI.Com;
using System;

namespace Norlatro.Com
{
    public sealed class ModPswRequest : ITokenRequest<ModPswResponse>
    {
        public String token { get; set; }
        public String oldpsw { get; set; }
        public String newpsw { get; set; }

        public string GetApiName()
        {
            return "ModPsw";
        }
    }

    public sealed class ModPswResponse: LJResponse
    {
    }
}

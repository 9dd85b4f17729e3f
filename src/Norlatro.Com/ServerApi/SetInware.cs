/*
 * Request for SetInware carrying a token, a string tid (the type GetNewTid returns), an opemp and
 * a non-nullable opdate; the response is empty.
 */
using TelteVel.Net.SPI.Com;
using System;

namespace Norlatro.Com
{
    public sealed class SetInwareRequest : ITokenRequest<SetInwareResponse>
    {
        public String token { get; set; }
        public string tid { get; set; }
        public string opemp { get; set; }
        public DateTime opdate { get; set; }

        public string GetApiName()
        {
            return "SetInware";
        }
    }

    public sealed class SetInwareResponse : LJResponse
    {
    }
}

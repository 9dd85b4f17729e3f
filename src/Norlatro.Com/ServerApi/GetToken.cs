/*
 * Parameterless ILJRequest for GetToken, whose response carries a single token string.
 */
using TelteVel.Net.SPI.Com;

namespace Norlatro.Com
{
    public sealed class GetTokenRequest : ILJRequest<GetTokenResponse>
    {

        public string GetApiName()
        {
            return "GetToken";
        }
    }

    public sealed class GetTokenResponse : LJResponse
    {
        public string token { get; set; }
    }
}

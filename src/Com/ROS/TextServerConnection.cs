/*
 * Parameterless request built on ILJRequest rather than ITokenRequest, so it carries no token; the
 * response adds no fields.
 */
using TelteVel.Net.SPI.Com;

namespace DirectService.Server.Com.ROS
{
    public sealed class TextServerConnectionRequest : ILJRequest<TextServerConnectionResponse>
    {

        public string GetApiName()
        {
            return "TextServerConnection";
        }
    }

    public sealed class TextServerConnectionResponse : LJResponse
    {
    }
}

/*
 * Has the same fields as SaveFJRequest (a token, taskid, printid and fileData) but is sent under
 * the API name SaveFJBack, with an empty response.
 */
using System;
using TelteVel.Net.SPI.Com;

namespace Norlatro.Com
{
    public sealed class SaveFJBackRequest : ITokenRequest<SaveFJBackResponse>
    {
        public String token { get; set; }
        public int taskid { get; set; }
        public int printid { get; set; }

        public byte[] fileData { get; set; }

        public string GetApiName()
        {
            return "SaveFJBack";
        }
    }

    public sealed class SaveFJBackResponse : LJResponse
    {
    }
}

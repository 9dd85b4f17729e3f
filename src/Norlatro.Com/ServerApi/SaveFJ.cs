/*
 * Sends a token, taskid, printid and fileData bytes to SaveFJ. GetFjData takes the same taskid and
 * printid and returns bytes.
 */
using TelteVel.Net.SPI.Com;
using System;

namespace Norlatro.Com
{
    public sealed class SaveFJRequest : ITokenRequest<SaveFJResponse>
    {
        public String token { get; set; }
        public int taskid { get; set; }
        public int printid { get; set; }

        public byte[] fileData { get; set; }

        public string GetApiName()
        {
            return "SaveFJ";
        }
    }
    public sealed class SaveFJResponse : LJResponse
    {
    }
}

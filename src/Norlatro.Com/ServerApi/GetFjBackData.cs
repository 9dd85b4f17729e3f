/*
 * Pairs a request carrying a token, task id and print id, named by the API string "GetFjBackData",
 * with a response holding raw byte data.
 */
using TelteVel.Net.SPI.Com;
using System;

namespace Norlatro.Com
{
    public sealed class GetFjBackDataRequest : ITokenRequest<GetFjBackDataResponse>
    {
        public String token { get; set; }
        public int taskid { get; set; }
        public int printid { get; set; }

        public string GetApiName()
        {
            return "GetFjBackData";
        }
    }
    public sealed class GetFjBackDataResponse : LJResponse
    {
        public byte[] data { get; set; }
    }
}

/*
 * Same shape as HelloWord, differing only in its type names and the returned API name HelloWord2.
 */
using System;
using TelteVel.Net.SPI.Com;

namespace Norlatro.Com
{
    public sealed class HelloWord2Request : ILJRequest<HelloWord2Response>
    {
        public String FileName { get; set; }
        public Byte[] FileData { get; set; }

        public string GetApiName()
        {
            return "HelloWord2";
        }
    }

    public sealed class HelloWord2Response : LJResponse
    {
        public Byte[] RspFile { get; set; }
    }
}

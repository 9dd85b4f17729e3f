/*
 * ILJRequest for HelloWord with no token: it sends a FileName and FileData bytes and gets bytes
 * back in RspFile.
 */
using System;
using TelteVel.Net.SPI.Com;

namespace Norlatro.Com
{
    public sealed class HelloWordRequest : ILJRequest<HelloWordResponse>
    {
        public String FileName { get; set; }
        public Byte[] FileData { get; set; }

        public string GetApiName()
        {
            return "HelloWord";
        }
    }

    public sealed class HelloWordResponse : LJResponse
    {
        public Byte[] RspFile { get; set; }
    }
}

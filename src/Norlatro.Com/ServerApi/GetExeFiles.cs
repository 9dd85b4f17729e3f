/*
 * Request and response pair for GetExeFiles. It implements ILJRequest and carries no token; it
 * sends a list of file names and gets file contents back as byte arrays.
 */
using System;
using System.Collections.Generic;
using TelteVel.Net.SPI.Com;

namespace Norlatro.Com
{
    public sealed class GetExeFilesRequest: ILJRequest<GetExeFilesResponse>
    {
        public List<String> fileNames { get; set; }

        public string GetApiName()
        {
            return "GetExeFiles";
        }
    }
    public sealed class GetExeFilesResponse : LJResponse
    {
        /// <summary>
        /// This type does not check that fileDatas matches fileNames in count or order.
        /// </summary>
        public List<byte[]> fileDatas { get; set; }
    }
}

/*
 * Parameterless ILJRequest for GetExeMd5s, whose response returns two string lists, FileNames and
 * FileMD5s.
 */
using System;
using System.Collections.Generic;
using TelteVel.Net.SPI.Com;

namespace Norlatro.Com
{
    public sealed class GetExeMd5sRequest: ILJRequest<GetExeMd5sResponse>
    {
        public string GetApiName()
        {
            return "GetExeMd5s";
        }
    }

    public sealed class GetExeMd5sResponse : LJResponse
    {
        /// <summary>
        /// Nothing in this type keeps the two lists the same length.
        /// </summary>
        public List<String> FileNames { get; set; }
        public List<String> FileMD5s { get; set; }
    }
}

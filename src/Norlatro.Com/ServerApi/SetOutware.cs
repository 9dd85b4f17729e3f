/*
 * Request for SetOutware carrying a token with taskid, taskcode, relcode, outwarecode,
 * auditingdate and opemp; the response is empty.
 */
using TelteVel.Net.SPI.Com;
using System;

namespace Norlatro.Com
{
    public sealed class SetOutwareRequest : ITokenRequest<SetOutwareResponse>
    {
        public String token { get; set; }
        public int taskid { get; set; }
        public string taskcode { get; set; }
        public string relcode { get; set; }
        public string outwarecode { get; set; }
        /// <summary>
        /// auditingdate is non-nullable, so an unassigned value is DateTime.MinValue.
        /// </summary>
        public DateTime auditingdate { get; set; }
        public string opemp { get; set; }
        public string GetApiName()
        {
            return "SetOutware";
        }
    }

    public sealed class SetOutwareResponse : LJResponse
    {
    }
}

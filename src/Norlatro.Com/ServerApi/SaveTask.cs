/*
 * Request for SaveTask that sends a token, a taskid and the task's contact, freight, buyer,
 * requiredate, temp1 to temp6 and confirm values; the response is empty.
 */
using TelteVel.Net.SPI.Com;
using System;

namespace Norlatro.Com
{
    public sealed class SaveTaskRequest : ITokenRequest<SaveTaskResponse>
    {
        public String token { get; set; }
        public int taskid { get; set; }
        public String cus_rep { get; set; }
        public String cus_tele { get; set; }
        public String cus_address { get; set; }
        public String freight { get; set; }
        public String freight_tele { get; set; }
        public String buyer_name { get; set; }
        public String buyer_tele { get; set; }
        /// <summary>
        /// requiredate is nullable, so unlike taskid and confirm it can be left unset.
        /// </summary>
        public DateTime? requiredate { get; set; }
        public String temp1 { get; set; }
        public String temp2 { get; set; }
        public String temp3 { get; set; }
        public String temp4 { get; set; }
        public String temp5 { get; set; }
        public String temp6 { get; set; }
        /// <summary>
        /// confirm is an int, so it is 0 unless assigned.
        /// </summary>
        public int confirm { get; set; }

        public string GetApiName()
        {
            return "SaveTask";
        }
    }

    public sealed class SaveTaskResponse : LJResponse
    {
    }
}

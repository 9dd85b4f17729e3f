/*
 * A record with no logic. msgid, boxid, ifread and the sender ids are plain ints, while sendtime,
 * opdate, moddate and serialnum are nullable.
 */
using System;

namespace DirectService.Server.Com.ROS.Model
{
    public sealed class LjmailMsg
    {
        public int msgid { get; set; }
        public string sendcomname { get; set; }
        public string sendempname { get; set; }
        public string subject { get; set; }
        public DateTime? sendtime { get; set; }
        public int ifread { get; set; }
        public int boxid { get; set; }
        public int sendcomid { get; set; }
        public int sendempid { get; set; }
        public int sendflag { get; set; }
        public string opemp { get; set; }
        public DateTime? opdate { get; set; }
        public string modemp { get; set; }
        public DateTime? moddate { get; set; }
        /// <summary>
        /// htmlbody is a plain string, and nothing in this type encodes or checks its content.
        /// </summary>
        public string htmlbody { get; set; }
        /// <summary>
        /// reltype and relid are non-nullable here but int? on LjmailMsgMx, so copying from
        /// LjmailMsgMx needs a default for null.
        /// </summary>
        public int reltype { get; set; }
        public int relid { get; set; }
        public string ljmail { get; set; }
        /// <summary>
        /// serialnum is Guid?, so null stays distinct from Guid.Empty.
        /// </summary>
        public Guid? serialnum { get; set; }
        public string CusName { get; set; }
        public string comname { get; set; }
        public string subjectmin { get; set; }
    }
}

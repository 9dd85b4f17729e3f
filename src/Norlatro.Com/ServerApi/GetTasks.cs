/*
 * Request for GetTasks that combines filters (status, querystr, cusid, erpuser, sys_mtrltypestr),
 * an optional begin/end range and optional paging, and returns a list of Model.Task records.
 * status and cusid are plain int, so if left unassigned they are 0, not the -1 documented for all.
 */
using TelteVel.Net.SPI.Com;
using Norlatro.Com.Model;
using System;
using System.Collections.Generic;

namespace Norlatro.Com
{
    public sealed class GetTasksRequest : ITokenRequest<GetTasksResponse>
    {
        public String token { get; set; }

        /// <summary>
        /// -1：全部
        /// </summary>
        public int status { get; set; }
        public String querystr { get; set; }
        /// <summary>
        /// -1：全部
        /// </summary>
        public int cusid { get; set; }

        public DateTime? begin { get; set; }
        public DateTime? end { get; set; }

        public int? pagesize { get; set; }
        public int? pagenum { get; set; }

        public string erpuser { get; set; }

        public string sys_mtrltypestr { get; set; }

        public string GetApiName()
        {
            return "GetTasks";
        }
    }

    public sealed class GetTasksResponse : LJResponse
    {
        public List<Model.Task> tasks { get; set; }
    }
}

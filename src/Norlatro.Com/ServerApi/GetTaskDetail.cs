/*
 * Fetches everything about one task by taskid. The response groups the Task itself with its
 * fjbacks, orders, wkps, barcodes and cubes lists. These use the same model types that
 * GetTaskFJBacks, SetTaskMxInfo and UploadTaskCube carry.
 */
using TelteVel.Net.SPI.Com;
using Norlatro.Com.Model;
using System;
using System.Collections.Generic;

namespace Norlatro.Com
{
    public sealed class GetTaskDetailRequest : ITokenRequest<GetTaskDetailResponse>
    {
        public String token { get; set; }
        public int taskid { get; set; }

        public string GetApiName()
        {
            return "GetTaskDetail";
        }
    }

    public sealed class GetTaskDetailResponse : LJResponse
    {
        public Model.Task task { get; set; }
        public List<TaskFJBack> fjbacks { get; set; }
        public List<TaskOrder> orders { get; set; }
        public List<TaskOrderWkp> wkps { get; set; }
        public List<TaskOrderBarcode> barcodes { get; set; }
        public List<TaskCube> cubes { get; set; }
    }
}

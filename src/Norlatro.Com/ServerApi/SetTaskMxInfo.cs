/*
 * Sends a task's orders, wkps and barcodes lists to SetTaskMxInfo, along with its taskid, taskcode
 * and relcode. These are the same model types that GetTaskDetailResponse returns, and the response
 * here is empty.
 */
using TelteVel.Net.SPI.Com;
using Norlatro.Com.Model;
using System.Collections.Generic;

namespace Norlatro.Com
{
    public sealed class SetTaskMxInfoRequest : ITokenRequest<SetTaskMxInfoResponse>
    {
        public string token { get; set; }
        public int taskid { get; set; }
        public string taskcode { get; set; }
        public string relcode { get; set; }
        public List<TaskOrder> orders { get; set; }
        public List<TaskOrderWkp> wkps { get; set; }
        public List<TaskOrderBarcode> barcodes { get; set; }


        public string GetApiName()
        {
            return "SetTaskMxInfo";
        }
    }

    public sealed class SetTaskMxInfoResponse : LJResponse
    {

    }
}

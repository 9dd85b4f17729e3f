/*
 * Sends a list of TaskCube records for one taskid, with a token and opemp, to UploadTaskCube.
 * GetTaskDetailResponse returns the same type in its cubes list.
 */
using TelteVel.Net.SPI.Com;
using Norlatro.Com.Model;
using System.Collections.Generic;

namespace Norlatro.Com
{
    public sealed class UploadTaskCubeRequest: ITokenRequest<UploadTaskCubeResponse>
    {
        public string token { get; set; }
        public string opemp { get; set; }
        public int taskid { get; set; }
        public List<TaskCube> cubes { get; set; }

        public string GetApiName()
        {
            return "UploadTaskCube";
        }
    }

    public sealed class UploadTaskCubeResponse : LJResponse
    {
    }
}

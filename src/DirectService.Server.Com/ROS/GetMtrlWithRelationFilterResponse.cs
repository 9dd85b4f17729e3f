/*
 * Response with one page of FxMtrldef rows and the total page count AllPages, which matches the
 * request's pagesize.
 */
using DirectService.Server.Com.ROS.Model;
using TelteVel.Net.SPI.Com;
using System.Collections.Generic;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 综合关系查询物料返回类
    /// </summary>
    public sealed class GetMtrlWithRelationFilterResponse : LJResponse
    {
        public List<FxMtrldef> list { get; set; }
        public int AllPages { get; set; }
    }
}

/*
 * Response that returns the supplier's FxMtrltype categories in list, which is null until filled.
 */
using DirectService.Server.Com.ROS.Model;
using TelteVel.Net.SPI.Com;
using System.Collections.Generic;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 取得某供应商物料分类返回类
    /// </summary>
    public sealed class GetMtrltypeByComidResponse : LJResponse
    {
        public List<FxMtrltype> list { get; set; }
    }
}

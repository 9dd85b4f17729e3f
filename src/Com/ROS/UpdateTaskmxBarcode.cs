/*
 * Sends a batch of FxBarcode rows with an operator, and a flag chooses between deleting and
 * updating them. The response adds no fields.
 */
using DirectService.Server.Com.ROS.Model;
using TelteVel.Net.SPI.Com;
using System.Collections.Generic;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 批量更新条码清单，其中taskid,debindle,debsure,sendqty几个字段是必须的,具体条码清单参考 FXK
    /// </summary>
    public sealed class UpdateTaskmxBarcodeRequest : ITokenRequest<UpdateTaskmxBarcodeResponse>
    {
        /// <summary>
        /// 访问控制标识
        /// </summary>
        public string token
        {
            get;
            set;
        }
        /// <summary>
        /// Operator id, given as a string, as in the other opemp properties.
        /// </summary>
        public string opemp { get; set; }
        /// <summary>
        /// 0, 删除 1，更新
        /// </summary>
        public int flag { get; set; }
        /// <summary>
        /// The class comment lists fields that must be set on each FxBarcode, but nothing here
        /// enforces them.
        /// </summary>
        public List<FxBarcode> list { get; set; }

        public string GetApiName()
        {
            return "UpdateTaskmxBarcode";
        }
    }

    public sealed class UpdateTaskmxBarcodeResponse : LJResponse
    {
    }
}

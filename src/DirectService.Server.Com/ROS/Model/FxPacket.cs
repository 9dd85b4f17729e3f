using System;

namespace DirectService.Server.Com.ROS.Model
{
    /// <summary>
    /// 物流交换Fx_Packet。
    /// </summary>
    public sealed class FxPacket
    {
        /// <summary>
        /// 发送商家编码
        /// </summary>
        public Guid serialNum { get; set; }

        /// <summary>
        /// SendSCcode nvarchar(50)
        /// </summary>
        public string sendSCcode { get; set; }

        /// <summary>
        /// AddUser nvarchar(50)
        /// </summary>
        public string addUser { get; set; }

        /// <summary>
        /// AddTime datetime
        /// </summary>
        public DateTime? addTime { get; set; }

        /// <summary>
        /// Status int
        /// </summary>
        public int? status { get; set; }

        /// <summary>
        /// 单据类型 TIP:Tyoeid=20 物流类型
        /// </summary>
        public int? billType { get; set; }

        /// <summary>
        /// Summary nvarchar(1000)
        /// </summary>
        public string summary { get; set; }

        /// <summary>
        /// Postscript nvarchar(4000)
        /// </summary>
        public string postscript { get; set; }

        /// <summary>
        /// Remark nvarchar(1000)
        /// </summary>
        public string remark { get; set; }

        /// <summary>
        /// 单据编码：出仓单号，入仓单号，交易单号
        /// </summary>
        public string relatedCode { get; set; }

        /// <summary>
        /// 商家名称
        /// </summary>
        public string comname { get; set; }

        /// <summary>
        /// Fx_Company 商家再ERP商家编码
        /// </summary>
        public Guid receiveCusid { get; set; }

        /// <summary>
        /// Fx_Company 商家再ERP中的ComID
        /// </summary>
        public int receiveCusCommID { get; set; }

        /// <summary>
        /// 发送商家再ERP中的系统商家编码
        /// </summary>
        public int? cusid { get; set; }

        /// <summary>
        /// 发送商家，Fx_Company 商家再ERP商家编码
        /// </summary>
        public Guid sendCusid { get; set; }

        /// <summary>
        /// 发送商家，Fx_Company 商家再ERP中的ComID
        /// </summary>
        public int sendCusCommID { get; set; }

        /// <summary>
        /// 单据相关（截单，收货）
        /// </summary>
        public Guid? relatedSerialNum { get; set; }

        /// <summary>
        /// 单据所属到的表
        /// </summary>
        public string tableName { get; set; }

        /// <summary>
        /// 发送商家公司关系
        /// </summary>
        public int sendRelType { get; set; }

        /// <summary>
        /// 发送商家再ERP中的ID
        /// </summary>
        public int? sendRelID { get; set; }

        /// <summary>
        /// 接受商家公司关系
        /// </summary>
        public int receiveRelType { get; set; }

        /// <summary>
        /// 接受再ERP中的ID
        /// </summary>
        public int? receiveRelID { get; set; }

        /// <summary>
        /// 接受单位商家编码
        /// </summary>
        public string receiveSCcode { get; set; }

        /// <summary>
        /// 衔接 post
        /// </summary>
        public string rpostscript { get; set; }

        /// <summary>
        /// 衔接 remark
        /// </summary>
        public string rremark { get; set; }
    }
}

using System;

namespace DirectService.Server.Com.ROS.Model
{
    /// <summary>
    /// 消息实体类 Message。
    /// </summary>  
    public sealed class Message
    {
        /// <summary>
        /// ID 主键
        /// </summary>
        public int msgid { get; set; }

        /// <summary>
        /// 类型ID 外键（msgType 主键：typeID）
        /// </summary>
        public int typeid { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        public string title { get; set; }

        /// <summary>
        /// 内容
        /// </summary>
        public string content { get; set; }

        /// <summary>
        /// 发送日期
        /// </summary>
        public DateTime senddt { get; set; }

        /// <summary>
        /// 发送人
        /// </summary>
        public string sendemp { get; set; }

        /// <summary>
        /// 阅读标识 TIP: Typeid＝5  是或否 展示用(IsRead)
        /// </summary>
        public int readflag { get; set; }
        
        /// <summary>
        /// TIP: 是否在首页显示
        /// </summary>
        public byte? ifmainshow { get; set; }
        /// <summary>
        /// Message uses fileName, fileType and fileData, but MsgType spells these filename,
        /// filetype and filedata. C# is case-sensitive, so each class must be addressed with its
        /// own spelling.
        /// </summary>
        public string fileName { get; set; }
        public string fileType { get; set; }
        /// <summary>
        /// Nothing in this class computes filemd5, so whoever replaces fileData must also set
        /// filemd5.
        /// </summary>
        public string filemd5 { get; set; }
        public byte[] fileData { get; set; }
    }

    /// <summary>
    /// 消息实体类 MsgType。
    /// </summary>  
    public sealed class MsgType
    {
        /// <summary>
        /// 类型ID 主键
        /// </summary>
        public int typeid { get; set; }

        /// <summary>
        /// 类型标题
        /// </summary>
        public string typetitle { get; set; }

        /// <summary>
        /// 类型内容
        /// </summary>
        public string typecontent { get; set; }

        /// <summary>
        /// 图标地址 界面+数据库可存储
        /// </summary>
        public string iconlink { get; set; }

        /// <summary>
        /// 公司根目录
        /// </summary>
        public int comid { get; set; }

        /// <summary>
        /// 阅读次数
        /// </summary>
        public int readcount { get; set; }

        /// <summary>
        /// 图标
        /// </summary>
        public byte[] filedata { get; set; }

        /// <summary>
        /// 图标名称
        /// </summary>
        public string filename { get; set; }

        /// <summary>
        /// 图标格式
        /// </summary>
        public string filetype { get; set; }
    }
}

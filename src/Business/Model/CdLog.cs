using System;

namespace Norlatro.Com.Model
{
    public sealed class CdLog
    {
        /// <summary>
        /// 日志id
        /// </summary>
        public int logid { get; set; }
        
        /// <summary>
        /// 日志类型
        /// </summary>
        public string logtype { get; set; }
        
        /// <summary>
        /// 日志信息
        /// </summary>
        public string logmsg { get; set; }
        
        /// <summary>
        /// 任务号码
        /// </summary>
        public string rel_tid { get; set; }
        
        /// <summary>
        /// 任务日期
        /// </summary>
        public DateTime? rel_taskdate { get; set; }

        /// <summary>
        /// 客户ID
        /// </summary>
        public int rel_cusid { get; set; }

        /// <summary>
        /// 送货单位
        /// </summary>
        public string rel_opemp { get; set; }

        /// <summary>
        /// 客户姓名
        /// </summary>
        public string rel_buyer_name { get; set; }

        /// <summary>
        /// 用户id
        /// </summary>
        public int userid { get; set; }
        
        /// <summary>
        /// 用户名称
        /// </summary>
        public string username { get; set; }
        
        /// <summary>
        /// 日志日期
        /// </summary>
        public DateTime logdate { get; set; }
        
        /// <summary>
        /// 状态
        /// </summary>
        public int status { get; set; }
        
        /// <summary>
        /// 读取操作员id
        /// </summary>
        public int userid_read { get; set; }
        
        /// <summary>
        /// 读取时间
        /// </summary>
        public DateTime? read_opdate { get; set; }
    }
}

namespace Norlatro.Com.Model
{
    public sealed class TaskCube
    {
        /// <summary>
        /// 产品编码
        /// </summary>
        public string mtrlcode_pro { get; set; }
        
        /// <summary>
        /// 产品名称
        /// </summary>
        public string mtrlname_pro { get; set; }
        
        /// <summary>
        /// 包装编码
        /// </summary>
        public string mtrlcode_bao { get; set; }
        
        /// <summary>
        /// 包装名称
        /// </summary>
        public string mtrlname_bao { get; set; }
        
        /// <summary>
        /// 长超出
        /// </summary>
        public int maxLength { get; set; }
        
        /// <summary>
        /// 宽超出
        /// </summary>
        public int maxWidth { get; set; }
        
    }
}

namespace Norlatro.Com.Model
{
    public sealed class Mtrltype
    {
        /// <summary>
        /// 类型名称
        /// </summary>
        public string typename { get; set; }

        /// <summary>
        /// 物料ID
        /// </summary>
        public int? mtrlid { get; set; }

        /// <summary>
        /// 类型id
        /// </summary>
        public int? mtrltypeid { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public int? inuse { get; set; }

        /// <summary>
        /// 是否包装物料
        /// </summary>
        public int ifpackpro { get; set; }
        
        /// <summary>
        /// 出货类型
        /// </summary>
        public int outtype { get; set; }
    }
}

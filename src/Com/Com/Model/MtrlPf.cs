/*
 * Holds one u_mtrl_pf row: an optional material id plus the pfcode and mtrlcode texts.
 */
namespace Com.Model
{
    /// <summary>
    /// 产品默认配方(u_mtrl_pf)
    /// </summary>
    public sealed class MtrlPf
    {
        public int? Mtrlid { get; set; }

        public string pfcode { get; set; }

        public string mtrlcode { get; set; }
    }
}

/*
 * Maps rows of scdef as a serializable entity keyed by the single column ScID, the one
 * non-nullable property; the rest are nullable value types or strings.
 */
using System;
using TelteVel.DAL.SQL;
using TelteVel.DAL;
namespace WelbeNex.DAL2.Modle
{
    /// <summary>
    ///字段描述：scdef 公司资料表
    /// </summary> 
    [Serializable()]
    [PK("ScID")]
    public sealed class u_scdef
    {
        //主键
        [Attr_pk]
        public Int32 ScID { get; set; }

        public string scname { get; set; }

        public string sccode { get; set; }

        public string Ffpsw { get; set; }

        public string mffpsw { get; set; }

        public Int32? ifpscid { get; set; }

        public Int32? accsetid { get; set; }

        public DateTime? sys_changetime { get; set; }
    }
}

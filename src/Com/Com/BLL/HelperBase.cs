/*
 * Base class for helpers that run on a SqlCommand the caller owns. GetHelper creates the subclass
 * and stores that command for its methods to use.
 */
using System.Data.SqlClient;

namespace WelbeNex.BLL
{
    /// <summary>
    /// 业务帮助类基类:帮助类在调用方给定的 cmd(连接与事务)上执行
    /// </summary>
    internal abstract class HelperBase
    {
        protected SqlCommand cmd;

        public static T GetHelper<T>(SqlCommand cmd)
            where T : HelperBase, new()
        {
            T helper = new T();
            helper.cmd = cmd;
            return helper;
        }
    }
}

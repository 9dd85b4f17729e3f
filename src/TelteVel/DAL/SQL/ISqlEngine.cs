using System;
using System.Data.Common;

namespace TelteVel.DAL.SQL
{
    /// <summary>
    /// 数据库引擎:DbSqlHelper 按 cmd 的类型取用
    /// </summary>
    interface ISqlEngine
    {
        /// <summary>
        /// Implementations accept only their own provider's command type and throw for any other.
        /// </summary>
        DateTime GetServerTime(DbCommand cmd);

        void AddWithValue(object cmd, string name, object value);
    }
}

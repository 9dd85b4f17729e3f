/*
 * Adapts a provider-neutral engine interface to one concrete DbCommand type T. Each public entry
 * point casts its command argument to T and throws an exception naming both this engine's type and
 * T when the cast fails; a null argument fails the cast too. Otherwise it forwards to a protected
 * abstract method that a subclass implements for its provider. PK is an attribute that only stores
 * the key names passed to its constructor.
 */
using System;
using System.Data.SqlClient;
using System.Data.Common;

namespace TelteVel.DAL.SQL
{
    sealed internal class PK : Attribute
    {
        public PK(params string[] primaryKeys) { keys = primaryKeys; }
        public string[] keys { get; set; }
    }

    abstract class SqlEngine<T>:ISqlEngine
        where T : System.Data.Common.DbCommand
    {
        #region abstract

        protected abstract DateTime GetServerTimeInternal(T cmd);

        #endregion abstract

        #region implement ISqlEngine
        public DateTime GetServerTime(System.Data.Common.DbCommand cmd)
        {
            var cmdInstance = cmd as T;
            if (cmdInstance == null)
            {
                throw new Exception(string.Format("数据库引擎{0}与{1}不兼容", GetType().FullName,typeof (T).FullName));
            }
            return GetServerTimeInternal(cmdInstance);
        }

        protected abstract void AddWithValueInternal(T cmd, string name, object value);
        public void AddWithValue(object cmd, string name, object value)
        {
            var cmdInstance = cmd as T;
            if (cmdInstance == null)
            {
                throw new Exception(string.Format("数据库引擎{0}与{1}不兼容", GetType().FullName, typeof(T).FullName));
            }
            AddWithValueInternal(cmdInstance, name, value);
        }
        #endregion implement ISqlEngine
    }
}

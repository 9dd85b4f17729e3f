/*
 * SQL Server engine: reads the server time by turning the given SqlCommand into a parameterless
 * SELECT GETDATE() text query, overwriting its text, type and parameters, and adds parameters
 * through SqlParameterCollection.AddWithValue.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace TelteVel.DAL.SQL
{
    sealed class SqlServerEngine:SqlEngine<SqlCommand>
    {
        #region implement

        protected override DateTime GetServerTimeInternal(SqlCommand cmd)
        {
            cmd.CommandText = "SELECT GETDATE()";
            cmd.CommandType = CommandType.Text;
            cmd.Parameters.Clear();
            return Convert.ToDateTime(cmd.ExecuteScalar());
        }

        protected override void AddWithValueInternal(SqlCommand cmd, string name, object value)
        {
            cmd.Parameters.AddWithValue(name, value);
        }

        #endregion implement
    }
}

/*
 * Reads shared ERP values through a SqlCommand the caller supplies, so each query runs on the
 * caller's connection and on any transaction already set on that command. Each method sets its own
 * CommandText and clears Parameters first, so nothing carries over from an earlier call.
 */
using System;
using System.Data.SqlClient;
using TelteVel.DAL.SQL;

namespace WelbeNex.BLL
{
    /// <summary>
    /// ERP 公共取值:默认配方/工艺、单据ID、单据编码、服务器时间
    /// </summary>
    internal static class BllHelper
    {
        /// <summary>
        /// 物料的默认配方编码(u_mtrl_pf.Ifdft = 1)
        /// </summary>
        public static string GetDftPf(SqlCommand cmd, int mtrlid)
        {
            // If several rows are marked default, TOP 1 without ORDER BY may return any one of
            // them; if there is no row, ScalarString turns the result into an empty string.
            cmd.CommandText = "SELECT TOP 1 pfcode FROM u_mtrl_pf WHERE Mtrlid = @mtrlid AND Ifdft = 1";
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@mtrlid", mtrlid);
            return ScalarString(cmd.ExecuteScalar());
        }

        /// <summary>
        /// 物料的默认工艺编码(u_mtrl_wp.Ifdft = 1)
        /// </summary>
        public static string GetDftWp(SqlCommand cmd, int mtrlid)
        {
            cmd.CommandText = "SELECT TOP 1 wpcode FROM u_mtrl_wp WHERE Mtrlid = @mtrlid AND Ifdft = 1";
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@mtrlid", mtrlid);
            return ScalarString(cmd.ExecuteScalar());
        }

        /// <summary>
        /// 分部 scid 下表 table 的字段 field 的下一个ID(当前最大值加 step)
        /// </summary>
        public static int GetID(SqlCommand cmd, int scid, string table, string field, int step)
        {
            // Table and field are formatted into the SQL text as names, and only step and scid are
            // bound. For example, a MAX of 17 with step 1 gives 18, and a branch with no rows
            // gives 0 + step.
            cmd.CommandText = string.Format("SELECT ISNULL(MAX({1}), 0) + @step FROM {0} WHERE scid = @scid", table, field);
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@step", step);
            cmd.Parameters.AddWithValue("@scid", scid);
            return Convert.ToInt32(cmd.ExecuteScalar());
        }

        /// <summary>
        /// 数据库服务器当前时间
        /// </summary>
        public static DateTime GetDbDatetime(SqlCommand cmd)
        {
            return DbSqlHelper.GetServerTime(cmd);
        }

        /// <summary>
        /// 单据编码: 前缀 + yyMMdd + 当日4位流水号
        /// </summary>
        public static string GetCode(SqlCommand cmd, int scid, string prefix, DateTime dt)
        {
            string head = prefix + dt.ToString("yyMMdd");
            cmd.CommandText = "SELECT COUNT(0) FROM u_SaleTask WHERE scid = @scid AND TaskCode LIKE @head + '%'";
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@scid", scid);
            cmd.Parameters.AddWithValue("@head", head);
            // Counts the branch's u_SaleTask codes that start with head. If 3 exist, the result is
            // head + "0004"; past 9999 the suffix grows to five digits.
            int cnt = Convert.ToInt32(cmd.ExecuteScalar());
            return head + (cnt + 1).ToString("0000");
        }

        private static string ScalarString(object value)
        {
            // Null and DBNull both give an empty string, and any other value is returned trimmed.
            return value == null || value == DBNull.Value ? string.Empty : value.ToString().Trim();
        }
    }
}

/*
 * Covers code that needs no live database: ErpAppCom reporting failures through msg, SqlStrHelper
 * rewriting a SELECT for chosen fields, ordering, top and paging, and the statements and
 * parameters DbSqlHelper builds from model classes. With no connection, execution throws
 * InvalidOperationException after CommandText and Parameters are filled, so the tests catch that
 * exception and inspect the command. DbSqlHelper picks its engine by command type, and Unconnected
 * registers SqlServerEngine first.
 */
using System;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Threading;
using TelteVel.DAL.SQL;
using WelbeNex.DAL2.Modle;
using Xunit;

namespace WelbeNex.Tests
{
    public class ErpSqlTests
    {
        [Fact]
        public void InitDbConnOnAnUnreachableServerAnswersArgMsg()
        {
            var com = new ErpAppCom();
            string msg = "x";
            // Port 1 after the comma is expected to refuse the connection, and the spaces around
            // the server are passed as given; msg gets a fixed prefix followed by the SqlException
            // text.
            com.InitDbConn(" 127.0.0.1,1 ", "LIS_DB", "sa", "pw", ref msg);
            Assert.StartsWith("设置主数据库连接失败:\r\n[WelbeNex.dll版本号:", msg);
            Assert.Contains("System.Data.SqlClient.SqlException", msg);
        }

        [Fact]
        public void ExecMtrlPtWithoutAConnectionAnswersArgMsgWhenPolled()
        {
            var com = new ErpAppCom();
            string msg = "";
            var parm = com.CreatePbDictionary();
            parm.setint("pid", 7);
            parm.setint("scid", 1);
            parm.setstring("mtrlidsStr", "11,12");
            // ExecMtrlPt runs in the background: the first call returns 0, later calls return 0
            // while the work is running, then 1 once it has ended, here with the exception in msg.
            Assert.Equal(0, com.ExecMtrlPt(parm, ref msg));
            int ret = 0;
            // Up to 100 polls at 100 ms before giving up.
            for (int i = 0; i < 100 && (ret = com.ExecMtrlPt(parm, ref msg)) == 0; i++)
                Thread.Sleep(100);
            Assert.Equal(1, ret);
            Assert.Contains("System.InvalidOperationException", msg);
        }

        [Fact]
        public void SqlStrHelperBuildsSelectTopAndPagedText()
        {
            string select = "select a.mtrlid, rtrim(b.code) as mtrlcode, qty = sum(x), c.name from t a join u b on a.id = b.id";

            string outFields = "mtrlcode,MTRLID,nosuch";
            string sql = SqlStrHelper.BuildSelectStr(select, ref outFields, "a.id > @id", "mtrlid desc,name,nosuch", 0, 0);
            // Fields are matched to outFields by output name, ignoring case; nosuch is dropped
            // from the fields and from ORDER BY, while name, used only in ORDER BY, is appended to
            // the selected fields as c.name.
            Assert.Equal("SELECT rtrim(b.code) as mtrlcode,a.mtrlid,c.name FROM t a join u b on a.id = b.id WHERE a.id > @id ORDER BY a.mtrlid desc,c.name", sql);
            // outFields is rewritten with the names actually selected, in their lowercase form.
            Assert.Equal("mtrlcode,mtrlid,name", outFields);

            outFields = string.Empty;
            // Empty outFields takes every field and fills outFields with the output names: the
            // alias after as, the name before =, or the part after the dot; page 0 with size 5
            // gives SELECT TOP 5.
            sql = SqlStrHelper.BuildSelectStr(select, ref outFields, null, null, 0, 5);
            Assert.Equal("SELECT TOP 5 a.mtrlid,rtrim(b.code) as mtrlcode,qty = sum(x),c.name FROM t a join u b on a.id = b.id", sql);
            Assert.Equal("mtrlid,mtrlcode,qty,name", outFields);

            outFields = "mtrlid";
            // Page 3 of size 10: the inner query takes TOP 30 in order, numbers those rows into a
            // temp table, and the outer query returns rows 21 to 30, then drops the table.
            sql = SqlStrHelper.BuildSelectStr(select, ref outFields, null, "mtrlid", 3, 10);
            Assert.Equal("SELECT RowNumber = IDENTITY(INT,1, 1),mtrlid INTO #tmp_sorttable FROM (SELECT TOP 30 a.mtrlid FROM t a join u b on a.id = b.id ORDER BY a.mtrlid) a"
                + "\r\nSELECT TOP 10 mtrlid FROM #tmp_sorttable WHERE RowNumber > 20 ORDER BY RowNumber\r\nDROP TABLE #tmp_sorttable", sql);

            // names and aliases in brackets
            outFields = "mtrlid,cname,mtrlcode";
            // Bracketed names and aliases match without their brackets, including an alias written
            // after a space without as; fields not in outFields, such as qty and the last one, are
            // left out.
            sql = SqlStrHelper.BuildSelectStr("select [a].[mtrlid], rtrim(b.code) as [mtrlcode], c.name [cname], [qty] = sum(x), [列] from t a", ref outFields, null, "cname desc", 0, 0);
            Assert.Equal("SELECT [a].[mtrlid],c.name [cname],rtrim(b.code) as [mtrlcode] FROM t a ORDER BY [cname] desc", sql);

            outFields = string.Empty;
            // Two fields with the same output name, id here, throw, and so does a statement that
            // is not a SELECT.
            var dup = Assert.Throws<Exception>(() => SqlStrHelper.BuildSelectStr("select a.id, b.id from t", ref outFields, null, null, 0, 0));
            Assert.Equal("查询字段名重复:[a.id] = [b.id]", dup.Message);
            Assert.Throws<Exception>(() => SqlStrHelper.BuildSelectStr("update t set a = 1", ref outFields, null, null, 0, 0));
        }

        static SqlCommand Unconnected()
        {
            DbSqlHelper.Add(new SqlServerEngine());
            return new SqlCommand();
        }

        [Fact]
        public void SqlServerEngineSqlForModelsFollowsTheirPK()
        {
            // no connection: the statement and its parameters are built, then execution fails
            var cmd = Unconnected();
            var ptmx = new u_tmp_mtrl_ptmx { pid = 7, mtrlid = 12 };
            // Delete puts every PK field of the model in the WHERE clause, each as a parameter
            // holding the model's value.
            Assert.Throws<InvalidOperationException>(() => DbSqlHelper.Delete(cmd, ptmx));
            Assert.Equal("DELETE FROM u_tmp_mtrl_ptmx WHERE pid=@pid AND mtrlid=@mtrlid", cmd.CommandText);
            Assert.Equal(12, cmd.Parameters["@mtrlid"].Value);

            var plan = new u_tmp_mtrl_pt_plancode { pid = 7, status = 1, confirmEmp = "emp" };
            Assert.Throws<InvalidOperationException>(() => DbSqlHelper.Update(cmd, plan, "status,confirmEmp,confirmDate"));
            // Update sets only the listed fields, lowercasing their names in SET and in
            // parameters, and keys on pid.
            Assert.Equal("UPDATE u_tmp_mtrl_pt_plancode SET status = @status, confirmemp = @confirmemp, confirmdate = @confirmdate WHERE pid = @pid", cmd.CommandText);
            // The unset confirmDate member is sent as DBNull.Value.
            Assert.Equal(DBNull.Value, cmd.Parameters["@confirmdate"].Value);
            Assert.Equal(7, cmd.Parameters["@pid"].Value);

            Assert.Throws<InvalidOperationException>(() => DbSqlHelper.SelectOne(cmd, plan, "scid,status"));
            Assert.Equal("SELECT scid,status FROM u_tmp_mtrl_pt_plancode WHERE pid=@pid", cmd.CommandText);

            // a key with a null member is skipped: u_SaleTaskMx's PK is one key of three fields, all needed
            var mx = new u_SaleTaskMx { scid = 1, TaskID = 2 };
            // With printid null the three-field key is incomplete, so Delete throws its own
            // Exception instead of an InvalidOperationException.
            var ex = Assert.Throws<Exception>(() => DbSqlHelper.Delete(cmd, mx));
            Assert.Equal("转入模型主键为空", ex.Message);

            // Insert lists only the named fields, lowercased, and the null pfcode goes in as
            // DBNull.
            Assert.Throws<InvalidOperationException>(() => DbSqlHelper.Insert(cmd, new u_SaleTaskMx { scid = 1, TaskID = 2, printid = 3 }, "scid,TaskID,printid,pfcode"));
            Assert.Equal("INSERT INTO u_SaleTaskMx(scid,taskid,printid,pfcode) VALUES(@scid,@taskid,@printid,@pfcode)", cmd.CommandText);
            Assert.Equal(DBNull.Value, cmd.Parameters["@pfcode"].Value);

            // the default field list "*" is every property; Update sets all but the key
            Assert.Throws<InvalidOperationException>(() => DbSqlHelper.Insert(cmd, ptmx));
            Assert.Equal("INSERT INTO u_tmp_mtrl_ptmx(pid,mtrlid,ptqty,addptqty,moresaleqty,refqty,realqty,reason) VALUES(@pid,@mtrlid,@ptqty,@addptqty,@moresaleqty,@refqty,@realqty,@reason)", cmd.CommandText);
            Assert.Throws<InvalidOperationException>(() => DbSqlHelper.Update(cmd, ptmx));
            Assert.Equal("UPDATE u_tmp_mtrl_ptmx SET ptqty = @ptqty, addptqty = @addptqty, moresaleqty = @moresaleqty, refqty = @refqty, realqty = @realqty, reason = @reason WHERE pid = @pid AND mtrlid = @mtrlid", cmd.CommandText);
            // Eight parameters: the six SET fields plus the two key fields.
            Assert.Equal(8, cmd.Parameters.Count);
        }

        [Fact]
        public void DbSqlHelperChoosesTheEngineByCommandType()
        {
            var cmd = Unconnected();
            cmd.CommandText = "x";
            // A SqlCommand is routed to SqlServerEngine, which replaces the text with SELECT
            // GETDATE() before executing.
            Assert.Throws<InvalidOperationException>(() => DbSqlHelper.GetServerTime(cmd));
            Assert.Equal("SELECT GETDATE()", cmd.CommandText);

            var odbc = new OdbcCommand("x");
            // No engine is registered for OdbcCommand, so GetServerTime throws its own Exception
            // and leaves CommandText as it was.
            var ex = Assert.Throws<Exception>(() => DbSqlHelper.GetServerTime(odbc));
            Assert.Equal("System.Data.Odbc.OdbcCommand未关联数据库引擎", ex.Message);
            Assert.Equal("x", odbc.CommandText);
        }
    }
}

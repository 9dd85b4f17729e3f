/*
 * Exercises P1ClientCom: server calls through doexecute and doexecutehttp, calls to its own
 * methods by name through invokeclient, and conversion of delimited text exports to .xlsx
 * workbooks through the gftoexecl versions. It also covers the clipboard, text measuring, file
 * time and KMS message helpers. Converted files are read back with EPPlus through Sheet. Input
 * files go into one temporary folder per run, created when the class is first used.
 */
using System;
using System.IO;
using System.Text;
using OfficeOpenXml;
using Xunit;

namespace WelbeNex.Tests
{
    public class P1ClientComTests
    {
        /// <summary>
        /// The random folder name keeps this run's files apart from earlier ones.
        /// </summary>
        static readonly string Dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "p1c-" + Guid.NewGuid().ToString("N"))).FullName;

        static string MakeFile(string name, string text, Encoding encoding)
        {
            string path = Path.Combine(Dir, name);
            File.WriteAllText(path, text, encoding);
            return path;
        }

        static ExcelWorksheet Sheet(string path)
        {
            // EPPlus counts worksheets from 1 here, so this is the first sheet of the saved
            // workbook.
            return new ExcelPackage(new FileInfo(path)).Workbook.Worksheets[1];
        }

        [Fact]
        public void P1_DoexecuteSendsTheDictionaryAndReturnsTheServersReply()
        {
            StandIn.Reply("GetBomReport", "{\"ErrMsg\":\"\",\"bomcode\":\"B-1\",\"rows\":[{\"mtrlcode\":\"0012\",\"qty\":2}]}");
            var com = new P1ClientCom();
            string msg = "";
            // Connects to the server's P1 port; init reports success as true and failure through
            // msg.
            Assert.True(com.init("127.0.0.1", StandIn.P1Port, ref msg));
            var request = com.newpbdictionary();
            request.setstring("bomcode", "B-1");

            // The api name and dictionary go to the server, and the JSON reply comes back as a
            // dictionary with its nested rows array.
            var reply = com.doexecute("GetBomReport", request);
            // The reply is read after Dispose, so it does not depend on the open connection.
            com.Dispose();

            Assert.Equal("B-1", reply.getstring("bomcode"));
            Assert.Equal(2, reply.getarrofpbdictionary("rows").getitem(0).getint("qty"));
            Assert.Contains("\"bomcode\":\"B-1\"", StandIn.Seen("GetBomReport"));
        }

        [Fact]
        public void P1_DoexecuteWithAnEmptyApinameAnswersErrMsgWithoutCallingTheServer()
        {
            var com = new P1ClientCom();
            // No init is done; an empty api name is answered locally with an ErrMsg reply.
            var reply = com.doexecute("", com.newpbdictionary());
            Assert.Equal("apiname不能为空", reply.getstring("ErrMsg"));
        }

        [Fact]
        public void P2_InvokeclientCallsByParameterNamesAndReturnsRefArgumentsAndTheResult()
        {
            var com = new P1ClientCom();
            var parms = com.newpbdictionary();
            parms.setint("hwnd", 0);
            parms.setstring("arg_text", "WelbeNex report title");
            parms.setstring("arg_facename", "Arial");
            parms.setdouble("arg_textsize", 12);
            // Method parameters are matched by the dictionary's key names. The ref arguments width
            // and height come back as keys in the reply.
            var reply = com.invokeclient("gf_Measurestring", parms);
            Assert.True(reply.getdouble("width") > 0);
            Assert.True(reply.getdouble("height") > 0);

            parms = com.newpbdictionary();
            parms.setstring("value", "-12.5");
            // The method's return value comes back as the string under "rtn", so true reads as
            // "True".
            Assert.Equal("True", com.invokeclient("IsNumeric", parms).getstring("rtn"));
        }

        [Fact]
        public void P2_InvokeclientWithAnUnknownMethodAnswersErrMsg()
        {
            var com = new P1ClientCom();
            var reply = com.invokeclient("NoSuchMethod", com.newpbdictionary());
            Assert.Equal("找不到方法:NoSuchMethod", reply.getstring("ErrMsg"));
            // When the lookup fails there is no "rtn" key, only ErrMsg.
            Assert.False(reply.contains("rtn"));
        }

        [Fact]
        public void P3_EveryGftoexeclVersionTurnsTheTextFileIntoAWorkbook()
        {
            var com = new P1ClientCom();
            // The first version reads a GBK, tab-separated, quoted export.
            string path = MakeFile("bom1.txt", "\"产品码\"\t\"数量\"\r\n\"0012\"\t\"2\"\r\n", Encoding.GetEncoding("GBK"));
            Assert.False(com.gftoexecl(ref path).contains("ErrMsg"));
            Assert.Equal("\"0012\",\" 2\"", File.ReadAllLines(path, Encoding.GetEncoding("GBK"))[1]);

            path = MakeFile("bom2.txt", "产品码,数量\n0012,2\n", Encoding.UTF8);
            // The comma version keeps every cell as text, so B2 holds the string "2".
            Assert.False(com.gftoexecl_ver2(ref path).contains("ErrMsg"));
            Assert.Equal("0012", Sheet(path).Cells["A2"].Value);
            Assert.Equal("2", Sheet(path).Cells["B2"].Value);

            path = MakeFile("bom3.txt", "&%&&%&\n产品码&%&数量\n0012&%&2\n", Encoding.UTF8);
            // The arguments are a row count of 2 (header plus one data row) and 2 columns. The
            // first line of separators does not become a sheet row, since A2 holds the first data
            // row.
            Assert.False(com.gftoexecl_ver3(ref path, 2, 2).contains("ErrMsg"));
            Assert.Equal("0012", Sheet(path).Cells["A2"].Value);
            Assert.Equal(2.0, Sheet(path).Cells["B2"].Value);

            path = MakeFile("bom4.txt", "产品码&%&数量&%&\n0012&%&2&%&\n", Encoding.UTF8);
            // Columns named between && marks in the second argument are stored as numbers. The
            // header cell keeps the bare name.
            Assert.False(com.gftoexecl_ver4(ref path, "&&数量&&", "").contains("ErrMsg"));
            Assert.Equal("产品码", Sheet(path).Cells["A1"].Value);
            Assert.Equal(2.0, Sheet(path).Cells["B2"].Value);

            path = MakeFile("bom5.txt", "产品码♬数量♬\r\n0012♬2♬\r\n", new UTF8Encoding(true));
            // The ♬-separated version reads BOM UTF-8 with CRLF line ends, and changes path to the
            // .xlsx it wrote.
            Assert.False(com.gftoexecl_ver5(ref path, "&&数量&&", "", 1).contains("ErrMsg"));
            Assert.EndsWith("bom5.xlsx", path);
            Assert.Equal("0012", Sheet(path).Cells["A2"].Value);
            Assert.Equal(2.0, Sheet(path).Cells["B2"].Value);
        }

        [Fact]
        public void P3_Ver4AndVer5TypeAndFormatTheNumberAndDateColumns()
        {
            var com = new P1ClientCom();
            string path = MakeFile("n4.txt", "名称&%&数量&%&交期&%&\n桌面板&%&1,200.5&%&2026-12-01&%&\n桌腿&%&abc&%&not a date&%&\n桌脚&%&.&%&&%&\n", Encoding.UTF8);
            // The spaces inside the marks are ignored when the column is matched. 1,200.5 reads as
            // 1200.5, while abc, "not a date" and a lone dot leave empty cells.
            Assert.False(com.gftoexecl_ver4(ref path, "&& 数量 &&", "&&交期&&").contains("ErrMsg"));
            var ws = Sheet(path);
            Assert.Equal(1200.5, ws.Cells["B2"].Value);
            Assert.Equal(new DateTime(2026, 12, 1), ws.Cells["C2"].GetValue<DateTime>());
            Assert.Null(ws.Cells["B3"].Value);
            Assert.Null(ws.Cells["C3"].Value);
            Assert.Null(ws.Cells["B4"].Value);
            Assert.Equal("#,##0.#####", ws.Cells["B2"].Style.Numberformat.Format);
            // Number columns get a thousands-separated format with up to five decimals, and date
            // columns a date-and-time format.
            Assert.Equal("yyyy/mm/dd hh:mm:ss", ws.Cells["C2"].Style.Numberformat.Format);

            path = MakeFile("n5.txt", "名称♬数量♬交期♬\r\n桌面板♬1200.5♬2026-12-15 08:30:00♬\r\n", new UTF8Encoding(true));
            Assert.False(com.gftoexecl_ver5(ref path, "&&数量&&", "&&交期&&", 1).contains("ErrMsg"));
            ws = Sheet(path);
            // The header cell holds the column name without the && marks.
            Assert.Equal("数量", ws.Cells["B1"].Value);
            Assert.Equal(1200.5, ws.Cells["B2"].Value);
            Assert.Equal(new DateTime(2026, 12, 15, 8, 30, 0), ws.Cells["C2"].GetValue<DateTime>());
            Assert.Equal("#,##0.#####", ws.Cells["B2"].Style.Numberformat.Format);
            Assert.Equal("yyyy/mm/dd hh:mm:ss", ws.Cells["C2"].Style.Numberformat.Format);
        }

        [Fact]
        public void P3_ABlankLineDoesNotEndTheFile()
        {
            var com = new P1ClientCom();
            string path = MakeFile("blank2.txt", "产品码,数量\n0012,2\n\n0013,8\n", Encoding.UTF8);
            Assert.False(com.gftoexecl_ver2(ref path).contains("ErrMsg"));
            // In the comma version a blank line still takes a sheet row, so the third data line
            // lands in row 4.
            Assert.Equal("0013", Sheet(path).Cells["A4"].Value);

            path = MakeFile("blank3.txt", "\n产品码&%&数量\n0012&%&2\n", Encoding.UTF8);
            // A leading blank line is not counted, and the header still lands in row 1.
            Assert.False(com.gftoexecl_ver3(ref path, 2, 2).contains("ErrMsg"));
            Assert.Equal("0012", Sheet(path).Cells["A2"].Value);

            path = MakeFile("blank4.txt", "产品码&%&数量&%&\n0012&%&2&%&\n\n0013&%&8&%&\n", Encoding.UTF8);
            Assert.False(com.gftoexecl_ver4(ref path, "&&数量&&", "").contains("ErrMsg"));
            // Version 4 drops the blank line, so the second data row lands in row 3.
            Assert.Equal(8.0, Sheet(path).Cells["B3"].Value);
        }

        [Fact]
        public void P3_AWorkbookThatCannotBeSavedLeavesTheTextFileClosed()
        {
            var com = new P1ClientCom();
            string text = MakeFile("open3.txt", "产品码&%&数量\n0012&%&2\n", Encoding.UTF8), path = text;
            // more rows than the caller counted
            Assert.True(com.gftoexecl_ver3(ref path, 1, 2).contains("ErrMsg"));
            // Opening the text file with no sharing succeeds only if the failed conversion closed
            // it.
            File.Open(text, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();

            text = MakeFile("open4.txt", "产品码&%&数量&%&\n0012&%&2&%&\n", Encoding.UTF8);
            path = text;
            // the last export's workbook is still open
            using (File.Open(Path.Combine(Dir, "open4.xlsx"), FileMode.Create, FileAccess.ReadWrite, FileShare.None))
                Assert.True(com.gftoexecl_ver4(ref path, "&&数量&&", "").contains("ErrMsg"));
            File.Open(text, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
        }

        [Fact]
        public void P4_FiletoClipboardCopiesTheLinesAfterABlankLine()
        {
            var com = new P1ClientCom();
            Assert.False(com.filetoClipboard(MakeFile("clip.txt", "line one\n\nline three\n", Encoding.UTF8)).contains("ErrMsg"));
            // Lines are joined with \n, the blank line stays, and the trailing newline is dropped.
            Assert.Equal("line one\n\nline three", System.Windows.Forms.Clipboard.GetText());
        }

        [Fact]
        public void P4_MeasurestringWrapsToTheGivenWidthAndFileTimeIsNullForAMissingFile()
        {
            double width = 0, height = 0;
            // The first call measures a single line, and the result comes back through the ref
            // width and height.
            P1ClientCom.gf_Measurestring(0, "WelbeNex report title and more words", "Arial", 12, ref width, ref height);
            double oneLine = height;
            width = width / 3;
            // With the last argument 1, the text wraps to a third of the one-line width, so the
            // measured height grows.
            P1ClientCom.gf_Measurestring(0, "WelbeNex report title and more words", "Arial", 12, ref width, ref height, 1);
            Assert.True(height > oneLine);
            // A missing file gives null rather than a default time.
            Assert.Null(P1ClientCom.GetFileCreateTimeUtc(Path.Combine(Dir, "none.txt")));
        }

        [Fact]
        public void P5_GetKMS_MSGFillsTheArgumentsIntoTheMessageAndNamesAnUnknownId()
        {
            // The message id is followed by five arguments, filled into the message text in order.
            // The reply also carries the message type and a document code.
            var msg = P1ClientCom.GetKMS_MSG("M0002", "0012", "12", "5", "", "");
            Assert.Equal("物料0012的出库数量12超过库存5", msg.Msg);
            Assert.Equal(2, msg.Msgtype);
            Assert.Equal("Outware", msg.DocCode1);

            msg = P1ClientCom.GetKMS_MSG("M9999", "0012", "", "", "", "");
            // An unknown id is reported with the id and all five arguments listed, and a type of
            // 0.
            Assert.Equal("提示信息[M9999]未定义,其中arg0:0012,arg1:,arg2:,arg3:,arg4:", msg.Msg);
            Assert.Equal(0, msg.Msgtype);
        }

        [Fact]
        public void P6_DoexecutehttpPostsTheDictionaryAndReturnsTheJsonReply()
        {
            StandIn.Reply("getstock", "{\"code\":0,\"stockqty\":35.5}");
            var com = new P1ClientCom();
            var parms = com.newpbdictionary();
            parms.setstring("mtrlcode", "0012");

            // The request body is the dictionary as JSON. The reply is keyed by the last path
            // segment, so StandIn.Reply used "getstock".
            var reply = com.doexecutehttp("post", StandIn.HttpUrl + "api/getstock", parms);

            Assert.Equal(35.5, reply.getdouble("stockqty"));
            // TrimEnd removes whatever is left at the line end after the server log is split on
            // '\n'.
            Assert.Equal("HTTP POST /api/getstock {\"mtrlcode\":\"0012\"}", StandIn.Seen("getstock").TrimEnd());
        }
    }
}

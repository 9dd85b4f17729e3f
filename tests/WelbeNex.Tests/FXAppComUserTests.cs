/*
 * Drives FXAppCom's option, workshop, bill, message, mail, file and attachment calls the way
 * PbHost calls them, against the StandIn server. Each test connects through FXAppComTests.Connect
 * and builds its arguments as IPBDictionary and IPBArray values. StandIn.Reply sets the JSON a
 * named api answers, and StandIn.Seen returns the last line the server logged for that api. The
 * tests then check both that request line and what the call wrote back into msg, files or
 * dictionaries. StandIn.cs turns off parallel test runs, so the shared server log and data folder
 * are seen by one test at a time.
 */
using System.IO;
using TelteVel.PBCom;
using Xunit;

namespace WelbeNex.Tests
{
    /// <summary>FXAppCom's FXAppCom.AttachmentsMessagesMtrltypes.cs and FXAppCom.TaskWorkflow.cs files, called as PbHost calls them, against the stand-in server.</summary>
    public class FXAppComUserTests
    {
        /// <summary>
        /// msg starts as "x" and must be "" at the end, so each successful call here resets the ref
        /// message rather than leaving the caller's text in place.
        /// </summary>
        [Fact]
        public void F9EditsOptionsWorkshopsAndSendsABill()
        {
            var fx = FXAppComTests.Connect();
            string msg = "x";
            // The token is passed on its own here, while AddScdef below reads it from its
            // dictionary. The second array only gives optionid and scid, and the logged
            // scidOptionList shows the other fields sent as null.
            fx.EditSysOptions("t", FXAppComTests.Arr(fx, "{\"optionid\":\"a\",\"optionvalue\":\"1\"}"), FXAppComTests.Arr(fx, "{\"optionid\":\"a\",\"scid\":2}"), ref msg);
            Assert.Contains("\"scidOptionList\":[{\"optionid\":\"a\",\"optionname\":null,\"optionvalue\":null,\"scid\":2}]", StandIn.Seen("EditSysOptions"));
            // The workshop list has to be stored under "list" in the same dictionary that carries
            // the token.
            IPBDictionary parm = FXAppComTests.Dict("{\"token\":\"t\"}");
            parm.setobject("list", FXAppComTests.Arr(fx, "{\"scid\":2,\"scname\":\"North\"}"));
            fx.AddScdef(parm, ref msg);
            Assert.Contains("\"scname\":\"North\"", StandIn.Seen("AddScdef"));

            // AddFile returns the full path of the new file in the data folder, which becomes the
            // bill's filepath.
            string pdf = StandIn.AddFile("statement.pdf", new byte[] { 37, 80, 68, 70 });
            IPBDictionary bill = FXAppComTests.Dict("{\"token\":\"t\",\"opemp\":\"Li\",\"targetid\":8,\"opdate\":\"2026-12-08\"}");
            bill.setstring("filepath", pdf);
            fx.SendRpBill(bill, ref msg);
            Assert.Contains("\"fileName\":\"statement\",\"fileType\":\".pdf\"", StandIn.Seen("SendRpBill"));
            Assert.Contains("files=[rpbill.file.fileData(4)]", StandIn.Seen("SendRpBill"));

            IPBDictionary read = FXAppComTests.Dict("{\"token\":\"t\"}");
            read.setobject("list", fx.newpbarray());
            read.getpbarray("list").addstring("RP1");
            read.getpbarray("list").addstring("RP2");
            fx.ReadRpMstpay(read, ref msg);
            Assert.Contains("\"list\":[\"RP1\",\"RP2\"]", StandIn.Seen("ReadRpMstpay"));
            StandIn.AddFile("rp1.pdf", new byte[] { 37, 80, 68, 70, 49 });
            // The server's reply names a file in the data folder. GetRpMstpayData fetches that
            // file and writes it to fileDir plus filename plus extension, giving rp.pdf.
            StandIn.Reply("GetRpMstpayData", "{\"report\":\"rp1.pdf\"}");
            fx.GetRpMstpayData(FXAppComTests.Dict("{\"token\":\"t\",\"sn\":\" RP1 \",\"filename\":\"rp\",\"extension\":\".pdf\",\"fileDir\":\"" + StandIn.Data + "/\"}"), ref msg);
            Assert.Equal("%PDF1", File.ReadAllText(Path.Combine(StandIn.Data, "rp.pdf")));
            // The sn was passed with spaces around it, and the request carries it trimmed.
            Assert.Contains("\"sn\":\"RP1\"", StandIn.Seen("GetRpMstpayData"));
            Assert.Equal("", msg);
        }

        [Fact]
        public void F10KeepsMessagesAndMail()
        {
            var fx = FXAppComTests.Connect();
            string msg = "";
            // logoPath points at a two-byte file, so the icon part is logged as type.filedata(2).
            IPBDictionary parm = FXAppComTests.Dict("{\"logoPath\":\"" + StandIn.AddFile("icon.png", new byte[] { 1, 2 }) + "\"}");
            IPBDictionary type = fx.createpbdictionary();
            type.setstring("typetitle", "Notices");
            parm.setobject("msgtype", type);
            Assert.True(fx.CreateMsgType("t", parm, ref msg));
            // The logo travels as a file part, with its base name and dotted extension written
            // into the msgtype object.
            Assert.Contains("\"filename\":\"icon\",\"filetype\":\".png\"}} files=[type.filedata(2)]", StandIn.Seen("CreateMsgType"));

            string pic = StandIn.AddFile("inline.png", new byte[] { 7, 7, 7 });
            IPBDictionary message = FXAppComTests.Dict("{\"title\":\"Hi\",\"pathname\":\"" + StandIn.AddFile("memo.txt", new byte[] { 4 }) + "\"}");
            // The img src is a local path. CreateMsgInfo sends that picture as files.0.fileData,
            // alongside the pathname attachment sent as message.fileData.
            message.setstring("content", "<p>x</p><img src=\"" + pic + "\">");
            Assert.True(fx.CreateMsgInfo("t", message, ref msg));
            Assert.Contains("files=[message.fileData(1), files.0.fileData(3)]", StandIn.Seen("CreateMsgInfo"));

            IPBDictionary del = fx.createpbdictionary();
            // The ids go in as strings under "msgid" and come out as numbers under "msgids".
            del.setobject("msgid", FXAppComTests.Arr(fx, "31", "32"));
            Assert.True(fx.DeleteMsgInfo("t", del, ref msg));
            Assert.Contains("\"msgids\":[31,32]", StandIn.Seen("DeleteMsgInfo"));
            StandIn.Reply("GetMsgByMsgid", "{\"msg\":{\"msgid\":5,\"htmlbody\":\"<p>hi</p>\"}}");
            // GetMsgByMsgid returns the "msg" object from the reply rather than the whole reply.
            Assert.Equal("<p>hi</p>", fx.GetMsgByMsgid("t", 5, ref msg).getstring("htmlbody"));

            StandIn.Reply("AddLjmail", "{\"Msgid\":42}");
            // AddLjmail's return value is the Msgid the server replied with; Rows builds the
            // recipient list.
            Assert.Equal(42, fx.AddLjmail("t", FXAppComTests.Dict("{\"subject\":\"Order\"}"), FXAppComTests.Rows(fx, "{\"ljmail\":\"bob@fx\",\"empid\":3}"), ref msg));
            Assert.Contains("\"ljmail\":\"bob@fx\"", StandIn.Seen("AddLjmail"));
            fx.SendLjmail("t", 42, ref msg);
            Assert.Contains("\"Msgid\":42", StandIn.Seen("SendLjmail"));
            StandIn.Reply("GetContactByLjmail", "{\"Contact\":{\"revLjmail\":\"bob@fx\",\"revName\":\"Bob\"}}");
            IPBDictionary contact = FXAppComTests.Dict("{\"Commid\":8,\"Ljmail\":\"bob@fx\"}");
            // The reply's Contact object is written back into the dictionary that was passed in,
            // which is why the test reads it from contact.
            fx.GetContactByLjmail("t", contact, ref msg);
            Assert.Equal("Bob", contact.getpbdictionary("Contact").getstring("revName"));
            Assert.Equal("", msg);
        }

        [Fact]
        public void F11SavesAFileFetchedByMd5()
        {
            var fx = FXAppComTests.Connect();
            string msg = "x";
            StandIn.AddFile("by-md5.bin", new byte[] { 3, 1, 4 });
            StandIn.Reply("GetFileDataByMd5", "{\"filedata\":\"by-md5.bin\"}");
            string dir = Path.Combine(StandIn.Data, "fetched");
            IPBDictionary parm = FXAppComTests.Dict("{\"token\":\"t\",\"md5\":\"abc\",\"filename\":\"drawing\",\"extension\":\"pdf\",\"fileDir\":\"" + dir.Replace("\\", "\\\\") + "\"}");
            fx.GetFileDataByMd5(parm, ref msg);
            Assert.Equal("", msg);
            // The target folder "fetched" did not exist beforehand, so the call creates it.
            Assert.Equal(new byte[] { 3, 1, 4 }, File.ReadAllBytes(Path.Combine(dir, "drawing.pdf")));
            // The request holds only token and md5; filename, extension and fileDir stay on the
            // client side.
            Assert.Contains("{\"token\":\"t\",\"md5\":\"abc\"}", StandIn.Seen("GetFileDataByMd5"));

            parm.setstring("extension", "");
            // With an empty extension the call sets the error message shown below instead of
            // writing a file.
            fx.GetFileDataByMd5(parm, ref msg);
            Assert.Equal("后缀名参数不能为空,请联系开发人员", msg);
            // The fetched folder is removed so a later run starts without it.
            Directory.Delete(dir, true);
        }

        [Fact]
        public void ErpAttachmentUploadsNeedTheAttachmentDatabase()
        {
            // No attachment connection is set up in this test, so both upload calls must stop
            // before reaching the server.
            var fx = FXAppComTests.Connect();
            string msg = "";
            IPBDictionary parm = FXAppComTests.Dict("{\"token\":\"t\",\"mode\":1,\"classid\":3}");
            parm.setobject("mtrlids", FXAppComTests.Arr(fx, "11"));
            fx.UpdateFileFj(parm, ref msg);
            Assert.Equal("dll未设置附件数据库连接", msg);
            // Seen returning null means no UpdateFileFj line was ever logged, so the check happens
            // before any request is sent.
            Assert.Null(StandIn.Seen("UpdateFileFj"));
            msg = "";
            // PushFilesAsync makes the same connection check and reports the same message; its
            // server api is PushFiles.
            fx.PushFilesAsync(parm, ref msg);
            Assert.Equal("dll未设置附件数据库连接", msg);
            Assert.Null(StandIn.Seen("PushFiles"));
        }

        [Fact]
        public void F13DatabaseLinksOnAnUnreachableServerAnswerArgMsg()
        {
            var fx = FXAppComTests.Connect();
            string msg = "";
            // Port 1 on loopback refuses connections, so opening the database throws. The message
            // is built from a fixed prefix followed by the SqlException text.
            fx.initmaindbconn("127.0.0.1,1", "LIS_DB", "sa", "pw", ref msg);
            Assert.StartsWith("设置附件数据库连接失败:System.Data.SqlClient.SqlException", msg);
            // The attachment link fails the same way.
            fx.initfjdbconn("127.0.0.1,1", "LIS_FJ", "sa", "pw", ref msg);
            Assert.StartsWith("设置附件数据库连接失败:System.Data.SqlClient.SqlException", msg);
            IPBDictionary parm = FXAppComTests.Dict("{\"token\":\"t\",\"mode\":1,\"classid\":3}");
            parm.setobject("mtrlids", FXAppComTests.Arr(fx, "11"));
            // After the failed initfjdbconn no connection is kept, so uploads are still refused
            // before any request.
            fx.UpdateFileFj(parm, ref msg);
            Assert.Equal("dll未设置附件数据库连接", msg);
            Assert.Null(StandIn.Seen("UpdateFileFj"));
        }
    }
}

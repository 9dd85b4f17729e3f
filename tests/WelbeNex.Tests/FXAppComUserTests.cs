using System.IO;
using TelteVel.PBCom;
using Xunit;

namespace WelbeNex.Tests
{
    /// <summary>FXAppCom's DllSourceCode/User and Dll_20250305 files, called as PbHost calls them, against the stand-in server.</summary>
    public class FXAppComUserTests
    {
        static IPBArray Arr(FXAppCom fx, params string[] json)
        {
            IPBArray a = fx.newpbarray();
            foreach (string j in json)
            {
                if (j.StartsWith("{")) a.addobject(FXAppComTests.Dict(j));
                else a.addint(int.Parse(j));
            }
            return a;
        }

        [Fact]
        public void F2EditsCompanyIntervalAndCustomers()
        {
            var fx = FXAppComTests.Connect();
            string msg = "x";
            fx.EditFxCompanyInterval(FXAppComTests.Dict("{\"token\":\"t\",\"interval\":30}"), ref msg);
            Assert.Equal("", msg);
            Assert.Contains("{\"token\":\"t\",\"interval\":30}", StandIn.Seen("EditFxCompanyInterval"));
            IPBDictionary parm = FXAppComTests.Dict("{\"token\":\"t\"}");
            parm.setobject("list", Arr(fx, "{\"comid\":8,\"interval\":15}"));
            fx.EditCustInfo(parm, ref msg);
            Assert.Contains("\"list\":[{\"comid\":8,", StandIn.Seen("EditCustInfo"));
            Assert.Equal("", msg);
        }

        [Fact]
        public void F3CopiesUserRights()
        {
            var fx = FXAppComTests.Connect();
            string msg = "x";
            IPBDictionary parm = FXAppComTests.Dict("{\"token\":\"t\",\"fromuserid\":3}");
            parm.setobject("touserids", Arr(fx, "5", "6"));
            fx.CopyUserPower(parm, ref msg);
            Assert.Equal("", msg);
            Assert.Contains("{\"token\":\"t\",\"fromUserid\":3,\"toUserids\":[5,6]}", StandIn.Seen("CopyUserPower"));
        }

        [Fact]
        public void F4KeepsMaterialTypesPricesAndDescriptions()
        {
            var fx = FXAppComTests.Connect();
            string msg = "";
            StandIn.Reply("GetMtrlsByTypeid", "{\"mtrlList\":[{\"fxmtrlid\":11},{\"fxmtrlid\":12}]}");
            Assert.Equal(12, fx.GetMtrlsByTypeid("t", 4, ref msg).getitem(1).getint("fxmtrlid"));
            StandIn.Reply("GetMtrltypeByCustid", "{\"mtrltypeList\":[{\"mtrltypeid\":4}]}");
            Assert.Equal(4, fx.GetMtrltypeByCustid("t", 8, ref msg).getitem(0).getint("mtrltypeid"));
            Assert.Contains("\"custcomid\":8", StandIn.Seen("GetMtrltypeByCustid"));
            Assert.True(fx.SetMtrltypesWithCusts("t", Arr(fx, "{\"comid\":8}"), Arr(fx, "{\"mtrltypeid\":4}", "{\"mtrltypeid\":5}"), ref msg));
            Assert.Contains("\"typeList\":[{\"comid\":0,\"mtrltypeid\":4,", StandIn.Seen("SetMtrltypesWithCusts"));
            Assert.True(fx.DelMtrltypesWithMtrls("t", Arr(fx, "{\"fxmtrlid\":12}"), Arr(fx, "{\"mtrltypeid\":4}"), ref msg));
            Assert.Contains("\"mtrlList\":[{\"fxmtrlid\":12,", StandIn.Seen("DelMtrltypesWithMtrls"));

            IPBDictionary price = FXAppComTests.Dict("{\"token\":\"t\"}");
            price.setobject("priceOrder", Arr(fx, "{\"poid\":1,\"pocode\":\"P-1\"}"));
            foreach (string key in new[] { "cusPricelistMx", "salePriceList", "salePriceMx" })
                price.setobject(key, Arr(fx));
            fx.AddMtrlPrice(price, ref msg);
            Assert.Equal("", msg);
            Assert.Contains("\"priceOrder\":[{\"comid\":0,\"poid\":1,\"pocode\":\"P-1\"", StandIn.Seen("AddMtrlPrice"));

            StandIn.Reply("GetMtrlDscrp", "{\"descrp\":\"oak\",\"detail\":\"<p>x</p>\"}");
            Assert.Equal("oak", fx.GetMtrlDscrp("t", 11, ref msg).getstring("descrp"));
            string pic = StandIn.AddFile("grain.png", new byte[] { 1, 2, 3 });
            Assert.True(fx.EditMtrlDscrp("t", 11, "oak", "<img src=\"" + pic + "\"><img src=\"http://h/a.png\">", ref msg));
            Assert.Contains("files=[files.0.fileData(3)]", StandIn.Seen("EditMtrlDscrp"));
            Assert.Equal("", msg);
        }

        [Fact]
        public void F5EditsConfirmsAndRejectsBuyTasks()
        {
            var fx = FXAppComTests.Connect();
            string msg = "x";
            IPBDictionary edit = FXAppComTests.Dict("{\"token\":\"t\",\"opemp\":\"li\"}");
            IPBDictionary task = fx.createpbdictionary();
            task.setstring("tid", "B-1");
            edit.setobject("task", task);
            edit.setobject("taskmxs", Arr(fx, "{\"printid\":1,\"qty\":10}"));
            edit.setobject("itemmxs", Arr(fx, "{\"printid\":1,\"amt\":20}"));
            fx.EditBuytask(edit, ref msg);
            Assert.Contains("\"tid\":\"B-1\"", StandIn.Seen("EditBuytask"));
            fx.ConfirmBuytaskPriceEdit(FXAppComTests.Dict("{\"token\":\"t\",\"tid\":\"B-1\",\"opemp\":\"li\"}"), ref msg);
            Assert.Contains("{\"token\":\"t\",\"opemp\":\"li\",\"tid\":\"B-1\"}", StandIn.Seen("ConfirmBuytaskPriceEdit"));
            fx.AcceptFxBuytask(FXAppComTests.Dict("{\"token\":\"t\",\"tid\":\"B-1\",\"opemp\":\"li\",\"taskcode\":\"SO-7\"}"), ref msg);
            Assert.Contains("\"taskcode\":\"SO-7\"", StandIn.Seen("AcceptFxBuytask"));
            fx.RejectBuytask(FXAppComTests.Dict("{\"token\":\"t\",\"tid\":\"B-1\",\"reason\":\"late\"}"), ref msg);
            Assert.Contains("\"reason\":\"late\"", StandIn.Seen("RejectBuytask"));
            Assert.Equal("", msg);
        }

        [Fact]
        public void F6ReadsAndUpdatesTasksByTid()
        {
            var fx = FXAppComTests.Connect();
            string msg = "x";
            StandIn.Reply("GetTaskByTid", "{\"task\":{\"taskid\":51,\"tid\":\"B-1\"}}");
            Assert.Equal(51, fx.GetTaskByTid(FXAppComTests.Dict("{\"token\":\"t\",\"tid\":\"B-1\"}"), ref msg).getpbdictionary("task").getint("taskid"));
            StandIn.Reply("GetTaskFjListByTid", "{\"list\":[{\"fjprintid\":1},{\"fjprintid\":2}]}");
            Assert.Equal(2, fx.GetTaskFjListByTid(FXAppComTests.Dict("{\"token\":\"t\",\"tid\":\"B-1\"}"), ref msg).getpbarray("list").count);
            IPBDictionary stop = FXAppComTests.Dict("{\"token\":\"t\",\"tid\":\"B-1\",\"printid\":1}");
            stop.setdouble("stopqty", 2.5);
            fx.UpdateTaskmxStopqty(stop, ref msg);
            Assert.Contains("\"printid\":1,\"stopqty\":2.5,", StandIn.Seen("UpdateTaskmxStopqty"));
            Assert.Equal("", msg);
        }

        [Fact]
        public void F7ReadsAndEditsWorkProgressByTid()
        {
            var fx = FXAppComTests.Connect();
            string msg = "x";
            StandIn.Reply("GetWrkgrpJdByTid", "{\"jds\":[{\"jdprintid\":1}],\"mxs\":[{\"printid\":1},{\"printid\":2}]}");
            IPBDictionary jd = fx.GetWrkgrpJdByTid(FXAppComTests.Dict("{\"token\":\"t\",\"tid\":\"B-1\"}"), ref msg);
            Assert.Equal(2, jd.getpbarray("mxs").count);
            fx.EditWrkgrpJd(FXAppComTests.Dict("{\"token\":\"t\",\"taskid\":51,\"printid\":1}"), ref msg);
            Assert.Contains("\"list\":[]}", StandIn.Seen("EditWrkgrpJd"));
            Assert.Equal("", msg);
        }

        [Fact]
        public void F9EditsOptionsAndWorkshops()
        {
            var fx = FXAppComTests.Connect();
            string msg = "x";
            fx.EditSysOptions("t", Arr(fx, "{\"optionid\":\"a\",\"optionvalue\":\"1\"}"), Arr(fx, "{\"optionid\":\"a\",\"scid\":2}"), ref msg);
            Assert.Contains("\"scidOptionList\":[{\"optionid\":\"a\",\"optionname\":null,\"optionvalue\":null,\"scid\":2}]", StandIn.Seen("EditSysOptions"));
            IPBDictionary parm = FXAppComTests.Dict("{\"token\":\"t\"}");
            parm.setobject("list", Arr(fx, "{\"scid\":2,\"scname\":\"North\"}"));
            fx.AddScdef(parm, ref msg);
            Assert.Contains("\"scname\":\"North\"", StandIn.Seen("AddScdef"));
            Assert.Equal("", msg);
        }

        [Fact]
        public void F10KeepsMessageTypesAndMessages()
        {
            var fx = FXAppComTests.Connect();
            string msg = "";
            StandIn.Reply("GetMsgTypes", "{\"types\":[{\"typeid\":1,\"typetitle\":\"Notices\"}]}");
            Assert.Equal("Notices", fx.GetMsgTypes("t", ref msg).getitem(0).getstring("typetitle"));
            IPBDictionary parm = FXAppComTests.Dict("{\"logoPath\":\"" + StandIn.AddFile("icon.png", new byte[] { 1, 2 }) + "\"}");
            IPBDictionary type = fx.createpbdictionary();
            type.setstring("typetitle", "Notices");
            parm.setobject("msgtype", type);
            Assert.True(fx.CreateMsgType("t", parm, ref msg));
            Assert.Contains("\"filename\":\"icon\",\"filetype\":\".png\"}} files=[type.filedata(2)]", StandIn.Seen("CreateMsgType"));

            string pic = StandIn.AddFile("inline.png", new byte[] { 7, 7, 7 });
            IPBDictionary message = FXAppComTests.Dict("{\"title\":\"Hi\",\"pathname\":\"" + StandIn.AddFile("memo.txt", new byte[] { 4 }) + "\"}");
            message.setstring("content", "<p>x</p><img src=\"" + pic + "\">");
            Assert.True(fx.CreateMsgInfo("t", message, ref msg));
            Assert.Contains("files=[message.fileData(1), files.0.fileData(3)]", StandIn.Seen("CreateMsgInfo"));

            IPBDictionary del = fx.createpbdictionary();
            del.setobject("msgid", Arr(fx, "31", "32"));
            Assert.True(fx.DeleteMsgInfo("t", del, ref msg));
            Assert.Contains("\"msgids\":[31,32]", StandIn.Seen("DeleteMsgInfo"));
            StandIn.Reply("GetMsgtypeByCustid", "{\"msgtypeList\":[{\"typeid\":1}]}");
            Assert.Equal(1, fx.GetMsgtypeByCustid("t", 8, ref msg).count);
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
            Assert.Equal(new byte[] { 3, 1, 4 }, File.ReadAllBytes(Path.Combine(dir, "drawing.pdf")));
            Assert.Contains("{\"token\":\"t\",\"md5\":\"abc\"}", StandIn.Seen("GetFileDataByMd5"));

            parm.setstring("extension", "");
            fx.GetFileDataByMd5(parm, ref msg);
            Assert.Equal("后缀名参数不能为空,请联系开发人员", msg);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void AServerErrMsgComesBackInArgMsg()
        {
            var fx = FXAppComTests.Connect();
            string msg = "";
            StandIn.Reply("SaveMtrltype", "{\"ErrMsg\":\"type exists\"}");
            Assert.False(fx.SaveMtrltype("t", fx.createpbdictionary(), ref msg));
            Assert.Equal("type exists", msg);
            StandIn.Reply("GetMtrlsByTypeid", "{\"ErrMsg\":\"no rights\",\"mtrlList\":[{\"fxmtrlid\":1}]}");
            Assert.Equal(0, fx.GetMtrlsByTypeid("t", 4, ref msg).count);
            Assert.Equal("no rights", msg);
            StandIn.Reply("ConfirmBuytask", "{\"ErrMsg\":\"already confirmed\"}");
            fx.ConfirmBuytask(FXAppComTests.Dict("{\"token\":\"t\",\"tid\":\"B-1\"}"), ref msg);
            Assert.Equal("already confirmed", msg);
            StandIn.Reply("SaveMtrltype", null);
            StandIn.Reply("GetMtrlsByTypeid", null);
            StandIn.Reply("ConfirmBuytask", null);
        }

        [Fact]
        public void ErpAttachmentUploadsNeedTheAttachmentDatabase()
        {
            var fx = FXAppComTests.Connect();
            string msg = "";
            IPBDictionary parm = FXAppComTests.Dict("{\"token\":\"t\",\"mode\":1,\"classid\":3}");
            parm.setobject("mtrlids", Arr(fx, "11"));
            fx.UpdateFileFj(parm, ref msg);
            Assert.Equal("dll未设置附件数据库连接", msg);
            Assert.Null(StandIn.Seen("UpdateFileFj"));
            msg = "";
            fx.PushFilesAsync(parm, ref msg);
            Assert.Equal("dll未设置附件数据库连接", msg);
            Assert.Null(StandIn.Seen("PushFiles"));
        }
    }
}

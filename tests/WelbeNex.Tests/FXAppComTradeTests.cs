using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using TelteVel.PBCom;
using Xunit;

namespace WelbeNex.Tests
{
    /// <summary>FXAppCom's trade files (DirectServices, Dorvatec.Network, OrderDll), called as PbHost calls them.</summary>
    public class FXAppComTradeTests
    {
        [Fact]
        public void F5BuyTasksAndShopCart()
        {
            var fx = FXAppComTests.Connect();
            string msg = "";
            fx.AddBuytask("t", FXAppComTests.Dict("{\"tid\":\"BT-1\",\"sptcomid\":8}"),
                FXAppComTests.Rows(fx, "{\"printid\":1,\"qty\":12}", "{\"printid\":2,\"qty\":48}"), ref msg);
            Assert.Equal("", msg);
            string seen = StandIn.Seen("AddBuytask");
            Assert.Contains("\"tid\":\"BT-1\"", seen);
            Assert.Contains("\"printid\":2,", seen);

            StandIn.Reply("GetBuytask", "{\"saletasks\":[{\"taskid\":1},{\"taskid\":2}],\"totalPages\":3}");
            IPBDictionary page = fx.GetBuytask("t", 20, 1, 1, "2026-12-01", "2026-12-31", "BT", ref msg);
            Assert.Equal(2, page.getarrofpbdictionary("list").getitem(1).getint("taskid"));
            Assert.Equal(3, page.getint("totalpages"));

            StandIn.Reply("ShopcartToBuytask", "{\"Taskid\":103,\"Tid\":\"BT-0103\"}");
            IPBDictionary parm = fx.createpbdictionary();
            parm.setstring("token", "t");
            parm.setint("sptcomid", 8);
            parm.setobject("list", FXAppComTests.Rows(fx, "{\"fxmtrlid\":501,\"qty\":2}", "{\"fxmtrlid\":502,\"qty\":8}"));
            IPBDictionary task = fx.ShopcartToBuytask(parm, ref msg);
            Assert.Equal("BT-0103", task.getstring("tid"));
            Assert.Contains("\"Sptcomid\":8,\"List\":[{", StandIn.Seen("ShopcartToBuytask"));
            Assert.Equal("", msg);
        }

        [Fact]
        public void F6SaleTasksAndFiles()
        {
            var fx = FXAppComTests.Connect();
            string msg = "";
            StandIn.Reply("GetReceBuytask", "{\"buytask\":{\"taskcode\":\"BT-1\"},\"buytaskMxs\":[{\"printid\":1},{\"printid\":2}]}");
            IPBDictionary rece = fx.GetReceBuytask("t", "sn1", ref msg);
            Assert.Equal("BT-1", rece.getpbdictionary("buytask").getstring("taskcode"));
            Assert.Equal(2, rece.getarrofpbdictionary("buytaskMxs").count);

            string file = StandIn.AddFile("drawing.png", new byte[] { 1, 2, 3, 4, 5 });
            IPBDictionary parm = fx.createpbdictionary();
            parm.setstring("token", "t");
            parm.setint("taskid", 201);
            parm.setstring("filePath", file);
            parm.setint("deletePrintid", 3);
            Assert.True(fx.UploadSaletaskFiles(parm, ref msg));
            string seen = StandIn.Seen("UploadSaletaskFiles");
            Assert.Contains("\"fileName\":\"drawing\",\"fileType\":\".png\"", seen);
            Assert.Contains("\"deletePrintids\":[3]", seen);
            Assert.Contains("files=[files.0.fileData(5)]", seen);
            Assert.Equal("", msg);
        }

        [Fact]
        public void F7OutwareAndWorkProgress()
        {
            var fx = FXAppComTests.Connect();
            string msg = "";
            StandIn.Reply("GetOutWare", "{\"outware\":{\"outwarecode\":\"OW-1\"},\"outwaremxs\":[{\"qty\":12},{\"qty\":0}]}");
            IPBDictionary ow = fx.GetOutWare("t", "OW-1", ref msg);
            Assert.Equal("OW-1", ow.getpbdictionary("outware").getstring("outwarecode"));
            Assert.Equal(12, ow.getarrofpbdictionary("outwaremxs").getitem(0).getint("qty"));
            fx.AddWrkgrpJd("t", FXAppComTests.Rows(fx, "{\"taskid\":201,\"wrkgrpname\":\"sanding\"}", "{\"taskid\":202}"), ref msg);
            Assert.Contains("\"wrkgrpname\":\"sanding\"", StandIn.Seen("AddWrkgrpJd"));
            Assert.Equal("", msg);
        }

        [Fact]
        public void F8PricesAndQuotes()
        {
            var fx = FXAppComTests.Connect();
            string msg = "";
            IPBDictionary parm = fx.createpbdictionary();
            parm.setstring("token", "t");
            parm.setobject("main", FXAppComTests.Dict("{\"quotecode\":\"QT-14\"}"));
            parm.setobject("mx", fx.newpbarray());
            parm.getpbarray("mx").addobject(FXAppComTests.Dict("{\"printid\":1,\"qty\":1}"));
            parm.getpbarray("mx").addobject(FXAppComTests.Dict("{\"printid\":2,\"qty\":4}"));
            fx.AddQuote(parm, ref msg);
            Assert.Equal("", msg);
            Assert.Contains("\"quotecode\":\"QT-14\"", StandIn.Seen("AddQuote"));
            Assert.Contains("\"printid\":2,", StandIn.Seen("AddQuote"));

            StandIn.Reply("GetReceQuote", "{\"Quote\":{\"quotecode\":\"QT-12\"},\"QuoteMxs\":[{\"printid\":1},{\"printid\":2}],\"IfMatch\":1}");
            IPBDictionary sn = FXAppComTests.Dict("{\"token\":\"t\",\"sn\":\"QT-12\"}");
            IPBDictionary quote = fx.GetReceQuote(sn, ref msg);
            Assert.Equal("QT-12", quote.getpbdictionary("quote").getstring("quotecode"));
            Assert.Equal(2, quote.getarrofpbdictionary("quotemxs").count);
            Assert.Equal(1, quote.getint("ifmatch"));
            StandIn.Reply("AcceptQuote", "{\"NewBillcode\":\"PC-32\"}");
            Assert.Equal("PC-32", fx.AcceptQuote(sn, ref msg).getstring("newbillcode"));
        }

        [Fact]
        public void ConfigsPartnersAndBills()
        {
            var fx = FXAppComTests.Connect();
            string msg = "";
            StandIn.Reply("GetFxConfigre", "{\"typeList\":[{\"comid\":8}],\"codeList\":[],\"mxList\":[{\"printid\":1},{\"printid\":2}]}");
            Assert.Equal(2, fx.GetFxConfigre(FXAppComTests.Dict("{\"token\":\"t\"}"), ref msg).getarrofpbdictionary("mxList").count);

            var users = fx.newpbarray();
            users.addobject(FXAppComTests.Dict("{\"userid\":3}"));
            var coms = fx.newpbarray();
            coms.addobject(FXAppComTests.Dict("{\"comid\":8}"));
            coms.addobject(FXAppComTests.Dict("{\"comid\":10}"));
            Assert.True(fx.SetCompanyWithUsers("t", users, coms, ref msg));
            Assert.Contains("\"comList\":[{\"comid\":8,", StandIn.Seen("SetCompanyWithUsers"));

            string pdf = StandIn.AddFile("statement.pdf", new byte[] { 37, 80, 68, 70 });
            IPBDictionary bill = FXAppComTests.Dict("{\"token\":\"t\",\"opemp\":\"Li\",\"targetid\":8,\"opdate\":\"2026-12-08\"}");
            bill.setstring("filepath", pdf);
            fx.SendRpBill(bill, ref msg);
            Assert.Equal("", msg);
            Assert.Contains("\"fileName\":\"statement\",\"fileType\":\".pdf\"", StandIn.Seen("SendRpBill"));
            Assert.Contains("files=[rpbill.file.fileData(4)]", StandIn.Seen("SendRpBill"));
        }

        [Fact]
        public void ErrMsgRepliesAndAMissingFileComeBackInArgMsg()
        {
            var fx = FXAppComTests.Connect();
            string msg = "";
            StandIn.Reply("GetBuytask", "{\"ErrMsg\":\"token expired\",\"saletasks\":[{\"taskid\":1}]}");
            IPBDictionary page = fx.GetBuytask("t", 20, 1, 1, "", "", "", ref msg);
            Assert.Equal("token expired", msg);
            Assert.False(page.contains("list"));
            StandIn.Reply("GetBuytask", null);

            StandIn.Reply("SetCompanyWithUsers", "{\"ErrMsg\":\"no right\"}");
            Assert.False(fx.SetCompanyWithUsers("t", fx.newpbarray(), fx.newpbarray(), ref msg));
            Assert.Equal("no right", msg);
            StandIn.Reply("SetCompanyWithUsers", null);

            string before = StandIn.Seen("EditConfigureCodemxFj");
            IPBDictionary parm = FXAppComTests.Dict("{\"token\":\"t\",\"path\":\"/nowhere/x.png\"}");
            fx.EditConfigureCodemxFj(parm, ref msg);
            Assert.Equal("文件路径[/nowhere/x.png]参数有误/无法访问该文件", msg);
            Assert.Equal(before, StandIn.Seen("EditConfigureCodemxFj"));
        }

        /// <summary>A relay to the stand-in that holds each request until Open is set.</summary>
        sealed class Gate : IDisposable
        {
            readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            public readonly ManualResetEvent Open = new ManualResetEvent(false);
            public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

            public Gate()
            {
                listener.Start();
                new Thread(() =>
                {
                    try
                    {
                        while (true)
                        {
                            TcpClient near = listener.AcceptTcpClient();
                            var far = new TcpClient("127.0.0.1", StandIn.P1Port);
                            Pump(far.GetStream(), near.GetStream(), false);
                            Pump(near.GetStream(), far.GetStream(), true);
                        }
                    }
                    catch (Exception) { }
                }) { IsBackground = true }.Start();
            }

            void Pump(Stream from, Stream to, bool hold)
            {
                new Thread(() =>
                {
                    var buf = new byte[8192];
                    int n;
                    try
                    {
                        while ((n = from.Read(buf, 0, buf.Length)) > 0)
                        {
                            if (hold) Open.WaitOne();
                            to.Write(buf, 0, n);
                        }
                    }
                    catch (Exception) { }
                }) { IsBackground = true }.Start();
            }

            public void Dispose() { Open.Set(); listener.Stop(); }
        }

        // the lists the server sends, empty, besides colors and configCodes
        const string Empty = "\"colorWoods\":[],\"colorPcodes\":[],\"pztypeMxs\":[],\"configCodeMxs\":[],\"mtrlConfigs\":[],";

        [Fact]
        public void GetpzByComidWaitsForTheRunningLoadAndGivesItsResult()
        {
            var fx = FXAppComTests.Connect();
            string msg = "";
            StandIn.Reply("GetpzByComidAsync", "{\"colors\":[{\"colorname\":\"Walnut\"}]," + Empty + "\"configCodes\":[]}");
            fx.GetpzByComidAsync("t", 8, 127, ref msg);
            Assert.Equal(1, fx.GetpzByComid(ref msg).getarrofpbdictionary("colors").count);

            using (var gate = new Gate())
            {
                var slow = new FXAppCom();
                slow.init("127.0.0.1", gate.Port, ref msg);
                StandIn.Reply("GetpzByComidAsync", "{\"colors\":[{\"colorname\":\"White\"},{\"colorname\":\"Oak\"}]," + Empty + "\"configCodes\":[{\"pzid_erp\":4}]}");
                slow.GetpzByComidAsync("t", 8, 127, ref msg);
                IPBDictionary pz;
                using (new Timer(_ => gate.Open.Set(), null, 500, Timeout.Infinite))
                    pz = slow.GetpzByComid(ref msg);
                Assert.Equal("Oak", pz.getarrofpbdictionary("colors").getitem(1).getstring("colorname"));
                Assert.Equal(1, pz.getarrofpbdictionary("configCodes").count);
                Assert.Contains("\"comid\":8,\"selectTable\":127", StandIn.Seen("GetpzByComidAsync"));
            }

            StandIn.Reply("GetpzByComidAsync", "{\"ErrMsg\":\"no company\"}");
            fx.GetpzByComidAsync("t", 8, 127, ref msg);
            fx.GetpzByComid(ref msg);
            Assert.Equal("no company", msg);
            StandIn.Reply("GetpzByComidAsync", null);
        }

        static int PollDone(FXAppCom fx, ref string msg)
        {
            int state = 0;
            for (int i = 0; i < 100 && (state = fx.DownloadPicFilesTimer(ref msg)) == 0; i++)
                Thread.Sleep(100);
            return state;
        }

        [Fact]
        public void DownloadPicFilesWritesIntoTheCallersFolderOnlyAndIsPolled()
        {
            string exe = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            string pics = Path.Combine(exe, "cache", "mtrlpic");
            StandIn.AddFile("pic1.png", new byte[] { 1, 1 });
            StandIn.AddFile("pic2.png", new byte[] { 2, 2, 2 });
            StandIn.Reply("DownloadPicFiles", "{\"RetList\":[{\"comid\":8,\"relid_erp\":501,\"fileType\":\"png\",\"fileData\":\"pic1.png\"},"
                + "{\"comid\":8,\"relid_erp\":502,\"fileType\":\"png/../../../evil\",\"fileData\":\"pic2.png\"},"
                + "{\"comid\":8,\"relid_erp\":503,\"fileType\":\"jpg\",\"fileData\":\"pic2.png\"}]}");
            string msg = "";
            using (var gate = new Gate())
            {
                var fx = new FXAppCom();
                fx.init("127.0.0.1", gate.Port, ref msg);
                IPBDictionary parm = fx.createpbdictionary();
                parm.setstring("token", "t");
                parm.setstring("exePath", exe);
                parm.setobject("list", FXAppComTests.Rows(fx, "{\"comid\":8,\"relid_erp\":501}", "{\"comid\":8,\"relid_erp\":502}"));
                fx.DownloadPicFilesAsync(parm, ref msg);
                Assert.Equal("", msg);
                Assert.Equal(0, fx.DownloadPicFilesTimer(ref msg));
                gate.Open.Set();
                Assert.Equal(1, PollDone(fx, ref msg));
            }
            Assert.Equal("", msg);
            Assert.Contains("\"relid_erp\":502,", StandIn.Seen("DownloadPicFiles"));
            Assert.Equal(new byte[] { 1, 1 }, File.ReadAllBytes(Path.Combine(pics, "c_8_m_501.png")));
            Assert.Equal(new byte[] { 2, 2, 2 }, File.ReadAllBytes(Path.Combine(pics, "c_8_m_503.jpg")));
            Assert.False(File.Exists(Path.Combine(exe, "evil")));
            Assert.Equal(2, Directory.GetFiles(pics).Length);

            var fx2 = FXAppComTests.Connect();
            StandIn.Reply("DownloadPicFiles", "{\"ErrMsg\":\"no pictures\"}");
            IPBDictionary again = fx2.createpbdictionary();
            again.setstring("exePath", exe);
            again.setobject("list", FXAppComTests.Rows(fx2, "{\"comid\":8,\"relid_erp\":501}"));
            fx2.DownloadPicFilesAsync(again, ref msg);
            Assert.Equal(1, PollDone(fx2, ref msg));
            Assert.Equal("no pictures", msg);
            StandIn.Reply("DownloadPicFiles", null);
        }
    }
}

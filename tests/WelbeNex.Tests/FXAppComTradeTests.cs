/*
 * Tests FXAppCom's trade calls, its two background loads and its error paths. It drives StandIn
 * over loopback through FXAppComTests.Connect and its builders. Gate is a TCP relay in front of
 * StandIn whose client-to-server direction blocks until Open is set, so a test can start a
 * background load, see it still running, and then release it. GetpzByComidAsync with GetpzByComid,
 * and DownloadPicFilesAsync with DownloadPicFilesTimer, are each checked as a start call followed
 * by a wait or a poll. Failures are checked to arrive in the ref message of that later call.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using TelteVel.PBCom;
using Xunit;

namespace WelbeNex.Tests
{
    /// <summary>FXAppCom's trade files (FXAppCom.Purchasing.cs, FXAppCom.Sales.cs, FXAppCom.ConfigureAndSuppliers.cs), called as PbHost calls them.</summary>
    public class FXAppComTradeTests
    {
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
            // AddQuote takes the head under main and the lines under mx; both the quote code and
            // the second line appear in the request.
            fx.AddQuote(parm, ref msg);
            Assert.Equal("", msg);
            Assert.Contains("\"quotecode\":\"QT-14\"", StandIn.Seen("AddQuote"));
            Assert.Contains("\"printid\":2,", StandIn.Seen("AddQuote"));

            StandIn.Reply("GetReceQuote", "{\"Quote\":{\"quotecode\":\"QT-12\"},\"QuoteMxs\":[{\"printid\":1},{\"printid\":2}],\"IfMatch\":1}");
            IPBDictionary sn = FXAppComTests.Dict("{\"token\":\"t\",\"sn\":\"QT-12\"}");
            IPBDictionary quote = fx.GetReceQuote(sn, ref msg);
            // The reply's Quote, QuoteMxs and IfMatch keys are read back as quote, quotemxs and
            // ifmatch.
            Assert.Equal("QT-12", quote.getpbdictionary("quote").getstring("quotecode"));
            Assert.Equal(2, quote.getarrofpbdictionary("quotemxs").count);
            Assert.Equal(1, quote.getint("ifmatch"));
            StandIn.Reply("AcceptQuote", "{\"NewBillcode\":\"PC-32\"}");
            Assert.Equal("PC-32", fx.AcceptQuote(sn, ref msg).getstring("newbillcode"));

            fx.SendSaleQuote(FXAppComTests.Dict("{\"token\":\"t\",\"quoteid\":13,\"postscript\":\"asap\"}"), ref msg);
            Assert.Contains("\"quoteid\":13,\"postscript\":\"asap\"", StandIn.Seen("SendSaleQuote"));
            StandIn.Reply("GetMtrlQuoteHistory", "{\"list\":[{\"sumprice\":12.5}]}");
            Assert.Equal(12.5, fx.GetMtrlQuoteHistory(FXAppComTests.Dict("{\"token\":\"t\",\"fxmtrlid\":4,\"cuscomid\":2}"), ref msg).getpbarray("list").getpbdictionary(0).getdouble("sumprice"));
            Assert.Equal("", msg);
        }

        [Fact]
        public void ErrMsgRepliesAndAMissingFileComeBackInArgMsg()
        {
            var fx = FXAppComTests.Connect();
            string msg = "";
            StandIn.Reply("GetLjmailBox", "{\"ErrMsg\":\"token expired\",\"List\":[{\"boxid\":1}]}");
            // The reply has both ErrMsg and a List, but the ErrMsg wins: the returned list is
            // empty and msg carries the error text.
            Assert.Equal(0, fx.GetLjmailBox("t", ref msg).count);
            Assert.Equal("token expired", msg);
            StandIn.Reply("GetLjmailBox", null);

            // Comparing Seen before and after shows that a path that cannot be read is refused
            // locally, with the path quoted in msg, and nothing reaches the server.
            string before = StandIn.Seen("EditConfigureCodemxFj");
            IPBDictionary parm = FXAppComTests.Dict("{\"token\":\"t\",\"path\":\"/nowhere/x.png\"}");
            fx.EditConfigureCodemxFj(parm, ref msg);
            Assert.Equal("文件路径[/nowhere/x.png]参数有误/无法访问该文件", msg);
            Assert.Equal(before, StandIn.Seen("EditConfigureCodemxFj"));
        }

        [Fact]
        public void EditConfigureCodemxFjSendsAFileAnotherProgramHoldsOpen()
        {
            var fx = FXAppComTests.Connect();
            string msg = "";
            string path = StandIn.AddFile("held-720.png", new byte[] { 7, 2, 0 });
            // The file stays open for writing with only FileShare.Read, so EditConfigureCodemxFj
            // can read it only by opening it with a share mode that allows writers.
            using (new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.Read))
            {
                IPBDictionary ret = fx.EditConfigureCodemxFj(FXAppComTests.Dict("{\"token\":\"t\",\"path\":\"" + path + "\"}"), ref msg);
                Assert.Equal("", msg);
                Assert.Equal("held-720", ret.getstring("fileName"));
            }
            // The JSON's fileData field names the part fileData, which carries the three bytes.
            Assert.Contains("\"fileName\":\"held-720\",\"fileType\":\".png\",\"fileData\":\"fileData\"} files=[fileData(3)]", StandIn.Seen("EditConfigureCodemxFj"));
        }

        /// <summary>A relay to the stand-in that holds each request until Open is set.</summary>
        sealed class Gate : IDisposable
        {
            /// <summary>
            /// Port 0 lets the system pick a free port, which Port reads from LocalEndpoint once
            /// Start has run.
            /// </summary>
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
                            // Each accepted client gets its own connection to StandIn and two pump
                            // threads, one per direction.
                            TcpClient near = listener.AcceptTcpClient();
                            var far = new TcpClient("127.0.0.1", StandIn.P1Port);
                            Pump(far.GetStream(), near.GetStream(), false);
                            // Only the client-to-server pump holds. Replies flow back freely once
                            // a request is let through.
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
                            // The bytes are already read but are not forwarded until Open is set.
                            // Open is a manual-reset event, so once set it lets every later chunk
                            // pass too.
                            if (hold) Open.WaitOne();
                            to.Write(buf, 0, n);
                        }
                    }
                    catch (Exception) { }
                }) { IsBackground = true }.Start();
            }

            /// <summary>
            /// Open is set before the listener stops, so any pump still waiting is released.
            /// </summary>
            public void Dispose() { Open.Set(); listener.Stop(); }
        }

        // the lists the server sends, empty, besides colors and configCodes
        const string Empty = "\"colorWoods\":[],\"colorPcodes\":[],\"pztypeMxs\":[],\"configCodeMxs\":[],\"mtrlConfigs\":[],";

        [Fact]
        public void GetpzByComidWaitsForTheRunningLoadAndGivesItsResult()
        {
            var fx = FXAppComTests.Connect();
            string msg = "";
            // This first load goes straight to StandIn, so the reader only has to wait for a quick
            // answer.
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
            // An ErrMsg reply is not thrown by the Async call; it reaches msg when GetpzByComid
            // collects the result.
            Assert.Equal("no company", msg);
            StandIn.Reply("GetpzByComidAsync", null);

            // before init there is no client: the load fails, and the waiting reader gets the error
            var idle = new FXAppCom();
            idle.GetpzByComidAsync("t", 8, 127, ref msg);
            idle.GetpzByComid(ref msg);
            Assert.Contains("NullReferenceException", msg);
        }

        /// <summary>
        /// Polls every 100 ms, up to 100 times, while DownloadPicFilesTimer answers 0 for still
        /// running. The condition assigns state before testing it, so the last answer is returned,
        /// and that is 0 if the download never ended within about ten seconds.
        /// </summary>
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
            // A new random temp folder acts as exePath, so the only pictures under cache/mtrlpic
            // are the ones written here.
            string exe = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            string pics = Path.Combine(exe, "cache", "mtrlpic");
            StandIn.AddFile("pic1.png", new byte[] { 1, 1 });
            StandIn.AddFile("pic2.png", new byte[] { 2, 2, 2 });
            // Pictures are saved as c_{comid}_m_{relid_erp}.{fileType}, so comid 8, relid 501 and
            // png give c_8_m_501.png. The 502 entry's fileType carries parent-folder segments, and
            // 503 reuses pic2's bytes as a jpg.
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
                // The gate is still shut, so the download cannot have finished and the poll
                // answers 0.
                Assert.Equal(0, fx.DownloadPicFilesTimer(ref msg));
                gate.Open.Set();
                // After the gate opens, the poll reports 1 once the download has ended.
                Assert.Equal(1, PollDone(fx, ref msg));
            }
            Assert.Equal("", msg);
            Assert.Contains("\"relid_erp\":502,", StandIn.Seen("DownloadPicFiles"));
            Assert.Equal(new byte[] { 1, 1 }, File.ReadAllBytes(Path.Combine(pics, "c_8_m_501.png")));
            Assert.Equal(new byte[] { 2, 2, 2 }, File.ReadAllBytes(Path.Combine(pics, "c_8_m_503.jpg")));
            Assert.False(File.Exists(Path.Combine(exe, "evil")));
            // Exactly two files exist: the 502 entry with the parent-folder fileType is not
            // written anywhere, and nothing appears under exe.
            Assert.Equal(2, Directory.GetFiles(pics).Length);

            var fx2 = FXAppComTests.Connect();
            StandIn.Reply("DownloadPicFiles", "{\"ErrMsg\":\"no pictures\"}");
            IPBDictionary again = fx2.createpbdictionary();
            again.setstring("exePath", exe);
            again.setobject("list", FXAppComTests.Rows(fx2, "{\"comid\":8,\"relid_erp\":501}"));
            fx2.DownloadPicFilesAsync(again, ref msg);
            // An ErrMsg reply still ends the download with state 1, and its text comes back
            // through the poll's msg.
            Assert.Equal(1, PollDone(fx2, ref msg));
            Assert.Equal("no pictures", msg);

            // a picture without its relid_erp: the download ends, and the poll gets the error
            StandIn.Reply("DownloadPicFiles", "{\"RetList\":[{\"comid\":8,\"fileType\":\"png\",\"fileData\":\"pic1.png\"}]}");
            fx2.DownloadPicFilesAsync(again, ref msg);
            Assert.Equal(1, PollDone(fx2, ref msg));
            // A RetList entry with no relid_erp ends the download, and the poll reports an
            // InvalidOperationException in msg.
            Assert.Contains("InvalidOperationException", msg);
            StandIn.Reply("DownloadPicFiles", null);
        }
    }
}

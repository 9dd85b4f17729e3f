/*
 * Drives AppCom the way PbHost does, against StandIn: each test sets a canned reply for a web
 * method with StandIn.Reply, calls AppCom, then checks both the values returned and the request
 * text StandIn.Seen recorded for that method. The helpers build IPBDictionary and IPBArray
 * parameters from "key=value" strings, so ints go out as JSON numbers and everything else as
 * strings. Replies persist from one test to the next, which is why some tests reset theirs with
 * null at the end. File tests put data on disk with StandIn.AddFile and write under StandIn.Data.
 */
using System;
using System.IO;
using System.Threading;
using TelteVel.PBCom;
using Xunit;

namespace WelbeNex.Tests
{
    /// <summary>AppCom (the Norlatro order platform), called as PbHost calls it, against the stand-in server.</summary>
    public class AppComTests
    {
        /// <summary>
        /// Every test that talks to the server starts here; SetUrl returns false for a URL it
        /// rejects, and the assert stops the test there rather than letting later calls fail
        /// against a wrong address.
        /// </summary>
        static AppCom Connect()
        {
            var com = new AppCom();
            Assert.True(com.SetUrl("http://127.0.0.1:" + StandIn.P1Port + "/webapi.ashx"));
            return com;
        }

        /// <summary>A dictionary made the way PbHost makes it: "key=value" pairs, ints where they parse.</summary>
        static IPBDictionary Dict(AppCom com, params string[] pairs)
        {
            var d = com.CreatePbDictionary();
            foreach (string p in pairs)
            {
                // The limit of 2 keeps any later '=' inside the value, so "path=C:\a=b" gives key
                // "path" and value "C:\a=b"; every pair must contain '=', or kv[1] does not exist.
                string[] kv = p.Split(new[] { '=' }, 2);
                // A value that parses as int, such as "cusid=7", goes in through setint and
                // serializes as 7, not "7"; dates, codes like "T-002" and paths stay strings.
                if (int.TryParse(kv[1], out int i)) d.setint(kv[0], i); else d.setstring(kv[0], kv[1]);
            }
            return d;
        }

        /// <summary>
        /// Wraps dictionaries in a PB array for parameters AppCom reads as nested arrays, such as
        /// fjs, fjbacks or mtrltypes, which are attached with setobject.
        /// </summary>
        static IPBArray Rows(AppCom com, params IPBDictionary[] rows)
        {
            var a = com.NewPBArray();
            foreach (var r in rows) a.addobject(r);
            return a;
        }

        /// <summary>
        /// Used both for files AppCom writes and for paths that must not exist.
        /// </summary>
        static string Temp(string name)
        {
            return Path.Combine(StandIn.Data, name);
        }

        [Fact]
        public void N1_TokenAndLogin()
        {
            var com = Connect();
            StandIn.Reply("GetToken", "{\"token\":\"tk1\"}");
            StandIn.Reply("Login", "{\"username\":\"Wang Li\",\"cusid\":7}");
            Assert.Equal("tk1", com.GetToken());
            string msg = "";
            var user = com.Login(Dict(com, "token=tk1", "usercode=wangli", "psw=pw"), ref msg);
            Assert.Equal("", msg);
            Assert.Equal("Wang Li", user.getstring("username"));
            Assert.Equal(7, user.getint("cusid"));
            // The login body is matched as exact JSON text, so the keys must go out in the order
            // they were set, with the token first.
            Assert.Contains("{\"token\":\"tk1\",\"usercode\":\"wangli\",\"psw\":\"pw\"}", StandIn.Seen("Login"));
        }

        [Fact]
        public void N2_CustomersGoAndComeTyped()
        {
            var com = Connect();
            StandIn.Reply("GetCusts", "{\"custs\":[{\"cusid\":8,\"cusname\":\"Oak\"}]}");
            string msg = "";
            // The reply's "custs" array comes back as an array of dictionaries, one per customer.
            var custs = com.GetCusts("tk1", ref msg);
            Assert.Equal(1, custs.count);
            Assert.Equal("Oak", custs.getitem(0).getstring("cusname"));

            var add = com.CreArrOfPbDictionary();
            add.add(Dict(com, "cusid=0", "cuscode=C009", "cusname=Maple"));
            Assert.True(com.AddCusts("tk1", add, ref msg));
            // AddCusts sends the rows under a "custs" key, with the int cusid as a bare number.
            Assert.Contains("\"custs\":[{\"cusid\":0,\"cuscode\":\"C009\",\"cusname\":\"Maple\"", StandIn.Seen("AddCusts"));
        }

        [Fact]
        public void N3_SaveUserReturnsTheNewUserid()
        {
            var com = Connect();
            StandIn.Reply("SaveUser", "{\"userid\":32}");
            string msg = "";
            // SaveUser's result is the userid taken from the reply, here 32.
            Assert.Equal(32, com.SaveUser(Dict(com, "token=tk1", "cusid=7", "usercode=chenyu", "inuse=1"), ref msg));
            Assert.Contains("\"cusid\":7,\"usercode\":\"chenyu\"", StandIn.Seen("SaveUser"));
        }

        [Fact]
        public void N4_AddTaskSendsTheAttachmentFromDisk()
        {
            var com = Connect();
            // AddFile writes five bytes to disk; AddTask reads the file named by the row's path,
            // sends its file name as fjname and its bytes as a separate part.
            string path = StandIn.AddFile("n4-drawing.txt", new byte[] { 1, 2, 3, 4, 5 });
            var fjs = com.CreArrOfPbDictionary();
            fjs.add(Dict(com, "printid=1", "mxcode=A12", "path=" + path));
            string msg = "";
            com.AddTask(Dict(com, "token=tk1", "tid=T-002", "requiredate=2026-12-24"), fjs, ref msg);
            Assert.Equal("", msg);
            string seen = StandIn.Seen("AddTask");
            Assert.Contains("\"tid\":\"T-002\"", seen);
            // A date-only requiredate goes out with a 00:00:00 time appended.
            Assert.Contains("\"requiredate\":\"2026-12-24 00:00:00\"", seen);
            Assert.Contains("\"fjname\":\"n4-drawing.txt\"", seen);
            // StandIn lists each uploaded part by name and byte count, so fjs.0.fjdata(5) is the
            // first fjs row's file, five bytes long.
            Assert.Contains("files=[fjs.0.fjdata(5)]", seen);
        }

        [Fact]
        public void N5_TaskBJSendsPricesAndTheReplyFile()
        {
            var com = Connect();
            string path = StandIn.AddFile("n5-quote.txt", new byte[] { 9, 9, 9 });
            var parms = Dict(com, "token=tk1", "taskid=501", "price_emp=lisa", "replyrqdate=2026-12-22");
            var fj = com.CreatePbDictionary();
            fj.setint("printid", 1);
            // setdouble keeps the fraction, so 1250.5 goes out as a JSON number rather than a
            // string.
            fj.setdouble("price_jm", 1250.5);
            parms.setobject("fjs", Rows(com, fj));
            // In fjbacks the file comes from filepath, not path as in AddTask; its three bytes
            // show up as fjbacks.0.fjdata(3).
            parms.setobject("fjbacks", Rows(com, Dict(com, "filepath=" + path, "fjname=quote.txt", "withprice=1")));
            string msg = "";
            com.TaskBJ(parms, ref msg);
            Assert.Equal("", msg);
            string seen = StandIn.Seen("TaskBJ");
            Assert.Contains("\"price_jm\":1250.5", seen);
            Assert.Contains("files=[fjbacks.0.fjdata(3)]", seen);
        }

        [Fact]
        public void N6_GetFjDataAsyncWritesTheServersFileThroughFileMngForm()
        {
            var com = Connect();
            StandIn.AddFile("n6-server.txt", new byte[] { 4, 3, 2, 1 });
            // The reply names a file StandIn holds; GetFjDataAsync returns with msg empty and
            // writes that file to filename in the background.
            StandIn.Reply("GetFjData", "{\"data\":\"n6-server.txt\"}");
            string target = Temp("n6-local-" + Guid.NewGuid().ToString("N") + ".txt");
            string msg = "";
            com.GetFjDataAsync(Dict(com, "token=tk1", "taskid=501", "printid=2", "filename=" + target), ref msg);
            Assert.Equal("", msg);
            // Polls up to 100 times at 100 ms, about ten seconds, until the file exists with all 4
            // bytes; the extra 500 ms gives the background write time to finish before the bytes
            // are read.
            for (int i = 0; i < 100 && !(File.Exists(target) && new FileInfo(target).Length == 4); i++)
                Thread.Sleep(100);
            Thread.Sleep(500);
            Assert.Equal(new byte[] { 4, 3, 2, 1 }, File.ReadAllBytes(target));
            Assert.Contains("\"taskid\":501,\"printid\":2", StandIn.Seen("GetFjData"));
        }

        [Fact]
        public void N7_MtrltypesComeBackAndGoOut()
        {
            var com = Connect();
            StandIn.Reply("GetMtrltypes", "{\"mtrltypes\":[{\"typename\":\"wardrobe\",\"mtrlid\":11}]}");
            string msg = "";
            var types = com.GetMtrltypes("tk1", ref msg);
            Assert.Equal("wardrobe", types.getitem(0).getstring("typename"));

            var parms = Dict(com, "token=tk1");
            parms.setobject("mtrltypes", Rows(com, Dict(com, "typename=cabinet", "mtrlid=12", "inuse=0")));
            com.ResetMtrltypes(parms, ref msg);
            Assert.Equal("", msg);
            // ResetMtrltypes adds mtrltypeid 0 for a row that has none, placed between mtrlid and
            // inuse.
            Assert.Contains("\"mtrltypes\":[{\"typename\":\"cabinet\",\"mtrlid\":12,\"mtrltypeid\":0,\"inuse\":0", StandIn.Seen("ResetMtrltypes"));
        }

        [Fact]
        public void N8_GetCdLogMapsTheQueryAndListsTheLogs()
        {
            var com = Connect();
            StandIn.Reply("GetCdLog", "{\"List\":[{\"logid\":90,\"logmsg\":\"quoted\"}]}");
            string msg = "";
            var dict = com.GetCdLog(Dict(com, "token=tk1", "begin=2026-12-01", "query=T2026", "pagesize=20"), ref msg);
            Assert.Equal("", msg);
            // The reply's "List" is read back under the lowercase key "list".
            Assert.Equal(90, dict.getarrofpbdictionary("list").getitem(0).getint("logid"));
            // GetCdLog renames the query keys: begin becomes BeginT with a time added, query
            // becomes QueryStr, pagesize becomes PageSize, and EndT goes out as null when no end
            // is given.
            Assert.Contains("\"BeginT\":\"2026-12-01 00:00:00\",\"EndT\":null,\"QueryStr\":\"T2026\",\"PageSize\":20", StandIn.Seen("GetCdLog"));
        }

        [Fact]
        public void N9_AutoUpdateReplacesOnlyTheFileThatDiffers()
        {
            // AutoUpdate writes into the dll's own folder: run it from a copy of this bin folder, in its own AppDomain.
            string bin = Path.GetDirectoryName(new Uri(typeof(AppCom).Assembly.CodeBase).LocalPath);
            // A GUID-named copy keeps this test from touching the real bin folder or a copy left
            // by an earlier run.
            string copy = Directory.CreateDirectory(Temp("n9-bin-" + Guid.NewGuid().ToString("N"))).FullName;
            foreach (string f in Directory.GetFiles(bin))
                File.Copy(f, Path.Combine(copy, Path.GetFileName(f)));
            // The server's list gives WelbeNex.dll the copy's own MD5, so only notes.txt differs
            // and only it should be replaced.
            File.WriteAllText(Path.Combine(copy, "notes.txt"), "old");
            StandIn.AddFile("n9-notes.txt", new byte[] { (byte)'n', (byte)'e', (byte)'w' });
            StandIn.Reply("GetExeMd5s", "{\"FileNames\":[\"WelbeNex.dll\",\"notes.txt\"],\"FileMD5s\":[\""
                + new TelteVel.Tools.Encry.MD5().GetMD5(Path.Combine(copy, "WelbeNex.dll")) + "\",\""
                + new TelteVel.Tools.Encry.MD5().GetMD5(Temp("n9-notes.txt")) + "\"]}");
            StandIn.Reply("GetExeFiles", "{\"fileDatas\":[\"n9-notes.txt\"]}");

            // With ApplicationBase set to the copy, AppCom in the new domain loads from the copied
            // folder and updates that folder; url, ret and msg cross the domain boundary through
            // SetData and GetData.
            var domain = AppDomain.CreateDomain("n9", null, new AppDomainSetup { ApplicationBase = copy });
            domain.SetData("url", "http://127.0.0.1:" + StandIn.P1Port + "/webapi.ashx");
            domain.DoCallBack(UpdateHere);
            Assert.Equal("", domain.GetData("msg"));
            Assert.True((bool)domain.GetData("ret"));
            AppDomain.Unload(domain);

            // The replaced file keeps its former content beside it as notes.txt.old.
            Assert.Equal("new", File.ReadAllText(Path.Combine(copy, "notes.txt")));
            Assert.Equal("old", File.ReadAllText(Path.Combine(copy, "notes.txt.old")));
            // Only the differing name is asked for from GetExeFiles.
            Assert.Contains("{\"fileNames\":[\"notes.txt\"]}", StandIn.Seen("GetExeFiles"));
        }

        /// <summary>
        /// Runs inside the new domain: reads url from the domain data, runs AutoUpdate there and
        /// hands back its result and msg the same way.
        /// </summary>
        static void UpdateHere()
        {
            var com = new AppCom();
            com.SetUrl((string)AppDomain.CurrentDomain.GetData("url"));
            string msg = "";
            AppDomain.CurrentDomain.SetData("ret", com.AutoUpdate(ref msg));
            AppDomain.CurrentDomain.SetData("msg", msg);
        }

        [Fact]
        public void AutoUpdateWritesNoFileOutsideTheBinFolder()
        {
            var com = Connect();
            string outside = Temp("n9-outside.txt");
            StandIn.AddFile("n9-outside-data.txt", new byte[] { (byte)'x' });
            // The listed name is an absolute path outside BinPath with a non-matching MD5;
            // AutoUpdate returns false with a msg naming the file and BinPath, and never requests
            // GetExeFiles, so its record stays as before.
            StandIn.Reply("GetExeMd5s", "{\"FileNames\":[\"" + outside + "\"],\"FileMD5s\":[\"00\"]}");
            StandIn.Reply("GetExeFiles", "{\"fileDatas\":[\"n9-outside-data.txt\"]}");
            string before = StandIn.Seen("GetExeFiles");
            string msg = "";
            Assert.False(com.AutoUpdate(ref msg));
            Assert.Equal("更新文件[" + outside + "]不在程序目录[" + com.BinPath + "]内", msg);
            Assert.False(File.Exists(outside));
            Assert.Equal(before, StandIn.Seen("GetExeFiles"));
            // Clears the GetExeFiles reply so later tests see no leftover answer.
            StandIn.Reply("GetExeFiles", null);
        }

        [Fact]
        public void AutoUpdateWithNothingToUpdateAsksForNoFiles()
        {
            var com = Connect();
            StandIn.Reply("GetExeFiles", null);
            string before = StandIn.Seen("GetExeFiles");
            // With the only listed MD5 matching the local file, AutoUpdate returns false, leaves
            // msg empty and requests no files.
            StandIn.Reply("GetExeMd5s", "{\"FileNames\":[\"WelbeNex.dll\"],\"FileMD5s\":[\""
                + new TelteVel.Tools.Encry.MD5().GetMD5(Path.Combine(com.BinPath, "WelbeNex.dll")) + "\"]}");
            string msg = "";
            Assert.False(com.AutoUpdate(ref msg));
            Assert.Equal("", msg);
            Assert.Equal(before, StandIn.Seen("GetExeFiles"));
        }

        [Fact]
        public void SetUrlThatDoesNotMatchFails()
        {
            var com = new AppCom();
            // A URL without a scheme and one without a port are both rejected.
            Assert.False(com.SetUrl("127.0.0.1:9600"));
            Assert.False(com.SetUrl("http://127.0.0.1/webapi.ashx"));
        }

        [Fact]
        public void ServersErrMsgComesBackInArgMsg()
        {
            var com = Connect();
            // A reply carrying ErrMsg comes back through msg, and GetCusts still returns an empty
            // array rather than null.
            StandIn.Reply("GetCusts", "{\"ErrMsg\":\"token expired\"}");
            string msg = "";
            Assert.Equal(0, com.GetCusts("old", ref msg).count);
            Assert.Equal("token expired", msg);

            StandIn.Reply("ModPsw", "{\"ErrMsg\":\"wrong password\"}");
            com.ModPsw(Dict(com, "token=tk1", "oldpsw=x", "newpsw=y"), ref msg);
            Assert.Equal("wrong password", msg);
            StandIn.Reply("GetCusts", null);
            StandIn.Reply("ModPsw", null);
        }

        [Fact]
        public void AttachmentWhoseFileDoesNotExistIsNotSent()
        {
            var com = Connect();
            string missing = Temp("no-such-file.txt");
            string before = StandIn.Seen("AddTask");
            var fjs = com.CreArrOfPbDictionary();
            fjs.add(Dict(com, "printid=1", "path=" + missing));
            string msg = "";
            com.AddTask(Dict(com, "token=tk1", "tid=T-404"), fjs, ref msg);
            // A missing attachment stops AddTask before any request, with msg naming the path, so
            // the AddTask record is unchanged.
            Assert.Equal("文件不存在" + missing, msg);
            Assert.Equal(before, StandIn.Seen("AddTask"));

            com.SaveFJ(Dict(com, "token=tk1", "taskid=501", "printid=1", "filename=" + missing), ref msg);
            // SaveFJ reports the missing file differently, through the exception type name in msg.
            Assert.Contains("FileNotFoundException", msg);
        }
    }
}

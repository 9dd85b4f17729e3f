/*
 * Drives FXAppCom and the two client pools over loopback against StandIn on StandIn.P1Port,
 * calling them the way PbHost does. Each test sets a canned JSON answer with StandIn.Reply for an
 * API name and calls FXAppCom methods. It then checks two things: the shaped result, and the
 * request text that StandIn.Seen returns for that name. Connect, Dict, Rows and Arr build the
 * connected instance and the dictionary and array arguments, and the trade tests reuse them too. A
 * reply set for a name stays set until it is set again or cleared with null, so tests that share
 * an API name depend on that state.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using DirectService.Server.Com.ROS;
using TelteVel.Client;
using TelteVel.PBClient;
using TelteVel.PBCom;
using Xunit;

namespace WelbeNex.Tests
{
    /// <summary>FXAppCom's main file, called as PbHost calls it, against the stand-in server.</summary>
    public class FXAppComTests
    {
        /// <summary>
        /// Builds a fresh FXAppCom and inits it on StandIn.P1Port. init reports problems only
        /// through its ref message, so checking that msg comes back empty makes a failed connect
        /// stop the calling test here rather than in a later assertion.
        /// </summary>
        internal static FXAppCom Connect()
        {
            var fx = new FXAppCom();
            string msg = null;
            fx.init("127.0.0.1", StandIn.P1Port, ref msg);
            Assert.Equal("", msg);
            return fx;
        }

        /// <summary>A dictionary as PbHost makes it from a script object.</summary>
        internal static IPBDictionary Dict(string json)
        {
            // JsonConvert.Import parses the text, and the cast assumes it is a JSON object; the
            // resulting PBDictionary is what every FXAppCom call below receives as a dictionary
            // argument.
            return new PBDictionary((Jayrock.Json.JsonObject)Jayrock.Json.Conversion.JsonConvert.Import(json));
        }

        /// <summary>
        /// Fills an IArrOfPBDictionary made by the instance itself, one parsed dictionary per
        /// argument in argument order; with no arguments the list stays empty.
        /// </summary>
        internal static IArrOfPBDictionary Rows(FXAppCom fx, params string[] json)
        {
            var arr = fx.crearrofpbdictionary();
            foreach (string j in json)
                arr.add(Dict(j));
            return arr;
        }

        /// <summary>An IPBArray of dictionaries ("{...}") or ints, as PbHost makes it from a script array.</summary>
        internal static IPBArray Arr(FXAppCom fx, params string[] json)
        {
            // Each string is classified by its first character only: text starting with "{"
            // becomes a dictionary, and anything else goes to int.Parse. For example, Arr(fx, "5",
            // "6") gives the int array [5,6] used by CopyUserPower, and Arr(fx) gives an empty
            // array.
            IPBArray a = fx.newpbarray();
            foreach (string j in json)
            {
                if (j.StartsWith("{")) a.addobject(Dict(j));
                else a.addint(int.Parse(j));
            }
            return a;
        }

        [Fact]
        public void P1RoundTripCarriesAByteArrayBothWays()
        {
            // The typed path: a pool of two clients made by DirectP1ClientCreator sends
            // RegCompanyRequest. Its byte[] logoData goes as a file part, which StandIn lists as
            // logoData(2) for the two bytes.
            var pool = new LJClientPool(new DirectP1ClientCreator("127.0.0.1", StandIn.P1Port), 2);
            var rsp = pool.DoExcute(new RegCompanyRequest { comname = "Oak", logoData = new byte[] { 1, 2 } });
            Assert.Null(rsp.ErrMsg);
            Assert.Contains("files=[logoData(2)]", StandIn.Seen("RegCompany"));

            // On the way back, the reply's filedata field names a file added to StandIn, and the
            // typed response exposes that file's bytes as the byte[] filedata.
            StandIn.AddFile("logo-back.png", new byte[] { 5, 6, 7 });
            StandIn.Reply("GetFileDataByMd5", "{\"filedata\":\"logo-back.png\"}");
            var back = pool.DoExcute(new GetFileDataByMd5Request { md5 = "M1" });
            Assert.Equal(new byte[] { 5, 6, 7 }, back.filedata);
            // Clearing the reply with null stops this answer from being given to later
            // GetFileDataByMd5 calls.
            StandIn.Reply("GetFileDataByMd5", null);
        }

        [Fact]
        public void PBRoundTripCarriesFilesBothWays()
        {
            // The untyped PBClientPool path: uploads go in the _files dictionary, keyed by part
            // name with a local path as value.
            string file = StandIn.AddFile("order.pdf", new byte[] { 1, 2, 3, 4 });
            StandIn.Reply("GetOrderPdf", "{\"pdf\":\"order.pdf\",\"n\":3}");
            var pool = new PBClientPool("127.0.0.1", StandIn.P1Port, 2);
            IPBDictionary req = new PBDictionary();
            req.setstring("code", "A1");
            IPBDictionary files = new PBDictionary();
            files.setstring("upload", file);
            req.setobject("_files", files);

            IPBDictionary rsp = pool.DoExecute("GetOrderPdf", req);
            Assert.Equal(3, rsp.getint("n"));
            // The body ends right after code, so _files is taken out of the JSON and its file
            // travels only as the upload(4) part.
            Assert.Contains("{\"code\":\"A1\"} files=[upload(4)]", StandIn.Seen("GetOrderPdf"));
            // getfile writes the returned file as back.pdf under StandIn.Data and returns the
            // saved path; reading that path back checks all four bytes.
            string saved = rsp.getfile("order.pdf", "back.pdf", StandIn.Data);
            Assert.Equal(new byte[] { 1, 2, 3, 4 }, File.ReadAllBytes(saved));
        }

        [Fact]
        public void F1ConnectsSignsInAndExecutesByName()
        {
            var fx = Connect();
            string msg = null;
            StandIn.Reply("Login", "{\"token\":\"tk1\",\"PwrList\":[{\"funcid\":1}]}");
            // Login returns the reply as a dictionary, so the token is read straight off it; the
            // request shows the user code under usercode.
            Assert.Equal("tk1", fx.Login("ann", "pw", ref msg).getstring("token"));
            Assert.Contains("\"usercode\":\"ann\"", StandIn.Seen("Login"));
            // TextServerConnection also answers through msg, and an empty msg means the check
            // passed.
            fx.TextServerConnection(ref msg);
            Assert.Equal("", msg);

            StandIn.Reply("Ping", "{\"ok\":1}");
            IPBDictionary req = fx.createpbdictionary();
            req.setstring("who", "pb");
            Assert.Equal(1, fx.doexecute("Ping", req).getint("ok"));
            Assert.Contains("{\"who\":\"pb\"}", StandIn.Seen("Ping"));
            // An empty api name or a null request is refused before sending, and the refusal comes
            // back as an ErrMsg field in the returned dictionary, not as an exception.
            Assert.Equal("apiname不能为空", fx.doexecute("", req).getstring("ErrMsg"));
            Assert.Equal("request不能为空", fx.doexecute("Ping", null).getstring("ErrMsg"));
            // ObjToJsonString gives the same compact JSON that doexecute sent for this dictionary.
            Assert.Equal("{\"who\":\"pb\"}", fx.ObjToJsonString(req));
            fx.Dispose();
        }

        [Fact]
        public void F2RegistersReadsAndLinksCompanies()
        {
            var fx = Connect();
            string msg = "";
            string logo = StandIn.AddFile("mylogo.png", new byte[] { 9, 9, 9 });
            IPBDictionary reg = fx.createpbdictionary();
            reg.setstring("comname", "Oak");
            reg.setstring("logoPath", logo);
            // RegCompany splits logoPath itself: the JSON gets fileName without extension and
            // fileType with its dot (mylogo and .png), and the three bytes go as the logoData
            // part.
            Assert.True(fx.RegCompany(reg, ref msg));
            Assert.Contains("\"fileName\":\"mylogo\",\"fileType\":\".png\"} files=[logoData(3)]", StandIn.Seen("RegCompany"));

            StandIn.Reply("GetFxCompany", "{\"comname\":\"Oak\",\"interval\":5}");
            Assert.Equal(5, fx.GetFxCompany("t", ref msg).getint("interval"));
            StandIn.Reply("GetPartnerCompanys", "{\"Companys\":[{\"comid\":8},{\"comid\":9}]}");
            IArrOfPBDictionary partners = fx.GetPartnerCompanys("t", ref msg);
            // getitem is zero-based, so index 1 is the second company in the reply, comid 9.
            Assert.Equal(9, partners.getitem(1).getint("comid"));
            Assert.True(fx.AddCompany("t", Rows(fx, "{\"comid\":1,\"comname\":\"A\"}", "{\"comid\":2}"), ref msg));
            Assert.Contains("\"companies\":[{\"comid\":1,", StandIn.Seen("AddCompany"));
            // Users and companies are passed as two arrays; the request's comList starts with
            // comid 8, the first company given.
            Assert.True(fx.SetCompanyWithUsers("t", Arr(fx, "{\"userid\":3}"), Arr(fx, "{\"comid\":8}", "{\"comid\":10}"), ref msg));
            Assert.Contains("\"comList\":[{\"comid\":8,", StandIn.Seen("SetCompanyWithUsers"));
            Assert.Equal("", msg);
        }

        [Fact]
        public void F3KeepsUsersRightsAndContacts()
        {
            var fx = Connect();
            string msg = "";
            StandIn.Reply("GetRelcodes", "{\"relcodes\":[\"R1\",\"R2\"]}");
            // GetRelcodes gives a list of strings; index 1 is the second code in the reply.
            Assert.Equal("R2", fx.GetRelcodes("t", 0, ref msg).getitem(1));
            IPBDictionary user = fx.createpbdictionary();
            user.setstring("usercode", "u7");
            Assert.True(fx.AddUser("t", 1, "R1", user, ref msg));
            // The user dictionary has no userid, yet userinfo starts with userid 0, so a missing
            // numeric field goes out as 0 rather than being left out.
            Assert.Contains("\"userinfo\":{\"userid\":0,", StandIn.Seen("AddUser"));
            fx.ResetPwd("t", 7, "new", ref msg);
            Assert.Contains("\"userid\":7", StandIn.Seen("ResetPwd"));

            StandIn.Reply("GetUserPower", "{\"List\":[{\"userid\":3},{\"userid\":3}]}");
            IPBDictionary power = fx.createpbdictionary();
            power.setint("userid", 3);
            // GetUserPower writes into the dictionary passed in. The reply's two List rows are
            // then read from it under list, and UpdateUserPower sends the same dictionary back as
            // Userid and List.
            fx.GetUserPower("t", power, ref msg);
            Assert.Equal(2, power.getarrofpbdictionary("list").count);
            fx.UpdateUserPower("t", power, ref msg);
            Assert.Contains("\"Userid\":3,\"List\":[{", StandIn.Seen("UpdateUserPower"));
            IPBDictionary copy = Dict("{\"token\":\"t\",\"fromuserid\":3}");
            copy.setobject("touserids", Arr(fx, "5", "6"));
            fx.CopyUserPower(copy, ref msg);
            // The lowercase keys fromuserid and touserids go out as fromUserid and toUserids, with
            // the int array built by Arr kept in order.
            Assert.Contains("{\"token\":\"t\",\"fromUserid\":3,\"toUserids\":[5,6]}", StandIn.Seen("CopyUserPower"));

            StandIn.Reply("GetPartnerContacts", "{\"Companies\":[{\"comid\":8}],\"Users\":[{\"userid\":1},{\"userid\":2}]}");
            // The Async call starts the load. GetPartnerContacts then waits for that load and
            // copies Companies and Users into the given dictionary, so the Async call has to come
            // first.
            fx.GetPartnerContactsAsync("t", ref msg);
            IPBDictionary contacts = fx.createpbdictionary();
            fx.GetPartnerContacts(contacts, ref msg);
            Assert.Equal(2, contacts.getarrofpbdictionary("Users").count);
            Assert.Equal("", msg);
        }

        [Fact]
        public void PartnerContactsAreWaitedForEachTimeAndAFailedLoadAnswersArgMsg()
        {
            var fx = Connect();
            string msg = "";
            StandIn.Reply("GetPartnerContacts", "{\"Companies\":[{\"comid\":8}],\"Users\":[{\"userid\":1}]}");
            fx.GetPartnerContactsAsync("t", ref msg);
            // The first round uses a loaded reply and should leave msg empty; the second round
            // then shows that the reader waits for the new load rather than returning this one.
            fx.GetPartnerContacts(fx.createpbdictionary(), ref msg);
            Assert.Equal("", msg);

            // the next load starts late (its lock is held a while) and fails, as it does before init
            object syncroot = typeof(FXAppCom).GetNestedType("AsyncClassForPartnerContacts", BindingFlags.NonPublic).GetField("syncroot").GetValue(null);
            var held = new ManualResetEvent(false);
            new Thread(() => { lock (syncroot) { held.Set(); Thread.Sleep(500); } }).Start();
            // Waiting on held makes sure the lock is really taken before the idle instance starts
            // its load.
            held.WaitOne();
            // An instance that never ran init fails its load. The NullReferenceException text
            // reaches msg through GetPartnerContacts, the call that waited.
            var idle = new FXAppCom();
            idle.GetPartnerContactsAsync("t", ref msg);
            idle.GetPartnerContacts(idle.createpbdictionary(), ref msg);
            Assert.Contains("NullReferenceException", msg);
        }

        [Fact]
        public void F4KeepsMaterialsTypesPricesAndConfigurations()
        {
            var fx = Connect();
            string msg = "";
            Assert.True(fx.AddMtrl("t", Rows(fx, "{\"mtrlcode\":\"M1\"}", "{\"mtrlcode\":\"M2\"}"), ref msg));
            Assert.Contains("\"mtrlcode\":\"M2\"", StandIn.Seen("AddMtrl"));
            Assert.True(fx.SetMtrltypesWithCusts("t", Arr(fx, "{\"comid\":8}"), Arr(fx, "{\"mtrltypeid\":4}", "{\"mtrltypeid\":5}"), ref msg));
            // The type rows go out with comid 0 ahead of mtrltypeid, not with the customer's comid
            // 8.
            Assert.Contains("\"typeList\":[{\"comid\":0,\"mtrltypeid\":4,", StandIn.Seen("SetMtrltypesWithCusts"));

            StandIn.Reply("GetMtrlWithRelationFilter", "{\"list\":[{\"mtrlcode\":\"A\"},{\"mtrlcode\":\"B\"}],\"AllPages\":4}");
            IPBDictionary filtered = fx.GetMtrlWithRelationFilter(Dict("{\"token\":\"t\",\"mtrltypeid\":3,\"cusComid\":9}"), ref msg);
            // The reply's AllPages is read as allpages, and its list is read as a pbarray whose
            // second dictionary holds B.
            Assert.Equal(4, filtered.getint("allpages"));
            Assert.Equal("B", filtered.getpbarray("list").getpbdictionary(1).getstring("mtrlcode"));

            IPBDictionary price = Dict("{\"token\":\"t\"}");
            price.setobject("priceOrder", Arr(fx, "{\"poid\":1,\"pocode\":\"P-1\"}"));
            foreach (string key in new[] { "cusPricelistMx", "salePriceList", "salePriceMx" })
                price.setobject(key, Arr(fx));
            fx.AddMtrlPrice(price, ref msg);
            Assert.Contains("\"priceOrder\":[{\"comid\":0,\"poid\":1,\"pocode\":\"P-1\"", StandIn.Seen("AddMtrlPrice"));

            StandIn.Reply("GetMtrlDscrp", "{\"descrp\":\"oak\",\"detail\":\"<p>x</p>\"}");
            Assert.Equal("oak", fx.GetMtrlDscrp("t", 11, ref msg).getstring("descrp"));
            string pic = StandIn.AddFile("grain.png", new byte[] { 1, 2, 3 });
            // Of the two img sources, only the local path becomes a part, files.0.fileData with
            // three bytes; the http address adds no part.
            Assert.True(fx.EditMtrlDscrp("t", 11, "oak", "<img src=\"" + pic + "\"><img src=\"http://h/a.png\">", ref msg));
            Assert.Contains("files=[files.0.fileData(3)]", StandIn.Seen("EditMtrlDscrp"));

            StandIn.Reply("GetFxConfigre", "{\"typeList\":[{\"comid\":8}],\"codeList\":[],\"mxList\":[{\"printid\":1},{\"printid\":2}]}");
            Assert.Equal(2, fx.GetFxConfigre(Dict("{\"token\":\"t\"}"), ref msg).getarrofpbdictionary("mxList").count);
            Assert.Equal("", msg);
        }

        [Fact]
        public void F5BuyTasksAndShopCart()
        {
            var fx = Connect();
            string msg = "";
            // AddBuytask takes the task head as one dictionary and its detail lines as rows; the
            // second line's printid 2 is checked in the request.
            fx.AddBuytask("t", Dict("{\"tid\":\"BT-1\",\"sptcomid\":8}"), Rows(fx, "{\"printid\":1,\"qty\":12}", "{\"printid\":2,\"qty\":48}"), ref msg);
            string seen = StandIn.Seen("AddBuytask");
            Assert.Contains("\"tid\":\"BT-1\"", seen);
            Assert.Contains("\"printid\":2,", seen);

            StandIn.Reply("GetBuytask", "{\"saletasks\":[{\"taskid\":1},{\"taskid\":2}],\"totalPages\":3}");
            // The reply's saletasks are read under list and totalPages under totalpages.
            IPBDictionary page = fx.GetBuytask("t", 20, 1, 1, "2026-12-01", "2026-12-31", "BT", ref msg);
            Assert.Equal(2, page.getarrofpbdictionary("list").getitem(1).getint("taskid"));
            Assert.Equal(3, page.getint("totalpages"));

            IPBDictionary edit = Dict("{\"token\":\"t\",\"opemp\":\"li\",\"task\":{\"tid\":\"B-1\"}}");
            edit.setobject("taskmxs", Arr(fx, "{\"printid\":1,\"qty\":10}"));
            edit.setobject("itemmxs", Arr(fx, "{\"printid\":1,\"amt\":20}"));
            fx.EditBuytask(edit, ref msg);
            Assert.Contains("\"tid\":\"B-1\"", StandIn.Seen("EditBuytask"));
            fx.RejectBuytask(Dict("{\"token\":\"t\",\"tid\":\"B-1\",\"reason\":\"late\"}"), ref msg);
            Assert.Contains("\"reason\":\"late\"", StandIn.Seen("RejectBuytask"));

            StandIn.Reply("ShopcartToBuytask", "{\"Taskid\":103,\"Tid\":\"BT-0103\"}");
            IPBDictionary parm = Dict("{\"token\":\"t\",\"sptcomid\":8}");
            parm.setobject("list", Rows(fx, "{\"fxmtrlid\":501,\"qty\":2}", "{\"fxmtrlid\":502,\"qty\":8}"));
            // The reply's Tid is read as tid, and the request shows Sptcomid and List capitalised.
            Assert.Equal("BT-0103", fx.ShopcartToBuytask(parm, ref msg).getstring("tid"));
            Assert.Contains("\"Sptcomid\":8,\"List\":[{", StandIn.Seen("ShopcartToBuytask"));
            Assert.Equal("", msg);
        }

        [Fact]
        public void F6SaleTasksAndTheirFiles()
        {
            var fx = Connect();
            string msg = "";
            StandIn.Reply("GetReceBuytask", "{\"buytask\":{\"taskcode\":\"BT-1\"},\"buytaskMxs\":[{\"printid\":1},{\"printid\":2}]}");
            IPBDictionary rece = fx.GetReceBuytask("t", "sn1", ref msg);
            // A nested object in the reply comes back as a dictionary, and an array of objects
            // comes back as an IArrOfPBDictionary.
            Assert.Equal("BT-1", rece.getpbdictionary("buytask").getstring("taskcode"));
            Assert.Equal(2, rece.getarrofpbdictionary("buytaskMxs").count);

            string file = StandIn.AddFile("drawing.png", new byte[] { 1, 2, 3, 4, 5 });
            IPBDictionary parm = Dict("{\"token\":\"t\",\"taskid\":201,\"deletePrintid\":3}");
            parm.setstring("filePath", file);
            // A single filePath and a single deletePrintid go out in list form: one files entry
            // with fileName and fileType plus the part files.0.fileData(5), and deletePrintids
            // [3].
            Assert.True(fx.UploadSaletaskFiles(parm, ref msg));
            string seen = StandIn.Seen("UploadSaletaskFiles");
            Assert.Contains("\"fileName\":\"drawing\",\"fileType\":\".png\"", seen);
            Assert.Contains("\"deletePrintids\":[3]", seen);
            Assert.Contains("files=[files.0.fileData(5)]", seen);

            StandIn.Reply("GetTaskFjListByTid", "{\"list\":[{\"fjprintid\":1},{\"fjprintid\":2}]}");
            Assert.Equal(2, fx.GetTaskFjListByTid(Dict("{\"token\":\"t\",\"tid\":\"B-1\"}"), ref msg).getpbarray("list").count);
            IPBDictionary stop = Dict("{\"token\":\"t\",\"tid\":\"B-1\",\"printid\":1}");
            // setdouble keeps the fraction, so the request carries stopqty 2.5 right after
            // printid.
            stop.setdouble("stopqty", 2.5);
            fx.UpdateTaskmxStopqty(stop, ref msg);
            Assert.Contains("\"printid\":1,\"stopqty\":2.5,", StandIn.Seen("UpdateTaskmxStopqty"));
            Assert.Equal("", msg);
        }

        [Fact]
        public void F7DeliveryAndWorkProgress()
        {
            var fx = Connect();
            string msg = "";
            StandIn.Reply("GetOutWare", "{\"outware\":{\"outwarecode\":\"OW-1\"},\"outwaremxs\":[{\"qty\":12},{\"qty\":0}]}");
            IPBDictionary ow = fx.GetOutWare("t", "OW-1", ref msg);
            Assert.Equal("OW-1", ow.getpbdictionary("outware").getstring("outwarecode"));
            // Zero-based index 0 is the first line of the reply, qty 12.
            Assert.Equal(12, ow.getarrofpbdictionary("outwaremxs").getitem(0).getint("qty"));

            StandIn.Reply("GetWrkgrpJdByTaskcode", "{\"jds\":[{\"jdid\":1}],\"mxs\":[]}");
            Assert.Equal(1, fx.GetWrkgrpJdByTaskcode("t", "T-1", ref msg).getpbarray("jds").count);
            Assert.Contains("\"taskcode\":\"T-1\"", StandIn.Seen("GetWrkgrpJdByTaskcode"));
            StandIn.Reply("GetWrkgrpJdByTid", "{\"jds\":[{\"jdprintid\":1}],\"mxs\":[{\"printid\":1},{\"printid\":2}]}");
            Assert.Equal(2, fx.GetWrkgrpJdByTid(Dict("{\"token\":\"t\",\"tid\":\"B-1\"}"), ref msg).getpbarray("mxs").count);

            fx.AddWrkgrpJd("t", Rows(fx, "{\"taskid\":201,\"wrkgrpname\":\"sanding\"}", "{\"taskid\":202}"), ref msg);
            Assert.Contains("\"wrkgrpname\":\"sanding\"", StandIn.Seen("AddWrkgrpJd"));
            fx.EditWrkgrpJd(Dict("{\"token\":\"t\",\"taskid\":51,\"printid\":1}"), ref msg);
            // EditWrkgrpJd is given no list, and the request JSON ends with an empty list.
            Assert.Contains("\"list\":[]}", StandIn.Seen("EditWrkgrpJd"));
            Assert.Equal("", msg);
        }
    }
}

using System.Collections.Generic;
using System.IO;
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
            return new PBDictionary((Jayrock.Json.JsonObject)Jayrock.Json.Conversion.JsonConvert.Import(json));
        }

        internal static IArrOfPBDictionary Rows(FXAppCom fx, params string[] json)
        {
            var arr = fx.crearrofpbdictionary();
            foreach (string j in json)
                arr.add(Dict(j));
            return arr;
        }

        [Fact]
        public void P1RoundTripCarriesAByteArrayBothWays()
        {
            var pool = new LJClientPool(new DirectP1ClientCreator("127.0.0.1", StandIn.P1Port), 2);
            var rsp = pool.DoExcute(new RegCompanyRequest { comname = "Oak", logoData = new byte[] { 1, 2 } });
            Assert.Null(rsp.ErrMsg);
            Assert.Contains("files=[logoData(2)]", StandIn.Seen("RegCompany"));

            StandIn.AddFile("logo-back.png", new byte[] { 5, 6, 7 });
            StandIn.Reply("GetFileDataByMd5", "{\"filedata\":\"logo-back.png\"}");
            var back = pool.DoExcute(new GetFileDataByMd5Request { md5 = "M1" });
            Assert.Equal(new byte[] { 5, 6, 7 }, back.filedata);
            StandIn.Reply("GetFileDataByMd5", null);
        }

        [Fact]
        public void PBRoundTripCarriesFilesBothWays()
        {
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
            Assert.Contains("{\"code\":\"A1\"} files=[upload(4)]", StandIn.Seen("GetOrderPdf"));
            string saved = rsp.getfile("order.pdf", "back.pdf", StandIn.Data);
            Assert.Equal(new byte[] { 1, 2, 3, 4 }, File.ReadAllBytes(saved));
        }

        [Fact]
        public void F1ConnectsAndExecutesByName()
        {
            var fx = Connect();
            StandIn.Reply("Ping", "{\"ok\":1}");
            IPBDictionary req = fx.createpbdictionary();
            req.setstring("who", "pb");
            Assert.Equal(1, fx.doexecute("Ping", req).getint("ok"));
            Assert.Contains("{\"who\":\"pb\"}", StandIn.Seen("Ping"));
            Assert.Equal("apiname不能为空", fx.doexecute("", req).getstring("ErrMsg"));
            Assert.Equal("request不能为空", fx.doexecute("Ping", null).getstring("ErrMsg"));
            Assert.Equal("{\"who\":\"pb\"}", fx.ObjToJsonString(req));
            fx.Dispose();
        }

        [Fact]
        public void F2RegistersAndReadsCompanies()
        {
            var fx = Connect();
            string msg = "";
            string logo = StandIn.AddFile("mylogo.png", new byte[] { 9, 9, 9 });
            IPBDictionary reg = fx.createpbdictionary();
            reg.setstring("comname", "Oak");
            reg.setstring("logoPath", logo);
            Assert.True(fx.RegCompany(reg, ref msg));
            Assert.Contains("\"fileName\":\"mylogo\",\"fileType\":\".png\"} files=[logoData(3)]", StandIn.Seen("RegCompany"));

            StandIn.Reply("GetFxCompany", "{\"comname\":\"Oak\",\"interval\":5}");
            Assert.Equal(5, fx.GetFxCompany("t", ref msg).getint("interval"));
            StandIn.Reply("GetPartnerCompanys", "{\"Companys\":[{\"comid\":8},{\"comid\":9}]}");
            IArrOfPBDictionary partners = fx.GetPartnerCompanys("t", ref msg);
            Assert.Equal(9, partners.getitem(1).getint("comid"));
            Assert.True(fx.AddCompany("t", Rows(fx, "{\"comid\":1,\"comname\":\"A\"}", "{\"comid\":2}"), ref msg));
            Assert.Contains("\"companies\":[{\"comid\":1,", StandIn.Seen("AddCompany"));
            Assert.Equal("", msg);

            StandIn.Reply("GetFxCompany", "{\"ErrMsg\":\"token expired\"}");
            fx.GetFxCompany("t", ref msg);
            Assert.Equal("token expired", msg);
            StandIn.Reply("GetFxCompany", null);
        }

        [Fact]
        public void F3ReadsUsersAndRights()
        {
            var fx = Connect();
            string msg = "";
            StandIn.Reply("GetUsers", "{\"users\":[{\"userid\":3,\"username\":\"li\"}]}");
            Assert.Equal("li", fx.GetUsers("t", 1, ref msg).getitem(0).getstring("username"));
            StandIn.Reply("GetRelcodes", "{\"relcodes\":[\"R1\",\"R2\"]}");
            Assert.Equal("R2", fx.GetRelcodes("t", 0, ref msg).getitem(1));
            IPBDictionary user = fx.createpbdictionary();
            user.setstring("usercode", "u7");
            Assert.True(fx.AddUser("t", 1, "R1", user, ref msg));
            Assert.Contains("\"userinfo\":{\"userid\":0,", StandIn.Seen("AddUser"));

            StandIn.Reply("GetUserPower", "{\"List\":[{\"userid\":3},{\"userid\":3}]}");
            IPBDictionary power = fx.createpbdictionary();
            power.setint("userid", 3);
            fx.GetUserPower("t", power, ref msg);
            Assert.Equal(2, power.getarrofpbdictionary("list").count);
            fx.UpdateUserPower("t", power, ref msg);
            Assert.Contains("\"Userid\":3,\"List\":[{", StandIn.Seen("UpdateUserPower"));

            StandIn.Reply("GetPartnerContacts", "{\"Companies\":[{\"comid\":8}],\"Users\":[{\"userid\":1},{\"userid\":2}]}");
            fx.GetPartnerContactsAsync("t", ref msg);
            IPBDictionary contacts = fx.createpbdictionary();
            fx.GetPartnerContacts(contacts, ref msg);
            Assert.Equal(2, contacts.getarrofpbdictionary("Users").count);
            Assert.Equal("", msg);
        }

        [Fact]
        public void F4SendsMaterialsAndConfigurations()
        {
            var fx = Connect();
            string msg = "";
            StandIn.Reply("GetAllMtrltype", "{\"mtrltypes\":[{\"typeid\":1},{\"typeid\":2}]}");
            Assert.Equal(2, fx.GetAllMtrltype("t", ref msg).count);
            Assert.True(fx.AddMtrltype("t", Rows(fx, "{\"typeid\":4}"), ref msg));
            Assert.True(fx.AddMtrl("t", Rows(fx, "{\"mtrlcode\":\"M1\"}", "{\"mtrlcode\":\"M2\"}"), ref msg));
            Assert.Contains("\"mtrlcode\":\"M2\"", StandIn.Seen("AddMtrl"));
            StandIn.Reply("GetMtrl", "{\"mtrls\":[{\"mtrlcode\":\"M1\"}]}");
            Assert.Equal("M1", fx.GetMtrl("t", 4, 1, ref msg).getitem(0).getstring("mtrlcode"));
            var none = Rows(fx);
            fx.SendMtrlConfig("t", Rows(fx, "{\"pzid\":1}"), none, none, none, none, none, none, none, none, none, none, ref msg);
            Assert.Equal("", msg);
            fx.AddPrdpf("t", Rows(fx, "{\"prdpfid\":2}"), ref msg);
            Assert.Contains("\"prdpfs\":[{", StandIn.Seen("AddPrdpf"));
            Assert.Equal("", msg);
        }

        [Fact]
        public void F7ReadsWorkProgressByTaskcode()
        {
            var fx = Connect();
            string msg = "";
            StandIn.Reply("GetWrkgrpJdByTaskcode", "{\"jds\":[{\"jdid\":1}],\"mxs\":[]}");
            IPBDictionary jd = fx.GetWrkgrpJdByTaskcode("t", "T-1", ref msg);
            Assert.Equal(1, jd.getpbarray("jds").count);
            Assert.Contains("\"taskcode\":\"T-1\"", StandIn.Seen("GetWrkgrpJdByTaskcode"));
        }
    }
}

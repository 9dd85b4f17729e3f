/*
 * Calls DingTalkCom against StandIn's HTTP endpoints and checks both the parsed dictionaries and
 * the raw request StandIn recorded, which ends with the method, path with query, then the body,
 * empty for a GET. Further tests cover failed requests, which come back as an errmsg entry instead
 * of an exception, millisecond timestamp conversion, and copying a file to the clipboard.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using TelteVel.PBCom;
using Xunit;

namespace WelbeNex.Tests
{
    public class DingTalkTests
    {
        [Fact]
        public void TokenUsersAndAttendanceGoOverHttpAndComeBackAsDictionaries()
        {
            var com = new DingTalkCom();
            StandIn.Reply("gettoken", "{\"errcode\":0,\"access_token\":\"tok-1\",\"expires_in\":7200}");
            StandIn.Reply("create", "{\"errcode\":0,\"errmsg\":\"created\"}");
            StandIn.Reply("delete", "{\"errcode\":0,\"errmsg\":\"deleted\"}");
            StandIn.Reply("list", "{\"errcode\":0,\"recordresult\":[{\"userId\":\"u7\",\"checkType\":\"OnDuty\"}]}");

            IPBDictionary token = com.getAccess_Token(StandIn.HttpUrl + "gettoken", "corp 1", "s&cret");
            Assert.Equal("tok-1", token.getstring("access_token"));
            Assert.Equal(7200, token.getint("expires_in"));
            // The corp id and secret are escaped into the query: the space becomes %20 and &
            // becomes %26, so the secret is not split into a second parameter.
            Assert.EndsWith("GET /gettoken?corpid=corp%201&corpsecret=s%26cret ", StandIn.Seen("gettoken"));

            IPBDictionary user = com.CreatePbDictionary();
            user.setstring("userid", "u7");
            user.setstring("name", "李娜");
            IPBDictionary created = com.AddUser(StandIn.HttpUrl + "user/create?access_token=tok-1", user);
            Assert.Equal("created", created.getstring("errmsg"));
            Assert.EndsWith("POST /user/create?access_token=tok-1 {\"userid\":\"u7\",\"name\":\"李娜\"}", StandIn.Seen("create"));

            IPBDictionary query = com.CreatePbDictionary();
            query.setstring("workDateFrom", "2026-01-02 00:00:00");
            query.setint("limit", 50);
            IPBDictionary attendance = com.GetAttendance(StandIn.HttpUrl + "attendance/list?access_token=tok-1", query);
            Assert.Equal("OnDuty", attendance.getarrofpbdictionary("recordresult").getitem(0).getstring("checkType"));
            // Int values such as limit go out as JSON numbers; the reply's recordresult array
            // comes back as an array of dictionaries.
            Assert.EndsWith("POST /attendance/list?access_token=tok-1 {\"workDateFrom\":\"2026-01-02 00:00:00\",\"limit\":50}", StandIn.Seen("list"));

            IPBDictionary deleted = com.DelUser(StandIn.HttpUrl + "user/delete?access_token=tok-1", "u7");
            Assert.Equal("deleted", deleted.getstring("errmsg"));
            // DelUser sends the user id as a query parameter on a GET, joined with & because the
            // URL already has a query.
            Assert.EndsWith("GET /user/delete?access_token=tok-1&userid=u7 ", StandIn.Seen("delete"));
        }

        [Fact]
        public void UnreachableUrlAnswersErrmsgOnEveryCall()
        {
            var com = new DingTalkCom();
            // A request to this URL is expected to fail, so each call answers a dictionary whose
            // errmsg names WebException.
            string url = "http://127.0.0.1:1/gettoken";
            Assert.Contains("WebException", com.getAccess_Token(url, "c", "s").getstring("errmsg"));
            Assert.Contains("WebException", com.AddUser(url, com.CreatePbDictionary()).getstring("errmsg"));
            Assert.Contains("WebException", com.GetAttendance(url, com.CreatePbDictionary()).getstring("errmsg"));
            Assert.Contains("WebException", com.DelUser(url, "u7").getstring("errmsg"));
        }

        [Fact]
        public void MillisecondTimestampsConvertBothWaysInLocalTime()
        {
            var com = new DingTalkCom();
            // Pb_ConvertIntDateTime takes milliseconds and returns local time; converted to UTC
            // the 123 ms survive, and ConvertDateTimeInt turns the value back into the same count.
            DateTime at = com.Pb_ConvertIntDateTime(1767344220123);
            Assert.Equal(new DateTime(2026, 1, 2, 8, 57, 0, 123), at.ToUniversalTime());
            Assert.Equal(1767344220123, DingTalkCom.ConvertDateTimeInt(at));
            // Zero makes the same round trip unchanged.
            Assert.Equal(0, DingTalkCom.ConvertDateTimeInt(DingTalkCom.ConvertIntDateTime(0)));
        }

        [Fact]
        public void CopyfilePutsTheFileOnTheClipboard()
        {
            string[] got = null;
            var t = new Thread(() =>
            {
                new DingTalkCom().Pb_System_Copyfile("/tmp/list.json");
                got = Clipboard.GetData("FileNameW") as string[];
            });
            // Clipboard calls need an STA thread, so the copy and the read both run on a new
            // thread set to STA.
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            t.Join();
            // The path goes on the clipboard as the single entry of the FileNameW format.
            Assert.Equal(new[] { "/tmp/list.json" }, got);
        }
    }
}

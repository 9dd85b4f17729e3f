/*
 * Exposes HTTP calls and a few helpers to COM callers, against URLs the caller supplies. Each web
 * method builds a WebUtils request and sends either a GET with named parameters or a POST whose
 * body is the argument dictionary's ToString(). It then parses the response with the shared
 * LJParser into a JsonObject and wraps it in a PBDictionary. Failures are not thrown: the
 * exception text comes back under errmsg. The other members convert between DateTime and
 * millisecond counts, put a file path on the clipboard and test a SQL Server connection string
 * before storing it.
 */
using System;
using System.Collections.Generic;
using System.Management;
using TelteVel.PBCom;
using TelteVel.Text.Parser;
using System.Diagnostics;
using System.Windows.Forms;
using Top.Api;
using Top.Api.Util;
using Jayrock.Json;
using Jayrock.Json.Conversion;

namespace WelbeNex
{
    /// <summary>
    /// Visible to COM, so its public instance members form the surface a host can call.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public sealed class DingTalkCom
    {
         
        public IPBDictionary NewPBDictionary(){ return new PBDictionary(false); }
        public IPBArray NewPBArray() { return new PBArray(); }

      
        /// <summary>
        /// Sends corpid and corpsecret as GET parameters with the class timeout and returns the
        /// parsed JSON as a dictionary. Any exception, including a parse failure, comes back as a
        /// new dictionary with errmsg set to the exception text, so callers must check for that
        /// key.
        /// </summary>
        public IPBDictionary getAccess_Token(string url, string corpid, string corpsecret)
        {
            PBDictionary resultObj = new PBDictionary();
            try {
                Dictionary<string, string> paramsDic = new Dictionary<string, string>();
                paramsDic["corpid"] = corpid;
                paramsDic["corpsecret"] = corpsecret;
                WebUtils webUtils = new WebUtils();
                webUtils.Timeout = _timeout;

                var respBody = webUtils.DoGet(url, paramsDic);
                var jsonObj = ljparser.JsonParse<JsonObject>(respBody);
                return new PBDictionary(jsonObj);
            }
            catch(Exception e){
                resultObj.setstring("errmsg", e.ToString());
                return resultObj;
            }
            
        }

        public IPBDictionary AddUser( string url,  IPBDictionary parm)
        {
            PBDictionary resultObj = new PBDictionary(); 
            try
            {
                // The request body is whatever parm.ToString() produces; no timeout is assigned on
                // this WebUtils, so its own default applies.
                string postdata = parm.ToString();
                WebUtils webUtils = new WebUtils();
                string respBody = webUtils.DoPost(url, postdata);
                var jsonObj = ljparser.JsonParse<JsonObject>(respBody);
                return new PBDictionary(jsonObj);
            }
            catch (Exception e)
            {
                // Unlike the GET methods, the POST methods also write the exception to Trace
                // before returning it.
                Trace.Write(e.ToString());
                resultObj.setstring("errmsg", e.ToString());
                return resultObj;
            }
        }

        /// <summary>
        /// Same GET, parse and errmsg path as getAccess_Token, with userid as the only parameter.
        /// </summary>
        public IPBDictionary DelUser( string url,  string userid)
        {
            PBDictionary resultObj = new PBDictionary();
            try {
                Dictionary<string, string> paramsDic = new Dictionary<string, string>();
                paramsDic["userid"] = userid;
                WebUtils webUtils = new WebUtils();
                webUtils.Timeout = _timeout;

                var respBody = webUtils.DoGet(url, paramsDic);
                var jsonObj = ljparser.JsonParse<JsonObject>(respBody);
                return new PBDictionary(jsonObj);
            }
            catch(Exception e){
                resultObj.setstring("errmsg", e.ToString());
                return resultObj;
            }
        }

        /// <summary>
        /// Same flow as AddUser; only the URL the caller passes tells the two apart.
        /// </summary>
        public IPBDictionary GetAttendance( string url,  IPBDictionary parm)
        {
            PBDictionary resultObj = new PBDictionary();
            try
            {
                string postdata = parm.ToString();
                WebUtils webUtils = new WebUtils();
                string respBody = webUtils.DoPost(url, postdata);
                var jsonObj = ljparser.JsonParse<JsonObject>(respBody);
                return new PBDictionary(jsonObj);
            }
            catch (Exception e)
            {
                Trace.Write(e.ToString());
                resultObj.setstring("errmsg", e.ToString());
                return resultObj;
            }
        }

        /// <summary>
        /// Instance wrapper for the static converter, because COM callers reach instance members
        /// only.
        /// </summary>
        public DateTime Pb_ConvertIntDateTime(double d)
        {
            return ConvertIntDateTime(d);
        }

        /// <summary>
        /// Stores a one-element string array under the FileNameW clipboard format; passing true
        /// keeps the data on the clipboard after this process exits.
        /// </summary>
        public void Pb_System_Copyfile(string filePath)
        {
            string[] paths = new string[1];
            paths.SetValue(filePath, 0);
            DataObject data = new DataObject("FileNameW", paths);
            Clipboard.SetDataObject(data, true);
        }

        /// <summary>
        /// Treats d as milliseconds after 1970-01-01, with that start converted through the current
        /// time zone; for example, d = 1000 gives that start plus one second.
        /// </summary>
        public static DateTime ConvertIntDateTime(double d)
        {
            DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            return startTime.AddMilliseconds(d);
        }
        /// <summary>
        /// 将c# DataTime时间格式转换为Unix时间戳格式
        /// </summary>
        /// <param name="time">时间</param>
        /// <returns>long</returns>
        public static long ConvertDateTimeInt(DateTime time)
        {
            // Inverse of ConvertIntDateTime: the tick difference divided by 10,000 ticks per
            // millisecond. A time one second after the start is 10,000,000 ticks later and yields
            // 1000.
            DateTime startTime = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1, 0, 0, 0, 0));
            return (time.Ticks - startTime.Ticks) / 10000;   //除10000调整为13位      
        }


        /// <summary>
        /// Holds the last connection string that opened successfully, or empty after a failed
        /// InitDbConn.
        /// </summary>
        string _connString = String.Empty;
        /// <summary>
        /// Builds a SQL Server connection string from trimmed parts, opens and closes one
        /// connection to prove it works, and only then stores it. On failure the stored string is
        /// cleared and arg_msg carries the error text together with GlobalVar.Version. A null
        /// argument fails at Trim before the try, so it throws to the caller instead of filling
        /// arg_msg.
        /// </summary>
        public void InitDbConn(string ip, string dbname, string userid, string pwd, ref string arg_msg)
        {
            arg_msg = String.Empty;
            string connString = String.Format("Data Source={0};Initial Catalog={1};User ID={2};password={3}", ip.Trim(), dbname.Trim(), userid.Trim(), pwd.Trim());
            try
            {
                using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(connString))
                {
                    conn.Open();
                }
                _connString = connString;
            }
            catch (Exception e)
            {
                _connString = String.Empty;
                arg_msg = "设置主数据库连接失败:" + ExceptionEx.ToStringWithVersion(e,GlobalVar.Version);
                
            }
            
        }

        public IPBDictionary CreatePbDictionary()
        {
            return new PBDictionary(false);
        }
        public IArrOfPBDictionary CreArrOfPbDictionary()
        {
            return new ArrOfPBDictionary();
        }
        /// <summary>
        /// Turns any enumerable into the array type by running it through ljparser as a
        /// List&lt;PBDictionary&gt;.
        /// </summary>
        private ArrOfPBDictionary ArrFromList(System.Collections.IEnumerable list)
        {
            return new ArrOfPBDictionary(ljparser.JsonParse<List<PBDictionary>>(list));
        }
        
        /// <summary>
        /// One parser instance, shared by every call on this object for both parsing and
        /// serializing.
        /// </summary>
        private LJParser ljparser = new LJParser();


        public string ObjToJsonString(object obj)
        {
            return ljparser.ToJson(obj);
        }




        /// <summary>
        /// Timeout value handed to WebUtils by getAccess_Token and DelUser.
        /// </summary>
        int _timeout = 100000;
    }
}

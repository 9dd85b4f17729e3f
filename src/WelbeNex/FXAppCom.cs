/*
 * Exposes a COM-visible bridge from dictionary-style caller objects to a remote service and to two
 * SQL Server connection strings. init must run first: it builds two client pools of five against
 * one url and port, plus a timer that calls Beat on both pools every ten seconds. Most public
 * methods turn IPBDictionary or IArrOfPBDictionary input into a typed request through ljparser,
 * send it with _client.DoExcute, and map a non-empty ErrMsg to arg_msg; list results come back
 * through ArrFromList. doexecute instead passes a dictionary straight through _clientPb. Partner
 * contacts load in two steps, a background fetch into static AsyncClassForPartnerContacts state
 * and then a polling read, so the Async method must be called first.
 */
using System;
using System.Collections.Generic;
using TelteVel.Net.SPI.Client;
using TelteVel.Client;
using System.Threading;
using System.Reflection;
using System.IO;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Windows.Forms;
using TelteVel.PBClient;
using TelteVel.Text.Parser;
using TelteVel.PBCom;
using TelteVel.LocalLog;
using System.Management;
using System.Collections;
using System.Linq.Expressions;
using System.Reflection.Emit;
using System.Data.SqlClient;
using TelteVel.Tools.File;


namespace WelbeNex
{
    [ComVisible(true)]
    [Guid("E52AF7D6-5CC9-4EC9-AA6F-15190B0609AA")]
    public sealed partial class FXAppCom : Form
    {
        /// <summary>
        /// Pool used by every typed request method; it stays null until init succeeds, so calling
        /// any of those methods earlier ends in their catch block.
        /// </summary>
        private ILJClient _client;
        /// <summary>
        /// Second pool to the same endpoint; only doexecute sends requests through it, and the
        /// timer and Dispose also use it.
        /// </summary>
        private IPBClient _clientPb;
        /// <summary>
        /// Created in init and released in Dispose; its callback runs on a thread-pool thread, not
        /// the caller's thread.
        /// </summary>
        private System.Threading.Timer _beatTimer;
        /// <summary>
        /// A single converter instance that turns caller dictionaries into typed request models
        /// (JsonParse) and turns objects back into dictionaries or JSON text.
        /// </summary>
        private LJParser ljparser = new LJParser();

        /// <summary>
        /// Both strings are stored only after a test open succeeds; a failed init call resets the
        /// field to empty and does not keep an earlier value.
        /// </summary>
        private string _connStringFj = string.Empty;//附件数据库连接字符串
        private string _connStringMain = string.Empty;//主数据库连接字符串

        /// <summary>
        /// Runs once, before the first use of the class, and replaces every trace listener, so each
        /// Trace.Write in this class ends up in WelbeNex.log beside the assembly.
        /// </summary>
        static FXAppCom()
        {
            //获取当前应用程序所在目录      
            string path = Path.GetDirectoryName((Assembly.GetExecutingAssembly().GetName().CodeBase)).Replace("file:\\", "");

            // Clearing first removes the default listener, so trace output goes to the log file
            // alone.
            Trace.Listeners.Clear();
            // The logger is wrapped by Logger.Synchronized before it reaches the listener;
            // Trace.Write calls come from caller threads, the beat timer and thread-pool work
            // items.
            Trace.Listeners.Add(
                new TelteVel.LocalLog.LocalTraceListener(
                    TelteVel.Tools.File.Logger.Synchronized(new TelteVel.Tools.File.Logger(path, "WelbeNex.log"))
                    )
                );
        }

        /// <summary>
        /// Reports failure through arg_msg rather than by throwing; an empty arg_msg on return
        /// means both pools and the timer were created.
        /// </summary>
        public void init(string url, int port, ref string arg_msg)
        {
            try
            {
                arg_msg = string.Empty;

                // Pool size 5; DirectP1ClientCreator is given the url and port the pool connects
                // with.
                _client = new LJClientPool(
                    new DirectP1ClientCreator(url, port),
                    5
                    );

                // Built after _client, so if this constructor throws, _client is already assigned
                // while _clientPb and the timer keep their old values.
                _clientPb = new PBClientPool(url, port,
                    5
                    );

                // The due time and the period are both 10000 ms, so the first beat comes ten
                // seconds after init and the next ones follow every ten seconds.
                _beatTimer = new System.Threading.Timer(state =>
                {
                    // _client beats before _clientPb; both calls run inside the same callback.
                    _client.Beat();
                    _clientPb.Beat();
                }, null, 10000, 10000);
            }
            catch (Exception er)
            {
                // The full exception text, stack trace included, goes both to the log and to the
                // caller.
                Trace.Write(er.ToString());
                arg_msg = er.ToString();
            }
        }

        /// <summary>
        /// 统一执行方法
        /// </summary>
        /// <param name="apiname">要执行的方法名</param>
        /// <param name="request">传入IPBDictionary对象</param>
        /// <returns></returns>
        public IPBDictionary doexecute(string apiname, IPBDictionary request)
        {
            // Starts as an empty dictionary, so each early return carries only the ErrMsg key.
            IPBDictionary psd_res = new PBDictionary();

            // Null and empty apiname are both rejected before any remote call is made.
            if (string.IsNullOrEmpty(apiname))
            {
                psd_res.setstring("ErrMsg", "apiname不能为空");
                return psd_res;
            }
            // The request is checked second, so when both arguments are bad only the apiname
            // message is returned.
            if (request == null)
            {
                psd_res.setstring("ErrMsg", "request不能为空");
                return psd_res;
            }

            try
            {
                // On success the pool's returned dictionary replaces psd_res as-is; callers still
                // need to check it for their own error keys.
                psd_res = _clientPb.DoExecute(apiname, request);
            }
            catch (Exception er)
            {
                Trace.Write(er.ToString());
                // If DoExecute throws, the assignment never completes, so psd_res is still the
                // empty dictionary from the start and gains only ErrMsg.
                psd_res.setstring("ErrMsg", "方法调用异常," + er.ToString());
                return psd_res;
            }
            return psd_res;
        }

        /// <summary>
        /// Needs init to have run, because all three fields are dereferenced with no null check.
        /// The timer is disposed first so that no new beat starts against pools that are already
        /// disposed.
        /// </summary>
        public void Dispose()
        {
            _beatTimer.Dispose();
            _clientPb.Dispose();
            _client.Dispose();
        }

        /// <summary>
        /// 初始化附加数据库连接字符串
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="dbname"></param>
        /// <param name="userid"></param>
        /// <param name="pwd"></param>
        public void initfjdbconn(string ip, string dbname, string userid, string pwd, ref string arg_msg)
        {
            // Cleared first, so an empty value on return means the test connection succeeded.
            arg_msg = string.Empty;

            // The builder quotes values; a password containing ';' stays one value and does not
            // split the connection string.
            SqlConnectionStringBuilder ssb = new SqlConnectionStringBuilder();
            // Every argument must be non-null: Trim runs before the try block, so a null throws to
            // the caller and does not land in arg_msg.
            ssb.DataSource = ip.Trim();
            ssb.InitialCatalog = dbname.Trim();
            ssb.UserID = userid.Trim();
            ssb.Password = pwd.Trim();

            string connectionStr = ssb.ToString();

            try
            {
                // Opening once and closing right away checks the server, database and credentials;
                // using closes the connection even if Open throws.
                using (var conn = new SqlConnection(connectionStr))
                {
                    conn.Open();
                }
                // Reached only when Open returned without throwing.
                _connStringFj = connectionStr;
            }
            catch (System.Exception er)
            {
                // A failed attempt also discards a string that an earlier successful call had set.
                _connStringFj = string.Empty;
                arg_msg = "设置附件数据库连接失败:" + er.ToString();
            }
        }

        /// <summary>
        /// 初始化主数据库连接字符串
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="dbname"></param>
        /// <param name="userid"></param>
        /// <param name="pwd"></param>
        public void initmaindbconn(string ip, string dbname, string userid, string pwd, ref string arg_msg)
        {
            // Follows the same steps as initfjdbconn, but the result is stored in _connStringMain.
            arg_msg = string.Empty;

            SqlConnectionStringBuilder ssb = new SqlConnectionStringBuilder();
            // Trim runs outside the try here too, so a null argument throws to the caller.
            ssb.DataSource = ip.Trim();
            ssb.InitialCatalog = dbname.Trim();
            ssb.UserID = userid.Trim();
            ssb.Password = pwd.Trim();

            string connectionStr = ssb.ToString();

            try
            {
                // The test open decides whether _connStringMain is set or cleared.
                using (var conn = new SqlConnection(connectionStr))
                {
                    conn.Open();
                }
                _connStringMain = connectionStr;
            }
            catch (System.Exception er)
            {
                // Cleared on failure, so the field never holds a string that failed its test open.
                _connStringMain = string.Empty;
                arg_msg = "设置附件数据库连接失败:" + er.ToString();
            }
        }


        /// <summary>
        /// Lets COM callers get concrete instances without creating them directly; each call
        /// returns a new empty object.
        /// </summary>
        public IPBDictionary createpbdictionary()
        {
            return new PBDictionary();
        }

        public IArrOfPBDictionary crearrofpbdictionary()
        {
            return new ArrOfPBDictionary();
        }

        public IPBArray newpbarray()
        {
            return new PBArray();
        }

        /// <summary>
        /// Converts any enumerable of result models with ljparser.JsonParse into a
        /// List&lt;PBDictionary&gt;, one dictionary per element, and wraps the list for the caller.
        /// </summary>
        private ArrOfPBDictionary ArrFromList(IEnumerable list)
        {
            return new ArrOfPBDictionary(ljparser.JsonParse<List<PBDictionary>>(list));
        }

        /// <summary>
        /// Same conversion as ArrFromList, but the list is wrapped in a PBArray.
        /// </summary>
        private PBArray PBArrFromList(IEnumerable list)
        {
            return new PBArray(ljparser.JsonParse<List<PBDictionary>>(list));
        }

        /// <summary>
        /// Serialises any object with the shared parser and returns the JSON text.
        /// </summary>
        public string ObjToJsonString(object obj)
        {
            return ljparser.ToJson(obj);
        }


        /// <summary>
        /// The whole parm dictionary is converted into the request, so its keys must match the
        /// request members; logoPath is read separately and is optional.
        /// </summary>
        public bool RegCompany(IPBDictionary parm, ref string arg_msg)
        {
            try
            {
                DirectService.Server.Com.ROS.RegCompanyRequest psd_req = ljparser.JsonParse<DirectService.Server.Com.ROS.RegCompanyRequest>(parm);

                //增加读取本地logo图片功能的方法
                string _logoPath = parm.getstring("logoPath");
                // A missing or empty path is not an error: the request is sent with logoData null.
                if (!string.IsNullOrEmpty(_logoPath) && File.Exists(_logoPath))
                {
                    // FileShare.ReadWrite allows the read even while another process has the file
                    // open for writing.
                    FileStream fs = new FileStream(_logoPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    // The buffer matches the file length, and one Read call fills it.
                    psd_req.logoData = new byte[fs.Length];
                    fs.Read(psd_req.logoData, 0, psd_req.logoData.Length);
                    fs.Flush();
                    fs.Close();

                    FileInfo fi = new FileInfo(_logoPath);
                    // For C:\img\logo.png, Name is logo.png and Extension is .png (length 4), so
                    // fileName is logo and fileType keeps the dot as .png. A file without an
                    // extension gets its whole name and an empty type.
                    psd_req.fileName = fi.Name.Substring(0, fi.Name.Length - (fi.Extension.Length));
                    psd_req.fileType = fi.Extension;
                }
                else
                {
                    psd_req.logoData = null;
                }

                // A non-empty ErrMsg in the response counts as failure, even though no exception
                // was thrown.
                DirectService.Server.Com.ROS.RegCompanyResponse psd_res = _client.DoExcute(psd_req);
                if (!string.IsNullOrEmpty(psd_res.ErrMsg))
                {
                    arg_msg = psd_res.ErrMsg;
                    return false;
                }
                return true;
            }
            catch (Exception er)
            {
                // Exceptions, whether from conversion, file reading or the call itself, all come
                // back as false with the text in arg_msg.
                arg_msg = er.ToString();
                Trace.Write(er.ToString());

                return false;
            }
        }

        /// <summary>
        /// Only token and the nested comInfo dictionary are read from parm; the logo is attached to
        /// comInfo, not to the request itself.
        /// </summary>
        public void EditRegInfo(IPBDictionary parm, ref string arg_msg)
        {
            arg_msg = string.Empty;

            try
            {
                // comInfo comes from the dictionary stored under the comInfo key, not from parm as
                // a whole.
                DirectService.Server.Com.ROS.EditRegInfoRequest psd_req = new DirectService.Server.Com.ROS.EditRegInfoRequest()
                {
                    token = parm.getstring("token"),
                    comInfo = ljparser.JsonParse<DirectService.Server.Com.ROS.Model.FxCompany>(parm.getpbdictionary("comInfo"))
                };

                //增加读取本地logo图片功能的方法
                string _logoPath = parm.getstring("logoPath");
                if (!string.IsNullOrEmpty(_logoPath) && File.Exists(_logoPath))
                {
                    // Same read as in RegCompany, but the bytes, name and type go onto comInfo.
                    FileStream fs = new FileStream(_logoPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    psd_req.comInfo.logoData = new byte[fs.Length];
                    fs.Read(psd_req.comInfo.logoData, 0, psd_req.comInfo.logoData.Length);
                    fs.Flush();
                    fs.Close();

                    FileInfo fi = new FileInfo(_logoPath);
                    // For logo.png this gives fileName logo and fileType .png.
                    psd_req.comInfo.fileName = fi.Name.Substring(0, fi.Name.Length - (fi.Extension.Length));
                    psd_req.comInfo.fileType = fi.Extension;
                }
                else
                {
                    psd_req.comInfo.logoData = null;
                }

                // Success is signalled only by arg_msg staying empty; the method has no return
                // value.
                DirectService.Server.Com.ROS.EditRegInfoResponse psd_res = _client.DoExcute(psd_req);

                if (!string.IsNullOrEmpty(psd_res.ErrMsg))
                {
                    arg_msg = psd_res.ErrMsg;
                    return;
                }
            }
            catch (Exception er)
            {
                arg_msg = er.ToString();
                Trace.Write(er.ToString());
            }
        }

        /// <summary>
        /// On success the whole response object is converted into the dictionary, not just one
        /// member of it.
        /// </summary>
        public IPBDictionary GetFxCompany(string token, ref string arg_msg)
        {
            // Returned empty when the service or the conversion fails, so callers must check
            // arg_msg.
            PBDictionary psd_dic = new PBDictionary();
            try
            {
                DirectService.Server.Com.ROS.GetFxCompanyRequest psd_req = new DirectService.Server.Com.ROS.GetFxCompanyRequest()
                {
                    token = token
                };

                DirectService.Server.Com.ROS.GetFxCompanyResponse psd_res = _client.DoExcute(psd_req);

                if (!string.IsNullOrEmpty(psd_res.ErrMsg))
                {
                    arg_msg = psd_res.ErrMsg;
                    return psd_dic;
                }

                // Replaces the empty dictionary only if the conversion completes.
                psd_dic = ljparser.JsonParse<PBDictionary>(psd_res);
            }
            catch (Exception er)
            {
                arg_msg = er.ToString();
                Trace.Write(er.ToString());
            }
            return psd_dic;
        }

        /// <summary>
        /// 获取合作公司列表
        /// </summary>
        public IArrOfPBDictionary GetPartnerCompanys(string token, ref string arg_msg)
        {
            // Callers always get an array back; on error it is empty and arg_msg says why.
            ArrOfPBDictionary psd_arr = new ArrOfPBDictionary();
            try
            {
                DirectService.Server.Com.ROS.GetPartnerCompanysRequest psd_req = new DirectService.Server.Com.ROS.GetPartnerCompanysRequest()
                {
                    token = token
                };

                DirectService.Server.Com.ROS.GetPartnerCompanysResponse psd_res = _client.DoExcute(psd_req);

                if (!string.IsNullOrEmpty(psd_res.ErrMsg))
                {
                    arg_msg = psd_res.ErrMsg;
                    return psd_arr;
                }

                // The response's Companys list becomes one dictionary per company.
                psd_arr = ArrFromList(psd_res.Companys);
            }
            catch (Exception er)
            {
                arg_msg = er.ToString();
                Trace.Write(er.ToString());
            }
            return psd_arr;
        }

        /// <summary>
        /// 获取我的合作企业员工
        /// </summary>
        /// <param name="token"></param>
        /// <param name="curComid"></param>
        /// <param name="arg_msg"></param>
        /// <returns></returns>
        public IArrOfPBDictionary GetUsers(string token, int curComid, ref string arg_msg)
        {
            ArrOfPBDictionary psd_arr = new ArrOfPBDictionary();
            try
            {
                // curComid is passed through unchanged alongside the token.
                DirectService.Server.Com.ROS.GetUsersRequest psd_req = new DirectService.Server.Com.ROS.GetUsersRequest()
                {
                    token = token,
                    curComid = curComid
                };

                DirectService.Server.Com.ROS.GetUsersResponse psd_res = _client.DoExcute(psd_req);

                if (!string.IsNullOrEmpty(psd_res.ErrMsg))
                {
                    arg_msg = psd_res.ErrMsg;
                    return psd_arr;
                }

                // One dictionary per user in the response.
                psd_arr = ArrFromList(psd_res.users);
            }
            catch (Exception er)
            {
                arg_msg = er.ToString();
                Trace.Write(er.ToString());
            }
            return psd_arr;
        }

        /// <summary>
        /// Returns plain strings, not dictionaries, so the result is an ArrOfString.
        /// </summary>
        public IArrOfString GetRelcodes(string token, int mode, ref string arg_msg)
        {
            ArrOfString psd_arr = new ArrOfString();
            try
            {
                DirectService.Server.Com.ROS.GetRelcodesRequest psd_req = new DirectService.Server.Com.ROS.GetRelcodesRequest()
                {
                    token = token,
                    mode = mode
                };

                DirectService.Server.Com.ROS.GetRelcodesResponse psd_res = _client.DoExcute(psd_req);

                if (!string.IsNullOrEmpty(psd_res.ErrMsg))
                {
                    arg_msg = psd_res.ErrMsg;
                    return psd_arr;
                }

                // The relcodes are converted to List<string> and appended to the empty array from
                // the start of the method.
                psd_arr.AddRange(ljparser.JsonParse<List<string>>(psd_res.relcodes));
            }
            catch (Exception er)
            {
                arg_msg = er.ToString();
                Trace.Write(er.ToString());
            }
            return psd_arr;
        }

        /// <summary>
        /// Each dictionary in parm becomes one FxCompany; all of them go in a single request.
        /// </summary>
        public bool AddCompany(string token, IArrOfPBDictionary parm, ref string arg_msg)
        {
            try
            {
                DirectService.Server.Com.ROS.AddCompanyRequest psd_req = new DirectService.Server.Com.ROS.AddCompanyRequest()
                {
                    token = token,
                    companies = ljparser.JsonParse<List<DirectService.Server.Com.ROS.Model.FxCompany>>(parm)
                };

                DirectService.Server.Com.ROS.AddCompanyResponse psd_res = _client.DoExcute(psd_req);

                if (!string.IsNullOrEmpty(psd_res.ErrMsg))
                {
                    arg_msg = psd_res.ErrMsg;
                    return false;
                }
                return true;
            }
            catch (Exception er)
            {
                arg_msg = er.ToString();
                Trace.Write(er.ToString());
                return false;
            }
        }

        public bool AddUser(string token, int relationtype, string relcode, IPBDictionary parm, ref string arg_msg)
        {
            try
            {
                // relationtype and relcode pass through as given; only parm is converted, into one
                // FxUser.
                DirectService.Server.Com.ROS.AddUserRequest psd_req = new DirectService.Server.Com.ROS.AddUserRequest()
                {
                    token = token,
                    relationtype = relationtype,
                    relcode = relcode,
                    userinfo = ljparser.JsonParse<DirectService.Server.Com.ROS.Model.FxUser>(parm)
                };

                DirectService.Server.Com.ROS.AddUserResponse psd_res = _client.DoExcute(psd_req);

                if (!string.IsNullOrEmpty(psd_res.ErrMsg))
                {
                    arg_msg = psd_res.ErrMsg;
                    return false;
                }
                return true;
            }
            catch (Exception er)
            {
                arg_msg = er.ToString();
                Trace.Write(er.ToString());
                return false;
            }
        }


        public IArrOfPBDictionary GetAllMtrltype(string token, ref string arg_msg)
        {
            ArrOfPBDictionary psd_arr = new ArrOfPBDictionary();
            try
            {
                // Only the token is sent; the response supplies the full list.
                DirectService.Server.Com.ROS.GetAllMtrltypeRequest psd_req = new DirectService.Server.Com.ROS.GetAllMtrltypeRequest()
                {
                    token = token
                };


                DirectService.Server.Com.ROS.GetAllMtrltypeResponse psd_res = _client.DoExcute(psd_req);

                if (!string.IsNullOrEmpty(psd_res.ErrMsg))
                {
                    arg_msg = psd_res.ErrMsg;
                    return psd_arr;
                }

                // Each element of mtrltypes becomes one dictionary.
                psd_arr = ArrFromList(psd_res.mtrltypes);
            }
            catch (Exception er)
            {
                arg_msg = er.ToString();
                Trace.Write(er.ToString());
            }
            return psd_arr;
        }

        public bool AddMtrltype(string token, IArrOfPBDictionary mtrltypes, ref string arg_msg)
        {
            try
            {
                // The whole array is converted to FxMtrltype models and sent in one request.
                DirectService.Server.Com.ROS.AddMtrltypeRequest psd_req = new DirectService.Server.Com.ROS.AddMtrltypeRequest()
                {
                    token = token,
                    mtrltypes = ljparser.JsonParse<List<DirectService.Server.Com.ROS.Model.FxMtrltype>>(mtrltypes)
                };

                DirectService.Server.Com.ROS.AddMtrltypeResponse psd_res = _client.DoExcute(psd_req);

                if (!string.IsNullOrEmpty(psd_res.ErrMsg))
                {
                    arg_msg = psd_res.ErrMsg;
                    return false;
                }
                return true;
            }
            catch (Exception er)
            {
                arg_msg = er.ToString();
                Trace.Write(er.ToString());
                return false;
            }
        }

        public bool AddMtrl(string token, IArrOfPBDictionary mtrls, ref string arg_msg)
        {
            try
            {
                // The mtrls array becomes a list of FxMtrldef models.
                DirectService.Server.Com.ROS.AddMtrlRequest psd_req = new DirectService.Server.Com.ROS.AddMtrlRequest()
                {
                    token = token,
                    mtrls = ljparser.JsonParse<List<DirectService.Server.Com.ROS.Model.FxMtrldef>>(mtrls)
                };

                DirectService.Server.Com.ROS.AddMtrlResponse psd_res = _client.DoExcute(psd_req);

                if (!string.IsNullOrEmpty(psd_res.ErrMsg))
                {
                    arg_msg = psd_res.ErrMsg;
                    return false;
                }
                return true;
            }
            catch (Exception er)
            {
                arg_msg = er.ToString();
                // Logs arg_msg, which holds the same exception text.
                Trace.Write(arg_msg);
                return false;
            }
        }

        public IArrOfPBDictionary GetMtrl(string token, int mtrltypeid, int sonflag, ref string arg_msg)
        {
            ArrOfPBDictionary psd_arr = new ArrOfPBDictionary();
            try
            {
                // mtrltypeid and sonflag are passed through unchanged; the service decides how
                // they filter.
                DirectService.Server.Com.ROS.GetMtrlRequest psd_req = new DirectService.Server.Com.ROS.GetMtrlRequest()
                {
                    token = token,
                    mtrltypeid = mtrltypeid,
                    sonflag = sonflag
                };

                DirectService.Server.Com.ROS.GetMtrlResponse psd_res = _client.DoExcute(psd_req);

                if (!string.IsNullOrEmpty(psd_res.ErrMsg))
                {
                    arg_msg = psd_res.ErrMsg;
                    return psd_arr;
                }

                psd_arr = ArrFromList(psd_res.mtrls);
            }
            catch (Exception er)
            {
                arg_msg = er.ToString();
                Trace.Write(er.ToString());
            }
            return psd_arr;
        }

        /// <summary>
        /// Eleven arrays are each converted to their own model list and sent together in one
        /// request.
        /// </summary>
        public void SendMtrlConfig(string token,
            IArrOfPBDictionary pztype,
            IArrOfPBDictionary pztypemx,
            IArrOfPBDictionary contype,
            IArrOfPBDictionary concode,
            IArrOfPBDictionary concodemx,
            IArrOfPBDictionary concodemxrule,
            IArrOfPBDictionary mtrlcon,
            IArrOfPBDictionary mtrlcon2,
            IArrOfPBDictionary col,
            IArrOfPBDictionary pcode,
            IArrOfPBDictionary wood,
            ref string arg_msg)
        {
            arg_msg = string.Empty;
            try
            {
                // The conversions run in initializer order; if any one throws, nothing is sent and
                // the exception text ends up in arg_msg.
                DirectService.Server.Com.ROS.SendMtrlConfigRequest psd_req = new DirectService.Server.Com.ROS.SendMtrlConfigRequest()
                {
                    token = token,
                    pztype = ljparser.JsonParse<List<DirectService.Server.Com.ROS.Model.FxPztypeDef>>(pztype),
                    pztypemx = ljparser.JsonParse<List<DirectService.Server.Com.ROS.Model.FxPztypeMx>>(pztypemx),

                    contype = ljparser.JsonParse<List<DirectService.Server.Com.ROS.Model.FxConfigureType>>(contype),
                    concode = ljparser.JsonParse<List<DirectService.Server.Com.ROS.Model.FxConfigureCode>>(concode),
                    concodemx = ljparser.JsonParse<List<DirectService.Server.Com.ROS.Model.FxConfigureCodemx>>(concodemx),
                    concodemxrule = ljparser.JsonParse<List<DirectService.Server.Com.ROS.Model.FxConfigureCodemxRule>>(concodemxrule),

                    mtrlcon = ljparser.JsonParse<List<DirectService.Server.Com.ROS.Model.FxMtrlConfigure>>(mtrlcon),
                    mtrlcon2 = ljparser.JsonParse<List<DirectService.Server.Com.ROS.Model.FxMtrlConfigure2>>(mtrlcon2),

                    col = ljparser.JsonParse<List<DirectService.Server.Com.ROS.Model.FxColor>>(col),
                    pcode = ljparser.JsonParse<List<DirectService.Server.Com.ROS.Model.FxColorPcode>>(pcode),
                    wood = ljparser.JsonParse<List<DirectService.Server.Com.ROS.Model.FxColorWood>>(wood)
                };

                // One round trip carries every configuration list.
                DirectService.Server.Com.ROS.SendMtrlConfigResponse psd_res = _client.DoExcute(psd_req);

                if (!string.IsNullOrEmpty(psd_res.ErrMsg))
                {
                    arg_msg = psd_res.ErrMsg;
                    return;
                }
            }
            catch (Exception er)
            {
                arg_msg = er.ToString();
                Trace.Write(er.ToString());
            }
        }

        public void AddPrdpf(string token, IArrOfPBDictionary prdpfs, ref string arg_msg)
        {
            arg_msg = string.Empty;
            try
            {
                // Each dictionary in prdpfs becomes one FxPrdpf.
                DirectService.Server.Com.ROS.AddPrdpfRequest psd_req = new DirectService.Server.Com.ROS.AddPrdpfRequest()
                {
                    token = token,
                    prdpfs = ljparser.JsonParse<List<DirectService.Server.Com.ROS.Model.FxPrdpf>>(prdpfs)
                };

                DirectService.Server.Com.ROS.AddPrdpfResponse psd_res = _client.DoExcute(psd_req);

                if (!string.IsNullOrEmpty(psd_res.ErrMsg))
                {
                    arg_msg = psd_res.ErrMsg;
                    return;
                }
            }
            catch (Exception er)
            {
                arg_msg = er.ToString();
                Trace.Write(er.ToString());
            }
        }

        /// <summary>
        /// Returns one dictionary that holds two result sets under the keys jds and mxs.
        /// </summary>
        public IPBDictionary GetWrkgrpJdByTaskcode(string token, string taskcode, ref string arg_msg)
        {
            arg_msg = string.Empty;
            PBDictionary psd_dic = new PBDictionary();
            try
            {
                DirectService.Server.Com.ROS.GetWrkgrpJdByTaskcodeRequest psd_req = new DirectService.Server.Com.ROS.GetWrkgrpJdByTaskcodeRequest()
                {
                    token = token,
                    taskcode = taskcode,
                };

                DirectService.Server.Com.ROS.GetWrkgrpJdByTaskcodeResponse psd_res = _client.DoExcute(psd_req);

                if (!string.IsNullOrEmpty(psd_res.ErrMsg))
                {
                    arg_msg = psd_res.ErrMsg;
                    return psd_dic;
                }

                // The response members are stored as they are with setobject; they are not
                // converted through ArrFromList like other list results.
                psd_dic.setobject("jds", psd_res.jds);
                psd_dic.setobject("mxs", psd_res.mxs);
            }
            catch (Exception er)
            {
                arg_msg = er.ToString();
                Trace.Write(er.ToString());
            }
            return psd_dic;
        }

        /// <summary>
        /// 获取合作企业用户清单
        /// </summary>
        /// <param name="token"></param>
        /// <param name="relationtype"></param>
        /// <param name="relid"></param>
        /// <param name="arg_msg"></param>
        /// <returns></returns>
        public IArrOfPBDictionary GetPartnerUsersByRelid(string token, int relationtype, int relid, ref string arg_msg)
        {
            arg_msg = string.Empty;
            ArrOfPBDictionary psd_arr = new ArrOfPBDictionary();
            try
            {
                // relationtype and relid select the partner; both are passed through unchanged.
                DirectService.Server.Com.ROS.GetPartnerUsersByRelidRequest psd_req = new DirectService.Server.Com.ROS.GetPartnerUsersByRelidRequest()
                {
                    token = token,
                    relationtype = relationtype,
                    relid = relid
                };

                DirectService.Server.Com.ROS.GetPartnerUsersByRelidResponse psd_res = _client.DoExcute(psd_req);

                if (!string.IsNullOrEmpty(psd_res.ErrMsg))
                {
                    arg_msg = psd_res.ErrMsg;
                    return psd_arr;
                }


                // One dictionary per user, taken from the response's users member.
                psd_arr = ArrFromList(psd_res.users);
            }
            catch (Exception er)
            {
                arg_msg = er.ToString();
                Trace.Write(er.ToString());
            }
            return psd_arr;
        }

        #region GetPartnerContacts(后台异步操作)

        /// <summary>
        /// 获取合作伙伴列表
        /// </summary>
        /// <param name="token"></param>
        /// <param name="arg_msg"></param>
        public void GetPartnerContactsAsync(string token, ref string arg_msg)
        {
            // Starts a background load of partner companies and users into the static
            // AsyncClassForPartnerContacts state and returns at once; GetPartnerContacts reads the
            // result later.
            arg_msg = string.Empty;
            // Skips the reload while a finished load still holds Companies; GetPartnerContacts
            // sets Companies to null after reading, and every error path also sets it to null, so
            // those cases load again.
            if (AsyncClassForPartnerContacts.isReady && AsyncClassForPartnerContacts.Companies != null)
            {
                //仍然复用数据
                return;
            }

            try
            {
                // Set before queuing, so a GetPartnerContacts call made right after this one waits
                // for this load and does not read an older result.
                AsyncClassForPartnerContacts.isReady = false;
                //启用线程池加载数据
                ThreadPool.QueueUserWorkItem(state =>
                {
                    // The state is static, so it is shared by every instance of this class; the
                    // lock makes queued loads run one at a time.
                    lock (AsyncClassForPartnerContacts.syncroot)
                    {
                        try
                        {
                            // Set again inside the lock, because a load that finished in between
                            // may have set it back to true.
                            AsyncClassForPartnerContacts.isReady = false;
                            AsyncClassForPartnerContacts.ArgMsg = string.Empty;

                            DirectService.Server.Com.ROS.GetPartnerContactsRequest psd_req = new DirectService.Server.Com.ROS.GetPartnerContactsRequest()
                            {
                                token = token
                            };

                            // Runs on a thread-pool thread, using the same _client pool as the
                            // other methods.
                            DirectService.Server.Com.ROS.GetPartnerContactsResponse psd_res = _client.DoExcute(psd_req);

                            if (!string.IsNullOrEmpty(psd_res.ErrMsg))
                            {
                                AsyncClassForPartnerContacts.ArgMsg = psd_res.ErrMsg;
                                AsyncClassForPartnerContacts.Companies = null;
                                // Each exit path ends with isReady set to true, so the polling
                                // loop in GetPartnerContacts can finish.
                                AsyncClassForPartnerContacts.isReady = true;
                                return;
                            }

                            // Companies and Users are both assigned before isReady, so a reader
                            // that sees the flag also sees both lists.
                            AsyncClassForPartnerContacts.Companies = psd_res.Companies;
                            AsyncClassForPartnerContacts.Users = psd_res.Users;
                            AsyncClassForPartnerContacts.isReady = true;
                        }
                        catch (Exception er)
                        {
                            Trace.Write(er.ToString());
                            AsyncClassForPartnerContacts.ArgMsg = er.ToString();
                            AsyncClassForPartnerContacts.Companies = null;
                            // Users is left as it was; only Companies is cleared on error.
                            AsyncClassForPartnerContacts.isReady = true;
                        }
                    }
                });
            }
            catch (Exception er)
            {
                // Catches only failures to queue the work item; errors inside the work item are
                // reported through ArgMsg.
                Trace.Write(er.ToString());
                arg_msg = er.ToString();
            }
        }

        /// <summary>
        /// Blocks the calling thread until the background load from GetPartnerContactsAsync has
        /// finished, then writes its results into parm.
        /// </summary>
        public void GetPartnerContacts(IPBDictionary parm, ref string arg_msg)
        {
            arg_msg = string.Empty;

            //等待线程池数据加载完成
            while (!AsyncClassForPartnerContacts.isReady)
            {
                // Polls once per second, so a finished load can be seen up to a second late.
                Thread.Sleep(1000);
            }

            // A background error is passed through, and parm is left unchanged.
            if (!string.IsNullOrEmpty(AsyncClassForPartnerContacts.ArgMsg))
            {
                arg_msg = AsyncClassForPartnerContacts.ArgMsg;
                return;
            }

            // The results are written into the caller's dictionary under the keys Companies and
            // Users, not returned.
            parm.setobject("Companies", ArrFromList(AsyncClassForPartnerContacts.Companies));
            parm.setobject("Users", ArrFromList(AsyncClassForPartnerContacts.Users));
            // Marks the data as used, so the next GetPartnerContactsAsync starts a fresh load and
            // does not reuse this one; Users is not cleared.
            AsyncClassForPartnerContacts.Companies = null;
        }

        #endregion

        /// <summary>
        /// parm serves as both input and output: userid is read from it, and the permission list is
        /// written back under the key list.
        /// </summary>
        public void GetUserPower(string token, IPBDictionary parm, ref string arg_msg)
        {
            arg_msg = string.Empty;
            try
            {
                DirectService.Server.Com.ROS.GetUserPowerRequest psd_req = new DirectService.Server.Com.ROS.GetUserPowerRequest()
                {
                    token = token,
                    Userid = parm.getint("userid"),
                };

                DirectService.Server.Com.ROS.GetUserPowerResponse psd_res = _client.DoExcute(psd_req);

                if (!string.IsNullOrEmpty(psd_res.ErrMsg))
                {
                    arg_msg = psd_res.ErrMsg;
                    return;
                }

                // One dictionary per permission entry, stored as an array on parm.
                parm.setobject("list", ArrFromList(psd_res.List));
            }
            catch (Exception er)
            {
                Trace.Write(er.ToString());
                arg_msg = er.ToString();
            }
        }

        /// <summary>
        /// Reads userid and the list array from parm and sends them as FxUserPower models; parm
        /// itself is not changed.
        /// </summary>
        public void UpdateUserPower(string token, IPBDictionary parm, ref string arg_msg)
        {
            arg_msg = string.Empty;
            try
            {
                DirectService.Server.Com.ROS.UpdateUserPowerRequest psd_req = new DirectService.Server.Com.ROS.UpdateUserPowerRequest()
                {
                    token = token,
                    Userid = parm.getint("userid"),
                    List = ljparser.JsonParse<List<DirectService.Server.Com.ROS.Model.FxUserPower>>(parm.getarrofpbdictionary("list"))
                };

                DirectService.Server.Com.ROS.UpdateUserPowerResponse psd_res = _client.DoExcute(psd_req);

                if (!string.IsNullOrEmpty(psd_res.ErrMsg))
                {
                    arg_msg = psd_res.ErrMsg;
                    return;
                }
            }
            catch (Exception er)
            {
                Trace.Write(er.ToString());
                arg_msg = er.ToString();
            }
        }
    }
}

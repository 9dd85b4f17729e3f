/*
 * Exposes a COM-visible facade whose methods turn key/value dictionaries from the calling host
 * into typed request objects, send them through a pooled client, and hand results back as
 * PBDictionary or ArrOfPBDictionary values. SetUrl must succeed first, because it builds the
 * _client that every other request goes through. Errors are not thrown to the caller: each method
 * catches exceptions, mostly writes them to the trace log set up in the static constructor, and
 * reports them through a ref string arg_msg or a default return value. Some uploads and downloads
 * also have an Async form that hands the work to FileMngForm.AddTask together with an IJdt, which
 * is passed on to the client; the Open and Edit variants then open the downloaded file, and the
 * Edit ones may upload it back.
 */
using Jayrock.Json.Conversion;
using LJCom;
using TelteVel.Client;
using TelteVel.Jdt;
using TelteVel.LocalLog;
using TelteVel.Net.SPI.Client;
using TelteVel.Net.SPI.Com;
using TelteVel.PBCom;
using TelteVel.Text.Parser;
using TelteVel.Tools.Encry;
using TelteVel.Tools.File;
using Norlatro.Com;
using Norlatro.Com.Model;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace WelbeNex
{
    /// <summary>
    /// Marked ComVisible so a COM client can create it and call its public methods. Each instance
    /// keeps its own client and parser, while the trace listener set in the static constructor is
    /// shared by all instances.
    /// </summary>
    [ComVisible(true)]
    public class AppCom
    {
        /// <summary>
        /// Pooled client built by SetUrl. It stays null until SetUrl succeeds, so a request made
        /// earlier throws inside its method's try block and ends up as exception text in arg_msg or
        /// as a default result.
        /// </summary>
        private ILJClient _client;
        /// <summary>
        /// Shared parser used by the methods that map PB collections to typed lists, and responses
        /// to PBDictionary. The helpers in the first region create their own LJParser on each call
        /// instead.
        /// </summary>
        private LJParser ljparser = new LJParser();

        /// <summary>
        /// Runs once, before the first use of AppCom. It replaces the trace listeners with one that
        /// writes through a synchronized Logger to WelbeNex.log in the assembly's folder, so every
        /// Trace.Write in this class lands in that file.
        /// </summary>
        static AppCom()
        {
            // CodeBase is a file URI, and taking its directory leaves a "file:\" prefix on the
            // string. Replace removes that prefix so the logger gets a plain folder path. BinPath
            // reaches the same folder by parsing the URI instead.
            var dllPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase).Replace("file:\\", "");
            // Clearing first drops any listeners already registered, so from here on trace output
            // goes only to the log file.
            Trace.Listeners.Clear();
            Trace.Listeners.Add(new LocalTraceListener(Logger.Synchronized(new Logger(dllPath, "WelbeNex.log"))));
        }

        /// <summary>
        /// Folder that holds the executing assembly, found by converting its CodeBase URI to a
        /// local path. AutoUpdate uses it as the root for every file it checks or replaces.
        /// </summary>
        public string BinPath
        {
            get
            {
                return Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
            }
        }

        public bool SetUrl(string url)
        {
            try
            {
                // The pattern is not anchored. It accepts only the http scheme with an explicit
                // port followed by /webapi.ashx; text before or after that span is ignored.
                var regex = new Regex(@"http://(.+):(\d+)/webapi.ashx");
                var m = regex.Match(url);
                _client = new LJClientPool(new DirectP1ClientCreator(m.Groups[1].Value, int.Parse(m.Groups[2].Value)), 5);
                return true;
            }
            catch (Exception ex)
            {
                // Failures are only traced here, and the caller sees false with no message.
                Trace.Write(ex.ToString());
                return false;
            }
        }
        #region pb跨域支持方法
        /// <summary>
        /// These factory methods let the COM caller get empty collection objects of the types that
        /// the other methods expect as arguments and return as results.
        /// </summary>
        public IPBDictionary CreatePbDictionary()
        {
            return new PBDictionary();
        }
        public IArrOfPBDictionary CreArrOfPbDictionary()
        {
            return new ArrOfPBDictionary();
        }
        public IPBArray NewPBArray()
        {
            return new PBArray();
        }
        //从object产生json字符串
        public string ObjToJsonString(object obj)
        {
            // Builds a new LJParser for each call rather than using the shared ljparser field, so
            // calls do not share parser state.
            return new LJParser().ToJson(obj);
        }
        /// <summary>
        /// Converts any sequence into an ArrOfPBDictionary by letting LJParser map it to a
        /// List&lt;PBDictionary&gt; first. GetCdLog uses it to wrap response.List for the caller.
        /// </summary>
        private ArrOfPBDictionary ArrFromList(System.Collections.IEnumerable list)
        {
            return new ArrOfPBDictionary(new LJParser().JsonParse<List<PBDictionary>>(list));
        }
        #endregion
        #region 通用方法

        /// <summary>
        /// Asks the server for a token and returns it. A server error message or an exception is
        /// logged and turned into an empty string, so callers must treat empty as failure. Most
        /// other requests carry a token read from their own arguments.
        /// </summary>
        public string GetToken()
        {
            try
            {
                var request = new GetTokenRequest();
                var response = _client.DoExcute<GetTokenResponse>(request, null);
                // A non-empty ErrMsg is turned into an exception so that it follows the same
                // log-and-return-empty path as transport failures.
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    throw new Exception(response.ErrMsg);
                }
                return response.token;
            }
            catch (Exception ex)
            {
                Trace.Write(ex.ToString());
                return string.Empty;
            }
        }

        /// <summary>
        /// Sends token, usercode and psw from dict, and returns the whole response as a
        /// PBDictionary. Unlike the list getters, a server error does not cause an early return:
        /// arg_msg gets ErrMsg, but the response is still converted, so the result may hold fields
        /// alongside the error. On an exception the result is an empty dictionary.
        /// </summary>
        public IPBDictionary Login(IPBDictionary dict, ref string arg_msg)
        {
            var pbdict = new PBDictionary();
            arg_msg = string.Empty;
            try
            {
                var request = new LoginRequest();
                request.token = dict.getstring("token");
                request.usercode = dict.getstring("usercode");
                request.psw = dict.getstring("psw");

                var response = _client.DoExcute<LoginResponse>(request, null);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                }

                // The response object is exported to JSON text and imported again with Jayrock, so
                // that it arrives as a JsonObject that PBDictionary can wrap. If the import yields
                // anything other than an object, pbdict stays empty. The list getters below use
                // the same round trip for each item.
                var json = JsonConvert.ExportToString(response);
                if (JsonConvert.Import(json) is Jayrock.Json.JsonObject jsonobj)
                {
                    pbdict = new PBDictionary(jsonobj, true);
                }
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
            return pbdict;
        }

        /// <summary>
        /// Returns one dictionary per customer in response.custs. On a server error the list comes
        /// back empty with arg_msg set. On an exception it holds whatever items were added before
        /// the failure.
        /// </summary>
        public IArrOfPBDictionary GetCusts(string token, ref string arg_msg)
        {
            var pbarr = new ArrOfPBDictionary();
            arg_msg = string.Empty;
            try
            {
                var request = new GetCustsRequest();
                request.token = token;

                var response = _client.DoExcute<GetCustsResponse>(request, null);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return pbarr;
                }

                // Items that do not come back from the round trip as JSON objects are skipped
                // without a message, so the result can be shorter than response.custs.
                foreach (var item in response.custs)
                {
                    var json = JsonConvert.ExportToString(item);
                    if (JsonConvert.Import(json) is Jayrock.Json.JsonObject jsonobj)
                    {
                        pbarr.Add(new PBDictionary(jsonobj, true));
                    }
                }
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
            return pbarr;
        }

        /// <summary>
        /// Builds a Cust for each dictionary in custs and submits them all in one request. Returns
        /// true only when the server reports no error. arg_msg is not cleared on entry, so on
        /// success it still holds whatever the caller passed in.
        /// </summary>
        public bool AddCusts(string token, IArrOfPBDictionary custs, ref string arg_msg)
        {
            try
            {
                var request = new AddCustsRequest();
                request.token = token;
                request.custs = new List<Cust>();

                // custs must be an ArrOfPBDictionary. Any other implementation makes the "as" cast
                // yield null, the foreach throws, and the method ends in the catch with false.
                foreach (var dict in custs as ArrOfPBDictionary)
                {
                    request.custs.Add(new Cust
                    {
                        cusid = dict.getint("cusid"),
                        cuscode = dict.getstring("cuscode"),
                        cusname = dict.getstring("cusname"),
                        simplename = dict.getstring("simplename"),
                        custype = dict.getstring("custype"),
                        tele = dict.getstring("tele"),
                        address = dict.getstring("address"),
                        freight = dict.getstring("freight"),
                        freight_tele = dict.getstring("freight_tele"),
                        precode = dict.getstring("precode"),
                        usercode = dict.getstring("usercode"),
                        psw = dict.getstring("psw"),
                    });
                }

                var response = _client.DoExcute<AddCustsResponse>(request, null);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return false;
                }
                return true;

            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Lists the users of customer cusid. It returns an empty list with arg_msg set on a server
        /// error, and a partial list on an exception, as GetCusts does.
        /// </summary>
        public IArrOfPBDictionary GetUsers(string token, int cusid, ref string arg_msg)
        {
            var pbarr = new ArrOfPBDictionary();
            arg_msg = string.Empty;
            try
            {
                var request = new GetUsersRequest();
                request.token = token;
                request.cusid = cusid;

                var response = _client.DoExcute<GetUsersResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return pbarr;
                }
                foreach (var item in response.users)
                {
                    var json = JsonConvert.ExportToString(item);
                    if (JsonConvert.Import(json) is Jayrock.Json.JsonObject jsonobj)
                    {
                        pbarr.Add(new PBDictionary(jsonobj, true));
                    }
                }
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
            return pbarr;
        }

        /// <summary>
        /// Maps the query keys of reqparms onto GetTasksRequest, including paging through pagesize
        /// and pagenum, and returns one dictionary per task. begin and end are assigned as
        /// getdatetime returns them, without the (DateTime) cast used elsewhere, so a missing date
        /// does not throw here.
        /// </summary>
        public IArrOfPBDictionary GetTasks(IPBDictionary reqparms, ref string arg_msg)
        {
            var pbarr = new ArrOfPBDictionary();
            arg_msg = string.Empty;
            try
            {
                var request = new GetTasksRequest();
                request.token = reqparms.getstring("token");
                request.status = reqparms.getint("status");
                request.querystr = reqparms.getstring("querystr");
                request.cusid = reqparms.getint("cusid");
                request.begin = reqparms.getdatetime("begin");
                request.end = reqparms.getdatetime("end");
                request.pagesize = reqparms.getint("pagesize");
                request.pagenum = reqparms.getint("pagenum");
                request.erpuser = reqparms.getstring("erpuser");
                request.sys_mtrltypestr = reqparms.getstring("sys_mtrltypestr");

                var response = _client.DoExcute<GetTasksResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return pbarr;
                }
                foreach (var item in response.tasks)
                {
                    var json = JsonConvert.ExportToString(item);
                    if (JsonConvert.Import(json) is Jayrock.Json.JsonObject jsonobj)
                    {
                        pbarr.Add(new PBDictionary(jsonobj, true));
                    }
                }
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
            return pbarr;
        }

        /// <summary>
        /// Returns a dictionary with one integer per element of response.cnt, keyed by position:
        /// cnt = [3, 0, 5] gives cnt0=3, cnt1=0 and cnt2=5. Here only exceptions set arg_msg. A
        /// null cnt throws on Length and ends in the catch, which returns an empty dictionary.
        /// </summary>
        public IPBDictionary GetTaskCount(string token, ref string arg_msg)
        {
            try
            {
                var request = new GetTaskCountRequest();
                request.token = token;

                var response = _client.DoExcute<GetTaskCountResponse>(request);
                var dict = new PBDictionary();
                for (int i = 0; i < response.cnt.Length; i++)
                {
                    dict.setint($"cnt{i}", response.cnt[i]);
                }
                return dict;
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
                return new PBDictionary();
            }
        }

        /// <summary>
        /// Asks the server for a new tid. An empty string means failure, with the reason in
        /// arg_msg. arg_msg is not cleared on entry.
        /// </summary>
        public string GetNewTid(string token, ref string arg_msg)
        {
            try
            {
                var request = new GetNewTidRequest();
                request.token = token;

                var response = _client.DoExcute<GetNewTidResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return string.Empty;
                }

                return response.tid;
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
                return string.Empty;
            }
        }

        /// <summary>
        /// Synchronous entry point. It runs the upload with no IJdt, so errors come back in arg_msg
        /// and nothing is shown on screen.
        /// </summary>
        public void AddTask(IPBDictionary task, IArrOfPBDictionary fjs, ref string arg_msg)
        {
            AddTaskInternal(task, fjs, ref arg_msg);
        }

        /// <summary>
        /// Builds an AddTaskRequest from task, reads every attachment listed in fjs from disk into
        /// memory, and sends everything in one call. jdt is passed to the client when the Async
        /// wrapper supplies one. arg_msg is never cleared here, so success shows as an arg_msg left
        /// as it was; AddTaskAsync starts it empty.
        /// </summary>
        private void AddTaskInternal(IPBDictionary task, IArrOfPBDictionary fjs, ref string arg_msg, IJdt jdt = null)
        {
            try
            {
                var request = new AddTaskRequest();
                request.token = task.getstring("token");
                request.taskid = task.getint("taskid");
                request.tid = task.getstring("tid");
                request.cus_rep = task.getstring("cus_rep");
                request.cus_tele = task.getstring("cus_tele");
                request.cus_address = task.getstring("cus_address");
                request.freight = task.getstring("freight");
                request.freight_tele = task.getstring("freight_tele");
                request.buyer_name = task.getstring("buyer_name");
                request.buyer_tele = task.getstring("buyer_tele");
                request.requiredate = task.getdatetime("requiredate");
                request.temp1 = task.getstring("temp1");
                request.temp2 = task.getstring("temp2");
                request.temp3 = task.getstring("temp3");
                request.temp4 = task.getstring("temp4");
                request.temp5 = task.getstring("temp5");
                request.temp6 = task.getstring("temp6");
                request.confirm = task.getint("confirm");

                request.fjs = new List<TaskFJ>();
                // fjs must be an ArrOfPBDictionary. If it is null or another implementation, the
                // method stops here with a message saying fjs cannot be null, and no request is
                // sent.
                if (!(fjs is ArrOfPBDictionary pbarr))
                {
                    arg_msg = "fjs不能为null";
                    return;
                }
                foreach (var f in pbarr)
                {
                    var fj = new TaskFJ
                    {
                        printid = f.getint("printid"),
                        mxcode = f.getstring("mxcode"),
                        price_ls = Convert.ToDecimal(f.getdouble("price_ls")),
                        mtrltype = f.getstring("mtrltype"),
                        fjdscrp = f.getstring("fjdscrp"),
                    };

                    // path is a local file named by the caller. The first missing file aborts the
                    // whole upload, so either every attachment is sent or none is.
                    var path = f.getstring("path");
                    if (!File.Exists(path))
                    {
                        arg_msg = $"文件不存在{path}";
                        return;
                    }
                    // Each file is loaded whole into one byte array sized from the stream length.
                    // All attachments are held in memory at once, and the request grows with the
                    // total of their sizes.
                    using (var fs = File.OpenRead(path))
                    {
                        var buff = new byte[fs.Length];
                        fs.Read(buff, 0, buff.Length);
                        fj.fjdata = buff;
                    }
                    // Only the bare file name goes to the server; the folder part of path is not
                    // sent.
                    fj.fjname = Path.GetFileName(path);

                    request.fjs.Add(fj);
                }

                // jdt is null for the synchronous AddTask, and the value supplied by
                // FileMngForm.AddTask for AddTaskAsync.
                var response = _client.DoExcute<AddTaskResponse>(request, jdt);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
        }

        /// <summary>
        /// Registers the upload with FileMngForm.AddTask under a display name built from tid. The
        /// callback runs AddTaskInternal with the supplied jdt and reports the outcome in a
        /// MessageBox. The outer arg_msg reflects only exceptions raised while handing the work
        /// over, plus whatever AddTask itself writes to it.
        /// </summary>
        public void AddTaskAsync(IPBDictionary task, IArrOfPBDictionary fjs, ref string arg_msg)
        {
            try
            {
                var tid = task.getstring("tid");
                var taskName = $"正在上传订单:{tid}";
                // task and fjs are captured by the lambda as references. Any change the caller
                // makes to those objects before the callback runs is therefore seen by the upload.
                FileMngForm.AddTask(taskName, (jdt) =>
                {
                    try
                    {
                        // emsg starts empty, so a non-empty value after the call can only come
                        // from AddTaskInternal, and that selects the failure message.
                        var emsg = string.Empty;
                        this.AddTaskInternal(task, fjs, ref emsg, jdt);
                        if (!string.IsNullOrEmpty(emsg))
                        {
                            MessageBox.Show($"订单{tid}上传失败,{emsg}");
                        }
                        else
                        {
                            MessageBox.Show($"订单{tid}上传成功");
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show($"订单{tid}上传失败,{ex.ToString()}");
                    }
                }, ref arg_msg);
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
        }

        /// <summary>
        /// Sends the old and new passwords with the token. arg_msg is cleared first, so an empty
        /// value afterwards means the server accepted the change.
        /// </summary>
        public void ModPsw(IPBDictionary parms, ref string arg_msg)
        {
            arg_msg = string.Empty;
            try
            {
                var request = new ModPswRequest();
                request.token = parms.getstring("token");
                request.oldpsw = parms.getstring("oldpsw");
                request.newpsw = parms.getstring("newpsw");

                var response = _client.DoExcute<ModPswResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
        }

        /// <summary>
        /// Lists the attachment records of taskid as dictionaries. arg_msg is not cleared on entry,
        /// so callers that test it afterwards need to empty it before the call.
        /// </summary>
        public IArrOfPBDictionary GetTaskFJs(IPBDictionary parms, ref string arg_msg)
        {
            var pbarr = new ArrOfPBDictionary();
            try
            {
                var request = new GetTaskFJsRequest();
                request.token = parms.getstring("token");
                request.taskid = parms.getint("taskid");

                var response = _client.DoExcute<GetTaskFJsResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return pbarr;
                }
                foreach (var item in response.fjs)
                {
                    var json = JsonConvert.ExportToString(item);
                    if (JsonConvert.Import(json) is Jayrock.Json.JsonObject jsonobj)
                    {
                        pbarr.Add(new PBDictionary(jsonobj, true));
                    }
                }
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
            return pbarr;
        }

        /// <summary>
        /// Synchronous download of one attachment into the path given by the filename key of parms.
        /// </summary>
        public void GetFjData(IPBDictionary parms, ref string arg_msg)
        {
            GetFjDataInternal(parms, ref arg_msg);
        }

        /// <summary>
        /// Requests the attachment identified by taskid and printid, and writes the returned bytes
        /// to the path in filename. The file is touched only after the server reports no error, so
        /// a failed request leaves any existing file as it was. The plain, Async, Open and Edit
        /// download entry points all share this method.
        /// </summary>
        private void GetFjDataInternal(IPBDictionary parms, ref string arg_msg, IJdt jdt = null)
        {
            try
            {
                var request = new GetFjDataRequest();
                request.token = parms.getstring("token");
                request.taskid = parms.getint("taskid");
                request.printid = parms.getint("printid");
                request.erpuser = parms.getstring("erpuser");

                var response = _client.DoExcute<GetFjDataResponse>(request, jdt);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }

                var filepath = parms.getstring("filename");
                // File.Create truncates any existing file at that path before the bytes are
                // written.
                using (var fs = File.Create(filepath))
                {
                    fs.Write(response.data, 0, response.data.Length);
                }
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
        }

        /// <summary>
        /// Registers the download under the target file name. Download errors are rethrown inside
        /// the callback, so they reach whatever runs it rather than arg_msg. arg_msg here covers
        /// only exceptions raised while handing the work over.
        /// </summary>
        public void GetFjDataAsync(IPBDictionary parms, ref string arg_msg)
        {
            try
            {
                arg_msg = string.Empty;
                FileMngForm.AddTask(parms.getstring("filename"), (jdt) =>
                {
                    var emsg = string.Empty;
                    GetFjDataInternal(parms, ref emsg, jdt);
                    if (!string.IsNullOrEmpty(emsg))
                    {
                        throw new Exception(emsg);
                    }
                }, ref arg_msg);
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
            }
        }

        /// <summary>
        /// Downloads the attachment, then tries to open it with FileHelper.OpenFile. If opening
        /// fails, whether by a false return or by an exception, Explorer shows the file selected in
        /// its folder instead, so the user can still reach it.
        /// </summary>
        public void OpenFjDataAsync(IPBDictionary parms, ref string arg_msg)
        {
            try
            {
                arg_msg = string.Empty;
                var filename = parms.getstring("filename");
                FileMngForm.AddTask(filename, (jdt) =>
                {
                    var emsg = string.Empty;
                    GetFjDataInternal(parms, ref emsg, jdt);
                    if (!string.IsNullOrEmpty(emsg))
                    {
                        throw new Exception(emsg);
                    }

                    FileHelper fh = null;
                    try
                    {
                        fh = new FileHelper();
                        if (!fh.OpenFile(filename, ref emsg))
                        {
                            throw new Exception(emsg);
                        }
                    }
                    catch (Exception ex)
                    {
                        Trace.Write(ex.ToString());
                        // Double quotes are removed from the name before it is wrapped in quotes,
                        // which keeps the /select argument a single quoted path.
                        Process.Start(new ProcessStartInfo("C:\\Windows\\explorer.exe", "/e,/select,\"" + filename.Replace("\"", "") + "\""));
                    }
                }, ref arg_msg);
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
            }
        }

        /// <summary>
        /// Downloads the attachment and opens it for editing with FileHelper.EditFile. If EditFile
        /// reports through delcfg that the file changed, the user is asked whether to upload it.
        /// Declining leaves the edited file on disk without uploading it. An EditFile failure is
        /// rethrown to whatever runs the callback.
        /// </summary>
        public void EditFjDataAsync(IPBDictionary parms, ref string arg_msg)
        {
            try
            {
                arg_msg = string.Empty;
                var filename = parms.getstring("filename");
                FileMngForm.AddTask(filename, (jdt) =>
                {
                    var emsg = string.Empty;
                    GetFjDataInternal(parms, ref emsg, jdt);
                    if (!string.IsNullOrEmpty(emsg))
                    {
                        throw new Exception(emsg);
                    }

                    var fh = new FileHelper();
                    bool delcfg = false;
                    if (!fh.EditFile(filename, ref delcfg, ref emsg))
                    {
                        throw new Exception(emsg);
                    }

                    //用户打开修改了文件
                    if (delcfg)
                    {
                        // Yes is the default button. Any answer other than Yes ends the callback
                        // without an upload and without an error.
                        if (MessageBox.Show("文件被修改是否要提交上传?", "提问", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                        {
                            return;
                        }
                        emsg = string.Empty;
                        // SaveFJ reads the same parms (token, taskid, printid, filename), so the
                        // edited file goes back to the attachment it was downloaded from.
                        this.SaveFJ(parms, ref emsg);
                        if (!string.IsNullOrEmpty(emsg))
                        {
                            throw new Exception(emsg);
                        }
                    }
                }, ref arg_msg);
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
            }
        }

        /// <summary>
        /// Follows the pattern of AddTaskAsync: the display name and the message boxes are built
        /// from the tid key, and the callback runs TaskBJInternal with the supplied jdt. The
        /// outcome is shown to the user rather than returned.
        /// </summary>
        public void TaskBJAsync(IPBDictionary parms, ref string arg_msg)
        {
            try
            {
                var tid = parms.getstring("tid");
                var taskName = $"正在上传订单:{tid}";
                FileMngForm.AddTask(taskName, (jdt) =>
                {
                    try
                    {
                        var emsg = string.Empty;
                        this.TaskBJInternal(parms, ref emsg, jdt);
                        if (!string.IsNullOrEmpty(emsg))
                        {
                            MessageBox.Show($"订单{tid}上传失败,{emsg}");
                        }
                        else
                        {
                            MessageBox.Show($"订单{tid}上传成功");
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show($"订单{tid}上传失败,{ex.ToString()}");
                    }
                }, ref arg_msg);
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
        }

        /// <summary>
        /// Synchronous form. It runs TaskBJInternal without an IJdt and leaves the outcome in
        /// arg_msg.
        /// </summary>
        public void TaskBJ(IPBDictionary parms, ref string arg_msg)
        {
            TaskBJInternal(parms, ref arg_msg);
        }

        /// <summary>
        /// Builds a TaskBJRequest from three parts. The header fields come from parms. Each fjs
        /// entry becomes a TaskFJ carrying printid and price_jm. Each optional fjbacks entry
        /// becomes a TaskFJBack, with file bytes read from disk when it has a path. fjs is
        /// required; when fjbacks is absent, request.fjbacks is not set at all.
        /// </summary>
        private void TaskBJInternal(IPBDictionary parms, ref string arg_msg, IJdt jdt = null)
        {
            try
            {
                arg_msg = string.Empty;
                var request = new TaskBJRequest();
                request.token = parms.getstring("token");
                request.taskid = parms.getint("taskid");
                request.price_emp = parms.getstring("price_emp");
                // replyrqdate is cast to DateTime, so a missing date throws, and the exception
                // text becomes arg_msg before anything is sent.
                request.replyrqdate = (DateTime)parms.getdatetime("replyrqdate");
                request.replydscrp = parms.getstring("replydscrp");

                var fjs = parms.getarrofpbdictionary("fjs") as ArrOfPBDictionary;
                if (fjs == null)
                {
                    arg_msg = $"没有参数fjs";
                    return;
                }

                request.fjs = new List<TaskFJ>();
                foreach (var f in fjs)
                {
                    request.fjs.Add(new TaskFJ
                    {
                        printid = f.getint("printid"),
                        price_jm = Convert.ToDecimal(f.getdouble("price_jm")),
                    });
                }

                var fjbacks = parms.getarrofpbdictionary("fjbacks") as ArrOfPBDictionary;
                if (fjbacks != null)
                {
                    request.fjbacks = new List<TaskFJBack>();
                    foreach (var f in fjbacks)
                    {
                        var fjb = new TaskFJBack();
                        var path = f.getstring("filepath");
                        var fjname = f.getstring("fjname");
                        var taskid = f.getint("taskid");
                        var printid = f.getint("printid");

                        // An entry without a file path is accepted only if its taskid is positive,
                        // and it is then sent without fjdata. For example, path "" with taskid 12
                        // passes, while path "" with taskid 0 stops the whole call with a request
                        // to choose the file again.
                        if (string.IsNullOrEmpty(path))
                        {
                            if (taskid <= 0)
                            {
                                arg_msg = $"请重新选择文件" + fjname;
                                return;
                            }
                        }
                        else
                        {
                            // A path that does not exist stops the whole request. The message
                            // names the entry by fjname, not by path.
                            if (!File.Exists(path))
                            {
                                arg_msg = $"文件不存在" + fjname;
                                return;
                            }
                            using (var fs = File.OpenRead(path))
                            {
                                var buff = new byte[fs.Length];
                                fs.Read(buff, 0, buff.Length);
                                fjb.fjdata = buff;
                            }
                        }
                        // fjname, fjdscrp, withprice, taskid and printid are copied for every
                        // entry, whether or not file data was loaded.
                        fjb.fjname = fjname;
                        fjb.fjdscrp = f.getstring("fjdscrp");
                        fjb.withprice = f.getint("withprice");
                        fjb.taskid = taskid;
                        fjb.printid = printid;

                        request.fjbacks.Add(fjb);
                    }
                }

                var response = _client.DoExcute<TaskBJResponse>(request, jdt);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
        }

        /// <summary>
        /// Refuses the request locally when replydscrp is empty, because a return must carry a
        /// reason, as the message states. Only a non-empty reason reaches the server.
        /// </summary>
        public void TaskTH(IPBDictionary parms, ref string arg_msg)
        {
            try
            {
                arg_msg = string.Empty;
                var request = new TaskTHRequest();
                request.token = parms.getstring("token");
                request.taskid = parms.getint("taskid");
                request.price_emp = parms.getstring("price_emp");
                request.replydscrp = parms.getstring("replydscrp");
                if (string.IsNullOrEmpty(request.replydscrp))
                {
                    arg_msg = $"退回必须填写退回意见";
                    return;
                }
                var response = _client.DoExcute<TaskTHResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
        }

        /// <summary>
        /// Sends only token and taskid. arg_msg is cleared first, so an empty value afterwards
        /// means the server accepted the audit.
        /// </summary>
        public void TaskAudit(IPBDictionary parms, ref string arg_msg)
        {
            try
            {
                arg_msg = string.Empty;
                var request = new TaskAuditRequest();
                request.token = parms.getstring("token");
                request.taskid = parms.getint("taskid");

                var response = _client.DoExcute<TaskAuditResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
        }

        /// <summary>
        /// Sends the new taskcode with the operator for one taskid. arg_msg is cleared first and
        /// holds either ErrMsg or exception text afterwards.
        /// </summary>
        public void UpdateTaskcode(IPBDictionary parms, ref string arg_msg)
        {
            try
            {
                arg_msg = string.Empty;
                var request = new UpdateTaskcodeRequest();
                request.token = parms.getstring("token");
                request.taskid = parms.getint("taskid");
                request.taskcode = parms.getstring("taskcode");
                request.opemp = parms.getstring("opemp");

                var response = _client.DoExcute<UpdateTaskcodeResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
        }

        /// <summary>
        /// The Tasks array of dictionaries is handed to the shared parser, which maps it to
        /// List&lt;Task&gt; in a single call. A mapping failure throws and becomes arg_msg, and no
        /// request is sent.
        /// </summary>
        public void UpdateTaskrelcodeByTaskcode(IPBDictionary parms, ref string arg_msg)
        {
            try
            {
                arg_msg = string.Empty;
                var request = new UpdateTaskrelcodeByTaskcodeRequest();
                request.token = parms.getstring("token");
                request.opemp = parms.getstring("opemp");

                request.Tasks = ljparser.JsonParse<List<Task>>(parms.getarrofpbdictionary("Tasks"));

                var response = _client.DoExcute<UpdateTaskrelcodeByTaskcodeResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
        }

        /// <summary>
        /// Builds the request in an object initializer. cubes is read with getpbarray rather than
        /// getarrofpbdictionary, and then mapped to List&lt;TaskCube&gt; by the shared parser.
        /// arg_msg is cleared before the try block, so even a failure inside the initializer starts
        /// from an empty message.
        /// </summary>
        public void UploadTaskCube(IPBDictionary parms, ref string arg_msg)
        {
            arg_msg = string.Empty;
            try
            {
                var request = new UploadTaskCubeRequest
                {
                    token = parms.getstring("token"),
                    opemp = parms.getstring("opemp"),
                    taskid = parms.getint("taskid"),
                    cubes = ljparser.JsonParse<List<TaskCube>>(parms.getpbarray("cubes")),
                };

                var response = _client.DoExcute<UploadTaskCubeResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
        }

        /// <summary>
        /// Returns one dictionary per material type, using the same round trip and error handling
        /// as the other list getters.
        /// </summary>
        public IArrOfPBDictionary GetMtrltypes(string token, ref string arg_msg)
        {
            var pbarr = new ArrOfPBDictionary();
            try
            {
                arg_msg = string.Empty;
                var request = new GetMtrltypesRequest();
                request.token = token;

                var response = _client.DoExcute<GetMtrltypesResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return pbarr;
                }
                foreach (var item in response.mtrltypes)
                {
                    var json = JsonConvert.ExportToString(item);
                    if (JsonConvert.Import(json) is Jayrock.Json.JsonObject jsonobj)
                    {
                        pbarr.Add(new PBDictionary(jsonobj, true));
                    }
                }
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
            return pbarr;
        }

        /// <summary>
        /// Sends the given entries as the material type list. An absent or empty mtrltypes is
        /// refused locally, so this call never sends an empty list.
        /// </summary>
        public void ResetMtrltypes(IPBDictionary parms, ref string arg_msg)
        {
            try
            {
                arg_msg = string.Empty;
                var request = new ResetMtrltypesRequest();
                request.token = parms.getstring("token");

                request.mtrltypes = new List<Mtrltype>();
                var mtrltypes = parms.getarrofpbdictionary("mtrltypes") as ArrOfPBDictionary;
                if (mtrltypes == null || mtrltypes.Count == 0)
                {
                    arg_msg = $"参数mtrltypes不能为空";
                    return;
                }

                foreach (var f in mtrltypes)
                {
                    request.mtrltypes.Add(new Mtrltype
                    {
                        typename = f.getstring("typename"),
                        mtrlid = f.getint("mtrlid"),
                        inuse = f.getint("inuse"),
                        mtrltypeid = f.getint("mtrltypeid"),
                        ifpackpro = f.getint("ifpackpro"),
                        outtype = f.getint("outtype"),
                    });
                }

                var response = _client.DoExcute<ResetMtrltypesResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
        }

        /// <summary>
        /// Returns the whole detail response as one dictionary through the Jayrock round trip. On a
        /// server error the dictionary is empty and arg_msg holds ErrMsg. arg_msg is not cleared on
        /// entry.
        /// </summary>
        public IPBDictionary GetTaskDetail(IPBDictionary parms, ref string arg_msg)
        {
            var pbdict = new PBDictionary();
            try
            {
                var request = new GetTaskDetailRequest();
                request.token = parms.getstring("token");
                request.taskid = parms.getint("taskid");

                var response = _client.DoExcute<GetTaskDetailResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return pbdict;
                }

                var json = JsonConvert.ExportToString(response);
                if (JsonConvert.Import(json) is Jayrock.Json.JsonObject jsonobj)
                {
                    pbdict = new PBDictionary(jsonobj, true);
                }
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
            return pbdict;
        }

        /// <summary>
        /// Synchronous download of one returned attachment to the path in filename.
        /// </summary>
        public void GetFjBackData(IPBDictionary parms, ref string arg_msg)
        {
            GetFjBackDataInternal(parms, ref arg_msg);
        }

        /// <summary>
        /// Works like GetFjDataInternal for the other attachment kind, except that no erpuser is
        /// sent. The bytes are written to filename only after a response without an error.
        /// </summary>
        private void GetFjBackDataInternal(IPBDictionary parms, ref string arg_msg, IJdt jdt = null)
        {
            try
            {
                var request = new GetFjBackDataRequest();
                request.token = parms.getstring("token");
                request.taskid = parms.getint("taskid");
                request.printid = parms.getint("printid");

                var response = _client.DoExcute<GetFjBackDataResponse>(request, jdt);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }

                var filepath = parms.getstring("filename");
                using (var fs = File.Create(filepath))
                {
                    fs.Write(response.data, 0, response.data.Length);
                }
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
        }

        /// <summary>
        /// Registers the returned-attachment download with FileMngForm.AddTask. Errors are rethrown
        /// inside the callback, as in GetFjDataAsync.
        /// </summary>
        public void GetFjBackDataAsync(IPBDictionary parms, ref string arg_msg)
        {
            try
            {
                arg_msg = string.Empty;
                FileMngForm.AddTask(parms.getstring("filename"), (jdt) =>
                {
                    var emsg = string.Empty;
                    GetFjBackDataInternal(parms, ref emsg, jdt);
                    if (!string.IsNullOrEmpty(emsg))
                    {
                        throw new Exception(emsg);
                    }
                }, ref arg_msg);
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
            }
        }

        /// <summary>
        /// Downloads the returned attachment and tries to open it. On failure it falls back to
        /// showing the file selected in Explorer, as OpenFjDataAsync does.
        /// </summary>
        public void OpenFjBackDataAsync(IPBDictionary parms, ref string arg_msg)
        {
            try
            {
                arg_msg = string.Empty;
                var filename = parms.getstring("filename");
                FileMngForm.AddTask(filename, (jdt) =>
                {
                    var emsg = string.Empty;
                    GetFjBackDataInternal(parms, ref emsg, jdt);
                    if (!string.IsNullOrEmpty(emsg))
                    {
                        throw new Exception(emsg);
                    }

                    FileHelper fh = null;
                    try
                    {
                        fh = new FileHelper();
                        if (!fh.OpenFile(filename, ref emsg))
                        {
                            throw new Exception(emsg);
                        }
                    }
                    catch (Exception ex)
                    {
                        Trace.Write(ex.ToString());
                        Process.Start(new ProcessStartInfo("C:\\Windows\\explorer.exe", "/e,/select,\"" + filename.Replace("\"", "") + "\""));
                    }
                }, ref arg_msg);
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
            }
        }

        /// <summary>
        /// Downloads and edits a returned attachment. If the file changed and the user agrees, it
        /// is uploaded again through SaveFJBack rather than SaveFJ.
        /// </summary>
        public void EditFjBackDataAsync(IPBDictionary parms, ref string arg_msg)
        {
            try
            {
                arg_msg = string.Empty;
                var filename = parms.getstring("filename");
                FileMngForm.AddTask(filename, (jdt) =>
                {
                    var emsg = string.Empty;
                    GetFjBackDataInternal(parms, ref emsg, jdt);
                    if (!string.IsNullOrEmpty(emsg))
                    {
                        throw new Exception(emsg);
                    }

                    var fh = new FileHelper();
                    bool delcfg = false;
                    if (!fh.EditFile(filename, ref delcfg, ref emsg))
                    {
                        throw new Exception(emsg);
                    }

                    //用户打开修改了文件
                    if (delcfg)
                    {
                        if (MessageBox.Show("文件被修改是否要提交上传?", "提问", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                        {
                            return;
                        }
                        emsg = string.Empty;
                        // SaveFJBack uses the same taskid, printid and filename, so the edited
                        // file replaces the returned attachment it came from.
                        this.SaveFJBack(parms, ref emsg);
                        if (!string.IsNullOrEmpty(emsg))
                        {
                            throw new Exception(emsg);
                        }
                    }
                }, ref arg_msg);
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
            }
        }

        /// <summary>
        /// Lists the returned-attachment records of taskid as dictionaries. arg_msg is not cleared
        /// on entry.
        /// </summary>
        public IArrOfPBDictionary GetTaskFJBacks(IPBDictionary parms, ref string arg_msg)
        {
            var pbarr = new ArrOfPBDictionary();
            try
            {
                var request = new GetTaskFJBacksRequest();
                request.token = parms.getstring("token");
                request.taskid = parms.getint("taskid");

                var response = _client.DoExcute<GetTaskFJBacksResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return pbarr;
                }
                foreach (var item in response.fjbacks)
                {
                    var json = JsonConvert.ExportToString(item);
                    if (JsonConvert.Import(json) is Jayrock.Json.JsonObject jsonobj)
                    {
                        pbarr.Add(new PBDictionary(jsonobj, true));
                    }
                }
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
            return pbarr;
        }

        /// <summary>
        /// Sends the task header codes together with three lists: orders, wkps and barcodes. All
        /// three must be present as ArrOfPBDictionary. Each absent list is reported by name and
        /// nothing is sent, while an empty list is allowed.
        /// </summary>
        public void SetTaskMxInfo(IPBDictionary parms, ref string arg_msg)
        {
            try
            {
                arg_msg = string.Empty;
                var request = new SetTaskMxInfoRequest();
                request.token = parms.getstring("token");
                request.taskid = parms.getint("taskid");
                request.taskcode = parms.getstring("taskcode");
                request.relcode = parms.getstring("relcode");

                var pborders = parms.getarrofpbdictionary("orders") as ArrOfPBDictionary;
                if (pborders == null)
                {
                    arg_msg = $"没有参数orders";
                    return;
                }
                var pbwkps = parms.getarrofpbdictionary("wkps") as ArrOfPBDictionary;
                if (pbwkps == null)
                {
                    arg_msg = $"没有参数wkps";
                    return;
                }
                var pbbars = parms.getarrofpbdictionary("barcodes") as ArrOfPBDictionary;
                if (pbbars == null)
                {
                    arg_msg = $"没有参数barcodes";
                    return;
                }

                request.orders = new List<TaskOrder>();
                foreach (var pborder in pborders)
                {
                    request.orders.Add(new TaskOrder
                    {
                        taskid = request.taskid,
                        orderid = pborder.getint("orderid"),
                        scid = pborder.getint("scid"),
                        ordercode = pborder.getstring("ordercode"),
                        pordercode = pborder.getstring("pordercode"),
                        status = pborder.getint("status"),
                        mtrlcode = pborder.getstring("mtrlcode"),
                        mtrlname = pborder.getstring("mtrlname"),
                        mtrlmode = pborder.getstring("mtrlmode"),
                        ifpack = pborder.getint("ifpack"),
                        orderqty = Convert.ToDecimal(pborder.getdouble("orderqty")),
                        acmpqty = Convert.ToDecimal(pborder.getdouble("acmpqty")),
                        ifpban = pborder.getint("ifpban"),
                        ifupban = pborder.getint("ifupban"),
                        ifqiban = pborder.getint("ifqiban"),

                        ordermtrlcode = pborder.getstring("ordermtrlcode"),
                        ordermtrlname = pborder.getstring("ordermtrlname"),
                        upmtrlcode = pborder.getstring("upmtrlcode"),
                        upmtrlname = pborder.getstring("upmtrlname"),
                    });
                }

                request.wkps = new List<TaskOrderWkp>();
                foreach (var pbwkp in pbwkps)
                {
                    request.wkps.Add(new TaskOrderWkp
                    {
                        taskid = request.taskid,
                        orderid = pbwkp.getint("orderid"),
                        scid = pbwkp.getint("scid"),
                        wrkgrpid = pbwkp.getint("wrkgrpid"),
                        owrkgrpid = pbwkp.getint("owrkgrpid"),
                        wkpname = pbwkp.getstring("wkpname"),
                        workgroupid = pbwkp.getint("workgroupid"),
                        begindate = pbwkp.getdatetime("begindate"),
                        requiredate = pbwkp.getdatetime("requiredate"),
                        orderqty = Convert.ToDecimal(pbwkp.getdouble("orderqty")),
                        taskqty = Convert.ToDecimal(pbwkp.getdouble("taskqty")),
                        finishqty = Convert.ToDecimal(pbwkp.getdouble("finishqty")),
                        stopqty = Convert.ToDecimal(pbwkp.getdouble("stopqty")),
                        acceptqty = Convert.ToDecimal(pbwkp.getdouble("acceptqty")),
                        ordercode = pbwkp.getstring("ordercode"),
                        mtrlcode = pbwkp.getstring("mtrlcode"),
                        mtrlname = pbwkp.getstring("mtrlname"),
                        mtrlmode = pbwkp.getstring("mtrlmode"),
                        wrkgrpname = pbwkp.getstring("wrkgrpname"),
                        owrkgrpname = pbwkp.getstring("owrkgrpname"),
                        workgroupname = pbwkp.getstring("workgroupname"),
                    });
                }

                request.barcodes = new List<TaskOrderBarcode>();
                foreach (var pbbar in pbbars)
                {
                    request.barcodes.Add(new TaskOrderBarcode
                    {
                        taskid = request.taskid,
                        barcode = pbbar.getstring("barcode"),
                        inflag = pbbar.getint("inflag"),
                        outflag = pbbar.getint("outflag"),
                        cmgflag = pbbar.getint("cmgflag"),
                        sjflag = pbbar.getint("sjflag"),
                        ordercode = pbbar.getstring("ordercode"),
                        mtrlcode = pbbar.getstring("mtrlcode"),
                        mtrlname = pbbar.getstring("mtrlname"),
                        mtrlmode = pbbar.getstring("mtrlmode"),
                        packqty = Convert.ToDecimal(pbbar.getdouble("packqty")),
                        qty = Convert.ToDecimal(pbbar.getdouble("qty")),

                        ifpban = pbbar.getint("ifpban"),
                    });
                }

                var response = _client.DoExcute<SetTaskMxInfoResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
        }

        /// <summary>
        /// Sends only cusid, precode, inuse and cusprop for each customer; no other Cust field is
        /// set here. arg_msg is not cleared on entry, and an absent custs stops the call with a
        /// message.
        /// </summary>
        public void ModCusts(IPBDictionary parms, ref string arg_msg)
        {
            try
            {
                var request = new ModCustsRequest();
                request.token = parms.getstring("token");

                request.custs = new List<Cust>();
                var custs = parms.getarrofpbdictionary("custs") as ArrOfPBDictionary;
                if (custs == null)
                {
                    arg_msg = $"错误参数custs";
                    return;
                }

                foreach (var f in custs)
                {
                    request.custs.Add(new Cust
                    {
                        cusid = f.getint("cusid"),
                        precode = f.getstring("precode"),
                        inuse = f.getint("inuse"),
                        cusprop = f.getint("cusprop"),
                    });
                }

                var response = _client.DoExcute<ModCustsResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
        }

        /// <summary>
        /// Sends tid with the operator and date. opdate is cast to DateTime, so a missing date
        /// fails before anything is sent. arg_msg is cleared before the try block.
        /// </summary>
        public void SetInware(IPBDictionary parm, ref string arg_msg)
        {
            arg_msg = string.Empty;
            try
            {
                var request = new SetInwareRequest
                {
                    token = parm.getstring("token"),
                    tid = parm.getstring("tid"),
                    opemp = parm.getstring("opemp"),
                    opdate = (DateTime)parm.getdatetime("opdate"),
                };

                var response = _client.DoExcute<SetInwareResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
        }

        /// <summary>
        /// Sends the outbound codes and the auditing date for one taskid. The DateTime cast means a
        /// missing auditingdate throws, and the exception text becomes arg_msg. arg_msg is not
        /// cleared on entry.
        /// </summary>
        public void SetOutware(IPBDictionary parms, ref string arg_msg)
        {
            try
            {
                var request = new SetOutwareRequest();
                request.token = parms.getstring("token");
                request.taskid = parms.getint("taskid");
                request.taskcode = parms.getstring("taskcode");
                request.relcode = parms.getstring("relcode");
                request.outwarecode = parms.getstring("outwarecode");

                request.auditingdate = (DateTime)parms.getdatetime("auditingdate");
                request.opemp = parms.getstring("opemp");

                var response = _client.DoExcute<SetOutwareResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
        }

        /// <summary>
        /// Sends token and taskid only. arg_msg is not cleared on entry, so it changes only on an
        /// error.
        /// </summary>
        public void FinishTask(IPBDictionary parms, ref string arg_msg)
        {
            try
            {
                var request = new FinishTaskRequest();
                request.token = parms.getstring("token");
                request.taskid = parms.getint("taskid");

                var response = _client.DoExcute<FinishTaskResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
        }

        /// <summary>
        /// Reads the whole file at filename and uploads it as the returned attachment for taskid
        /// and printid. A missing file makes File.OpenRead throw, and the exception text becomes
        /// arg_msg.
        /// </summary>
        public void SaveFJBack(IPBDictionary parms, ref string arg_msg)
        {
            try
            {
                arg_msg = string.Empty;
                var request = new SaveFJBackRequest();
                request.token = parms.getstring("token");
                request.taskid = parms.getint("taskid");
                request.printid = parms.getint("printid");

                var filename = parms.getstring("filename");
                using (var fs = File.OpenRead(filename))
                {
                    var buff = new byte[fs.Length];
                    fs.Read(buff, 0, buff.Length);
                    request.fileData = buff;
                }

                var response = _client.DoExcute<SaveFJBackResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
        }

        /// <summary>
        /// Reads the whole file at filename and uploads it as the attachment for taskid and
        /// printid. EditFjDataAsync calls it after an edit, and a missing file ends in the catch
        /// with the exception text.
        /// </summary>
        public void SaveFJ(IPBDictionary parms, ref string arg_msg)
        {
            try
            {
                arg_msg = string.Empty;
                var request = new SaveFJRequest();
                request.token = parms.getstring("token");
                request.taskid = parms.getint("taskid");
                request.printid = parms.getint("printid");

                var filename = parms.getstring("filename");
                using (var fs = File.OpenRead(filename))
                {
                    var buff = new byte[fs.Length];
                    fs.Read(buff, 0, buff.Length);
                    request.fileData = buff;
                }

                var response = _client.DoExcute<SaveFJResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
        }

        /// <summary>
        /// Sends token and taskid. An empty arg_msg afterwards means the server accepted the
        /// request.
        /// </summary>
        public void TaskReturn(IPBDictionary parms, ref string arg_msg)
        {
            try
            {
                arg_msg = string.Empty;
                var request = new TaskReturnRequest();
                request.token = parms.getstring("token");
                request.taskid = parms.getint("taskid");

                var response = _client.DoExcute<TaskReturnResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
        }

        /// <summary>
        /// Sends the user fields and returns the userid taken from the response, with 0 signalling
        /// failure. If the response leaves userid null, reading .Value throws, and the method again
        /// returns 0 with the exception text in arg_msg.
        /// </summary>
        public int SaveUser(IPBDictionary parms, ref string arg_msg)
        {
            try
            {
                arg_msg = string.Empty;
                var request = new SaveUserRequest
                {
                    token = parms.getstring("token"),
                    userid = parms.getint("userid"),
                    cusid = parms.getint("cusid"),
                    usercode = parms.getstring("usercode"),
                    username = parms.getstring("username"),
                    tele = parms.getstring("tele"),
                    email = parms.getstring("email"),
                    qq = parms.getstring("qq"),
                    address = parms.getstring("address"),
                    inuse = parms.getint("inuse"),
                    usertype = parms.getint("usertype"),
                };

                var response = _client.DoExcute<SaveUserResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return 0;
                }

                return response.userid.Value;
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
                return 0;
            }
        }

        /// <summary>
        /// Sends token and userid. The server decides the new password, and this method returns
        /// nothing besides arg_msg.
        /// </summary>
        public void ResetPsw(IPBDictionary parms, ref string arg_msg)
        {
            try
            {
                arg_msg = string.Empty;
                var request = new ResetPswRequest
                {
                    token = parms.getstring("token"),
                    userid = parms.getint("userid"),
                };

                var response = _client.DoExcute<ResetPswResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
        }

        /// <summary>
        /// Sends token and cusid. arg_msg is cleared first and holds either ErrMsg or exception
        /// text afterwards.
        /// </summary>
        public void DelCust(IPBDictionary parms, ref string arg_msg)
        {
            try
            {
                arg_msg = string.Empty;
                var request = new DelCustRequest
                {
                    token = parms.getstring("token"),
                    cusid = parms.getint("cusid"),
                };

                var response = _client.DoExcute<DelCustResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
        }

        /// <summary>
        /// Collects the taskid of each entry in taskids and keeps only positive values: [5, 0, -3,
        /// 7] becomes [5, 7]. If no ids remain, no request is sent and arg_msg says there is
        /// nothing to delete.
        /// </summary>
        public void DelTask(IPBDictionary parms, ref string arg_msg)
        {
            try
            {
                arg_msg = string.Empty;
                var pbtaskids = parms.getarrofpbdictionary("taskids");
                if (pbtaskids == null)
                {
                    arg_msg = $"请提示taskids参数";
                    return;
                }

                var taskids = new List<int>();
                for (int i = 0; i < pbtaskids.count; i++)
                {
                    var id = pbtaskids.getitem(i).getint("taskid");
                    if (id > 0)
                    {
                        taskids.Add(id);
                    }
                }

                if (taskids.Count == 0)
                {
                    arg_msg = $"没有要删除的taskids";
                    return;
                }

                var request = new DelTaskRequest
                {
                    token = parms.getstring("token"),
                    taskids = taskids,
                };

                var response = _client.DoExcute<DelTaskResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
        }

        /// <summary>
        /// Compares the files listed by the server against the program folder by MD5, and downloads
        /// only those that are missing or differ. Each replaced file's previous copy is kept as
        /// name.old. Returns true only when files were written. False means either that nothing
        /// needed updating, with arg_msg empty, or a failure, with arg_msg set.
        /// </summary>
        public bool AutoUpdate(ref string arg_msg)
        {
            try
            {
                arg_msg = string.Empty;
                var request = new GetExeMd5sRequest();
                var response = _client.DoExcute<GetExeMd5sResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return false;
                }

                // FileNames and FileMD5s are read as parallel lists and matched by index.
                var binpath = this.BinPath;
                var req2 = new GetExeFilesRequest();
                req2.fileNames = new List<string>();
                var md5 = new MD5();
                for (int i = 0; i < response.FileNames.Count; i++)
                {
                    var fileinfo = new FileInfo(Path.Combine(binpath, response.FileNames[i]));
                    // Each name is resolved against binpath and refused if the result lies outside
                    // that folder, as a name like "..\x.dll" would. A single such name stops the
                    // whole update before anything is downloaded.
                    if (!FXAppCom.IsInsideFolder(binpath, fileinfo.FullName))
                    {
                        arg_msg = $"更新文件[{response.FileNames[i]}]不在程序目录[{binpath}]内";
                        return false;
                    }
                    if (!fileinfo.Exists)
                    {
                        req2.fileNames.Add(response.FileNames[i]);
                    }
                    else
                    {
                        var m5str = md5.GetMD5(fileinfo.FullName);
                        // The hash strings are compared with ordinal string equality, so both
                        // sides must use the same letter case and formatting for a match.
                        if (m5str != response.FileMD5s[i])
                        {
                            req2.fileNames.Add(response.FileNames[i]);
                        }
                    }
                }
                // When nothing needs downloading the method returns false with arg_msg still
                // empty.
                if (req2.fileNames.Count == 0)
                {
                    return false;
                }
                var res2 = _client.DoExcute<GetExeFilesResponse>(req2);
                if (!string.IsNullOrEmpty(res2.ErrMsg))
                {
                    arg_msg = res2.ErrMsg;
                    return false;
                }

                // res2.fileDatas is indexed by the same i as req2.fileNames, so the data must come
                // back in the order it was requested.
                for (int i = 0; i < req2.fileNames.Count; i++)
                {
                    var fileinfo = new FileInfo(Path.Combine(binpath, req2.fileNames[i]));
                    if (fileinfo.Exists)
                    {
                        // The current file is moved aside to name.old before the new one is
                        // created. Any earlier .old is deleted first, because File.Move throws
                        // when the destination already exists.
                        var oldfilename = fileinfo.FullName + ".old";
                        if (File.Exists(oldfilename))
                        {
                            File.Delete(oldfilename);
                        }
                        try
                        {
                            File.Move(fileinfo.FullName, oldfilename);
                        }
                        catch (IOException ex)
                        {
                            // A failed move stops the update with a message naming the file. Files
                            // already replaced earlier in this loop stay replaced.
                            arg_msg = $"移动当前文件出现异常,当前文件[{fileinfo.FullName}],详细信息:\r\n\r\n{ex.ToString()}";
                            return false;
                        }

                    }
                    // FileInfo.Create makes the file at the original path, or truncates one that
                    // is there, and the downloaded bytes are written into it.
                    using (var fs = fileinfo.Create())
                    {
                        fs.Write(res2.fileDatas[i], 0, res2.fileDatas[i].Length);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions here only reach arg_msg; unlike most methods, nothing is written to
                // the trace log.
                arg_msg = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// Adds one log entry, with the operator, a message type and the text, to the given taskid.
        /// </summary>
        public void AddTaskLog(IPBDictionary parms, ref string arg_msg)
        {
            try
            {
                arg_msg = string.Empty;
                var request = new AddTaskLogRequest
                {
                    token = parms.getstring("token"),
                    taskid = parms.getint("taskid"),
                    opemp = parms.getstring("opemp"),
                    msgtype = parms.getstring("msgtype"),
                    logmsg = parms.getstring("logmsg"),
                };

                var response = _client.DoExcute<AddTaskLogResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
        }

        /// <summary>
        /// Returns response.oplog even when the server also reports an error, so callers must check
        /// arg_msg rather than the returned text. An empty string is returned only after an
        /// exception.
        /// </summary>
        public string GetTaskLog(IPBDictionary parms, ref string arg_msg)
        {
            try
            {
                arg_msg = string.Empty;
                var request = new GetTaskLogRequest
                {
                    token = parms.getstring("token"),
                    taskid = parms.getint("taskid"),
                };

                var response = _client.DoExcute<GetTaskLogResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                }

                return response.oplog;
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
            return string.Empty;
        }

        /// <summary>
        /// Sends the same header fields that AddTaskInternal reads, for the given taskid, but with
        /// no attachments and no file access.
        /// </summary>
        public void SaveTask(IPBDictionary parms, ref string arg_msg)
        {
            try
            {
                arg_msg = string.Empty;
                var request = new SaveTaskRequest();
                request.token = parms.getstring("token");
                request.taskid = parms.getint("taskid");
                request.cus_rep = parms.getstring("cus_rep");
                request.cus_tele = parms.getstring("cus_tele");
                request.cus_address = parms.getstring("cus_address");
                request.freight = parms.getstring("freight");
                request.freight_tele = parms.getstring("freight_tele");
                request.buyer_name = parms.getstring("buyer_name");
                request.buyer_tele = parms.getstring("buyer_tele");
                request.requiredate = parms.getdatetime("requiredate");
                request.temp1 = parms.getstring("temp1");
                request.temp2 = parms.getstring("temp2");
                request.temp3 = parms.getstring("temp3");
                request.temp4 = parms.getstring("temp4");
                request.temp5 = parms.getstring("temp5");
                request.temp6 = parms.getstring("temp6");
                request.confirm = parms.getint("confirm");


                var response = _client.DoExcute<SaveTaskResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
        }

        /// <summary>
        /// Sends the confirming employee and erpuser for one taskid. arg_msg is cleared first.
        /// </summary>
        public void TaskConfirm(IPBDictionary parms, ref string arg_msg)
        {
            try
            {
                arg_msg = string.Empty;
                var request = new TaskConfirmRequest
                {
                    token = parms.getstring("token"),
                    taskid = parms.getint("taskid"),
                    confirmemp = parms.getstring("confirmemp"),
                    erpuser = parms.getstring("erpuser"),
                };

                var response = _client.DoExcute<TaskConfirmResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
        }

        /// <summary>
        /// Sends the operator for one taskid. arg_msg is cleared before the try block, so it is
        /// empty even if building the request throws.
        /// </summary>
        public void TaskMxConfirm(IPBDictionary parms, ref string arg_msg)
        {
            arg_msg = string.Empty;
            try
            {
                var request = new TaskMxConfirmRequest
                {
                    token = parms.getstring("token"),
                    taskid = parms.getint("taskid"),
                    opemp = parms.getstring("opemp"),
                };

                var response = _client.DoExcute<TaskMxConfirmResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
        }

        /// <summary>
        /// Returns the response mapped to a PBDictionary by the shared parser, rather than through
        /// the Jayrock round trip used by GetTaskDetail. On a server error the result is the empty
        /// dictionary created at entry.
        /// </summary>
        public IPBDictionary TaskPayConfirm(IPBDictionary parms, ref string arg_msg)
        {
            arg_msg = string.Empty;
            var dict = new PBDictionary();
            try
            {
                var request = new TaskPayConfirmRequest
                {
                    token = parms.getstring("token"),
                    taskid = parms.getint("taskid"),
                    opemp = parms.getstring("opemp"),
                };

                var response = _client.DoExcute<TaskPayConfirmResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return dict;
                }

                dict = ljparser.JsonParse<PBDictionary>(response);

            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
            return dict;
        }

        /// <summary>
        /// Sends the operator for one taskid. An empty arg_msg afterwards means the server accepted
        /// the request.
        /// </summary>
        public void RqdateConfirm(IPBDictionary parms, ref string arg_msg)
        {
            arg_msg = string.Empty;
            try
            {
                var request = new RqdateConfirmRequest
                {
                    token = parms.getstring("token"),
                    taskid = parms.getint("taskid"),
                    opemp = parms.getstring("opemp"),
                };

                var response = _client.DoExcute<RqdateConfirmResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
        }

        /// <summary>
        /// Same shape as RqdateConfirm, with a TaskQuoteConfirmRequest.
        /// </summary>
        public void TaskQuoteConfirm(IPBDictionary parms, ref string arg_msg)
        {
            arg_msg = string.Empty;
            try
            {
                var request = new TaskQuoteConfirmRequest
                {
                    token = parms.getstring("token"),
                    taskid = parms.getint("taskid"),
                    opemp = parms.getstring("opemp"),
                };

                var response = _client.DoExcute<TaskQuoteConfirmResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
        }

        /// <summary>
        /// Reads the query keys begin, end, pagenum, pagesize, query and status, which differ in
        /// name or case from the request properties they fill. Returns a dictionary whose "list"
        /// entry holds the rows as an ArrOfPBDictionary built by ArrFromList. On an error the
        /// dictionary has no "list" key.
        /// </summary>
        public IPBDictionary GetCdLog(IPBDictionary parm, ref string arg_msg)
        {
            arg_msg = string.Empty;
            IPBDictionary dict = new PBDictionary();
            try
            {
                var request = new GetCdLogRequest
                {
                    token = parm.getstring("token"),
                    BeginT = parm.getdatetime("begin"),
                    EndT = parm.getdatetime("end"),
                    PageNum = parm.getint("pagenum"),
                    PageSize = parm.getint("pagesize"),
                    QueryStr = parm.getstring("query"),
                    Status = parm.getint("status"),
                };

                var response = _client.DoExcute<GetCdLogResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return dict;
                }

                dict.setobject("list", ArrFromList(response.List));
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
            return dict;
        }

        /// <summary>
        /// Sends a stop request with its reason for one taskid. arg_msg is cleared first.
        /// </summary>
        public void RequestStopTask(IPBDictionary parms, ref string arg_msg)
        {
            try
            {
                arg_msg = string.Empty;
                var request = new RequestStopTaskRequest
                {
                    token = parms.getstring("token"),
                    taskid = parms.getint("taskid"),
                    reason = parms.getstring("reason"),
                };

                var response = _client.DoExcute<RequestStopTaskResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
        }

        /// <summary>
        /// Sends the operator for one taskid. An empty arg_msg afterwards means the server accepted
        /// the request.
        /// </summary>
        public void StopTaskConfirm(IPBDictionary parms, ref string arg_msg)
        {
            try
            {
                arg_msg = string.Empty;
                var request = new StopTaskConfirmRequest
                {
                    token = parms.getstring("token"),
                    taskid = parms.getint("taskid"),
                    opemp = parms.getstring("opemp"),
                };

                var response = _client.DoExcute<StopTaskConfirmResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
        }

        /// <summary>
        /// Sends the operator and a reason for one taskid. Otherwise it has the same shape as
        /// StopTaskConfirm.
        /// </summary>
        public void StopTaskCancel(IPBDictionary parms, ref string arg_msg)
        {
            try
            {
                arg_msg = string.Empty;
                var request = new StopTaskCancelRequest
                {
                    token = parms.getstring("token"),
                    taskid = parms.getint("taskid"),
                    opemp = parms.getstring("opemp"),
                    reason = parms.getstring("reason"),
                };

                var response = _client.DoExcute<StopTaskCancelResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
        }

        /// <summary>
        /// Copies the integer ids of the logids array into a list, in order. An empty array still
        /// sends a request with an empty list.
        /// </summary>
        public void ReadCdLog(IPBDictionary parms, ref string arg_msg)
        {
            try
            {
                arg_msg = string.Empty;
                var arr = parms.getpbarray("logids");
                var lst = new List<int>();
                for (int i = 0; i < arr.count; i++)
                {
                    lst.Add(arr.getint(i));
                }
                var request = new ReadCdLogRequest
                {
                    token = parms.getstring("token"),
                    logids = lst,
                };

                var response = _client.DoExcute<ReadCdLogResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
        }

        /// <summary>
        /// Puts the server's count under the "cnt" key. On an error the dictionary has no "cnt"
        /// key, so callers must check arg_msg before reading it.
        /// </summary>
        public IPBDictionary GetCdLogUnreadCnt(IPBDictionary parms, ref string arg_msg)
        {
            arg_msg = string.Empty;
            IPBDictionary dict = new PBDictionary();
            try
            {
                var request = new GetCdLogUnreadCntRequest
                {
                    token = parms.getstring("token"),
                    BeginT = parms.getdatetime("begin"),
                    EndT = parms.getdatetime("end"),
                };

                var response = _client.DoExcute<GetCdLogUnreadCntResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return dict;
                }

                dict.setint("cnt", response.Cnt);
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
            return dict;
        }

        /// <summary>
        /// Stores response.tasks under "list" as the server returned it, without the
        /// ArrOfPBDictionary conversion that GetCdLog applies. Both date bounds are cast to
        /// DateTime, so each must be present.
        /// </summary>
        public IPBDictionary GetErpuserDayReport(IPBDictionary parms, ref string arg_msg)
        {
            arg_msg = string.Empty;
            IPBDictionary dict = new PBDictionary();
            try
            {
                var request = new GetErpuserDayReportRequest
                {
                    token = parms.getstring("token"),
                    outmxDateA = (DateTime)parms.getdatetime("outmxDateA"),
                    outmxDateZ = (DateTime)parms.getdatetime("outmxDateZ"),
                };

                var response = _client.DoExcute<GetErpuserDayReportResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return dict;
                }

                dict.setobject("list", response.tasks);
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
            return dict;
        }

        /// <summary>
        /// Same shape as GetErpuserDayReport, bounded by taskdateA and taskdateZ. Both dates are
        /// required because of the casts.
        /// </summary>
        public IPBDictionary GetCdSaletaskDayReport(IPBDictionary parms, ref string arg_msg)
        {
            arg_msg = string.Empty;
            IPBDictionary dict = new PBDictionary();
            try
            {
                var request = new GetCdSaletaskDayReportRequest
                {
                    token = parms.getstring("token"),
                    taskdateA = (DateTime)parms.getdatetime("taskdateA"),
                    taskdateZ = (DateTime)parms.getdatetime("taskdateZ"),
                };

                var response = _client.DoExcute<GetCdSaletaskDayReportResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return dict;
                }

                dict.setobject("list", response.tasks);
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
            return dict;
        }

        /// <summary>
        /// Passes daysBefore and erpuser as given, with no date casts, and stores response.tasks
        /// under "list" unconverted.
        /// </summary>
        public IPBDictionary GetCdSaletaskOvertime7Report(IPBDictionary parms, ref string arg_msg)
        {
            arg_msg = string.Empty;
            IPBDictionary dict = new PBDictionary();
            try
            {
                var request = new GetCdSaletaskOvertime7ReportRequest
                {
                    token = parms.getstring("token"),
                    daysBefore = parms.getint("daysBefore"),
                    erpuser = parms.getstring("erpuser"),
                };

                var response = _client.DoExcute<GetCdSaletaskOvertime7ReportResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return dict;
                }

                dict.setobject("list", response.tasks);
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
            return dict;
        }

        /// <summary>
        /// Same shape as the other reports, bounded by replydateA and replydateZ. Both dates are
        /// required because of the casts.
        /// </summary>
        public IPBDictionary GetCdSaletaskCusReturnReport(IPBDictionary parms, ref string arg_msg)
        {
            arg_msg = string.Empty;
            IPBDictionary dict = new PBDictionary();
            try
            {
                var request = new GetCdSaletaskCusReturnReportRequest
                {
                    token = parms.getstring("token"),
                    replydateA = (DateTime)parms.getdatetime("replydateA"),
                    replydateZ = (DateTime)parms.getdatetime("replydateZ"),
                };

                var response = _client.DoExcute<GetCdSaletaskCusReturnReportResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return dict;
                }

                dict.setobject("list", response.tasks);
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
            return dict;
        }

        /// <summary>
        /// Sends a new replyrqdate with the operator for one taskid. The date cast makes a missing
        /// value fail before anything is sent.
        /// </summary>
        public void EditCdSaletaskReplyrqdate(IPBDictionary parms, ref string arg_msg)
        {
            arg_msg = string.Empty;
            try
            {
                var request = new EditCdSaletaskReplyrqdateRequest
                {
                    token = parms.getstring("token"),
                    taskid = parms.getint("taskid"),
                    replyrqdate = (DateTime)parms.getdatetime("replyrqdate"),
                    opemp = parms.getstring("opemp"),
                };

                var response = _client.DoExcute<EditCdSaletaskReplyrqdateResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
        }

        /// <summary>
        /// Sends token and taskid only. arg_msg is cleared before the try block.
        /// </summary>
        public void ClrTaskcode(IPBDictionary parms, ref string arg_msg)
        {
            arg_msg = string.Empty;
            try
            {
                var request = new ClrTaskcodeRequest()
                {
                    token = parms.getstring("token"),
                    taskid = parms.getint("taskid"),
                };

                var response = _client.DoExcute<ClrTaskcodeResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
        }

        /// <summary>
        /// Sends buyerName for one taskid and returns the response mapped to a PBDictionary by the
        /// shared parser. On a server error the result is the empty dictionary created at entry.
        /// </summary>
        public IPBDictionary ChkBuyerName(IPBDictionary parms, ref string arg_msg)
        {
            arg_msg = string.Empty;
            var dict = new PBDictionary();
            try
            {
                var request = new ChkBuyerNameRequest
                {
                    token = parms.getstring("token"),
                    taskid = parms.getint("taskid"),
                    buyerName = parms.getstring("buyerName"),
                };

                var response = _client.DoExcute<ChkBuyerNameResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return dict;
                }
                dict = ljparser.JsonParse<PBDictionary>(response);
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
            return dict;
        }

        /// <summary>
        /// Sends a new erpuser for one taskid and returns the response mapped to a PBDictionary by
        /// the shared parser. The result is empty on a server error or an exception.
        /// </summary>
        public IPBDictionary EditErpuser(IPBDictionary parms, ref string arg_msg)
        {
            arg_msg = string.Empty;
            var dict = new PBDictionary();
            try
            {
                var request = new EditErpuserRequest
                {
                    token = parms.getstring("token"),
                    taskid = parms.getint("taskid"),
                    erpuser = parms.getstring("erpuser"),
                };

                var response = _client.DoExcute<EditErpuserResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return dict;
                }
                dict = ljparser.JsonParse<PBDictionary>(response);
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                Trace.Write(ex.ToString());
            }
            return dict;
        }

        #endregion

    }
}

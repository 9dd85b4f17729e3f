/*
 * These partial-class members of the FXAppCom form let the host call remote services and run a
 * self-update. Each service method reads its arguments from an IPBDictionary or from plain
 * parameters, fills a request object and sends it through the shared _client.DoExcute. It reports
 * failure through the ref arg_msg string, which gets either the server's ErrMsg or the exception
 * text, and results are converted into PBDictionary or ArrOfPBDictionary values with ljparser,
 * ArrFromList or PBArrFromList. The update path shares state through static fields of
 * AsyncClassForAutoUpdate: AutoUpdateAsync starts AutoUpdate on the thread pool and later polls
 * return its outcome. AutoUpdate compares local MD5s with the server's list, stages changed files
 * as .new and swaps them in, rolling back on failure.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DirectService.Server.Com;
using TelteVel.Net.SPI.Client;
using TelteVel.Text.Parser;
using DirectService.Server.Com.ROS;
using DirectService.Server.Com.ROS.Model;
using System.Diagnostics;
using TelteVel.PBCom;
using System.Threading;
using TelteVel.Tools.Encry;
using System.IO;


namespace WelbeNex
{
    public sealed partial class FXAppCom : Form
    {
        #region 方法

        #region 供应商比价

        /// <summary>
        /// Deletes a quote on the server. Success is signalled only by arg_msg staying empty;
        /// nothing else from the response is read.
        /// </summary>
        public void DelQuote(IPBDictionary parm, ref string arg_msg)
        {
            arg_msg = string.Empty;
            try
            {
                DelQuoteRequest request = new DelQuoteRequest();
                request.token = parm.getstring("token");
                request.quoteid = parm.getint("quoteid");

                // Any non-empty ErrMsg counts as failure even if the call itself went through;
                // transport or serialization exceptions go to the catch below instead.
                DelQuoteResponse response = _client.DoExcute<DelQuoteResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }
            }
            catch (Exception e)
            {
                Trace.Write(e.ToString());
                arg_msg = e.ToString();
            }
        }

        /// <summary>
        /// Same pattern as DelQuote, with an audit request for the given quoteid; the caller checks
        /// arg_msg to tell success from failure.
        /// </summary>
        public void AuditQuote(IPBDictionary parm, ref string arg_msg)
        {
            arg_msg = string.Empty;
            try
            {
                AuditQuoteRequest request = new AuditQuoteRequest();
                request.token = parm.getstring("token");
                request.quoteid = parm.getint("quoteid");

                AuditQuoteResponse response = _client.DoExcute<AuditQuoteResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }
            }
            catch (Exception e)
            {
                Trace.Write(e.ToString());
                arg_msg = e.ToString();
            }
        }

        /// <summary>
        /// Sends a sale quote together with the caller's postscript text. A null or empty
        /// postscript is passed through unchanged, since no check is made here.
        /// </summary>
        public void SendSaleQuote(IPBDictionary parm, ref string arg_msg)
        {
            arg_msg = string.Empty;
            try
            {
                SendSaleQuoteRequest request = new SendSaleQuoteRequest();
                request.token = parm.getstring("token");
                request.quoteid = parm.getint("quoteid");
                request.postscript = parm.getstring("postscript");

                SendSaleQuoteResponse response = _client.DoExcute<SendSaleQuoteResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }
            }
            catch (Exception e)
            {
                Trace.Write(e.ToString());
                arg_msg = e.ToString();
            }
        }

        /// <summary>
        /// Identifies the record by the string key sn rather than a numeric id. Otherwise it
        /// follows the same error-reporting pattern as the quote methods above.
        /// </summary>
        public void AcceptReceSptPrice(IPBDictionary parm, ref string arg_msg)
        {
            arg_msg = string.Empty;
            try
            {
                AcceptReceSptPriceRequest request = new AcceptReceSptPriceRequest();
                request.token = parm.getstring("token");
                request.sn = parm.getstring("sn");

                AcceptReceSptPriceResponse response = _client.DoExcute<AcceptReceSptPriceResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }
            }
            catch (Exception e)
            {
                Trace.Write(e.ToString());
                arg_msg = e.ToString();
            }
        }

        #endregion 供应商比价

        /// <summary>
        /// Returns a dictionary whose "list" entry holds the history rows converted by
        /// PBArrFromList. On any failure the dictionary is returned empty without a "list" key, so
        /// callers must check arg_msg before reading it.
        /// </summary>
        public IPBDictionary GetMtrlQuoteHistory(IPBDictionary parm, ref string arg_msg)
        {
            arg_msg = string.Empty;
            PBDictionary ret = new PBDictionary();
            try
            {
                GetMtrlQuoteHistoryRequest request = new GetMtrlQuoteHistoryRequest();
                request.token = parm.getstring("token");
                request.fxmtrlid = parm.getint("fxmtrlid");
                request.cuscomid = parm.getint("cuscomid");

                GetMtrlQuoteHistoryResponse response = _client.DoExcute<GetMtrlQuoteHistoryResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return ret;
                }

                ret.setobject("list", PBArrFromList(response.list));
            }
            catch (Exception e)
            {
                Trace.Write(e.ToString());
                arg_msg = e.ToString();
            }

            return ret;
        }

        /// <summary>
        /// Downloads a report as bytes and writes it to a local file. It returns nothing; the only
        /// outputs are the file on disk and arg_msg.
        /// </summary>
        public void GetRpMstpayData(IPBDictionary parm, ref string arg_msg)
        {
            arg_msg = string.Empty;

            //文件名0
            string filename = parm.getstring("filename");
            //后缀名1
            string extension = parm.getstring("extension");

            // Both name checks run before the directory is touched or the server is called, so an
            // empty name fails fast with a fixed message.
            if (string.IsNullOrEmpty(filename))
            {
                arg_msg = "文件名不能为空";
                return;
            }

            if (string.IsNullOrEmpty(extension))
            {
                arg_msg = "后缀名不能为空";
                return;
            }

            // An empty or missing fileDir makes CreateDirectory throw, which the catch turns into
            // a cache-path error message.
            string fileDir = parm.getstring("fileDir");
            try
            {
                // The directory is created before the request is sent, so it may be left behind
                // even when the download later fails.
                if (!Directory.Exists(fileDir))
                {
                    Directory.CreateDirectory(fileDir);
                }
            }
            catch (Exception e)
            {
                arg_msg = "创建缓存路径异常:" + e.ToString();
                Trace.Write(e.ToString());
                return;
            }

            try
            {
                GetRpMstpayDataRequest request = new GetRpMstpayDataRequest();
                request.token = parm.getstring("token");
                // Trim removes stray spaces around the serial key; a missing sn would throw here
                // and be reported through the catch below.
                request.sn = parm.getstring("sn").Trim();

                GetRpMstpayDataResponse response = _client.DoExcute<GetRpMstpayDataResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    Trace.Write(response.ErrMsg);
                    arg_msg = response.ErrMsg;
                    return;
                }

                byte[] fileData = response.report;

                // The path is built by plain concatenation, so fileDir must already end with a
                // separator and extension must carry its dot. For example, "C:\cache\" + "pay" +
                // ".pdf" gives C:\cache\pay.pdf.
                string fullname = fileDir + filename + extension;
                // FileMode.Create overwrites any existing file of the same name, so repeated
                // downloads replace the previous copy.
                FileStream fileStream = new FileStream(fullname, FileMode.Create);
                fileStream.Write(fileData, 0, fileData.Length);
                fileStream.Flush();
                fileStream.Close();
            }
            catch (Exception e)
            {
                Trace.Write(e.ToString());
                arg_msg = e.ToString();
                return;
            }
        }

        /// <summary>
        /// Sends a list of strings taken from the host's PB array. Unlike the other methods, it
        /// does not reset arg_msg at the start.
        /// </summary>
        public void ReadRpMstpay(IPBDictionary parm, ref string arg_msg)
        {
            try
            {
                ReadRpMstpayRequest request = new ReadRpMstpayRequest();
                request.token = parm.getstring("token");
                // The PB array is converted through JSON into List<string>, so its elements must
                // be convertible to strings.
                request.list = ljparser.JsonParse<List<string>>(parm.getpbarray("list"));

                ReadRpMstpayResponse response = _client.DoExcute<ReadRpMstpayResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }
            }
            catch (Exception e)
            {
                Trace.Write(e.ToString());
                arg_msg = e.ToString();
            }
        }

        /// <summary>
        /// 登录
        /// </summary>
        /// <param name="usercode"></param>
        /// <param name="psw"></param>
        /// <param name="arg_msg"></param>
        /// <returns></returns>
        public IPBDictionary Login(string usercode, string psw, ref string arg_msg)
        {
            arg_msg = string.Empty;

            PBDictionary ret = new PBDictionary();
            try
            {
                LoginRequest request = new LoginRequest();
                request.usercode = usercode;
                request.psw = psw;

                LoginResponse response = _client.DoExcute<LoginResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return ret;
                }

                // On success the whole response object is converted into the returned dictionary,
                // so its keys mirror the response's fields. On failure an empty dictionary is
                // returned.
                ret = ljparser.JsonParse<PBDictionary>(response);
            }
            catch (Exception e)
            {
                arg_msg = e.ToString();
                Trace.Write(e.ToString());
            }

            return ret;
        }

        /// <summary>
        /// 获取消息列表
        /// </summary>
        /// <param name="token"></param>
        /// <param name="boxtype">消息类型1系统 2询价比价</param>
        /// <param name="ifread"></param>
        /// <param name="arg_msg"></param>
        /// <returns></returns>
        public IArrOfPBDictionary GetMsgList(string token, int boxtype, int ifread, ref string arg_msg)
        {
            arg_msg = string.Empty;
            ArrOfPBDictionary ret = new ArrOfPBDictionary();

            try
            {
                GetMsgListRequest request = new GetMsgListRequest();
                request.token = token;
                request.boxtype = boxtype;
                request.ifread = ifread;

                GetMsgListResponse response = _client.DoExcute<GetMsgListResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return ret;
                }

                // ArrFromList turns each message in the response into one dictionary entry of the
                // returned array.
                ret = ArrFromList(response.msgs);
            }
            catch (Exception e)
            {
                Trace.Write(e.ToString());
                arg_msg = e.ToString();
            }

            return ret;
        }

        /// <summary>
        /// 获取消息详情
        /// </summary>
        /// <param name="token"></param>
        /// <param name="msgid"></param>
        /// <param name="arg_msg"></param>
        /// <returns></returns>
        public IPBDictionary GetMsgByMsgid(string token, int msgid, ref string arg_msg)
        {
            arg_msg = string.Empty;
            PBDictionary ret = new PBDictionary();

            try
            {
                GetMsgByMsgidRequest request = new GetMsgByMsgidRequest();
                request.token = token;
                request.msgid = msgid;

                GetMsgByMsgidResponse response = _client.DoExcute<GetMsgByMsgidResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return ret;
                }

                // Only the msg part of the response is converted; on error the empty dictionary
                // created above is returned.
                ret = ljparser.JsonParse<PBDictionary>(response.msg);
            }
            catch (Exception e)
            {
                Trace.Write(e.ToString());
                arg_msg = e.ToString();
            }

            return ret;
        }

        /// <summary>
        /// 重置密码
        /// </summary>
        /// <param name="token"></param>
        /// <param name="userid"></param>
        /// <param name="pwd"></param>
        /// <param name="arg_msg"></param>
        public void ResetPwd(string token, int userid, string pwd, ref string arg_msg)
        {
            // Clears arg_msg first, so an empty value after the call means the server accepted the
            // new password.
            arg_msg = string.Empty;

            try
            {
                ResetPwdRequest request = new ResetPwdRequest();
                request.token = token;
                request.userid = userid;
                request.pwd = pwd;

                ResetPwdResponse response = _client.DoExcute<ResetPwdResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }
            }
            catch (Exception e)
            {
                Trace.Write(e.ToString());
                arg_msg = e.ToString();
                return;
            }
        }

        /// <summary>
        /// The paging and filter values go to the server unchanged; no range check is made on
        /// pageSize or pageNum here.
        /// </summary>
        public IPBDictionary GetMtrlwarePropel(string token, int comid, int pageSize, int pageNum, string likeStr, ref string arg_msg)
        {
            arg_msg = string.Empty;
            PBDictionary ret = new PBDictionary();

            try
            {
                GetMtrlwarePropelRequest request = new GetMtrlwarePropelRequest();
                request.token = token;
                request.comid = comid;
                request.pageSize = pageSize;
                request.pageNum = pageNum;
                request.likeStr = likeStr;

                GetMtrlwarePropelResponse response = _client.DoExcute<GetMtrlwarePropelResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return ret;
                }

                // As in Login, the entire response object is converted, so any paging totals it
                // carries appear as keys beside the data.
                ret = ljparser.JsonParse<PBDictionary>(response);
            }
            catch (Exception e)
            {
                arg_msg = e.ToString();
                Trace.Write(e.ToString());
            }

            return ret;
        }

        #region 自动更新

        /// <summary>
        /// 自动更新异步
        /// </summary>
        /// <param name="exePath"></param>
        /// <param name="arg_msg"></param>
        /// <returns> 0 检测中 1 成功 -1 失败</returns>
        public int AutoUpdateAsync(string exePath, ref string arg_msg)
        {
            // The in-progress check comes first, so no second worker is queued while one is
            // running.
            if (AsyncClassForAutoUpdate.isDoing)
            {
                return 0;
            }
            // isReady is cleared before the result is read, so each finished run is reported to
            // exactly one poll.
            if (AsyncClassForAutoUpdate.isReady)
            {
                AsyncClassForAutoUpdate.isReady = false;

                arg_msg = AsyncClassForAutoUpdate.ArgMsg;
                // AutoUpdate also returns false when everything is already current, leaving its
                // message empty. So -1 with an empty arg_msg means nothing was updated, not
                // necessarily an error.
                if (AsyncClassForAutoUpdate.result)
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }

            try
            {
                // isDoing is set before queuing so that a poll arriving before the worker starts
                // still returns 0.
                AsyncClassForAutoUpdate.isDoing = true;
                ThreadPool.QueueUserWorkItem((state) =>
                {
                    // The result is stored before isReady is raised, so a poll that sees isReady
                    // also sees the matching result and ArgMsg.
                    AsyncClassForAutoUpdate.result = AutoUpdate(exePath);
                    AsyncClassForAutoUpdate.isReady = true;
                    AsyncClassForAutoUpdate.isDoing = false;
                });
            }
            catch (Exception e)
            {
                // If queuing fails, the shared state is set as if a run had finished with failure,
                // and -1 is returned at once.
                arg_msg = e.ToString();
                AsyncClassForAutoUpdate.isDoing = false;
                AsyncClassForAutoUpdate.isReady = true;
                AsyncClassForAutoUpdate.result = false;
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// 自动更新同步 
        /// </summary>
        /// <param name="exePath"></param>
        /// <returns></returns>
        public bool AutoUpdate(string exePath)
        {
            AsyncClassForAutoUpdate.ArgMsg = string.Empty;

            try
            {
                if (!System.IO.Directory.Exists(exePath))
                {
                    AsyncClassForAutoUpdate.ArgMsg = "程序路径\"" + exePath + "\"不存在";
                    return false;
                }

                // app_fx.exe must exist in exePath; this is the only file checked by name before
                // contacting the server.
                if (!System.IO.File.Exists(Path.Combine(exePath, "app_fx.exe")))
                {
                    AsyncClassForAutoUpdate.ArgMsg
                        = "程序文件\"" + Path.Combine(exePath, "app_fx.exe") + "\"不存在";
                    return false;
                }

                GetExeMd5sFxRequest md5sRequest = new GetExeMd5sFxRequest();
                GetExeMd5sFxResponse md5sResponse = _client.DoExcute<GetExeMd5sFxResponse>(md5sRequest);
                if (!string.IsNullOrEmpty(md5sResponse.ErrMsg))
                {
                    AsyncClassForAutoUpdate.ArgMsg = md5sResponse.ErrMsg;
                    return false;
                }

                // An empty server list means there is nothing to compare, so it returns false with
                // an empty message, the same as "up to date".
                if (!(md5sResponse.FileNames.Count > 0))
                {
                    return false;
                }

                GetExeFilesFxRequest filesRequest = new GetExeFilesFxRequest();
                filesRequest.FileNames = new List<string>();

                // curDir is the base for every relative name in the update. FileMD5s is read by
                // the same index as FileNames, so the server must return the two lists in the same
                // order.
                MD5 md5 = new MD5();
                string curDir = exePath;
                for (int i = 0; i < md5sResponse.FileNames.Count; i++)
                {
                    System.IO.FileInfo fileInfo
                        = new System.IO.FileInfo(Path.Combine(curDir, md5sResponse.FileNames[i]));

                    // Resolved paths must stay under the program folder. For example, exePath
                    // C:\app with name ..\x.dll resolves to C:\x.dll and aborts the whole update
                    // before anything is downloaded.
                    if (!IsInsideFolder(curDir, fileInfo.FullName))
                    {
                        AsyncClassForAutoUpdate.ArgMsg = "更新文件\"" + md5sResponse.FileNames[i] + "\"不在程序路径\"" + exePath + "\"内";
                        return false;
                    }

                    // A file missing locally is always requested, with no hash computed.
                    if (!fileInfo.Exists)
                    {
                        filesRequest.FileNames.Add(md5sResponse.FileNames[i]);
                        continue;
                    }

                    // The hashes are compared as exact strings, so the local MD5 text must match
                    // the server's format, including letter case.
                    string md5Str = md5.GetMD5(fileInfo.FullName);
                    if (md5Str != md5sResponse.FileMD5s[i])
                    {
                        filesRequest.FileNames.Add(md5sResponse.FileNames[i]);
                    }
                }

                // When every local hash matches, nothing is requested and false is returned with
                // an empty message.
                if (!(filesRequest.FileNames.Count > 0))
                {
                    return false;
                }

                // FileDatas is used below by the same index as filesRequest.FileNames, so the
                // server must answer in request order.
                GetExeFilesFxResponse filesResponse
                    = _client.DoExcute<GetExeFilesFxResponse>(filesRequest);
                if (!string.IsNullOrEmpty(filesResponse.ErrMsg))
                {
                    AsyncClassForAutoUpdate.ArgMsg = filesResponse.ErrMsg;
                    return false;
                }

                // Leftover .new files from an earlier run are deleted so that Create below starts
                // from a fresh file.
                for (int i = 0; i < filesRequest.FileNames.Count; i++)
                {
                    string str = Path.Combine(curDir, filesRequest.FileNames[i]) + ".new";
                    if (System.IO.File.Exists(str))
                    {
                        System.IO.File.Delete(str);
                    }
                }

                // All downloads are written to .new files first. A write failure here reaches the
                // outer catch while every original file is still untouched.
                for (int i = 0; i < filesRequest.FileNames.Count; i++)
                {
                    string newFilename = Path.Combine(curDir, filesRequest.FileNames[i]) + ".new";

                    System.IO.FileInfo newFileinfo = new System.IO.FileInfo(newFilename);
                    using (System.IO.FileStream fileStream = newFileinfo.Create())
                    {
                        fileStream.Write(filesResponse.FileDatas[i], 0, filesResponse.FileDatas[i].Length);
                    }
                }

                // Stale .old files are deleted because File.Move below cannot rename onto an
                // existing name.
                for (int i = 0; i < filesRequest.FileNames.Count; i++)
                {
                    string str = Path.Combine(curDir, filesRequest.FileNames[i]) + ".old";
                    if (System.IO.File.Exists(str))
                    {
                        System.IO.File.Delete(str);
                    }
                }

                // Swap phase: every existing target is first renamed to .old, then each .new is
                // renamed into place. Both loops must finish for the update to count as applied.
                try
                {
                    for (int i = 0; i < filesRequest.FileNames.Count; i++)
                    {
                        string filename = Path.Combine(curDir, filesRequest.FileNames[i]);

                        // Files that did not exist before the update have no .old backup; their
                        // .new copy simply becomes the file.
                        if (System.IO.File.Exists(filename))
                        {
                            string move = filename + ".old";
                            System.IO.File.Move(filename, move);
                        }
                    }

                    for (int i = 0; i < filesRequest.FileNames.Count; i++)
                    {
                        string filename = Path.Combine(curDir, filesRequest.FileNames[i]);
                        string newFilename = filename + ".new";
                        // This rename fails if the target name still exists, which is why every
                        // existing file was moved aside in the previous loop.
                        System.IO.File.Move(newFilename, filename);
                    }
                }
                catch (Exception e)
                {
                    Trace.Write(e.ToString());
                    // Rollback restores only files with an .old backup: the current file, new or
                    // partial, is deleted and the backup moved back. Newly added files and
                    // remaining .new files are left as they are.
                    for (int i = 0; i < filesRequest.FileNames.Count; i++)
                    {
                        string filename = Path.Combine(curDir, filesRequest.FileNames[i]);
                        string oldFilename = filename + ".old";
                        if (System.IO.File.Exists(oldFilename))
                        {
                            if (System.IO.File.Exists(filename))
                            {
                                System.IO.File.Delete(filename);
                            }

                            System.IO.File.Move(oldFilename, filename);
                        }
                    }

                    AsyncClassForAutoUpdate.ArgMsg = e.ToString();
                    return false;
                }

                // After a successful swap the .old copies stay on disk; the next update run
                // deletes them before it swaps again.
                return true;
            }
            catch (Exception e)
            {
                Trace.Write(e.ToString());
                AsyncClassForAutoUpdate.ArgMsg = e.ToString();
                return false;
            }
        }

        #endregion 自动更新

        /// <summary>
        /// Fire-once call whose only output is arg_msg, which stays empty on success. The server
        /// decides what the contacts are updated from.
        /// </summary>
        public void UpdateContact(string token, ref string arg_msg)
        {
            arg_msg = string.Empty;
            try
            {
                UpdateContactRequest request = new UpdateContactRequest();
                request.token = token;

                UpdateContactResponse response = _client.DoExcute<UpdateContactResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                }
            }
            catch (Exception e)
            {
                arg_msg = e.ToString();
                Trace.Write(e.ToString());
            }
        }

        /// <summary>
        /// Returns the contacts as an array of dictionaries; the array is empty on failure and
        /// arg_msg holds the reason.
        /// </summary>
        public IArrOfPBDictionary GetContact(string token, ref string arg_msg)
        {
            arg_msg = string.Empty;
            ArrOfPBDictionary ret = new ArrOfPBDictionary();

            try
            {
                GetContactRequest request = new GetContactRequest();
                request.token = token;

                GetContactResponse response = _client.DoExcute<GetContactResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return ret;
                }

                ret = ArrFromList(response.List);
            }
            catch (Exception e)
            {
                Trace.Write(e.ToString());
                arg_msg = e.ToString();
            }

            return ret;
        }

        /// <summary>
        /// Converts the host's message dictionary and detail array to typed objects through JSON
        /// before sending them. It returns the server's Msgid, or 0 on either failure path.
        /// </summary>
        public int AddLjmail(string token, IPBDictionary msg, IArrOfPBDictionary mxs, ref string arg_msg)
        {
            arg_msg = string.Empty;

            try
            {
                AddLjmailRequest request = new AddLjmailRequest();
                request.token = token;
                // A dictionary whose keys or value types do not fit LjmailMsg fails during
                // conversion and is reported through the catch as exception text.
                request.Msg = ljparser.JsonParse<LjmailMsg>(msg);
                request.Mxs = ljparser.JsonParse<List<LjmailMsgMx>>(mxs);

                AddLjmailResponse response = _client.DoExcute<AddLjmailResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return 0;
                }

                return response.Msgid;
            }
            catch (Exception e)
            {
                Trace.Write(e.ToString());
                arg_msg = e.ToString();
                return 0;
            }
        }

        /// <summary>
        /// Takes a msgid like the one returned by AddLjmail; success is signalled only by an empty
        /// arg_msg.
        /// </summary>
        public void SendLjmail(string token, int msgid, ref string arg_msg)
        {
            arg_msg = string.Empty;

            try
            {
                SendLjmailRequest request = new SendLjmailRequest();
                request.token = token;
                request.Msgid = msgid;

                SendLjmailResponse response = _client.DoExcute<SendLjmailResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                }
            }
            catch (Exception e)
            {
                Trace.Write(e.ToString());
                arg_msg = e.ToString();
            }
        }

        /// <summary>
        /// Lists the mailboxes as an array of dictionaries, which is empty when the call fails.
        /// </summary>
        public IArrOfPBDictionary GetLjmailBox(string token, ref string arg_msg)
        {
            arg_msg = string.Empty;
            ArrOfPBDictionary ret = new ArrOfPBDictionary();

            try
            {
                GetLjmailBoxRequest request = new GetLjmailBoxRequest();
                request.token = token;

                GetLjmailBoxResponse response = _client.DoExcute<GetLjmailBoxResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return ret;
                }

                ret = ArrFromList(response.List);
            }
            catch (Exception e)
            {
                Trace.Write(e.ToString());
                arg_msg = e.ToString();
            }

            return ret;
        }

        /// <summary>
        /// Lists the mail in one box; the boxid is passed through unchecked.
        /// </summary>
        public IArrOfPBDictionary GetLjmailByBoxid(string token, int boxid, ref string arg_msg)
        {
            arg_msg = string.Empty;
            ArrOfPBDictionary ret = new ArrOfPBDictionary();

            try
            {
                GetLjmailByBoxidRequest request = new GetLjmailByBoxidRequest();
                request.token = token;
                request.Boxid = boxid;

                GetLjmailByBoxidResponse response = _client.DoExcute<GetLjmailByBoxidResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return ret;
                }

                ret = ArrFromList(response.List);
            }
            catch (Exception e)
            {
                Trace.Write(e.ToString());
                arg_msg = e.ToString();
            }

            return ret;
        }

        /// <summary>
        /// Returns its result by writing into the caller's own dictionary: on success parm gains a
        /// "Contact" entry. On failure parm is left without it.
        /// </summary>
        public void GetContactByLjmail(string token, IPBDictionary parm, ref string arg_msg)
        {
            arg_msg = string.Empty;

            try
            {
                GetContactByLjmailRequest request = new GetContactByLjmailRequest();
                request.token = token;
                request.Commid = parm.getint("Commid");
                request.Ljmail = parm.getstring("Ljmail");

                GetContactByLjmailResponse response = _client.DoExcute<GetContactByLjmailResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }

                // setobject stores the converted contact in the same dictionary the arguments were
                // read from, so the host reads the result from the object it passed in.
                parm.setobject("Contact", ljparser.JsonParse<PBDictionary>(response.Contact));
            }
            catch (Exception e)
            {
                Trace.Write(e.ToString());
                arg_msg = e.ToString();
            }
        }

        /// <summary>
        /// Fetches a stored grid layout by dwname; the converted layout dictionary is returned, or
        /// an empty one on error.
        /// </summary>
        public IPBDictionary GetDwLayout(IPBDictionary parm, ref string arg_msg)
        {
            arg_msg = string.Empty;
            PBDictionary ret = new PBDictionary();

            try
            {
                GetDwLayoutRequest request = new GetDwLayoutRequest();
                request.token = parm.getstring("token");
                request.dwname = parm.getstring("dwname");

                GetDwLayoutResponse response = _client.DoExcute<GetDwLayoutResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return ret;
                }

                ret = ljparser.JsonParse<PBDictionary>(response.layout);
            }
            catch (Exception e)
            {
                arg_msg = e.ToString();
                Trace.Write(e.ToString());
            }

            return ret;
        }

        /// <summary>
        /// Queues the save and returns at once. arg_msg reports only a failure to queue, never a
        /// failure of the save itself, which is only traced.
        /// </summary>
        public void SetDwLayoutAsync(IPBDictionary parm, ref string arg_msg)
        {
            arg_msg = string.Empty;

            try
            {
                // parm is read later on the worker thread, so the caller should not change or
                // reuse that dictionary until the save has run.
                ThreadPool.QueueUserWorkItem((state) =>
                {
                    SetDwLayout(parm);
                });
            }
            catch (Exception e)
            {
                arg_msg = e.ToString();
                Trace.Write(e.ToString());
            }
        }

        /// <summary>
        /// Builds the layout record from the dictionary's column settings and sends it. Because it
        /// runs on the thread pool, it catches everything and only traces errors, so nothing
        /// reaches the host.
        /// </summary>
        private void SetDwLayout(IPBDictionary parm)
        {
            try
            {
                SetDwLayoutRequest request = new SetDwLayoutRequest();
                request.token = parm.getstring("token");

                FxUserDwlayout layout = new FxUserDwlayout();
                layout.dwname = parm.getstring("dwname");
                layout.column_visible = parm.getstring("column_visible");
                layout.column_width = parm.getstring("column_width");
                layout.column_x = parm.getstring("column_x");
                // getint is used for the autosize flag and the detail height, while the column
                // lists are passed as strings unchanged.
                layout.column_autosize = parm.getint("column_autosize");
                layout.column_detail_height = parm.getint("column_detail_height");
                request.layout = layout;

                SetDwLayoutResponse response = _client.DoExcute<SetDwLayoutResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    Trace.Write(response.ErrMsg);
                }
            }
            catch (Exception e)
            {
                Trace.Write(e.ToString());
            }
        }
        
        /// <summary>
        /// Like GetMtrlQuoteHistory, it returns a dictionary with a "list" entry on success and an
        /// empty dictionary on failure.
        /// </summary>
        public IPBDictionary GetMtrltypeByComid(IPBDictionary parm, ref string arg_msg)
        {
            arg_msg = string.Empty;
            PBDictionary ret = new PBDictionary();

            try
            {
                GetMtrltypeByComidRequest request = new GetMtrltypeByComidRequest();
                request.token = parm.getstring("token");
                request.comid = parm.getint("comid");

                GetMtrltypeByComidResponse response = _client.DoExcute<GetMtrltypeByComidResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return ret;
                }

                ret.setobject("list", PBArrFromList(response.list));
            }
            catch (Exception e)
            {
                Trace.Write(e.ToString());
                arg_msg = e.ToString();
            }

            return ret;
        }

        #endregion 方法
    }
}

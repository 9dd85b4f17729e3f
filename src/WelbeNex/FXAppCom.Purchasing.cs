/*
 * Wraps the purchasing calls to a remote service for this form. Each public method builds a typed
 * request, either from plain arguments or from keys read out of an IPBDictionary, and sends it
 * through _client.DoExcute. It converts the response into PBDictionary or ArrOfPBDictionary with
 * ArrFromList and ljparser, and reports any failure through the ref arg_msg string rather than by
 * throwing. Two flows run on thread-pool threads and share static state. GetpzByComidAsync fills
 * AsyncClassForPz, and GetpzByComid waits on its isReady flag before reading it.
 * DownloadPicFilesAsync writes picture files into a cache folder and counts pending jobs in
 * AsyncClassForDownloadPicFiles.threadToWait, which DownloadPicFilesTimer turns into a status
 * code.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TelteVel.Jdt;
using TelteVel.PBCom;
using System.Threading;
using DirectService.Server.Com.ROS;
using DirectService.Server.Com.ROS.Model;
using System.IO;
using TelteVel.Net.SPI.Client;
using TelteVel.Text.Parser;

namespace WelbeNex
{
    public sealed partial class FXAppCom : Form
    {
        /// <summary>
        /// Fetches one page of materials using token, mtrltypeid, sonflag, pagesize, pagenum and
        /// likeStr from parm, and returns the page under "list" and the page count under
        /// "allpages". On a service error or an exception the result has neither key and arg_msg
        /// holds the message, so callers must test arg_msg rather than the dictionary.
        /// </summary>
        public IPBDictionary GetSptMtrlWithPageSize(IPBDictionary parm, ref string arg_msg)
        {
            // Cleared first so that an empty arg_msg after return means the call succeeded; every
            // method below follows the same convention.
            arg_msg = string.Empty;
            PBDictionary ret = new PBDictionary();

            try
            {
                GetSptMtrlRequest request = new GetSptMtrlRequest
                {
                    token = parm.getstring("token"),
                    mtrltypeid = parm.getint("mtrltypeid"),
                    sonflag = parm.getint("sonflag"),
                    pagesize = parm.getint("pagesize"),
                    pagenum = parm.getint("pagenum"),
                    likeStr = parm.getstring("likeStr")
                };

                // Service-side failures come back as text in ErrMsg rather than as exceptions;
                // exceptions from reading parm or from the call itself land in the catch below.
                GetSptMtrlResponse response = _client.DoExcute(request, null);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return ret;
                }

                // ArrFromList turns the typed response list into the dictionary-array form the
                // callers read.
                ret.setobject("list", ArrFromList(response.mtrls));
                ret.setint("allpages", response.AllPages);
            }
            catch (Exception ex)
            {
                // The full exception text, including the stack trace, goes both to the caller and
                // to the trace output.
                arg_msg = ex.ToString();
                System.Diagnostics.Trace.Write(ex.ToString());
            }
            return ret;
        }
        /// <summary>
        /// Starts loading the configuration lists for comid and selectTable on a thread-pool thread
        /// and returns at once; the results are read later with GetpzByComid, which waits for this
        /// load to finish.
        /// </summary>
        public void GetpzByComidAsync(string token, int comid, int selectTable, ref string arg_msg)
        {
            arg_msg = string.Empty;
            try
            {
                // Cleared before queuing so that a GetpzByComid issued right after this call waits
                // for the new load instead of reading data left from an earlier one.
                AsyncClassForPz.isReady = false;
                ThreadPool.QueueUserWorkItem(state =>
                {
                    // Holding syncroot for the whole load keeps two overlapping loads from
                    // interleaving their init call, request and field assignments.
                    lock (AsyncClassForPz.syncroot)
                    {
                        try
                        {
                            AsyncClassForPz.init();
                            GetpzByComidAsyncRequest request = new GetpzByComidAsyncRequest { token = token, comid = comid, selectTable = selectTable };

                            GetpzByComidAsyncResponse response = _client.DoExcute(request, null);
                            // On a service error only ArgMsg is set, and isReady is raised so the
                            // waiting reader stops and returns that message; the data fields are
                            // not assigned by this call.
                            if (!string.IsNullOrEmpty(response.ErrMsg))
                            {
                                AsyncClassForPz.ArgMsg = response.ErrMsg;
                                AsyncClassForPz.isReady = true;
                                return;
                            }
                            AsyncClassForPz.colors = response.colors;
                            AsyncClassForPz.colorWoods = response.colorWoods;
                            AsyncClassForPz.colorPcodes = response.colorPcodes;
                            AsyncClassForPz.pztypeMxs = response.pztypeMxs;
                            AsyncClassForPz.configCodes = response.configCodes;
                            AsyncClassForPz.configCodeMxs = response.configCodeMxs;
                            AsyncClassForPz.mtrlConfigs = response.mtrlConfigs;
                            // isReady is raised only after all seven fields have been assigned
                            // from this response.
                            AsyncClassForPz.isReady = true;
                        }
                        catch (Exception ex)
                        {
                            // The worker raises isReady on an exception as well; without it,
                            // GetpzByComid would poll forever.
                            System.Diagnostics.Trace.Write(ex.ToString());
                            AsyncClassForPz.ArgMsg = ex.ToString();
                            AsyncClassForPz.isReady = true;
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                // If queuing the work item fails, isReady is raised so a later GetpzByComid does
                // not wait forever, and the failure is reported synchronously through arg_msg.
                AsyncClassForPz.isReady = true;
                System.Diagnostics.Trace.Write(ex.ToString());
                arg_msg = ex.ToString();
            }
        }
        /// <summary>
        /// Blocks until the background load started by GetpzByComidAsync sets isReady, then returns
        /// the seven lists under keys named after the AsyncClassForPz fields. If the load stored an
        /// error, it returns an empty dictionary and copies that error into arg_msg; otherwise
        /// arg_msg is not assigned here.
        /// </summary>
        public IPBDictionary GetpzByComid(ref string arg_msg)
        {
            PBDictionary ret = new PBDictionary();
            // Checks once per second, so the call can return up to a second after the load ends,
            // and the calling thread does nothing else while it waits.
            while (!AsyncClassForPz.isReady)
            {
                System.Threading.Thread.Sleep(1000);
            }
            if (!string.IsNullOrEmpty(AsyncClassForPz.ArgMsg))
            {
                arg_msg = AsyncClassForPz.ArgMsg;
                return ret;
            }
            ret.setobject("colors", ArrFromList(AsyncClassForPz.colors));
            ret.setobject("colorWoods", ArrFromList(AsyncClassForPz.colorWoods));
            ret.setobject("colorPcodes", ArrFromList(AsyncClassForPz.colorPcodes));
            ret.setobject("pztypeMxs", ArrFromList(AsyncClassForPz.pztypeMxs));
            ret.setobject("configCodes", ArrFromList(AsyncClassForPz.configCodes));
            ret.setobject("configCodeMxs", ArrFromList(AsyncClassForPz.configCodeMxs));
            ret.setobject("mtrlConfigs", ArrFromList(AsyncClassForPz.mtrlConfigs));
            return ret;
        }
        /// <summary>
        /// Converts the sptprice header and the sptpriceMxs lines into FxSptPriceChange and
        /// FxSptPriceChangemx objects with ljparser.JsonParse and submits them as one price change.
        /// It returns nothing on success; a parse failure goes to the catch block like a failed
        /// call does.
        /// </summary>
        public void AddSptPriceChange(string token, IPBDictionary sptprice, IArrOfPBDictionary sptpriceMxs, ref string arg_msg)
        {
            arg_msg = string.Empty;
            try
            {
                AddSptPriceChangeRequest request = new AddSptPriceChangeRequest
                {
                    token = token,
                    sptprice = ljparser.JsonParse<FxSptPriceChange>(sptprice),
                    sptpriceMxs = ljparser.JsonParse<List<FxSptPriceChangemx>>(sptpriceMxs)
                };

                AddSptPriceChangeResponse response = _client.DoExcute(request, null);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.Write(ex.ToString());
                arg_msg = ex.ToString();
            }
            return;
        }
        /// <summary>
        /// Pages through buy tasks filtered by status, a date range passed as the strings dateA and
        /// dateZ, and likeStr. It returns the rows under "list", read from the response's
        /// saletasks, and the page count under "totalpages"; GetSptMtrlWithPageSize uses "allpages"
        /// for the same idea.
        /// </summary>
        public IPBDictionary GetBuytask(string token, int pageSize, int pageNum, int status, string dateA, string dateZ, string likeStr, ref string arg_msg)
        {
            arg_msg = string.Empty;
            PBDictionary ret = new PBDictionary();

            try
            {
                GetBuytaskRequest request = new GetBuytaskRequest
                {
                    token = token,
                    pageSize = pageSize,
                    pageNum = pageNum,
                    status = status,
                    dateA = dateA,
                    dateZ = dateZ,
                    likeStr = likeStr
                };

                GetBuytaskResponse response = _client.DoExcute(request, null);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return ret;
                }

                ret.setobject("list", ArrFromList(response.saletasks));
                ret.setint("totalpages", response.totalPages);
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                System.Diagnostics.Trace.Write(ex.ToString());
            }
            return ret;
        }
        /// <summary>
        /// Returns the detail lines of one buy task as an array directly rather than wrapped in a
        /// dictionary; on failure the array is empty and arg_msg is set.
        /// </summary>
        public IArrOfPBDictionary GetBuytaskmx(string token, int taskid, ref string arg_msg)
        {
            arg_msg = string.Empty;
            ArrOfPBDictionary ret = new ArrOfPBDictionary();

            try
            {
                GetBuytaskmxRequest request = new GetBuytaskmxRequest
                {
                    token = token,
                    taskid = taskid
                };

                GetBuytaskmxResponse response = _client.DoExcute(request, null);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return ret;
                }

                // ret is replaced by the converted list instead of being filled, so the empty
                // array created above is only what callers receive on failure.
                ret = ArrFromList(response.mxs);
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                System.Diagnostics.Trace.Write(ex.ToString());
            }
            return ret;
        }
        /// <summary>
        /// Creates a buy task from a header parsed as FxSaletask and lines parsed as a list of
        /// FxSaletaskmx; nothing is returned apart from the message.
        /// </summary>
        public void AddBuytask(string token, IPBDictionary task, IArrOfPBDictionary taskmxs, ref string arg_msg)
        {
            arg_msg = string.Empty;
            try
            {
                AddBuytaskRequest request = new AddBuytaskRequest
                {
                    token = token,
                    task = ljparser.JsonParse<FxSaletask>(task),
                    taskmxs = ljparser.JsonParse<List<FxSaletaskmx>>(taskmxs)
                };

                AddBuytaskResponse response = _client.DoExcute(request, null);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.Write(ex.ToString());
                arg_msg = ex.ToString();
            }
            return;
        }
        /// <summary>
        /// Sends the buy task identified by taskid; only token and taskid go into the request.
        /// </summary>
        public void SendBuytask(string token, int taskid, ref string arg_msg)
        {
            arg_msg = string.Empty;
            try
            {
                SendBuytaskRequest request = new SendBuytaskRequest
                {
                    token = token,
                    taskid = taskid
                };

                SendBuytaskResponse response = _client.DoExcute(request, null);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.Write(ex.ToString());
                arg_msg = ex.ToString();
            }
            return;
        }
        /// <summary>
        /// Looks up an outbound document by sn and returns its header under "outware" and its lines
        /// under "outwaremxs".
        /// </summary>
        public IPBDictionary GetOutWare(string token, string sn, ref string arg_msg)
        {
            arg_msg = string.Empty;
            PBDictionary ret = new PBDictionary();
            try
            {
                GetOutWareRequest request = new GetOutWareRequest
                {
                    token = token,
                    sn = sn
                };

                GetOutWareResponse response = _client.DoExcute(request, null);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return ret;
                }

                // The header is a single object, so it is converted with JsonParse into a
                // PBDictionary instead of going through ArrFromList.
                ret.setobject("outware", ljparser.JsonParse<PBDictionary>(response.outware));
                ret.setobject("outwaremxs", ArrFromList(response.outwaremxs));
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.Write(ex.ToString());
                arg_msg = ex.ToString();
            }
            return ret;
        }
        /// <summary>
        /// Accepts the outbound document sn, sending the caller's lines in parm parsed as
        /// FxSaletaskmx items together with it.
        /// </summary>
        public void AcceptOutware(string token, IArrOfPBDictionary parm, string sn, ref string arg_msg)
        {
            arg_msg = string.Empty;
            try
            {
                AcceptOutwareRequest request = new AcceptOutwareRequest
                {
                    token = token,
                    mxs = ljparser.JsonParse<List<FxSaletaskmx>>(parm),
                    sn = sn
                };

                AcceptOutwareResponse response = _client.DoExcute(request, null);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.Write(ex.ToString());
                arg_msg = ex.ToString();
            }
            return;
        }
        /// <summary>
        /// Rejects the outbound document sn with the caller's postscript text.
        /// </summary>
        public void RejectOutware(string token, string sn, string postscript, ref string arg_msg)
        {
            arg_msg = string.Empty;
            try
            {
                RejectOutwareRequest request = new RejectOutwareRequest
                {
                    token = token,
                    sn = sn,
                    postscript = postscript
                };

                RejectOutwareResponse response = _client.DoExcute(request, null);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.Write(ex.ToString());
                arg_msg = ex.ToString();
            }
            return;
        }
        /// <summary>
        /// Deletes the buy task identified by taskid.
        /// </summary>
        public void DelBuytask(string token, int taskid, ref string arg_msg)
        {
            arg_msg = string.Empty;
            try
            {
                DelBuytaskRequest request = new DelBuytaskRequest
                {
                    token = token,
                    taskid = taskid
                };

                DelBuytaskResponse response = _client.DoExcute(request, null);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.Write(ex.ToString());
                arg_msg = ex.ToString();
            }
            return;
        }
        /// <summary>
        /// Queues a background download of the pictures described by parm "list" and returns at
        /// once. Each picture is written into exePath\cache\mtrlpic, and callers poll
        /// DownloadPicFilesTimer for progress and errors.
        /// </summary>
        public void DownloadPicFilesAsync(IPBDictionary parm, ref string arg_msg)
        {
            arg_msg = string.Empty;

            // With ten or more jobs still pending, the request is refused with a fixed message and
            // nothing is queued.
            if (AsyncClassForDownloadPicFiles.threadToWait >= 10)
            {
                arg_msg = "请求过于频繁,请稍后再试";
                return;
            }

            // For example, an exePath of D:\app gives D:\app\cache\mtrlpic.
            string picPath = Path.Combine(parm.getstring("exePath"), "cache", "mtrlpic");
            try
            {
                //初始化相关目录
                if (!Directory.Exists(picPath))
                {
                    // CreateDirectory also creates the intermediate cache folder when it is
                    // missing.
                    Directory.CreateDirectory(picPath);
                }
            }
            catch (Exception ex)
            {
                // This return comes before the counter is incremented, so no matching decrement is
                // needed.
                arg_msg = "创建缓存路径异常:" + ex.ToString();
                System.Diagnostics.Trace.Write(ex.ToString());
                return;
            }

            try
            {
                // The counter is raised before queuing so that DownloadPicFilesTimer already
                // counts this job as pending. Each exit path of the worker, and the catch for a
                // failed queue, lowers it exactly once.
                Interlocked.Increment(ref AsyncClassForDownloadPicFiles.threadToWait);
                ThreadPool.QueueUserWorkItem(state =>
                {
                    try
                    {
                        // ErrMsg is shared by all jobs and cleared when each one starts, so it
                        // holds whatever the most recent job to write it left there.
                        AsyncClassForDownloadPicFiles.ErrMsg = string.Empty;
                        DownloadPicFilesRequest request = new DownloadPicFilesRequest
                        {
                            token = parm.getstring("token"),
                            List = ljparser.JsonParse<List<FxFileFj>>(parm.getarrofpbdictionary("list"))
                        };

                        DownloadPicFilesResponse response = _client.DoExcute(request, null);
                        if (!string.IsNullOrEmpty(response.ErrMsg))
                        {
                            AsyncClassForDownloadPicFiles.ErrMsg = response.ErrMsg;
                            System.Diagnostics.Trace.Write(response.ErrMsg);
                            Interlocked.Decrement(ref AsyncClassForDownloadPicFiles.threadToWait);
                            return;
                        }

                        int comid = 0;
                        int mtrlid = 0;
                        string filePath = string.Empty;
                        foreach (FxFileFj pic in response.RetList)
                        {
                            // Value on a null comid or relid_erp throws, which ends the loop
                            // through the catch and leaves the remaining pictures unwritten.
                            comid = pic.comid.Value;
                            mtrlid = pic.relid_erp.Value;
                            // A picture with comid 3, relid_erp 17 and fileType "jpg" becomes
                            // c_3_m_17.jpg inside picPath; the extension is taken from the
                            // response as is.
                            filePath = Path.Combine(picPath, "c_" + comid.ToString() + "_m_" + mtrlid.ToString() + "." + pic.fileType);
                            // Because part of the name comes from the response, the resolved path
                            // must fall under picPath; any path that does not is traced and
                            // skipped, and the loop moves on.
                            if (!IsInsideFolder(picPath, filePath))
                            {
                                System.Diagnostics.Trace.Write("文件路径无效:" + filePath);
                                continue;
                            }
                            // FileMode.Create replaces an existing file of the same name, so
                            // downloading again refreshes the cached picture.
                            FileStream fs = new FileStream(filePath, FileMode.Create);
                            fs.Write(pic.fileData, 0, pic.fileData.Length);
                            fs.Flush();
                            fs.Close();
                        }
                        // The counter drops only after every picture in the response has been
                        // handled.
                        Interlocked.Decrement(ref AsyncClassForDownloadPicFiles.threadToWait);
                    }
                    catch (Exception ex)
                    {
                        AsyncClassForDownloadPicFiles.ErrMsg = ex.ToString();
                        System.Diagnostics.Trace.Write(ex.ToString());
                        Interlocked.Decrement(ref AsyncClassForDownloadPicFiles.threadToWait);
                    }
                });
            }
            catch (Exception ex)
            {
                AsyncClassForDownloadPicFiles.ErrMsg = ex.ToString();
                System.Diagnostics.Trace.Write(ex.ToString());
                Interlocked.Decrement(ref AsyncClassForDownloadPicFiles.threadToWait);
            }
            return;    
        }
        /// <summary>
        /// Reports whether path, once fully resolved, lies below folder. The root is given exactly
        /// one trailing separator, so a sibling such as C:\x\mtrlpic2\a.jpg does not match
        /// C:\x\mtrlpic by prefix, and the folder itself does not count as inside. Case is ignored,
        /// and C:\x\mtrlpic\..\a.jpg resolves to C:\x\a.jpg and returns false.
        /// </summary>
        internal static bool IsInsideFolder(string folder, string path)
        {
            string root = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// Turns the pending-job count into a status: -1 at ten or more (the same limit at which
        /// DownloadPicFilesAsync refuses new work), 0 while any job is pending, and 1 when none is.
        /// arg_msg always receives the shared ErrMsg, which may come from an earlier job even when
        /// 1 is returned.
        /// </summary>
        public int DownloadPicFilesTimer(ref string arg_msg)
        {
            arg_msg = AsyncClassForDownloadPicFiles.ErrMsg;
            if (AsyncClassForDownloadPicFiles.threadToWait >= 10)
            {
                return -1;
            }

            if (AsyncClassForDownloadPicFiles.threadToWait > 0)
            {
                return 0;
            }
            return 1;
        }
        /// <summary>
        /// Adds the materials in parm "list", parsed as FxMtrldef items, to the shopping cart and
        /// returns the service's Cnt under "cnt".
        /// </summary>
        public IPBDictionary AddShopcart(IPBDictionary parm, ref string arg_msg)
        {
            arg_msg = string.Empty;
            IPBDictionary ret = new PBDictionary();

            try
            {
                AddShopcartRequest request = new AddShopcartRequest
                {
                    token = parm.getstring("token"),
                    List = parm.getarrofpbdictionary("list") != null ? ljparser.JsonParse<List<FxMtrldef>>(parm.getarrofpbdictionary("list")) : null
                };

                AddShopcartResponse response = _client.DoExcute(request, null);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return ret;
                }

                ret.setint("cnt", response.Cnt);
                return ret;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.Write(ex.ToString());
                arg_msg = ex.ToString();
                return ret;
            }
        }
        /// <summary>
        /// Returns the shopping cart for the token under "list"; the request takes no other input.
        /// </summary>
        public IPBDictionary GetShopcart(IPBDictionary parm, ref string arg_msg)
        {
            arg_msg = string.Empty;
            IPBDictionary ret = new PBDictionary();

            try
            {
                GetShopcartRequest request = new GetShopcartRequest
                {
                    token = parm.getstring("token")
                };

                GetShopcartResponse response = _client.DoExcute(request, null);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return ret;
                }

                ret.setobject("list", ArrFromList(response.List));
                return ret;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.Write(ex.ToString());
                arg_msg = ex.ToString();
                return ret;
            }
        }
        /// <summary>
        /// Deletes the price-change bill whose id is read from the "billid" key; the dictionary
        /// keys are lower case while the request properties are not.
        /// </summary>
        public void DelSptPriceChange(IPBDictionary parm, ref string arg_msg)
        {
            arg_msg = string.Empty;

            try
            {
                DelSptPriceChangeRequest request = new DelSptPriceChangeRequest
                {
                    token = parm.getstring("token"),
                    Billid = parm.getint("billid")
                };

                DelSptPriceChangeResponse response = _client.DoExcute(request, null);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }

            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.Write(ex.ToString());
                arg_msg = ex.ToString();
            }
            return;
        }
        /// <summary>
        /// Sends billid and flag for an audit of a price-change bill; the flag value is passed
        /// through unchanged and its meaning is settled by the service.
        /// </summary>
        public void AuditSptPriceChange(IPBDictionary parm, ref string arg_msg)
        {
            arg_msg = string.Empty;

            try
            {
                AuditSptPriceChangeRequest request = new AuditSptPriceChangeRequest
                {
                    token = parm.getstring("token"),
                    Billid = parm.getint("billid"),
                    Flag = parm.getint("flag")
                };

                AuditSptPriceChangeResponse response = _client.DoExcute(request, null);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }

            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.Write(ex.ToString());
                arg_msg = ex.ToString();
            }
            return;
        }
        /// <summary>
        /// Builds a price-change bill for Sptcomid from the cart lines in "list", parsed as
        /// FxSptPriceChangemx items, and returns the new bill's "billid" and "billcode".
        /// </summary>
        public IPBDictionary ShopcartToSptPrice(IPBDictionary parm, ref string arg_msg)
        {
            arg_msg = string.Empty;
            IPBDictionary ret = new PBDictionary();

            try
            {
                ShopcartToSptPriceRequest request = new ShopcartToSptPriceRequest
                {
                    token = parm.getstring("token"),
                    Sptcomid = parm.getint("sptcomid"),
                    List = ljparser.JsonParse<List<FxSptPriceChangemx>>(parm.getarrofpbdictionary("list"))
                };

                ShopcartToSptPriceResponse response = _client.DoExcute(request, null);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return ret;
                }

                ret.setint("billid", response.Billid);
                ret.setstring("billcode", response.Billcode);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.Write(ex.ToString());
                arg_msg = ex.ToString();
            }
            return ret;
        }
        /// <summary>
        /// Sends the price-change bill billid together with the caller's postscript.
        /// </summary>
        public void SendSptPrice(IPBDictionary parm, ref string arg_msg)
        {
            arg_msg = string.Empty;

            try
            {
                SendSptPriceRequest request = new SendSptPriceRequest
                {
                    token = parm.getstring("token"),
                    Billid = parm.getint("billid"),
                    Postscript = parm.getstring("postscript")
                };

                SendSptPriceResponse response = _client.DoExcute(request, null);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }

            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.Write(ex.ToString());
                arg_msg = ex.ToString();
            }
            return;
        }
        /// <summary>
        /// Fetches a quote by sn and returns its header under "quote", its lines under "quotemxs",
        /// and the service's IfMatch value as the int "ifmatch".
        /// </summary>
        public IPBDictionary GetReceQuote(IPBDictionary parm, ref string arg_msg)
        {
            arg_msg = string.Empty;
            IPBDictionary ret = new PBDictionary();

            try
            {
                GetReceQuoteRequest request = new GetReceQuoteRequest
                {
                    token = parm.getstring("token"),
                    sn = parm.getstring("sn")
                };

                GetReceQuoteResponse response = _client.DoExcute(request, null);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return ret;
                }

                ret.setobject("quote", ljparser.JsonParse<PBDictionary>(response.Quote));
                ret.setobject("quotemxs", ArrFromList(response.QuoteMxs));
                ret.setint("ifmatch", response.IfMatch);

            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.Write(ex.ToString());
                arg_msg = ex.ToString();
            }
            return ret;
        }
        /// <summary>
        /// Accepts the quote sn, passing fiebrelcode, mode and audit through unchanged, and returns
        /// the service's NewBillcode under "newbillcode".
        /// </summary>
        public IPBDictionary AcceptQuote(IPBDictionary parm, ref string arg_msg)
        {
            arg_msg = string.Empty;
            IPBDictionary ret = new PBDictionary();

            try
            {
                AcceptQuoteRequest request = new AcceptQuoteRequest
                {
                    token = parm.getstring("token"),
                    sn = parm.getstring("sn"),
                    Fiebrelcode = parm.getstring("fiebrelcode"),
                    Mode = parm.getint("mode"),
                    Audit = parm.getint("audit")
                };

                AcceptQuoteResponse response = _client.DoExcute(request, null);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return ret;
                }

                ret.setstring("newbillcode", response.NewBillcode);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.Write(ex.ToString());
                arg_msg = ex.ToString();
            }
            return ret;
        }
        /// <summary>
        /// Rejects the quote sn with the caller's postscript text.
        /// </summary>
        public void RejectQuote(IPBDictionary parm, ref string arg_msg)
        {
            arg_msg = string.Empty;

            try
            {
                RejectQuoteRequest request = new RejectQuoteRequest
                {
                    token = parm.getstring("token"),
                    sn = parm.getstring("sn"),
                    Postscript = parm.getstring("postscript")
                };

                RejectQuoteResponse response = _client.DoExcute(request, null);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }

            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.Write(ex.ToString());
                arg_msg = ex.ToString();
            }
            return;
        }
        /// <summary>
        /// Sends the lines in "reqlist", parsed as FxSptPriceChangemx items, and returns the
        /// service's RspList converted under "rsplist".
        /// </summary>
        public IPBDictionary GetAuditSptPriceByFxmtrlid(IPBDictionary parm, ref string arg_msg)
        {
            arg_msg = string.Empty;
            IPBDictionary ret = new PBDictionary();

            try
            {
                GetAuditSptPriceByFxmtrlidRequest request = new GetAuditSptPriceByFxmtrlidRequest
                {
                    token = parm.getstring("token"),
                    ReqList = ljparser.JsonParse<List<FxSptPriceChangemx>>(parm.getarrofpbdictionary("reqlist"))
                };

                GetAuditSptPriceByFxmtrlidResponse response = _client.DoExcute(request, null);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return ret;
                }

                ret.setobject("rsplist", ArrFromList(response.RspList));
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.Write(ex.ToString());
                arg_msg = ex.ToString();
            }
            return ret;
        }
        /// <summary>
        /// Turns the cart lines in "list" into a buy task for Sptcomid, parsed as FxSaletaskmx
        /// items, and returns the new task's "taskid" and its "tid" string.
        /// </summary>
        public IPBDictionary ShopcartToBuytask(IPBDictionary parm, ref string arg_msg)
        {
            arg_msg = string.Empty;
            IPBDictionary ret = new PBDictionary();

            try
            {
                ShopcartToBuytaskRequest request = new ShopcartToBuytaskRequest
                {
                    token = parm.getstring("token"),
                    Sptcomid = parm.getint("sptcomid"),
                    List = ljparser.JsonParse<List<FxSaletaskmx>>(parm.getarrofpbdictionary("list"))
                };

                ShopcartToBuytaskResponse response = _client.DoExcute(request, null);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return ret;
                }

                ret.setint("taskid", response.Taskid);
                ret.setstring("tid", response.Tid);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.Write(ex.ToString());
                arg_msg = ex.ToString();
            }
            return ret;
        }
    }
}

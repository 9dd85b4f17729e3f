/*
 * Wraps calls to a remote service for material descriptions, system options, buy tasks, work-group
 * progress, file downloads, message subscriptions and customer edits. Each public method builds a
 * request object from its arguments, sends it through the shared `_client.DoExcute`, and reports
 * failure through the `ref string arg_msg` instead of throwing. Arguments come either as plain
 * values or as fields pulled by key from an `IPBDictionary`, with nested arrays converted through
 * `ljparser.JsonParse`. A non-empty `ErrMsg` on the response is copied to `arg_msg` and the method
 * returns early. Any exception is written to trace and its full text is stored in `arg_msg`. Query
 * methods hand back an empty container on failure, so callers must check `arg_msg` to tell an
 * empty result from an error.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using WelbeNex.ROS;
using TelteVel.Net.SPI;
using TelteVel.Net.SPI.Client;
using TelteVel.Text;
using TelteVel.Text.Parser;
using TelteVel.PBCom;
using System.Drawing.Printing;

namespace WelbeNex
{
    public sealed partial class FXAppCom : Form
    {
        /// <summary>
        /// Returns the material description for `fxmtrlid` as a dictionary. Unlike the `parm`-based
        /// methods, it never resets `arg_msg`, so a caller reusing the variable must clear it
        /// first. Otherwise a stale message can look like a failure after a successful call.
        /// </summary>
        public IPBDictionary GetMtrlDscrp(string token, int fxmtrlid, ref string arg_msg)
        {
            // Starting with an empty dictionary means the server-error path and the exception path
            // both return a usable, empty object rather than null.
            PBDictionary result = new PBDictionary();
            try
            {
                var request = new GetMtrlDscrpRequest
                {
                    token = token,
                    fxmtrlid = fxmtrlid
                };
                // This call uses the non-generic `DoExcute` overload with a null second argument.
                // The response is therefore read through whatever type that overload returns, not
                // a typed response class.
                var response = _client.DoExcute(request, null);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return result;
                }
                // The whole response object is parsed into the dictionary, not a single member of
                // it. Callers therefore see keys named after the response's serialized members.
                result = ljparser.JsonParse<PBDictionary>(response);
            }
            catch (Exception e)
            {
                arg_msg = e.ToString();
                System.Diagnostics.Trace.Write(e.ToString());
            }
            return result;
        }

        /// <summary>
        /// Saves a material's short description and rich-text detail, uploading the bytes of every
        /// local image the HTML references. It returns true only when the server reports no error.
        /// It returns false on a server error or on any exception, including a file read failure,
        /// and `arg_msg` is left untouched on success.
        /// </summary>
        public bool EditMtrlDscrp(string token, int fxmtrlid, string descrp, string detail, ref string arg_msg)
        {
            try
            {
                //获取文件
                List<DirectService.Server.Com.ROS.Model.FxFileFj> files = new List<DirectService.Server.Com.ROS.Model.FxFileFj>();
                //正则表达式取出富文本图片引用
                Regex regex = new Regex("<img.*?src\\s*=\\s*['\"](file:[\\\\/]*)?(.*?)['\"].*?>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                var matches = regex.Matches(detail);
                // Each match is handled on its own, so an image referenced twice is read and added
                // to `files` twice.
                foreach (Match m in matches)
                {
                    string head = m.Groups[1].ToString();
                    // The lowercase "http" test also skips "https" sources in any letter case. A
                    // path that does not exist, including a relative path resolved against the
                    // current directory, is skipped silently. Its tag still stays in `detail`, but
                    // no bytes are sent for it.
                    string imgPath = m.Groups[2].ToString();
                    //排除http开头的图片
                    if (imgPath.ToLower().StartsWith("http")) continue;
                    //不存在排除
                    if (!File.Exists(imgPath)) continue;
                    // `FileShare.ReadWrite` lets an image be opened even while another process
                    // holds it open for writing. The file's full length is buffered in memory
                    // before it is added to the list.
                    using (FileStream fs = new FileStream(imgPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        byte[] data = new byte[fs.Length];
                        fs.Read(data, 0, data.Length);
                        // `fileName` carries the original src text, prefix included, while
                        // `fileData` holds the raw bytes.
                        files.Add(new DirectService.Server.Com.ROS.Model.FxFileFj { fileName = head + imgPath, fileData = data });
                    }
                }
                // The request is built only after every image has been read. If any read throws,
                // nothing is sent and the method returns false. The HTML in `detail` is passed on
                // unchanged alongside the collected files.
                EditMtrlDscrpRequest request = new EditMtrlDscrpRequest
                {
                    token = token,
                    fxmtrlid = fxmtrlid,
                    descrp = descrp,
                    detail = detail,
                    files = files
                };
                EditMtrlDscrpResponse response = _client.DoExcute<EditMtrlDscrpResponse>(request);
                if (! String.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                // `arg_msg` gets the full exception text, stack included, so it can be long and is
                // not a user-friendly message.
                arg_msg = e.ToString();
                System.Diagnostics.Trace.Write(e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Sends two option arrays, general options and per-scope options, as lists of
        /// `FxSysOption`. This method clears `arg_msg` first, so an empty `arg_msg` after the call
        /// means success.
        /// </summary>
        public void EditSysOptions(string token, IPBArray options, IPBArray scidOptions, ref string arg_msg)
        {
            arg_msg = string.Empty;
            try
            {
                // Both arrays are converted before sending. If either conversion throws, no
                // request reaches the server and the exception text ends up in `arg_msg`.
                EditSysOptionsRequest request = new EditSysOptionsRequest
                {
                    token = token,
                    optionList = ljparser.JsonParse<List<WelbeNex.ROS.Model.FxSysOption>>(options),
                    scidOptionList = ljparser.JsonParse<List<WelbeNex.ROS.Model.FxSysOption>>(scidOptions)
                };
                EditSysOptionsResponse response = _client.DoExcute<EditSysOptionsResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.Write(e.ToString());
                arg_msg = e.ToString();
            }
        }

        /// <summary>
        /// Adds schedule definitions. The token is read from `parm` under "token" rather than
        /// passed separately, and the entries are read from the "list" array as `FxScdef` objects.
        /// </summary>
        public void AddScdef(IPBDictionary parm, ref string arg_msg)
        {
            arg_msg = string.Empty;
            try
            {
                // A missing "list" array is passed to `JsonParse` as is, with no empty-list
                // fallback like the one in `EditWrkgrpJd`.
                DirectService.Server.Com.ROS.AddScdefRequest request = new DirectService.Server.Com.ROS.AddScdefRequest
                {
                    token = parm.getstring("token"),
                    list=ljparser.JsonParse<List<DirectService.Server.Com.ROS.Model.FxScdef>>(parm.getpbarray("list"))
                };
                DirectService.Server.Com.ROS.AddScdefResponse response = _client.DoExcute<DirectService.Server.Com.ROS.AddScdefResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.Write(e.ToString());
                arg_msg = e.ToString();
            }
        }
        /// <summary>
        /// Accepts a buy task. It reads the string keys "token", "tid", "opemp" and "taskcode" from
        /// `parm` and sends them unchanged, without checking whether any are empty.
        /// </summary>
        public void AcceptFxBuytask(IPBDictionary parm, ref string arg_msg)
        {
            arg_msg = string.Empty;
            try
            {
                DirectService.Server.Com.ROS.AcceptFxBuytaskRequest request = new DirectService.Server.Com.ROS.AcceptFxBuytaskRequest
                {
                    token = parm.getstring("token"),
                    tid=parm.getstring("tid"),
                    opemp=parm.getstring("opemp"),
                    taskcode=parm.getstring("taskcode")
                };
                DirectService.Server.Com.ROS.AcceptFxBuytaskResponse response = _client.DoExcute<DirectService.Server.Com.ROS.AcceptFxBuytaskResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.Write(e.ToString());
                arg_msg = e.ToString();
            }
        }
        /// <summary>
        /// Edits a buy task in one request: the task header comes from the "task" dictionary, and
        /// the two detail collections come from the "taskmxs" and "itemmxs" arrays.
        /// </summary>
        public void EditBuytask(IPBDictionary parm, ref string arg_msg)
        {
            arg_msg = string.Empty;
            try
            {
                // All three parts are converted while the request initializer runs. A failure in
                // any one of them aborts the call before anything is sent, so partial edits are
                // never submitted from here.
                DirectService.Server.Com.ROS.EditBuytaskRequest request = new DirectService.Server.Com.ROS.EditBuytaskRequest
                {
                    token = parm.getstring("token"),
                    opemp = parm.getstring("opemp"),
                    task = ljparser.JsonParse<DirectService.Server.Com.ROS.Model.FxSaletask>(parm.getpbdictionary("task")),
                    taskmxs= ljparser.JsonParse<List<DirectService.Server.Com.ROS.Model.FxSaletaskmx>>(parm.getpbarray("taskmxs")),
                    itemmxs= ljparser.JsonParse<List<DirectService.Server.Com.ROS.Model.FxSaletaskItemMx>>(parm.getpbarray("itemmxs"))
                };
                DirectService.Server.Com.ROS.EditBuytaskResponse response = _client.DoExcute<DirectService.Server.Com.ROS.EditBuytaskResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.Write(e.ToString());
                arg_msg = e.ToString();
            }
        }
        /// <summary>
        /// Confirms a price edit on the buy task identified by "tid". It sends the same three
        /// fields, token, opemp and tid, as the other confirm and unconfirm methods below.
        /// </summary>
        public void ConfirmBuytaskPriceEdit(IPBDictionary parm, ref string arg_msg)
        {
            arg_msg = string.Empty;
            try
            {
                // Only the request class distinguishes this call from `UnConfirmBuytaskPriceEdit`,
                // whose payload is identical. Swapping the class swaps the server operation.
                DirectService.Server.Com.ROS.ConfirmBuytaskPriceEditRequest request = new DirectService.Server.Com.ROS.ConfirmBuytaskPriceEditRequest
                {
                    token = parm.getstring("token"),
                    opemp = parm.getstring("opemp"),
                    tid = parm.getstring("tid"),
                };
                DirectService.Server.Com.ROS.ConfirmBuytaskPriceEditResponse response = _client.DoExcute<DirectService.Server.Com.ROS.ConfirmBuytaskPriceEditResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.Write(e.ToString());
                arg_msg = e.ToString();
            }
        }
        /// <summary>
        /// Reverses a confirmed price edit for "tid", using the same fields and error handling as
        /// the confirm method above.
        /// </summary>
        public void UnConfirmBuytaskPriceEdit(IPBDictionary parm, ref string arg_msg)
        {
            arg_msg = string.Empty;
            try
            {
                DirectService.Server.Com.ROS.UnConfirmBuytaskPriceEditRequest request = new DirectService.Server.Com.ROS.UnConfirmBuytaskPriceEditRequest
                {
                    token = parm.getstring("token"),
                    opemp = parm.getstring("opemp"),
                    tid = parm.getstring("tid"),
                };
                DirectService.Server.Com.ROS.UnConfirmBuytaskPriceEditResponse response = _client.DoExcute<DirectService.Server.Com.ROS.UnConfirmBuytaskPriceEditResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.Write(e.ToString());
                arg_msg = e.ToString();
            }
        }

        /// <summary>
        /// Confirms the buy task itself, as opposed to a price edit on it. Success is signalled
        /// only by `arg_msg` staying empty.
        /// </summary>
        public void ConfirmBuytask(IPBDictionary parm, ref string arg_msg)
        {
            arg_msg = string.Empty;
            try
            {
                DirectService.Server.Com.ROS.ConfirmBuytaskRequest request = new DirectService.Server.Com.ROS.ConfirmBuytaskRequest
                {
                    token = parm.getstring("token"),
                    opemp = parm.getstring("opemp"),
                    tid = parm.getstring("tid"),
                };
                DirectService.Server.Com.ROS.ConfirmBuytaskResponse response = _client.DoExcute<DirectService.Server.Com.ROS.ConfirmBuytaskResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.Write(e.ToString());
                arg_msg = e.ToString();
            }
        }
        /// <summary>
        /// Undoes the task confirmation for "tid". Any rule on whether this is allowed is left to
        /// the server, which reports a refusal through `ErrMsg`.
        /// </summary>
        public void UnConfirmBuytask(IPBDictionary parm, ref string arg_msg)
        {
            arg_msg = string.Empty;
            try
            {
                DirectService.Server.Com.ROS.UnConfirmBuytaskRequest request = new DirectService.Server.Com.ROS.UnConfirmBuytaskRequest
                {
                    token = parm.getstring("token"),
                    opemp = parm.getstring("opemp"),
                    tid = parm.getstring("tid"),
                };
                DirectService.Server.Com.ROS.UnConfirmBuytaskResponse response = _client.DoExcute<DirectService.Server.Com.ROS.UnConfirmBuytaskResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.Write(e.ToString());
                arg_msg = e.ToString();
            }
        }
        /// <summary>
        /// Returns the attachment list for task "tid" under the key "list". On any failure the
        /// dictionary has no "list" entry at all, so callers should check `arg_msg` before reading
        /// it.
        /// </summary>
        public IPBDictionary GetTaskFjListByTid(IPBDictionary parm, ref string arg_msg)
        {
            arg_msg = string.Empty;
            PBDictionary result = new PBDictionary();
            try
            {
                DirectService.Server.Com.ROS.GetTaskFjListByTidRequest request = new DirectService.Server.Com.ROS.GetTaskFjListByTidRequest
                {
                    token = parm.getstring("token"),
                    tid=parm.getstring("tid")
                };
                DirectService.Server.Com.ROS.GetTaskFjListByTidResponse response = _client.DoExcute<DirectService.Server.Com.ROS.GetTaskFjListByTidResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return result;
                }

                // `response.list` is converted into a `PBArray` so that callers get the same array
                // type the other methods accept as input.
                result.setobject("list", ljparser.JsonParse<PBArray>(response.list));
            }
            catch (Exception e)
            {
                arg_msg = e.ToString();
                System.Diagnostics.Trace.Write(e.ToString());
            }
            return result;
        }
        /// <summary>
        /// 根据tid获取加工步，和明细
        /// </summary>
        /// <param name="parm"></param>
        /// <param name="arg_msg"></param>
        /// <returns></returns>
        public IPBDictionary GetWrkgrpJdByTid(IPBDictionary parm, ref string arg_msg)
        {
            // Returns the processing steps under "jds" and the task details under "mxs" for one
            // tid, resetting `arg_msg` first.
            arg_msg = string.Empty;
            PBDictionary result = new PBDictionary();
            try
            {
                DirectService.Server.Com.ROS.GetWrkgrpJdByTidRequest request = new DirectService.Server.Com.ROS.GetWrkgrpJdByTidRequest
                {
                    token = parm.getstring("token"),
                    tid = parm.getstring("tid")
                };
                DirectService.Server.Com.ROS.GetWrkgrpJdByTidResponse response = _client.DoExcute<DirectService.Server.Com.ROS.GetWrkgrpJdByTidResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return result;
                }
                // The entries are set one after another. If converting `jds` throws after `mxs`
                // has been stored, the returned dictionary holds only "mxs" while `arg_msg`
                // carries the exception.
                result.setobject("mxs", ljparser.JsonParse<PBArray>(response.mxs));
                result.setobject("jds", ljparser.JsonParse<PBArray>(response.jds));
            }
            catch (Exception e)
            {
                arg_msg = e.ToString();
                System.Diagnostics.Trace.Write(e.ToString());
            }
            return result;
        }
        /// <summary>
        /// Saves work-group progress rows for a task. "taskid" and "printid" are read as integers,
        /// while "token" and "opemp" are strings.
        /// </summary>
        public void EditWrkgrpJd(IPBDictionary parm, ref string arg_msg)
        {
            arg_msg = string.Empty;
            try
            {
                // When `getpbarray("list")` yields null, an empty list is sent instead of being
                // parsed. So a call without rows still reaches the server rather than failing on
                // conversion.
                DirectService.Server.Com.ROS.EditWrkgrpJdRequest request = new DirectService.Server.Com.ROS.EditWrkgrpJdRequest
                {
                    token = parm.getstring("token"),
                    taskid= parm.getint("taskid"),
                    printid = parm.getint("printid"),
                    opemp= parm.getstring("opemp"),
                    list= parm.getpbarray("list")!=null? ljparser.JsonParse<List<DirectService.Server.Com.ROS.Model.FxWrkgrpJd>>(parm.getpbarray("list")):new List<DirectService.Server.Com.ROS.Model.FxWrkgrpJd>(),
                    
                };
                DirectService.Server.Com.ROS.EditWrkgrpJdResponse response = _client.DoExcute<DirectService.Server.Com.ROS.EditWrkgrpJdResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }
            }
            catch (Exception e)
            {
                arg_msg = e.ToString();
                System.Diagnostics.Trace.Write(e.ToString());
            }
        }
        /// <summary>
        /// Updates output quantities on task detail rows. Each entry of the "list" array becomes an
        /// `FxSaletaskmx`, and the rows go out in a single request.
        /// </summary>
        public void UpdateTaskmxOutqty(IPBDictionary parm, ref string arg_msg)
        {
            arg_msg = string.Empty;
            try
            {
                DirectService.Server.Com.ROS.UpdateTaskmxOutqtyRequest request = new DirectService.Server.Com.ROS.UpdateTaskmxOutqtyRequest
                {
                    token = parm.getstring("token"),
                    opemp = parm.getstring("opemp"),
                    list = ljparser.JsonParse<List<DirectService.Server.Com.ROS.Model.FxSaletaskmx>>(parm.getpbarray("list"))
                };
                DirectService.Server.Com.ROS.UpdateTaskmxOutqtyResponse response = _client.DoExcute<DirectService.Server.Com.ROS.UpdateTaskmxOutqtyResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }
            }
            catch (Exception e)
            {
                arg_msg = e.ToString();
                System.Diagnostics.Trace.Write(e.ToString());
            }
        }
        /// <summary>
        /// Records a stopped quantity with a reason for one detail row, identified by "tid"
        /// together with the integer "printid".
        /// </summary>
        public void UpdateTaskmxStopqty(IPBDictionary parm, ref string arg_msg)
        {
            arg_msg = string.Empty;
            try
            {
                // "stopqty" is read as a double and explicitly cast to decimal. A NaN, an infinity
                // or an out-of-range value makes the cast throw `OverflowException`, which is
                // caught and reported through `arg_msg` without sending anything.
                DirectService.Server.Com.ROS.UpdateTaskmxStopqtyRequest request = new DirectService.Server.Com.ROS.UpdateTaskmxStopqtyRequest
                {
                    token = parm.getstring("token"),
                    tid=parm.getstring("tid"),
                    printid= parm.getint("printid"),
                    stopqty= (decimal)parm.getdouble("stopqty"),
                    reason=parm.getstring("reason"),
                    opemp=parm.getstring("opemp"),
                };
                DirectService.Server.Com.ROS.UpdateTaskmxStopqtyResponse response = _client.DoExcute<DirectService.Server.Com.ROS.UpdateTaskmxStopqtyResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }
            }
            catch (Exception e)
            {
                arg_msg = e.ToString();
                System.Diagnostics.Trace.Write(e.ToString());
            }
        }

        /// <summary>
        /// Fetches one task by tid and returns it as a nested dictionary under "task". That key is
        /// absent whenever `arg_msg` is set.
        /// </summary>
        public IPBDictionary GetTaskByTid(IPBDictionary parm, ref string arg_msg)
        {
            arg_msg = string.Empty;
            PBDictionary result = new PBDictionary();
            try
            {
                DirectService.Server.Com.ROS.GetTaskByTidRequest request = new DirectService.Server.Com.ROS.GetTaskByTidRequest
                {
                    token = parm.getstring("token"),
                    tid = parm.getstring("tid")
                };
                DirectService.Server.Com.ROS.GetTaskByTidResponse response = _client.DoExcute<DirectService.Server.Com.ROS.GetTaskByTidResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return result;
                }
                // Only the `task` member of the response is converted and stored; any other
                // response data is not copied into the result.
                result.setobject("task", ljparser.JsonParse<PBDictionary>(response.task));
            }
            catch (Exception e)
            {
                arg_msg = e.ToString();
                System.Diagnostics.Trace.Write(e.ToString());
            }
            return result;
        }

        /// <summary>
        /// Rejects a buy task, sending the operator from "opemp" and the free-text "reason" along
        /// with "tid".
        /// </summary>
        public void RejectBuytask(IPBDictionary parm, ref string arg_msg)
        {
            arg_msg = string.Empty;
            try
            {
                DirectService.Server.Com.ROS.RejectBuytaskRequest request = new DirectService.Server.Com.ROS.RejectBuytaskRequest
                {
                    token = parm.getstring("token"),
                    tid = parm.getstring("tid"),
                    opemp=parm.getstring("opemp"),
                    reason=parm.getstring("reason")
                };
                DirectService.Server.Com.ROS.RejectBuytaskResponse response = _client.DoExcute<DirectService.Server.Com.ROS.RejectBuytaskResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }
            }
            catch (Exception e)
            {
                arg_msg = e.ToString();
                System.Diagnostics.Trace.Write(e.ToString());
            }
        }

        /// <summary>
        /// Deletes the sales task "tid" on behalf of "opemp". Whether the delete happened is known
        /// only from `arg_msg` staying empty.
        /// </summary>
        public void DelErpSaletask(IPBDictionary parm, ref string arg_msg)
        {
            arg_msg = string.Empty;
            try
            {
                DirectService.Server.Com.ROS.DelErpSaletaskRequest request = new DirectService.Server.Com.ROS.DelErpSaletaskRequest
                {
                    token = parm.getstring("token"),
                    tid = parm.getstring("tid"),
                    opemp=parm.getstring("opemp")
                };
                DirectService.Server.Com.ROS.DelErpSaletaskResponse response = _client.DoExcute<DirectService.Server.Com.ROS.DelErpSaletaskResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }
            }
            catch (Exception e)
            {
                arg_msg = e.ToString();
                System.Diagnostics.Trace.Write(e.ToString());
            }
        }

        /// <summary>
        /// Downloads a file by its MD5 and saves it as `fileDir/filename + extension`. Filename and
        /// extension are checked before any directory or network work, so a missing one returns at
        /// once with a fixed message telling the user to contact the developers.
        /// </summary>
        public void GetFileDataByMd5(IPBDictionary parm, ref string arg_msg)
        {
            arg_msg = string.Empty;
            string filename = parm.getstring("filename");
            string extension = parm.getstring("extension");
            if (string.IsNullOrEmpty(filename))
            {
                arg_msg = "文件名参数不能为空,请联系开发人员";
                return;
            }

            if (string.IsNullOrEmpty(extension))
            {
                arg_msg = "后缀名参数不能为空,请联系开发人员";
                return;
            }

            // A leading dot is added only when the extension does not already start with one.
            // "pdf" has `IndexOf` -1 and becomes ".pdf". "tar.gz" has index 3 and becomes
            // ".tar.gz". ".png" has index 0 and is kept as is.
            if (extension.IndexOf(".") != 0)
            {
                extension = "." + extension;
            }

            try
            {
                // The target directory is created before the request is sent, so it remains even
                // if the server then reports an error. A null or empty "fileDir" makes
                // `CreateDirectory` throw, and that exception is caught into `arg_msg`.
                string fileDir = parm.getstring("fileDir");
                if (!System.IO.Directory.Exists(fileDir))
                {
                    System.IO.Directory.CreateDirectory(fileDir);
                }

                DirectService.Server.Com.ROS.GetFileDataByMd5Request request = new DirectService.Server.Com.ROS.GetFileDataByMd5Request
                {
                    token = parm.getstring("token"),
                    md5 = parm.getstring("md5")
                };
                DirectService.Server.Com.ROS.GetFileDataByMd5Response response = _client.DoExcute<DirectService.Server.Com.ROS.GetFileDataByMd5Response>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }

                byte[] data = response.filedata;
                // For example, fileDir "out", filename "a" and extension ".pdf" give "out\a.pdf".
                // `FileMode.Create` replaces any existing file at that path.
                string path = Path.Combine(fileDir, filename + extension);
                FileStream fs = new FileStream(path, FileMode.Create);
                // The bytes are written in one call and flushed before closing, so the file holds
                // exactly `response.filedata`.
                fs.Write(data, 0, data.Length);
                fs.Flush();
                fs.Close();
            }
            catch (Exception e)
            {
                arg_msg = e.ToString();
                System.Diagnostics.Trace.Write(e.ToString());
            }
        }

        /// <summary>
        /// Deletes message types. The ids come from the "msgtypeid" array, a singular key holding
        /// several ids, and are sent as the `msgtypeids` list. Returns true on success and leaves
        /// `arg_msg` as passed in.
        /// </summary>
        public bool DeleteMsgType(string token, IPBDictionary parm, ref string arg_msg)
        {
            try
            {
                DirectService.Server.Com.ROS.DeleteMsgTypeRequest request = new DirectService.Server.Com.ROS.DeleteMsgTypeRequest
                {
                    token = token,
                    msgtypeids = ljparser.JsonParse<List<int>>(parm.getpbarray("msgtypeid"))
                };
                DirectService.Server.Com.ROS.DeleteMsgTypeResponse response = _client.DoExcute<DirectService.Server.Com.ROS.DeleteMsgTypeResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                arg_msg = e.ToString();
                System.Diagnostics.Trace.Write(e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Deletes messages whose ids are given in the "msgid" array, using the same
        /// bool-plus-message convention as `DeleteMsgType`.
        /// </summary>
        public bool DeleteMsgInfo(string token, IPBDictionary parm, ref string arg_msg)
        {
            try
            {
                DirectService.Server.Com.ROS.DeleteMsgInfoRequest request = new DirectService.Server.Com.ROS.DeleteMsgInfoRequest
                {
                    token = token,
                    msgids = ljparser.JsonParse<List<int>>(parm.getpbarray("msgid"))
                };
                DirectService.Server.Com.ROS.DeleteMsgInfoResponse response = _client.DoExcute<DirectService.Server.Com.ROS.DeleteMsgInfoResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                arg_msg = e.ToString();
                System.Diagnostics.Trace.Write(e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Removes user subscriptions. Each entry of `typeList` is converted into a `MsgType`
        /// before the request is sent.
        /// </summary>
        public bool DeleteMsgUser(string token, IPBArray typeList, ref string arg_msg)
        {
            try
            {
                DirectService.Server.Com.ROS.DeleteMsgUserRequest request = new DirectService.Server.Com.ROS.DeleteMsgUserRequest
                {
                    token = token,
                    typeList = ljparser.JsonParse<List< DirectService.Server.Com.ROS.Model.MsgType>>(typeList)
                };
                DirectService.Server.Com.ROS.DeleteMsgUserResponse response = _client.DoExcute<DirectService.Server.Com.ROS.DeleteMsgUserResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                arg_msg = e.ToString();
                System.Diagnostics.Trace.Write(e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Creates user subscriptions from the `type` array, which is converted into a list of
        /// `MsgType` despite its singular name.
        /// </summary>
        public bool CreateMsgUser(string token, IPBArray type, ref string arg_msg)
        {
            try
            {
                DirectService.Server.Com.ROS.CreateMsgUserRequest request = new DirectService.Server.Com.ROS.CreateMsgUserRequest
                {
                    token = token,
                    type = ljparser.JsonParse<List<DirectService.Server.Com.ROS.Model.MsgType>>(type)
                };
                DirectService.Server.Com.ROS.CreateMsgUserResponse response = _client.DoExcute<DirectService.Server.Com.ROS.CreateMsgUserResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                arg_msg = e.ToString();
                System.Diagnostics.Trace.Write(e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Lists the customers subscribed to message type `typeid`. `ArrFromList` turns the
        /// returned list into the array form, and an empty array comes back on error.
        /// </summary>
        public IArrOfPBDictionary GetMsgCustsByTypeid(string token, int typeid, ref string arg_msg)
        {
            ArrOfPBDictionary result = new ArrOfPBDictionary();
            try
            {
                DirectService.Server.Com.ROS.GetMsgCustsByTypeidRequest request = new DirectService.Server.Com.ROS.GetMsgCustsByTypeidRequest
                {
                    token = token,
                    typeid = typeid
                };
                DirectService.Server.Com.ROS.GetMsgCustsByTypeidResponse response = _client.DoExcute<DirectService.Server.Com.ROS.GetMsgCustsByTypeidResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return result;
                }
                result = ArrFromList(response.custList);
            }
            catch (Exception e)
            {
                arg_msg = e.ToString();
                System.Diagnostics.Trace.Write(e.ToString());
            }
            return result;
        }

        /// <summary>
        /// The `custid` argument is sent as the request's `custcomid` field, so callers pass the
        /// customer company id here.
        /// </summary>
        public IArrOfPBDictionary GetMsgtypeByCustid(string token, int custid, ref string arg_msg)
        {
            ArrOfPBDictionary result = new ArrOfPBDictionary();
            try
            {
                DirectService.Server.Com.ROS.GetMsgtypeByCustidRequest request = new DirectService.Server.Com.ROS.GetMsgtypeByCustidRequest
                {
                    token = token,
                    custcomid = custid
                };
                DirectService.Server.Com.ROS.GetMsgtypeByCustidResponse response = _client.DoExcute<DirectService.Server.Com.ROS.GetMsgtypeByCustidResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return result;
                }
                // The result is replaced only after a successful response. Otherwise the empty
                // array created at the start is returned.
                result = ArrFromList(response.msgtypeList);
            }
            catch (Exception e)
            {
                arg_msg = e.ToString();
                System.Diagnostics.Trace.Write(e.ToString());
            }
            return result;
        }

        /// <summary>
        /// 批量更改客户信息
        /// </summary>
        /// <param name="parm"></param>
        /// <param name="arg_msg"></param>
        public void EditCustInfo(IPBDictionary parm, ref string arg_msg)
        {
            // Each entry of the "list" array becomes an `FxCompany`, and all are sent in one
            // request. A server error is reported once for the whole batch, not per customer.
            arg_msg = string.Empty;
            try
            {
                DirectService.Server.Com.ROS.EditCustInfoRequest request = new DirectService.Server.Com.ROS.EditCustInfoRequest
                {
                    token = parm.getstring("token"),
                    list = ljparser.JsonParse<List<DirectService.Server.Com.ROS.Model.FxCompany>>(parm.getpbarray("list"))
                };
                DirectService.Server.Com.ROS.EditCustInfoResponse response = _client.DoExcute<DirectService.Server.Com.ROS.EditCustInfoResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.Write(e.ToString());
                arg_msg = e.ToString();
            }
        }
    }
}

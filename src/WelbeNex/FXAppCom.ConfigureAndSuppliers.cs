/*
 * Sends user-interface requests for configuration, supplier materials, company–user links, sales
 * task files, activities and price-change bills to a remote service through the shared _client,
 * and turns the replies into PB dictionaries or arrays. Every method follows one path: read fields
 * from the incoming PBDictionary or arguments, fill a typed request, call _client.DoExcute, then
 * either copy the response's ErrMsg into arg_msg or map the response data into the result. Each
 * method catches its own exceptions, writes them to Trace and returns them as text in arg_msg.
 * Callers therefore detect failure by a non-empty arg_msg or a false return, not by an exception.
 * Several methods first read a whole local file into memory and send its bytes, base name and
 * extension with the request. EditFxActivity also collects local images referenced in rich-text
 * HTML.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Diagnostics;
using TelteVel.Net.SPI;
using TelteVel.Net.SPI.Client;
using TelteVel.Text.Parser;
using DirectService.Server.Com.Models;
using DirectService.Server.Com.ROS;
using DirectService.Server.Com.ROS.Model;
using WelbeNex.ROS;
using WelbeNex.ROS.Model;
using TelteVel.PBCom;
using System.IO;

namespace WelbeNex
{
    public sealed partial class FXAppCom : System.Windows.Forms.Form
    {
        /// <summary>
        /// Fetches the three configuration lists typeList, codeList and mxList for the caller's
        /// token. On a service error the returned dictionary is empty and arg_msg holds the
        /// message. On success each list is converted through ArrFromList and stored under a key of
        /// the same name.
        /// </summary>
        public IPBDictionary GetFxConfigre(IPBDictionary parm, ref string arg_msg)
        {
            // Cleared first so that an empty arg_msg after the call means success; every error
            // path below overwrites it.
            arg_msg = string.Empty;
            var result = new PBDictionary();
            try
            {
                var request = new GetFxConfigreRequest()
                {
                    token = parm.getstring("token")
                };
                // DoExcute sends the request and returns the typed response. A non-empty ErrMsg is
                // treated as the service's failure signal, whatever the other fields contain.
                var reponse = _client.DoExcute<GetFxConfigreResponse>(request);
                if (!string.IsNullOrEmpty(reponse.ErrMsg))
                {
                    // Returning here skips the mapping below, so none of the three keys is set
                    // when the service reports an error.
                    arg_msg = reponse.ErrMsg; return result;
                }
                else
                {
                    result.setobject("typeList", ArrFromList(reponse.typeList));
                    result.setobject("codeList", ArrFromList(reponse.codeList));
                    result.setobject("mxList", ArrFromList(reponse.mxList));
                }
            }
            catch (Exception e) { Trace.Write(e.ToString()); arg_msg = e.ToString(); }
            return result;
        }

        /// <summary>
        /// Has the same shape as GetFxConfigre, but the request also carries the caller's "query"
        /// string. The result keys are identical, so one piece of caller code can read either
        /// reply.
        /// </summary>
        public IPBDictionary GetFxConfigreByMtrl(IPBDictionary parm, ref string arg_msg)
        {
            arg_msg = string.Empty;
            var result = new PBDictionary();
            try
            {
                var request = new GetFxConfigreByMtrlRequest()
                {
                    token = parm.getstring("token"),
                    query = parm.getstring("query")
                };
                var reponse = _client.DoExcute<GetFxConfigreByMtrlResponse>(request);
                if (!string.IsNullOrEmpty(reponse.ErrMsg))
                {
                    arg_msg = reponse.ErrMsg; return result;
                }
                else
                {
                    result.setobject("typeList", ArrFromList(reponse.typeList));
                    result.setobject("codeList", ArrFromList(reponse.codeList));
                    result.setobject("mxList", ArrFromList(reponse.mxList));
                }
            }
            catch (Exception e) { Trace.Write(e.ToString()); arg_msg = e.ToString(); }
            return result;
        }

        /// <summary>
        /// Returns materials for a configuration. "flag" and "type" are read as integers and passed
        /// on unchanged, and the list is stored under the single key "list".
        /// </summary>
        public IPBDictionary GetMtrlByCfg(IPBDictionary parm, ref string arg_msg)
        {
            arg_msg = string.Empty;
            var result = new PBDictionary();
            try
            {
                var request = new GetMtrlByCfgRequest()
                {
                    token = parm.getstring("token"),
                    flag = parm.getint("flag"),
                    type = parm.getint("type")
                };
                var reponse = _client.DoExcute<GetMtrlByCfgResponse>(request);
                if (!string.IsNullOrEmpty(reponse.ErrMsg))
                {
                    arg_msg = reponse.ErrMsg; return result;
                }
                else
                {
                    result.setobject("list", ArrFromList(reponse.list));
                }
            }
            catch (Exception e) { Trace.Write(e.ToString()); arg_msg = e.ToString(); }
            return result;
        }

        /// <summary>
        /// Looks up the attachment for one configuration detail, identified by comid, pzid_erp,
        /// printid and fxmtrlid. Only its descriptors fileName, fileType and filemd5 are put in the
        /// result; no file bytes are returned.
        /// </summary>
        public IPBDictionary GetConfigureCodemxFj(IPBDictionary parm, ref string arg_msg)
        {
            arg_msg = string.Empty;
            var pbd = new PBDictionary();
            try
            {
                var request = new GetConfigureCodemxFjRequest()
                {
                    token = parm.getstring("token"),
                    comid = parm.getint("comid"),
                    pzid_erp = parm.getint("pzid_erp"),
                    printid = parm.getint("printid"),
                    fxmtrlid = parm.getint("fxmtrlid")
                };
                var reponse = _client.DoExcute<GetConfigureCodemxFjResponse>(request);
                if (!string.IsNullOrEmpty(reponse.ErrMsg))
                {
                    arg_msg = reponse.ErrMsg; return pbd;
                }
                else
                {
                    pbd.setstring("fileName", reponse.fileName);
                    pbd.setstring("fileType", reponse.fileType);
                    pbd.setstring("filemd5", reponse.filemd5);
                }
            }
            catch (Exception e) { Trace.Write(e.ToString()); arg_msg = e.ToString(); }
            return pbd;
        }

        /// <summary>
        /// Uploads an attachment for the same four identifiers that GetConfigureCodemxFj uses. The
        /// local file named by "path" is required: if the path is empty or the file does not exist,
        /// no request is sent and arg_msg gets a message containing the path.
        /// </summary>
        public IPBDictionary EditConfigureCodemxFj(IPBDictionary parm, ref string arg_msg)
        {
            arg_msg = string.Empty;
            var pbd = new PBDictionary();
            try
            {
                var request = new EditConfigureCodemxFjRequest()
                {
                    token = parm.getstring("token"),
                    comid = parm.getint("comid"),
                    pzid_erp = parm.getint("pzid_erp"),
                    printid = parm.getint("printid"),
                    fxmtrlid = parm.getint("fxmtrlid")
                };

                //文件处理
                var path = parm.getstring("path");
                // File.Exists returns false for a null path, a missing file and a path the process
                // cannot access, so all of these end in the else branch below.
                if (!string.IsNullOrEmpty(path) && File.Exists(path))
                {
                    // FileShare.ReadWrite lets the file be read even while another program still
                    // has it open for writing.
                    FileStream oFileStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    request.fileData = new byte[oFileStream.Length]; //读取文件
                    oFileStream.Read(request.fileData, 0, request.fileData.Length);
                    oFileStream.Flush();
                    oFileStream.Close();
                    FileInfo fo = new FileInfo(path);
                    // Splits the file name into base name and extension. For "plan.v2.pdf", Name
                    // is "plan.v2.pdf" and Extension is ".pdf", so fileName becomes "plan.v2" and
                    // fileType ".pdf", keeping the dot. A name with no extension keeps its full
                    // name and gets an empty fileType.
                    request.fileName = fo.Name.Substring(0, fo.Name.Length - fo.Extension.Length);
                    request.fileType = fo.Extension;
                }
                else { arg_msg = string.Format(@"文件路径[{0}]参数有误/无法访问该文件", path); return pbd; }

                var reponse = _client.DoExcute<EditConfigureCodemxFjResponse>(request);
                if (!string.IsNullOrEmpty(reponse.ErrMsg))
                {
                    arg_msg = reponse.ErrMsg;
                    return pbd;
                }
                else
                {
                    // The response supplies only filemd5, so the name and type in the result are
                    // taken from the request built above.
                    pbd.setstring("filemd5", reponse.filemd5);
                    pbd.setstring("fileName", request.fileName);
                    pbd.setstring("fileType", request.fileType);
                }
            }
            catch (Exception e) { Trace.Write(e.ToString()); arg_msg = e.ToString(); }
            return pbd;
        }

        //修正需求时间
        public void ModRequiredate(IPBDictionary parm, ref string arg_msg)
        {
            // Sends corrected required dates for a sales task and reports the outcome only through
            // arg_msg. The "task" dictionary and "taskmxs" array are converted by
            // ljparser.JsonParse into FxSaletask and a list of FxSaletaskmx before sending. A
            // conversion failure is caught below, so nothing is sent in that case.
            arg_msg = string.Empty;
            try
            {
                var request = new ModRequiredateRequest()
                {
                    token = parm.getstring("token"),
                    opemp = parm.getstring("opemp"),
                    task = ljparser.JsonParse<FxSaletask>(parm.getpbdictionary("task")),
                    taskmxs = ljparser.JsonParse<List<FxSaletaskmx>>(parm.getpbarray("taskmxs"))
                };

                var reponse = _client.DoExcute<ModRequiredateResponse>(request);
                if (!string.IsNullOrEmpty(reponse.ErrMsg))
                {
                    arg_msg = reponse.ErrMsg;
                    return;
                }
            }
            catch (Exception e) { Trace.Write(e.ToString()); arg_msg = e.ToString(); }
            return;
        }

        /// <summary>
        /// Sends a bill with one attached file for a target. Unlike the other upload methods, this
        /// one does not check the file first. An empty or missing "filepath" makes the FileStream
        /// constructor throw, the catch below puts the exception text in arg_msg, and the bill is
        /// never sent.
        /// </summary>
        public void SendRpBill(IPBDictionary parm, ref string arg_msg)
        {
            arg_msg = string.Empty;
            try
            {
                //文件处理
                var path = parm.getstring("filepath");
                var filemodel = new FxFileFj();
                FileStream oFileStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                filemodel.fileData = new byte[oFileStream.Length]; //读取文件
                oFileStream.Read(filemodel.fileData, 0, filemodel.fileData.Length);
                oFileStream.Flush();
                oFileStream.Close();
                FileInfo fo = new FileInfo(path);
                filemodel.fileName = fo.Name.Substring(0, fo.Name.Length - fo.Extension.Length);
                filemodel.fileType = fo.Extension;

                // opdate and the effectDateA/effectDateZ range are read with getdatetime. The file
                // model built above is carried inside the bill.
                var request = new SendRpBillRequest()
                {
                    token = parm.getstring("token"),
                    rpbill = new FxRpBill()
                    {
                        opdate = parm.getdatetime("opdate"),
                        opemp = parm.getstring("opemp"),
                        effectDateA = parm.getdatetime("effectDateA"),
                        effectDateZ = parm.getdatetime("effectDateZ"),
                        targetid = parm.getint("targetid"),
                        file = filemodel
                    }
                };

                // The request is only sent after the file has been read completely, so a file
                // error can never produce a bill without its attachment.
                var reponse = _client.DoExcute<SendRpBillResponse>(request);
                if (!string.IsNullOrEmpty(reponse.ErrMsg))
                {
                    arg_msg = reponse.ErrMsg;
                    return;
                }
            }
            catch (Exception e) { Trace.Write(e.ToString()); arg_msg = e.ToString(); }
            return;
        }

        /// <summary>
        /// Sends edited material records. The mtrls array is converted into a list of MtrlItem
        /// before the request is built, so a conversion failure stops the call before anything
        /// reaches the service.
        /// </summary>
        public void EditMtrlInfo(string token, IPBArray mtrls, ref string arg_msg)
        {
            arg_msg = string.Empty;
            try
            {
                var request = new EditMtrlInfoRequest()
                {
                    token = token,
                    mtrls = ljparser.JsonParse<List<MtrlItem>>(mtrls),
                };

                var reponse = _client.DoExcute<EditMtrlInfoResponse>(request);
                if (!string.IsNullOrEmpty(reponse.ErrMsg))
                {
                    arg_msg = reponse.ErrMsg;
                    return;
                }
            }
            catch (Exception e) { Trace.Write(e.ToString()); arg_msg = e.ToString(); }
        }

        /// <summary>
        /// Attaches a file to a sales task and/or removes an earlier one, and returns true only
        /// when the service reports no error. Both actions are optional. A missing or empty
        /// "filePath" leaves request.files unset, and "deletePrintid" is added only when it is
        /// greater than zero, so 0 or a missing value deletes nothing. arg_msg is written only on
        /// failure, so the return value is the signal to check.
        /// </summary>
        public bool UploadSaletaskFiles(IPBDictionary parm, ref string arg_msg)
        {
            try
            {
                var request = new DirectService.Server.Excutor.SCC.UploadSaletaskFilesRequest();

                //文件处理
                var path = parm.getstring("filePath");
                if (!string.IsNullOrEmpty(path) && File.Exists(path))
                {
                    FileStream oFileStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    var filemodel = new FxFileFj();
                    filemodel.fileData = new byte[oFileStream.Length]; //读取文件
                    oFileStream.Read(filemodel.fileData, 0, filemodel.fileData.Length);
                    oFileStream.Flush();
                    oFileStream.Close();
                    FileInfo fo = new FileInfo(path);
                    filemodel.fileName = fo.Name.Substring(0, fo.Name.Length - fo.Extension.Length);
                    filemodel.fileType = fo.Extension;
                    // The request field is a list, but this method sends at most one file per
                    // call.
                    request.files = new List<FxFileFj>() { filemodel };
                }
                var deleteprintid = parm.getint("deletePrintid");
                if (deleteprintid > 0)
                {
                    request.deletePrintids = new List<int>() { deleteprintid };
                }

                request.token = parm.getstring("token");
                request.taskid = parm.getint("taskid");
                request.tid = parm.getstring("tid");
                request.printid = parm.getint("printid");

                // The request and response types come from a namespace the using directives do not
                // import, which is why their names are written out in full here and above.
                var reponse = _client.DoExcute<DirectService.Server.Excutor.SCC.UploadSaletaskFilesResponse>(request);
                if (!string.IsNullOrEmpty(reponse.ErrMsg))
                {
                    arg_msg = reponse.ErrMsg;
                    return false;
                }
                else
                    return true;
            }
            catch (Exception e) { arg_msg = e.ToString(); Trace.Write(e.ToString()); return false; }
        }

        /// <summary>
        /// Links the given users with the given companies in one call, after converting both arrays
        /// to FxUser and FxCompany lists. Returns true on success. On failure it returns false, and
        /// arg_msg holds the service message or the exception text.
        /// </summary>
        public bool SetCompanyWithUsers(string token, IPBArray users, IPBArray coms, ref string arg_msg)
        {
            try
            {
                var request = new SetCompanyWithUsersRequest()
                {
                    token = token,
                    userList = ljparser.JsonParse<List<FxUser>>(users),
                    comList = ljparser.JsonParse<List<FxCompany>>(coms)
                };

                var reponse = _client.DoExcute<SetCompanyWithUsersResponse>(request);
                if (!string.IsNullOrEmpty(reponse.ErrMsg))
                {
                    arg_msg = reponse.ErrMsg;
                    return false;
                }
                else
                    return true;
            }
            catch (Exception e) { arg_msg = e.ToString(); Trace.Write(e.ToString()); return false; }
        }

        /// <summary>
        /// Takes the same inputs and keeps the same true/false and arg_msg contract as
        /// SetCompanyWithUsers, but sends a DelCompanyWithUsersRequest.
        /// </summary>
        public bool DelCompanyWithUsers(string token, IPBArray users, IPBArray coms, ref string arg_msg)
        {
            try
            {
                var request = new DelCompanyWithUsersRequest()
                {
                    token = token,
                    userList = ljparser.JsonParse<List<FxUser>>(users),
                    comList = ljparser.JsonParse<List<FxCompany>>(coms)
                };

                var reponse = _client.DoExcute<DelCompanyWithUsersResponse>(request);
                if (!string.IsNullOrEmpty(reponse.ErrMsg))
                {
                    arg_msg = reponse.ErrMsg;
                    return false;
                }
                else
                    return true;
            }
            catch (Exception e) { arg_msg = e.ToString(); Trace.Write(e.ToString()); return false; }
        }

        /// <summary>
        /// Returns the companies for one user id as a PB array. An empty array comes back when the
        /// service reports an error, when an exception occurs, and when the list is empty. Only
        /// arg_msg tells these cases apart.
        /// </summary>
        public IArrOfPBDictionary GetCompanyRange(string token, int userid, ref string arg_msg)
        {
            var result = new ArrOfPBDictionary();
            try
            {
                var request = new GetCompanyRangeRequest()
                {
                    token = token,
                    userid = userid
                };
                var reponse = _client.DoExcute<GetCompanyRangeResponse>(request);
                if (!string.IsNullOrEmpty(reponse.ErrMsg))
                {
                    arg_msg = reponse.ErrMsg; return result;
                }
                else
                {
                    // The initial empty array is replaced by the converted list only on success.
                    result = ArrFromList(reponse.companies);
                }
            }
            catch (Exception e) { arg_msg = e.ToString(); Trace.Write(e.ToString()); }
            return result;
        }

        /// <summary>
        /// Works like GetCompanyRange but is keyed by company id and returns that company's users.
        /// </summary>
        public IArrOfPBDictionary GetUsersByCompanyRange(string token, int comid, ref string arg_msg)
        {
            var result = new ArrOfPBDictionary();
            try
            {
                var request = new GetUsersByCompanyRangeRequest()
                {
                    token = token,
                    comid = comid
                };
                var reponse = _client.DoExcute<GetUsersByCompanyRangeResponse>(request);
                if (!string.IsNullOrEmpty(reponse.ErrMsg))
                {
                    arg_msg = reponse.ErrMsg; return result;
                }
                else
                {
                    result = ArrFromList(reponse.users);
                }
            }
            catch (Exception e) { arg_msg = e.ToString(); Trace.Write(e.ToString()); }
            return result;
        }

        //生成条码
        public void UpdateTaskmxBarcode(IPBDictionary parm, ref string arg_msg)
        {
            // Sends barcode rows for task details. "flag" is passed through as an integer and
            // "list" is converted into FxBarcode models; only arg_msg reports the outcome.
            arg_msg = "";
            try
            {
                UpdateTaskmxBarcodeRequest request = new UpdateTaskmxBarcodeRequest()
                {
                    token = parm.getstring("token"),
                    opemp = parm.getstring("opemp"),
                    flag = parm.getint("flag"),
                    list = ljparser.JsonParse<List<FxBarcode>>(parm.getpbarray("list")),
                };

                var reponse = _client.DoExcute<UpdateTaskmxBarcodeResponse>(request);
                if (!string.IsNullOrEmpty(reponse.ErrMsg))
                {
                    arg_msg = reponse.ErrMsg;
                    return;
                }
            }
            catch (Exception e) { arg_msg = e.ToString(); Trace.Write(e.ToString()); }
        }

        /// <summary>
        /// Saves an activity together with an optional attached file and any local images embedded
        /// in its rich-text detail. The "activity" dictionary becomes an FxActivity. If "filepath"
        /// names an existing file, its bytes, base name and extension are set on the model.
        /// </summary>
        public void EditFxActivity(IPBDictionary parm, ref string arg_msg)
        {
            arg_msg = "";
            try
            {
                var model = ljparser.JsonParse<FxActivity>(parm.getpbdictionary("activity"));
                //文件处理
                var path = parm.getstring("filepath");
                if (!string.IsNullOrEmpty(path) && File.Exists(path))
                {
                    FileStream oFileStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    model.filedata = new byte[oFileStream.Length]; //读取文件
                    oFileStream.Read(model.filedata, 0, model.filedata.Length);
                    oFileStream.Flush();
                    oFileStream.Close();
                    FileInfo fo = new FileInfo(path);
                    model.fileName = fo.Name.Substring(0, fo.Name.Length - fo.Extension.Length);
                    model.fileType = fo.Extension;
                }
                else
                {
                    // Set explicitly, so the request carries no file bytes even if the parsed
                    // activity already held some.
                    model.filedata = null;
                }

                //处理富文本图片
                List<FxFileFj> fjlist = new List<FxFileFj>();
                var regexImg = new Regex(@"<img.*?src\s*=\s*['""](file:[\\/]*)?(.*?)['""].*?>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                // Regex.Matches throws on a null detail. The catch below turns that into arg_msg,
                // and no request is sent.
                var picmatches = regexImg.Matches(model.detail);
                foreach (Match match in picmatches)
                {
                    var prefix = match.Groups[1].ToString();
                    var picPath = match.Groups[2].ToString();
                    // Web sources, including https ones since they also start with "http", are
                    // left in the HTML as they are. The check ignores case.
                    if (picPath.ToLower().StartsWith("http"))
                    {
                        continue;
                    }
                    else if (!File.Exists(picPath))
                    {
                        // A source that does not point to an existing local file is skipped
                        // silently, so the activity is still saved without that image.
                        continue;
                    }
                    else
                    {
                        using (FileStream oFileStream = new FileStream(picPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                        {
                            byte[] filedata = new byte[oFileStream.Length]; //读取文件
                            oFileStream.Read(filedata, 0, filedata.Length);
                            fjlist.Add(new FxFileFj(){ fileName = prefix+picPath, fileData = filedata});
                        }
                    }
                }

                // When no local images were found, files is sent as an empty list rather than
                // null.
                var request = new EditFxActivityRequest()
                {
                    token = parm.getstring("token"),
                    opemp = parm.getstring("opemp"),
                    activity = model,
                    files = fjlist
                };

                var reponse = _client.DoExcute<EditFxActivityResponse>(request);
                if (!string.IsNullOrEmpty(reponse.ErrMsg))
                {
                    arg_msg = reponse.ErrMsg;
                    return;
                }
            }
            catch (Exception e) { arg_msg = e.ToString(); Trace.Write(e.ToString()); }
        }

        /// <summary>
        /// Returns the packets from the GetBuyToDoList call as a PB array. An empty array with a
        /// non-empty arg_msg means failure.
        /// </summary>
        public IArrOfPBDictionary GetBuyToDoList(string token, ref string arg_msg)
        {
            arg_msg = string.Empty;
            var result = new ArrOfPBDictionary();
            try
            {
                GetBuyToDoListRequest request = new GetBuyToDoListRequest()
                {
                    token = token,
                };
                var reponse = _client.DoExcute<GetBuyToDoListResponse>(request);
                if (!string.IsNullOrEmpty(reponse.ErrMsg))
                {
                    arg_msg = reponse.ErrMsg;
                    return result;
                }
                else
                {
                    result = ArrFromList(reponse.packets);
                }
            }
            catch (Exception e) { Trace.Write(e.ToString()); arg_msg = e.ToString(); }
            return result;
        }

        /// <summary>
        /// Same as GetBuyToDoList but calls GetBuyDoneList; both methods read the response's
        /// packets field.
        /// </summary>
        public IArrOfPBDictionary GetBuyDoneList(string token, ref string arg_msg)
        {
            arg_msg = string.Empty;
            var result = new ArrOfPBDictionary();
            try
            {
                GetBuyDoneListRequest request = new GetBuyDoneListRequest()
                {
                    token = token,
                };
                var reponse = _client.DoExcute<GetBuyDoneListResponse>(request);
                if (!string.IsNullOrEmpty(reponse.ErrMsg))
                {
                    arg_msg = reponse.ErrMsg;
                    return result;
                }
                else
                {
                    result = ArrFromList(reponse.packets);
                }
            }
            catch (Exception e) { Trace.Write(e.ToString()); arg_msg = e.ToString(); }
            return result;
        }

        //转货价流水单列表
        public IPBDictionary GetSptPriceChange(string token, int pageSize, int pageNum, int billtype, string dateA, string dateZ, string likeStr, ref string arg_msg)
        {
            // Returns one page of price-change bills. Unlike the list methods here, it converts
            // the whole response object with ljparser.JsonParse into a PBDictionary, so the caller
            // gets every response field under its own name. dateA and dateZ are passed on as
            // strings in whatever format the caller gives.
            arg_msg = string.Empty;
            var result = new PBDictionary();
            try
            {
                GetSptPriceChangeRequest request = new GetSptPriceChangeRequest()
                {
                    token = token, pageSize = pageSize, pageNum = pageNum, billtype = billtype, dateA = dateA, dateZ = dateZ, likeStr = likeStr
                };
                var reponse = _client.DoExcute<GetSptPriceChangeResponse>(request);
                if (!string.IsNullOrEmpty(reponse.ErrMsg))
                {
                    arg_msg = reponse.ErrMsg;
                    return result;
                }
                else
                {
                    result = ljparser.JsonParse<PBDictionary>(reponse);
                }
            }
            catch (Exception e) { arg_msg = e.ToString(); Trace.Write(e.ToString()); }
            return result;
        }
        //详情
        public IArrOfPBDictionary GetSptPriceChangemx(string token, int billid, ref string arg_msg)
        {
            // Returns the detail lines (mxs) of the bill with the given billid as a PB array.
            arg_msg = string.Empty;
            var result = new ArrOfPBDictionary();
            try
            {
                var request = new GetSptPriceChangemxRequest()
                {
                    token = token,
                    billid = billid
                };
                var reponse = _client.DoExcute<GetSptPriceChangemxResponse>(request);
                if (!string.IsNullOrEmpty(reponse.ErrMsg))
                {
                    arg_msg = reponse.ErrMsg; return result;
                }
                else
                {
                    result = ArrFromList(reponse.mxs);
                }
            }
            catch (Exception e) { arg_msg = e.ToString(); Trace.Write(e.ToString()); }
            return result;
        }
        /// <summary>
        /// Returns the list from the GetMySptList call for the caller's token only; no other filter
        /// is sent.
        /// </summary>
        public IArrOfPBDictionary GetMySptList(string token, ref string arg_msg)
        {
            arg_msg = string.Empty;
            var result = new ArrOfPBDictionary();
            try
            {
                var request = new GetMySptListRequest()
                {
                    token = token,
                };
                var reponse = _client.DoExcute<GetMySptListResponse>(request);
                if (!string.IsNullOrEmpty(reponse.ErrMsg))
                {
                    arg_msg = reponse.ErrMsg; return result;
                }
                else
                {
                    result = ArrFromList(reponse.list);
                }
            }
            catch (Exception e) { arg_msg = e.ToString(); Trace.Write(e.ToString()); }
            return result;
        }
        /// <summary>
        /// Returns the material types for one supplier company id, sptcomid, converted from the
        /// response's mtrltypes list.
        /// </summary>
        public IArrOfPBDictionary GetSptMtrltypeBySptcomid(string token, int sptcomid, ref string arg_msg)
        {
            arg_msg = string.Empty;
            var result = new ArrOfPBDictionary();
            try
            {
                var request = new GetSptMtrltypeBySptcomidRequest()
                {
                    token = token,
                    sptcomid = sptcomid,
                };
                var reponse = _client.DoExcute<GetSptMtrltypeBySptcomidResponse>(request);
                if (!string.IsNullOrEmpty(reponse.ErrMsg))
                {
                    arg_msg = reponse.ErrMsg; return result;
                }
                else
                {
                    result = ArrFromList(reponse.mtrltypes);
                }
            }
            catch (Exception e) { arg_msg = e.ToString(); Trace.Write(e.ToString()); }
            return result;
        }
        //取物料下拉列表
        public IArrOfPBDictionary GetSptMtrl(string token, int mtrltypeid, int sonflag, ref string arg_msg)
        {
            // mtrltypeid and sonflag are passed on unchanged. The response's mtrls list comes back
            // as a PB array, empty on any failure.
            arg_msg = string.Empty;
            var result = new ArrOfPBDictionary();
            try
            {
                var request = new GetSptMtrlRequest()
                {
                    token = token,
                    mtrltypeid = mtrltypeid,
                    sonflag = sonflag
                };
                var reponse = _client.DoExcute<GetSptMtrlResponse>(request);
                if (!string.IsNullOrEmpty(reponse.ErrMsg))
                {
                    arg_msg = reponse.ErrMsg;
                    return result;
                }
                else
                {
                    result = ArrFromList(reponse.mtrls);
                }
            }
            catch (Exception e) {arg_msg = e.ToString(); Trace.Write(e.ToString()); }
            return result;
        }
    }
}

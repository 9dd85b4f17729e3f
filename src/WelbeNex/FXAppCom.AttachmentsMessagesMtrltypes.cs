/*
 * Bridges a host that passes IPBDictionary and IPBArray arguments to a remote service reached
 * through _client.DoExcute. Each public method parses its arguments with ljparser into a request
 * object, sends it, and reports failure through the ref arg_msg string, where an empty string
 * means success. Exceptions are caught and written into arg_msg too. Lookups return an
 * ArrOfPBDictionary that stays empty on failure; the other methods return bool or nothing.
 * Attachment upload takes two steps: UpdateFileFj reads rows from the attachment database at
 * _connStringFj and sends their metadata with MD5 hashes, then queues a second request through
 * FileMngForm.AddTask carrying only the file bytes whose FileIDs the reply lists.
 */
using TelteVel.PBCom;
using TelteVel.Text;
using TelteVel.Text.Parser;
using TelteVel.Tools.Encry;
using Spire.PdfViewer.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.IO;
using System.Resources;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using WelbeNex.BLL;
using WelbeNex.ROS;
using System.Data.SqlClient;
using TelteVel.Tools;
using TelteVel.Net.SPI.Client;
using TelteVel.Net.SPI.Com;
using TelteVel.Jdt;
using DirectService.Server.Com.ROS;
using DirectService.Server.Com.ROS.Model;

namespace WelbeNex
{
    public sealed partial class FXAppCom : Form
    {
        #region 附件

        /// <summary>
        /// 新增 覆盖 更新 附件 至协同系统
        /// </summary>
        /// <param name="parm">
        /// [需要传递]
        /// mtrlids     JsonArrOfInt       附件物料的ID
        /// mode        int                0更新 1新增 2覆盖
        /// classid     int                附件类型id
        /// token       string             token
        /// opemp       string             操作人
        /// </param>
        /// <param name="arg_msg"></param>
        public void UpdateFileFj(IPBDictionary parm, ref string arg_msg)
        {
            // Cleared first so that callers can treat an empty arg_msg as success, including on
            // the early-return validation paths below.
            arg_msg = string.Empty;
            if (string.IsNullOrEmpty(_connStringFj))
            {
                arg_msg = "dll未设置附件数据库连接";
                return;
            }
            // mtrlids arrives as a JSON array of ints, so [12, 15] gives one database query for
            // each of the two material ids.
            var ids = ljparser.JsonParse<List<int>>(parm.getpbarray("mtrlids"));
            if (ids == null || ids.Count <= 0)
            {
                arg_msg = "物料ID参数有误,请联系开发人员";
                return;
            }
            // getint is checked for a positive value only; whether the class id exists is left to
            // the database query, which returns no rows for an unknown id.
            var classid = parm.getint("classid");
            if (classid <= 0)
            {
                arg_msg = "附件类型ID参数有误,请联系开发人员";
                return;
            }

            // fjs gathers the metadata sent in the first request. fileDatas keeps each file's
            // bytes keyed by ERP FileID, so the second step can pick them out by the ids the
            // service returns.
            var fjs = new List<FxFileFj>();
            var fileDatas = new Dictionary<int, byte[]>();
            // A single MD5 helper instance is reused for every row; each hash travels in filemd5
            // so the service can compare content without receiving the bytes.
            var md5 = new MD5();
            try
            {
                using (var conn = new SqlConnection(_connStringFj))
                using (var cmd = conn.CreateCommand())
                {
                    conn.Open();
                    // Only rows with billtype 201 are selected, and the same constant is copied
                    // into every FxFileFj, so the service sees the same bill type the query
                    // filtered on.
                    cmd.CommandText = @"
                    SELECT FileID,DisplayName,FileName,FileType,Dscrp,FileData
                    FROM U_File
                    WHERE ClassID = @classid
                        AND billtype = 201
                        AND relid = @mtrlid";
                    foreach (var id in ids)
                    {
                        // One command is reused for every material id. Clearing the parameters
                        // before re-adding them keeps AddWithValue from throwing on a duplicate
                        // parameter name in the second iteration.
                        cmd.Parameters.Clear();
                        cmd.Parameters.AddWithValue("@classid", classid);
                        cmd.Parameters.AddWithValue("@mtrlid", id);
                        using (var reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                var fileid = Convert.ToInt32(reader["FileID"]);
                                // A NULL FileData comes back as DBNull, so this cast throws, and
                                // the outer catch turns that into arg_msg, abandoning the whole
                                // batch.
                                var fileData = (byte[])reader["FileData"];
                                var md5str = md5.GetMD5(fileData);
                                // Dictionary.Add throws if the same FileID is read twice, for
                                // example under two material ids. That exception also ends the
                                // batch through the outer catch.
                                fileDatas.Add(fileid, fileData);

                                var fj = new FxFileFj()
                                {
                                    fileid_erp = fileid,
                                    relid_erp = id,
                                    classid_erp = classid,
                                    billtype = 201,
                                    displayName = reader["DisplayName"].ToString(),
                                    fileName = reader["FileName"].ToString(),
                                    fileType = reader["FileType"].ToString(),
                                    dscrp = reader["Dscrp"].ToString(),
                                    filemd5 = md5str,
                                };
                                fjs.Add(fj);
                            }
                        }
                    }
                }
                // mode is passed through unchecked (0 update, 1 add, 2 overwrite per the summary).
                // The token is read once here and reused for the content upload.
                var Request = new UpdateFileFjRequest()
                {
                    token = parm.getstring("token"),
                    fileFjs = fjs,
                    opemp = parm.getstring("opemp"),
                    mode = parm.getint("mode"),
                };
                // This first call carries metadata and hashes only. The bytes stay in fileDatas
                // until the reply says which files need content.
                var response = _client.DoExcute<UpdateFileFjResponse>(Request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }
                // If the reply lists no FileIDs, nothing more is sent and success is shown at
                // once. A null fileids list throws here and ends up in arg_msg.
                if (response.fileids.Count > 0)
                {
                    //更新文件内容
                    var fds = new List<byte[]>();
                    foreach (var fid in response.fileids)
                    {
                        // Each returned id is looked up in this batch's fileDatas, so the service
                        // must answer with ERP FileID values read above. An unknown id throws
                        // KeyNotFoundException. The bytes are sent in the same order as
                        // response.fileids.
                        fds.Add(fileDatas[fid]);
                    }
                    // Only a failure to queue the task reaches arg_msg here. The outcome of the
                    // upload itself is shown by the task through a MessageBox, so returning with
                    // an empty arg_msg does not mean the bytes have arrived.
                    UpdateFileFjAsync(Request.token, fds, ref arg_msg);
                    if (!string.IsNullOrEmpty(arg_msg))
                    {
                        return;
                    }
                }
                else
                {
                    MessageBox.Show("上传成功!");
                }
            }

            catch (Exception ex)
            {
                // The full exception text, with its stack trace, is both traced and returned to
                // the caller as arg_msg.
                System.Diagnostics.Trace.Write(ex.ToString());
                arg_msg = ex.ToString();
            }
        }

        /// <summary>
        /// 更新文件
        /// </summary>
        /// <param name="token"></param>
        /// <param name="fileDatas"></param>
        private void UpdateFileFjAsync(string token, List<byte[]> fileDatas,ref string arg_msg)
        {
            // Because a ref parameter cannot be captured by the lambda below, arg_msg can only
            // reflect what happens outside the queued task.
            arg_msg = string.Empty;
            try
            {
                // The task body receives a jdt argument but does not pass it on. fileDatas is
                // captured by reference, so the list must not be changed after this call.
                FileMngForm.AddTask("上传附件至协同系统", (jdt) =>
                {
                    try
                    {
                        var request = new UploadFileMapRequest()
                        {
                            token = token,
                            fileDatas = fileDatas,
                        };
                        // The request holds only the token and the raw byte arrays, with no ids.
                        // The service has to pair them by order with the fileids list it returned
                        // in UpdateFileFj.
                        var response = _client.DoExcute<UploadFileMapResponse>(request);
                        if (!string.IsNullOrEmpty(response.ErrMsg))
                        {
                            // Errors inside the task are reported only through message boxes,
                            // because the caller's arg_msg is out of reach once the task body
                            // runs.
                            MessageBox.Show(string.Format("上传失败,{0}", response.ErrMsg));
                            return;
                        }
                        MessageBox.Show("上传成功");
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(string.Format("上传失败,{0}", ex.ToString()));
                    }

                }, ref arg_msg);
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                System.Diagnostics.Trace.Write(ex.ToString());
            }
        }
        #region 已停用的方法 请勿使用
        [Obsolete("停用,改用UpdateFileFj")]
        public void PushFilesAsync(IPBDictionary parm, ref string arg_msg)
        {
            // Only the connection string is checked before queueing; a missing files entry or a
            // database error shows up later as a failure message from the task.
            arg_msg = string.Empty;
            if (string.IsNullOrEmpty(_connStringFj))
            {
                arg_msg = "dll未设置附件数据库连接";
                return;
            }
            try
            {
                // parm is captured and read when the task body runs, not at queue time, so the
                // caller must not reuse or change that dictionary before the task finishes.
                FileMngForm.AddTask("上传附件至协同系统", (jdt) =>
                {
                    try
                    {
                        // A local err takes the place of arg_msg inside the lambda, since the ref
                        // parameter cannot be captured.
                        string err = string.Empty;
                        // jdt is passed through to PushFilesInternal, which hands it to DoExcute;
                        // the synchronous PushFiles path leaves it null.
                        PushFilesInternal(parm, ref err, jdt);
                        if (!string.IsNullOrEmpty(err))
                        {
                            MessageBox.Show(string.Format("上传失败,{0}", err));
                            return;
                        }
                        MessageBox.Show("上传成功");
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(string.Format("上传失败,{0}", ex.ToString()));
                    }

                }, ref arg_msg);
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                System.Diagnostics.Trace.Write(ex.ToString());
            }
        }

        [Obsolete("停用,改用UpdateFileFj")]
        private void PushFiles(IPBDictionary parm, ref string arg_msg)
        {
            // Runs the same work on the caller's thread with no jdt, so errors come straight back
            // in arg_msg instead of a message box.
            PushFilesInternal(parm, ref arg_msg);
        }

        [Obsolete("停用,改用UpdateFileFj")]
        private void PushFilesInternal(IPBDictionary parm, ref string arg_msg, IJdt jdt = null)
        {
            try
            {
                string token = parm.getstring("token");
                string opemp = parm.getstring("opemp");
                // files is a list of dictionaries parsed into FxFileFj; only fileid_erp is used
                // here to look up the bytes. A missing or null list throws on Files.Count and
                // lands in arg_msg.
                var Files = ljparser.JsonParse<List<FxFileFj>>(parm.getarrofpbdictionary("files"));

                using (var conn = new SqlConnection(_connStringFj))
                using (var cmd = conn.CreateCommand())
                {
                    conn.Open();
                    // Reads each file's bytes one query at a time by FileID and stores them on the
                    // same FxFileFj, so the single request below carries metadata and content
                    // together, unlike the two-step UpdateFileFj.
                    for (int i = 0; i < Files.Count; i++)
                    {
                        cmd.CommandText = "select FileData"
                        + "    from U_File"
                        + "    where FileID = @fileid";
                        cmd.Parameters.Clear();
                        cmd.Parameters.AddWithValue("@fileid", Files[i].fileid_erp);
                        // ExecuteScalar returns null when no row matches, leaving fileData null. A
                        // NULL column comes back as DBNull, and the cast then throws.
                        Files[i].fileData = (byte[])cmd.ExecuteScalar();
                    }
                }

                var Request = new PushFilesRequest() { token = token, Opemp = opemp, Files = Files, };
                // The whole list, bytes included, goes in one call, with jdt passed to DoExcute.
                var Response = _client.DoExcute<PushFilesResponse>(Request, jdt);
                if (!string.IsNullOrEmpty(Response.ErrMsg))
                {
                    arg_msg = Response.ErrMsg;
                    return;
                }
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                System.Diagnostics.Trace.Write(ex.ToString());
            }
        }
        #endregion
        #endregion
        #region 客户
        public void EditFxCompanyInterval(IPBDictionary parm, ref string arg_msg)
        {
            arg_msg = string.Empty;
            try
            {
                // interval is passed as read by getint, with no range check here; any limit is
                // left to the service.
                var request = new EditFxCompanyIntervalRequest()
                {
                    token = parm.getstring("token"),
                    interval = parm.getint("interval"),
                };
                var response = _client.DoExcute<EditFxCompanyIntervalResponse>(request);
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
        }
        #endregion
        #region 物料类型
        public void AddMtrlPrice(IPBDictionary parms, ref string arg_msg)
        {
            arg_msg = string.Empty;
            try
            {
                // Parses four separate JSON arrays into typed lists and sends them together in one
                // request, so a parse failure in any one of them stops the whole call before
                // anything is sent.
                var request = new AddMtrlPriceRequest()
                {
                    token = parms.getstring("token"),
                    priceOrder = ljparser.JsonParse<List<FxPriceOrder>>(parms.getpbarray("priceOrder")),
                    cusPricelistMx = ljparser.JsonParse<List<FxCusPricelistMx>>(parms.getpbarray("cusPricelistMx")),
                    salePriceList = ljparser.JsonParse<List<FxSalePriceList>>(parms.getpbarray("salePriceList")),
                    salePriceMx = ljparser.JsonParse<List<FxSalePriceMx>>(parms.getpbarray("salePriceMx")),
                };
                var response = _client.DoExcute<AddMtrlPriceResponse>(request);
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
        }
        #endregion
        #region 系统管理

        public void CopyUserPower(IPBDictionary parm, ref string arg_msg)
        {
            arg_msg = string.Empty;
            try
            {
                // fromuserid is a single int and touserids a JSON array of ints; nothing here
                // checks that the source id is absent from the targets.
                var request = new CopyUserPowerRequest()
                {
                    token = parm.getstring("token"),
                    fromUserid = parm.getint("fromuserid"),
                    toUserids = ljparser.JsonParse<List<int>>(parm.getpbarray("touserids")),
                };
                var response = _client.DoExcute<CopyUserPowerResponse>(request);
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
        }
        #endregion
        #region 报销申请单
        public IArrOfPBDictionary GetMtrlsByTypeid(string token, int typeid, ref string arg_msg)
        {
            // Starts as an empty array so that both the error return and the exception path give
            // the caller an empty result; arg_msg is what tells failure from an empty list.
            ArrOfPBDictionary retarr = new ArrOfPBDictionary();
            // arg_msg is not cleared on entry in this and the following lookup and save methods,
            // so on success it keeps whatever value the caller passed in.
            try
            {
                var request = new GetMtrlsByTypeidRequest()
                {
                    token = token,
                    typeid = typeid,
                };
                var response = _client.DoExcute<GetMtrlsByTypeidResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return retarr;
                }
                // ArrFromList turns the service's mtrlList into the array returned to the caller,
                // replacing the empty one.
                retarr = ArrFromList(response.mtrlList);
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                System.Diagnostics.Trace.Write(ex.ToString());
            }
            return retarr;
        }
        #endregion
        #region 消息管理
        public IArrOfPBDictionary GetMsgTypes(string token, ref string arg_msg)
        {
            ArrOfPBDictionary retarr = new ArrOfPBDictionary();
            try
            {
                var request = new GetMsgTypesRequest()
                {
                    token = token,
                };
                var response = _client.DoExcute<GetMsgTypesResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return retarr;
                }
                // The message types from the response are converted through ArrFromList in the
                // same way as the other lookups.
                retarr = ArrFromList(response.types);
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                System.Diagnostics.Trace.Write(ex.ToString());
            }
            return retarr;
        }

        public bool CreateMsgType(string token , IPBDictionary parm, ref string arg_msg)
        {
            try
            {
                var request = new CreateMsgTypeRequest()
                {
                    token = token,
                    type = ljparser.JsonParse<MsgType>(parm.getpbdictionary("msgtype")),
                };
                var logoPath = parm.getstring("logoPath");
                // A logo is attached only when logoPath names an existing file; otherwise filedata
                // is set to null and any filename or filetype that came with msgtype is left
                // unchanged.
                if (!string.IsNullOrEmpty(logoPath) && File.Exists(logoPath))
                {
                    FileStream fs = new FileStream(logoPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    // The buffer is sized from the stream length and filled with one Read call, so
                    // the whole file is held in memory and sent inline.
                    request.type.filedata = new byte[fs.Length];
                    fs.Read(request.type.filedata, 0, request.type.filedata.Length);
                    fs.Flush();
                    fs.Close();

                    FileInfo fi = new FileInfo(logoPath);
                    // For a path ending in logo.png, fi.Name is logo.png and fi.Extension is .png,
                    // so filename becomes logo and filetype keeps the dot as .png.
                    request.type.filename = fi.Name.Substring(0, fi.Name.Length - fi.Extension.Length);
                    request.type.filetype = fi.Extension;
                }
                else
                {
                    request.type.filedata = null;
                }
                var response = _client.DoExcute<CreateMsgTypeResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return false;
                }
                // true only when the service reply has no ErrMsg; any exception, including one
                // from reading the logo, gives false with arg_msg set.
                return true;
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                System.Diagnostics.Trace.Write(ex.ToString());
                return false;
            }
        }

        public IArrOfPBDictionary GetMsgInfo(string token, int msgtypeid, ref string arg_msg)
        {
            ArrOfPBDictionary retarr = new ArrOfPBDictionary();
            try
            {
                var request = new GetMsgInfoRequest()
                {
                    token = token,
                    msgtypeid = msgtypeid
                };
                var response = _client.DoExcute<GetMsgInfoResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return retarr;
                }
                // Converts response.info through ArrFromList; an ErrMsg instead leaves the array
                // empty and sets arg_msg.
                retarr = ArrFromList(response.info);
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                System.Diagnostics.Trace.Write(ex.ToString());
            }
            return retarr;
        }

        public bool CreateMsgInfo(string token, IPBDictionary message ,ref string arg_msg)
        {
            try
            {
                var request = new CreateMsgInfoRequest()
                {
                    token = token,
                    message = ljparser.JsonParse<DirectService.Server.Com.ROS.Model.Message>(message)
                };
                var pathName = message.getstring("pathname");
                // Same attachment handling as the logo in CreateMsgType: a name without extension
                // plus the extension with its dot, both taken from FileInfo.
                if (!string.IsNullOrEmpty(pathName) && File.Exists(pathName))
                {
                    FileStream fs = new FileStream(pathName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    request.message.fileData = new byte[fs.Length];
                    fs.Read(request.message.fileData, 0, request.message.fileData.Length);
                    fs.Flush();
                    fs.Close();
                    FileInfo fi = new FileInfo(pathName);
                    request.message.fileName = fi.Name.Substring(0, fi.Name.Length - fi.Extension.Length);
                    request.message.fileType = fi.Extension;
                }

                //获取htmlEditor文本中的图片.单独上传
                var content = message.getstring("content");
                List<FxFileFj> imgFiles = new List<FxFileFj>();
                Regex regImg = new Regex(@"<img.*?src\s*=\s*['""](file:[\\/]*)?(.*?)['""].*?>",
                    RegexOptions.IgnoreCase | RegexOptions.Singleline);
                MatchCollection matches = regImg.Matches(content);
                foreach (Match match in matches)
                {
                    string typeName = match.Groups[1].ToString();
                    string imgUrl = match.Groups[2].ToString();
                    // Lower-casing before the prefix check means http, https and HTTP sources are
                    // all left out; only local paths are uploaded.
                    if(imgUrl.ToLower().StartsWith("http"))
                    {
                        //如果是网络图标，不做处理
                    }
                    else if (File.Exists(imgUrl))
                    {
                        using (var fs = new FileStream(imgUrl, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                        {
                            var fileData = new byte[fs.Length];
                            fs.Read(fileData, 0, fileData.Length);
                            imgFiles.Add(new FxFileFj() { fileName = typeName+imgUrl, fileData = fileData });
                        }
                    }
                }
                // Always set, even when it is empty, so the service receives a list and never null
                // when no local images were found.
                request.files = imgFiles;
                var response = _client.DoExcute<CreateMsgInfoResponse>(request);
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
                System.Diagnostics.Trace.Write(ex.ToString());
                return false;
            }
        }
        #endregion
        #region 报销物料分类
        public IArrOfPBDictionary GetCustsByTypeid(string token, int typeid, ref string arg_msg)
        {
            ArrOfPBDictionary retarr = new ArrOfPBDictionary();
            try
            {
                var request = new GetCustsByTypeidRequest()
                {
                    token = token,
                    typeid = typeid,
                };
                // Returns the customers for a type id as an array through ArrFromList, or an empty
                // array with arg_msg set.
                var response = _client.DoExcute<GetCustsByTypeidResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return retarr;
                }
                retarr = ArrFromList(response.custList);
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                System.Diagnostics.Trace.Write(ex.ToString());
            }
            return retarr;
        }

        public IArrOfPBDictionary GetMtrltypeByMtrlid(string token, int fxmtrlid, ref string arg_msg)
        {
            ArrOfPBDictionary retarr = new ArrOfPBDictionary();
            try
            {
                // The service-side id is named fxmtrlid, which points to the service's own
                // material id rather than an ERP one; it is passed through unchanged.
                var request = new GetMtrltypeByMtrlidRequest()
                {
                    token = token,
                    fxmtrlid = fxmtrlid,
                };
                var response = _client.DoExcute<GetMtrltypeByMtrlidResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return retarr;
                }
                retarr = ArrFromList(response.mtrltypeList);
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                System.Diagnostics.Trace.Write(ex.ToString());
            }
            return retarr;
        }

        public IArrOfPBDictionary GetMtrltypeByCustid(string token, int custid, ref string arg_msg)
        {
            ArrOfPBDictionary retarr = new ArrOfPBDictionary();
            try
            {
                var request = new GetMtrltypeByCustidRequest()
                {
                    token = token,
                    custcomid = custid,
                };
                var response = _client.DoExcute<GetMtrltypeByCustidResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return retarr;
                }
                retarr = ArrFromList(response.mtrltypeList);
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
                System.Diagnostics.Trace.Write(ex.ToString());
            }
            return retarr;
        }

        public bool SetMtrltypesWithMtrls(string token, IPBArray mtrls, IPBArray types, ref string arg_msg)
        {
            try
            {
                // Materials and types are parsed from two independent arrays and sent as two
                // lists; how they are paired into links is decided by the service, not here.
                var request = new SetMtrltypesWithMtrlsRequest()
                {
                    token = token,
                    mtrlList = ljparser.JsonParse<List<DirectService.Server.Com.Models.MtrlItem>>(mtrls),
                    typeList = ljparser.JsonParse<List<FxMtrltype>>(types),
                };
                var response = _client.DoExcute<SetMtrltypesWithMtrlsResponse>(request);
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
                System.Diagnostics.Trace.Write(ex.ToString());
                return false;
            }
        }

        public bool DelMtrltypesWithMtrls(string token, IPBArray mtrls, IPBArray types, ref string arg_msg)
        {
            try
            {
                // Mirrors SetMtrltypesWithMtrls with the same two-list shape, but sends a delete
                // request for the links.
                var request = new DelMtrltypesWithMtrlsRequest()
                {
                    token = token,
                    mtrlList = ljparser.JsonParse<List<DirectService.Server.Com.Models.MtrlItem>>(mtrls),
                    typeList = ljparser.JsonParse<List<FxMtrltype>>(types),
                };
                var response = _client.DoExcute<DelMtrltypesWithMtrlsResponse>(request);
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
                System.Diagnostics.Trace.Write(ex.ToString());
                return false;
            }
        }

        public bool SetMtrltypesWithCusts(string token, IPBArray custs, IPBArray types, ref string arg_msg)
        {
            try
            {
                // Customers are parsed as FxCompany items; like the material variant, this sends
                // two separate lists and leaves the pairing to the service.
                var request = new SetMtrltypesWithCustsRequest()
                {
                    token = token,
                    custList = ljparser.JsonParse<List<FxCompany>>(custs),
                    typeList = ljparser.JsonParse<List<FxMtrltype>>(types),
                };
                var response = _client.DoExcute<SetMtrltypesWithCustsResponse>(request);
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
                System.Diagnostics.Trace.Write(ex.ToString());
                return false;
            }
        }

        public bool DelMtrltypesWithCusts(string token, IPBArray custs, IPBArray types, ref string arg_msg)
        {
            try
            {
                // Delete counterpart of SetMtrltypesWithCusts with the same argument shape.
                var request = new DelMtrltypesWithCustsRequest()
                {
                    token = token,
                    custList = ljparser.JsonParse<List<FxCompany>>(custs),
                    typeList = ljparser.JsonParse<List<FxMtrltype>>(types),
                };
                var response = _client.DoExcute<DelMtrltypesWithCustsResponse>(request);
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
                System.Diagnostics.Trace.Write(ex.ToString());
                return false;
            }
        }

        public bool SaveMtrltype(string token, IPBDictionary mtrltype, ref string arg_msg)
        {
            try
            {
                // Parses one type dictionary into FxMtrltype. Whether this creates or updates is
                // up to the service, since the same request type is used for both.
                var request = new SaveMtrltypeRequest()
                {
                    token = token,
                    mtrltype = ljparser.JsonParse<FxMtrltype>(mtrltype),
                };
                var response = _client.DoExcute<SaveMtrltypeResponse>(request);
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
                System.Diagnostics.Trace.Write(ex.ToString());
                return false;
            }
        }

        public bool DelMtrltype(string token, IPBDictionary mtrltype, ref string arg_msg)
        {
            try
            {
                // Sends the whole parsed FxMtrltype, not just an id, to identify the type to
                // delete.
                var request = new DelMtrltypeRequest()
                {
                    token = token,
                    mtrltype = ljparser.JsonParse<FxMtrltype>(mtrltype),
                };
                var response = _client.DoExcute<DelMtrltypeResponse>(request);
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
                System.Diagnostics.Trace.Write(ex.ToString());
                return false;
            }
            
        }

        #endregion
    }
}

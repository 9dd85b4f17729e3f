/*
 * Wraps remote service calls and local file work for the form. Most methods read named values from
 * an IPBDictionary, build a request object and send it through _client.DoExcute. They report
 * failure as text, either in the "ErrMsg" key of the returned dictionary or in a ref arg_msg, and
 * do not throw. Uploads and downloads of attachment data are passed to FileMngForm.AddTask as
 * callbacks; each callback hands its jdt argument to DoExcute and shows its outcome in a message
 * box. Nested static classes hold fields shared by every instance of the form.
 */
namespace WelbeNex
{
    using DirectService.Server.Com.ROS;
    using DirectService.Server.Com.ROS.Model;
    using DirectService.Server.Com.SCC;
    using TelteVel.Cmd;
    using TelteVel.PBClient;
    using TelteVel.PBCom;
    using TelteVel.Net.SPI.Client;
    using TelteVel.Text.Parser;
    using TelteVel.Tools.Encry;
    using System;
    using System.Collections.Generic;
    using System.Data.SQLite;
    using System.Diagnostics;
    using System.Drawing.Imaging;
    using System.Drawing.Printing;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;

    public sealed partial class FXAppCom : Form
    {
        /// <summary>
        /// Copies nine named values from parm into the request. On success the result holds "list"
        /// and "allpages". On a server error or an exception the result is the same empty
        /// dictionary, so callers must test arg_msg to tell failure from an empty page.
        /// </summary>
        public IPBDictionary GetMtrlWithRelationFilter(IPBDictionary parm, ref string arg_msg)
        {
            // Clearing this first means any non-empty arg_msg after return came from this call.
            arg_msg = string.Empty;
            PBDictionary result = new PBDictionary();
            try
            {
                GetMtrlWithRelationFilterRequest request = new GetMtrlWithRelationFilterRequest
                {
                    token = parm.getstring("token"),
                    mtrltypeid = parm.getint("mtrltypeid"),
                    sonflag = parm.getint("sonflag"),
                    pagesize = parm.getint("pagesize"),
                    pagenum = parm.getint("pagenum"),
                    likeStr = parm.getstring("likeStr"),
                    cusComid = parm.getint("cusComid"),
                    sptComid = parm.getint("sptComid"),
                    ifWithQuote = parm.getint("ifWithQuote")
                };
                GetMtrlWithRelationFilterResponse response = _client.DoExcute<GetMtrlWithRelationFilterResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return result;
                }
                // The response list is converted through PBArrFromList, so the caller gets a PB
                // array and not the typed list.
                result.setobject("list", PBArrFromList(response.list));
                result.setint("allpages", response.AllPages);
                return result;
            }
            catch (Exception exception)
            {
                Trace.Write(exception.ToString());
                // The full exception text, including the stack trace, goes to the caller as well
                // as to the trace.
                arg_msg = exception.ToString();
                return result;
            }
        }

        /// <summary>
        /// Sends an empty request, and arg_msg is the only result. It is empty when the server
        /// answered without an error message. Unlike the other methods here, an exception is not
        /// written to the trace.
        /// </summary>
        public void TextServerConnection(ref string arg_msg)
        {
            arg_msg = string.Empty;
            try
            {
                TextServerConnectionRequest request = new TextServerConnectionRequest();
                TextServerConnectionResponse response = _client.DoExcute<TextServerConnectionResponse>(request);
                if (!string.IsNullOrEmpty(response.ErrMsg))
                {
                    arg_msg = response.ErrMsg;
                    return;
                }
            }
            catch (Exception exception)
            {
                arg_msg = exception.ToString();
                return;
            }
        }

        #region 文件管理相关
        /// <summary>
        /// 批量判断md5格式的附件是否存在于附件映射表中
        /// 如果在则不上传,如果不在上传
        /// </summary>
        /// <param name="parm">
        /// 包含token/md5s(md5字符串数组)/filepaths,返回ErrMsg
        /// </param>
        /// <returns></returns>
        public IPBDictionary ChkFxFileMapWithMd5AndUpload(IPBDictionary parm)
        {
            var result = new PBDictionary();
            string errMsg = string.Empty;

            var md5s = parm.getpbarray("md5s");
            var filepaths = parm.getpbarray("filepaths");
            #region 提交的文件名与md5参数合法性判断
            // md5s and filepaths are paired by index. For example, 3 md5s and 2 paths stops here
            // with "[3/2]" in the message.
            if (md5s.count != filepaths.count)
            {
                errMsg = string.Format("提交的md5和文件路径数量不一致[{0}/{1}]", md5s.count, filepaths.count);
                result.setstring("ErrMsg", errMsg);
                return result;
            }
            // Keying by md5 collapses duplicates, and the last path wins. So the same content
            // listed twice is checked and uploaded once, and the server receives only unique md5s.
            var md5FileMap = new Dictionary<string, string>();
            for (int i = 0; i < filepaths.count; i++)
            {
                var md5 = md5s.getstring(i);
                var path = filepaths.getstring(i);
                md5FileMap[md5] = path;
                // Every missing path is collected, one per line, before failing, so the message
                // lists them all. Nothing is sent to the server if any file is missing.
                if (!File.Exists(path))
                {
                    errMsg += path + "\r\n";
                }
            }
            if (!string.IsNullOrEmpty(errMsg))
            {
                errMsg = "以下提交的文件不存在,请检查:\r\n" + errMsg;
                result.setstring("ErrMsg", errMsg);
                return result;
            }
            #endregion

            var ChkFxFileMapWithMd5RetMd5 = new List<string>();
            var filedatas = new List<byte[]>();
            try
            {
                var chkFxFileMapWithMd5Request = new ChkFxFileMapWithMd5Request
                {
                    token = parm.getstring("token"),
                    md5s = md5FileMap.Keys.ToList()
                };
                // retList names the md5s whose files are then read and uploaded. An md5 in retList
                // that was not sent makes the dictionary lookup throw, which ends in the catch
                // below.
                var chkFxFileMapWithMd5Response = _client.DoExcute<ChkFxFileMapWithMd5Response>(chkFxFileMapWithMd5Request);
                if (!string.IsNullOrEmpty(chkFxFileMapWithMd5Response.ErrMsg))
                {
                    result.setstring("ErrMsg", chkFxFileMapWithMd5Response.ErrMsg);
                    return result;
                }
                ChkFxFileMapWithMd5RetMd5 = chkFxFileMapWithMd5Response.retList;
                if (ChkFxFileMapWithMd5RetMd5.Count > 0)
                {
                    foreach (var md5 in ChkFxFileMapWithMd5RetMd5)
                    {
                        using (FileStream fs = File.OpenRead(md5FileMap[md5]))
                        {
                            // Each file is read whole into memory. filedatas follows retList
                            // order, and only the bytes are sent, with no names or md5s.
                            var data = new byte[fs.Length];
                            fs.Read(data, 0, data.Length);
                            filedatas.Add(data);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.Write(ex.ToString());
                result.setstring("ErrMsg", ex.ToString());
                return result;
            }
            // When the server asks for nothing, the result comes back with no ErrMsg, which
            // callers can treat as success.
            if (filedatas.Count > 0)
            {
                try
                {
                    // The callback reports the upload's own success or failure in message boxes,
                    // and that outcome is never written into result. The errMsg filled by AddTask
                    // and any exception it throws are the only failures this method returns.
                    FileMngForm.AddTask("上传附件", (jdt) =>
                    {
                        try
                        {
                            var uploadFileMapRequest = new UploadFileMapRequest
                            {
                                token = parm.getstring("token"),
                                fileDatas = filedatas
                            };
                            // jdt is passed to DoExcute together with the request.
                            var uploadFileMapResponse = _client.DoExcute<UploadFileMapResponse>(uploadFileMapRequest, jdt);
                            if (!string.IsNullOrEmpty(uploadFileMapResponse.ErrMsg))
                            {
                                MessageBox.Show(string.Format("附件上传失败,{0}", uploadFileMapResponse.ErrMsg));
                            }
                            else
                            {
                                MessageBox.Show(string.Format("附件上传成功"));
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(string.Format("附件上传失败,{0}", ex.ToString()));
                        }
                    }, ref errMsg);
                    if (!string.IsNullOrEmpty(errMsg))
                    {
                        result.setstring("ErrMsg", errMsg);
                        return result;
                    }
                }
                catch (Exception ex)
                {
                    Trace.Write(ex.ToString());
                    result.setstring("ErrMsg", ex.ToString());
                    return result;
                }
            }
            return result;
        }

        /// <summary>
        /// 通过md5获取文件路径,如果本地没缓存就网络获取
        /// </summary>
        /// <param name="parm"></param>
        /// <returns></returns>
        public IPBDictionary GetFileByMd5(IPBDictionary parm)
        {
            string ErrMsg = string.Empty;
            string filePath = string.Empty;
            var returnValue = createpbdictionary();
            string md5 = parm.getstring("md5");
            // A missing md5 stops the method before any directory or network access.
            if (string.IsNullOrEmpty(md5))
            {
                returnValue.setstring("ErrMsg", "文件名参数不能为空,请联系开发人员");
                return returnValue;
            }

            try
            {
                string fileDir = parm.getstring("fileDir");
                // The cache directory is created on demand. A file named md5 with any extension
                // counts as cached; the first match is returned and no request is made.
                if (!Directory.Exists(fileDir))
                {
                    Directory.CreateDirectory(fileDir);
                }
                var filePaths = Directory.GetFiles(fileDir, md5 + ".*");
                if (filePaths.Length > 0)
                {
                    filePath = filePaths[0];
                }
                else
                {
                    var getFileByMd5Request = new WelbeNex.ROS.Park.GetFileByMd5Request
                    {
                        token = parm.getstring("token"),
                        md5 = parm.getstring("md5")
                    };
                    // Reached only on a cache miss.
                    var getFileByMd5Response = _client.DoExcute<WelbeNex.ROS.Park.GetFileByMd5Response>(getFileByMd5Request);
                    if (!string.IsNullOrEmpty(getFileByMd5Response.ErrMsg))
                    {
                        ErrMsg = getFileByMd5Response.ErrMsg;
                    }
                    else
                    {
                        byte[] fileData = getFileByMd5Response.fileData;

                        // fileType is appended directly, so it is expected to carry its dot;
                        // ".pdf" with md5 "ab12" gives "ab12.pdf". Rejecting invalid file name
                        // characters rules out path separators, so the name cannot reach outside
                        // fileDir. Names made only of dots, such as "..", are also rejected.
                        string localName = md5 + getFileByMd5Response.fileType;
                        if (localName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || localName.Trim('.').Length == 0)
                        {
                            ErrMsg = string.Format("非法的文件名[{0}]", localName);
                        }
                        else
                        {
                            // No separator is inserted, so fileDir must end with one. "C:\cache\"
                            // gives "C:\cache\ab12.pdf"; without the trailing separator the file
                            // lands beside the directory, with its name as a prefix.
                            string path = fileDir + localName;
                            // FileMode.Create overwrites any file of the same name.
                            FileStream fs = new FileStream(path, FileMode.Create);
                            fs.Write(fileData, 0, fileData.Length);
                            fs.Flush();
                            fs.Close();
                            filePath = path;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrMsg = ex.ToString();
                Trace.Write(ex.ToString());
            }

            // Exactly one of ErrMsg or path is set, so callers can branch on which key is present.
            if (!string.IsNullOrEmpty(ErrMsg))
            {
                returnValue.setstring("ErrMsg", ErrMsg);
            }
            else
            {
                returnValue.setstring("path", filePath);
            }

            return returnValue;
        }

        /// <summary>
        /// HTTP POST方式提交文件
        /// </summary>
        /// <param name="parm"></param>
        /// <returns></returns>
        public IPBDictionary PostFile(IPBDictionary parm)
        {
            var result = new PBDictionary();
            try
            {
                // Despite the variable name, this is a local file path; it is checked for
                // emptiness and existence before anything is sent.
                string fileUploadUrl = parm.getstring("filePath");
                if (string.IsNullOrEmpty(fileUploadUrl))
                {
                    throw new Exception("非法的文件路径");
                }
                if (!File.Exists(fileUploadUrl))
                {
                    throw new Exception("文件不存在");
                }
                var fileInfo = new FileInfo(fileUploadUrl);
                var postFileRequest = new WelbeNex.ROS.Park.PostFileRequest
                {
                    token = parm.getstring("token"),
                    fileType = fileInfo.Extension//文件类型
                };
                // FileShare.ReadWrite lets the file be read while another process still has it
                // open for writing.
                using (FileStream fs = new FileStream(fileUploadUrl, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    var data = new byte[fs.Length];
                    fs.Read(data, 0, data.Length);
                    postFileRequest.filedata = data;
                }
                var postFileResponse = _client.DoExcute<WelbeNex.ROS.Park.PostFileResponse>(postFileRequest);
                // The response is returned as parsed by ljparser.JsonParse, without checking its
                // ErrMsg here. Only exceptions are turned into an "ErrMsg" value, with a fixed
                // prefix.
                return ljparser.JsonParse<PBDictionary>(postFileResponse);
            }
            catch (Exception ex)
            {
                result.setstring("ErrMsg", "方法调用异常," + ex.ToString());
                Trace.Write(ex.ToString());
                return result;
            }
        }

        /// <summary>
        /// 从附件映射表保存附件
        /// </summary>
        /// <param name="token">客户端token</param>
        /// <param name="filepath">本地文件路径,不为空且存在,直接打开此文件位置</param>
        /// <param name="filemd5">服务端附件的md5,当本地文件路径不存在时不能为空</param>
        /// <param name="filter">类型过滤,*.docx|*.jpg|*.txt</param>
        /// <param name="defaultExt">默认文件扩展名</param>
        /// <param name="fileName">存储文件路径,默认为空</param>
        /// <param name="ifOpenAfterDownload">下载完成后打开文件开关 0=关 1=开</param>
        /// <returns>fullFilePath=文件存储的本地完整路径</returns>
        public IPBDictionary SaveFileFromFxFileMap(IPBDictionary parm)
        {
            var result = new PBDictionary();
            string token = parm.getstring("token");
            string filepath = parm.getstring("filepath");
            string filemd5 = parm.getstring("filemd5");
            string initialDirectory = parm.getstring("initialDirectory");
            string filter = parm.getstring("filter");
            string defaultExt = parm.getstring("defaultExt");
            string fileName = parm.getstring("fileName");
            var ifOpenAfterDownload = parm.getint("ifOpenAfterDownload");
            string errMsg = string.Empty;

            // There are three branches. An existing local file is only shown in Explorer, with no
            // download and an empty result. A missing md5 returns ErrMsg. Otherwise the user picks
            // a save location and the download is queued.
            if (!string.IsNullOrEmpty(filepath) && File.Exists(filepath))
            {
                Process.Start(@"C:\Windows\explorer.exe", @"/e,/select," + "\"" + filepath + "\"");
            }
            else if (string.IsNullOrEmpty(filemd5))
            {
                result.setstring("ErrMsg", "md5参数有误");
                return result;
            }
            else
            {
                // The filter, file name and default extension come straight from parm.
                // AddExtension appends defaultExt when the user types a name without one.
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Filter = filter;
                if (!string.IsNullOrEmpty(initialDirectory))
                {
                    sfd.InitialDirectory = initialDirectory;
                }
                sfd.FileName = fileName;
                sfd.DefaultExt = defaultExt;
                sfd.AddExtension = true;
                sfd.RestoreDirectory = true;
                string fullFilePath;
                // Cancelling returns an empty result with no error. fullFilePath is set before the
                // download runs, so it means a location was chosen, not that the file arrived.
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    fullFilePath = sfd.FileName;
                    result.setstring("fullFilePath", fullFilePath);
                }
                else
                {
                    return result;
                }
                try
                {
                    // The task is labelled with the target path. The callback uses locals captured
                    // above, not parm.
                    FileMngForm.AddTask(fullFilePath, (jdt) =>
                    {
                        try
                        {
                            var getFileDataByMd5Request = new GetFileDataByMd5Request
                            {
                                token = token,
                                md5 = filemd5
                            };
                            var getFileDataByMd5Response = _client.DoExcute<GetFileDataByMd5Response>(getFileDataByMd5Request, jdt);
                            if (!string.IsNullOrEmpty(getFileDataByMd5Response.ErrMsg))
                            {
                                MessageBox.Show(string.Format("下载附件失败,{0}", getFileDataByMd5Response.ErrMsg));
                                return;
                            }
                            //保存到本地
                            using (FileStream fs = File.Create(fullFilePath))
                            {
                                fs.Write(getFileDataByMd5Response.filedata, 0, getFileDataByMd5Response.filedata.Length);
                            }
                            // Only the value 1 opens Explorer on the saved file; any other value
                            // shows a success message.
                            if (ifOpenAfterDownload == 1)
                            {
                                Process.Start(@"C:\Windows\explorer.exe", @"/e,/select," + "\"" + fullFilePath + "\"");
                            }
                            else
                            {
                                MessageBox.Show("下载成功");
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(string.Format("下载附件失败,{0}", ex.ToString()));
                        }
                    }, ref errMsg);
                    // An error returned by AddTask is shown to the user and not put in result.
                    // Only an exception thrown by AddTask itself reaches ErrMsg.
                    if (!string.IsNullOrEmpty(errMsg))
                    {
                        MessageBox.Show(string.Format("下载附件失败,{0}", errMsg));
                    }
                }
                catch (Exception ex)
                {
                    Trace.Write(ex.ToString());
                    result.setstring("ErrMsg", ex.ToString());
                    return result;
                }
            }
            return result;
        }
        #endregion

        /// <summary>
        /// Starts Explorer with the file selected, without a shell or console window. Disposing the
        /// Process object afterwards does not close Explorer.
        /// </summary>
        private void ProcessOpenFile(string fullFilePath)
        {
            using (Process p = new Process())
            {
                p.StartInfo.FileName = @"C:\Windows\explorer.exe";
                p.StartInfo.Arguments = @"/e,/select," + "\"" + fullFilePath + "\"";
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.CreateNoWindow = true;
                p.Start();
            }
        }

        /// <summary>
        /// Deletes depth first: subdirectories, then files, then the directory itself, because
        /// DirectoryInfo.Delete without recursion needs the directory to be empty. An exception
        /// stops it partway, and whatever was already deleted stays deleted.
        /// </summary>
        private void DelDirInner(string dirPath)
        {
            var d = new DirectoryInfo(dirPath);
            foreach (DirectoryInfo dir in d.GetDirectories())
            {
                DelDirInner(dir.FullName);
            }
            foreach (FileInfo file in d.GetFiles())
            {
                file.Delete();
            }
            d.Delete();
        }

        /// <summary>
        /// arg_msg is only written on failure, so after a successful delete it keeps whatever the
        /// caller passed in.
        /// </summary>
        public void DelDir(IPBDictionary parm, ref string arg_msg)
        {
            var dirPath = parm.getstring("dirPath");
            try
            {
                DelDirInner(dirPath);
            }
            catch (Exception ex)
            {
                arg_msg = ex.ToString();
            }
        }

        /// <summary>
        /// 打开文件浏览窗口
        /// </summary>
        /// <param name="filter">过滤格式,格式:描述说明1(*.xxx)|*.xxx</param>
        /// <param name="ifMulti">是否可以多选,0:否 1:是</param>
        /// <param name="title">打开窗口标题</param>
        /// <returns>
        /// <para>fullNamesArr 文件完整路径</para>
        /// <para>namesArr 文件名</para>
        /// <para>extsArr 文件名后缀</para>
        /// <para>md5sArr 文件md5</para>
        /// </returns>
        public IPBDictionary OpenFiles(IPBDictionary parm)
        {
            // On OK, returns four arrays aligned by index (full path, name, extension, md5) plus
            // "cnt". On cancel only "cnt" = 0 is set.
            PBDictionary result = new PBDictionary();
            //初始化对话窗
            OpenFileDialog ofd = new OpenFileDialog();
            var filter = parm.getstring("filter");
            var ifMulti = parm.getint("ifMulti");
            var title = parm.getstring("title");
            if (!string.IsNullOrEmpty(filter))
            {
                ofd.Filter = filter;
            }
            if (!string.IsNullOrEmpty(title))
            {
                ofd.Title = title;
            }
            // With RestoreDirectory false, the process's current directory is left where the user
            // browsed.
            ofd.RestoreDirectory = false;
            // Only the value 1 allows several files; any other value allows one.
            ofd.Multiselect = (ifMulti == 1);
            var fullNamesArr = new PBArray();
            var namesArr = new PBArray();
            var extsArr = new PBArray();
            var md5sArr = new PBArray();
            //加载对话窗
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                string[] fullFileNames = ofd.FileNames;
                string[] safeFilesNames = ofd.SafeFileNames;
                #region 获取文件名和md5
                var md5 = new MD5();
                for (int i = 0; i < fullFileNames.Length; i++)
                {
                    fullNamesArr.addstring(fullFileNames[i]);
                    namesArr.Add(safeFilesNames[i]);
                    // The extension is taken from the last dot, with the dot included. "a.b.txt"
                    // gives ".txt", and "README" gives an empty string.
                    var dotIndex = safeFilesNames[i].LastIndexOf(".");
                    extsArr.Add(dotIndex >= 0 ? safeFilesNames[i].Substring(dotIndex) : string.Empty);
                    // Each chosen file is hashed through the MD5 helper using its full path, in
                    // the same order as fullNamesArr.
                    md5sArr.Add(md5.GetMD5(fullFileNames[i]));
                }
                #endregion
                result.setobject("fullNamesArr", fullNamesArr);
                result.setobject("namesArr", namesArr);
                result.setobject("extsArr", extsArr);
                result.setobject("md5sArr", md5sArr);
                result.setint("cnt", fullFileNames.Length);
            }
            else
            {
                result.setint("cnt", 0);
            }
            return result;
        }

        #region 材料配置
        /// <summary>
        /// Static, so its lists and flags are shared by all FXAppCom instances. init empties every
        /// list, clears ArgMsg and sets isReady to false. Before init first runs, isReady is true
        /// and the lists are null. syncroot gives callers a shared object to lock on.
        /// </summary>
        private static class AsyncClassForPz
        {
            public static string ArgMsg;
            public static List<FxColor> colors { get; set; }
            public static List<FxColorWood> colorWoods { get; set; }
            public static List<FxColorPcode> colorPcodes { get; set; }
            public static List<FxPztypeMx> pztypeMxs { get; set; }
            public static List<FxConfigureCode> configCodes { get; set; }
            public static List<FxConfigureCodemx> configCodeMxs { get; set; }
            public static List<FxMtrlConfigure> mtrlConfigs { get; set; }

            public static void init()
            {
                isReady = false;
                ArgMsg = string.Empty;
                colors = new List<FxColor>();
                colorWoods = new List<FxColorWood>();
                colorPcodes = new List<FxColorPcode>();
                pztypeMxs = new List<FxPztypeMx>();
                configCodes = new List<FxConfigureCode>();
                configCodeMxs = new List<FxConfigureCodemx>();
                mtrlConfigs = new List<FxMtrlConfigure>();
            }
            public static bool isReady = true;
            public static object syncroot = new object();
        }
        #endregion

        #region 通用

        /// <summary>
        /// Holds a shared counter and error text, starting at 0 and empty, for code elsewhere in
        /// the class.
        /// </summary>
        private static class AsyncClassForDownloadPicFiles
        {
            public static int threadToWait = 0;
            public static string ErrMsg = string.Empty;
        }
        #endregion

        #region 主/从往来单位
        /// <summary>
        /// Companies and Users stay null and isReady stays false until other code assigns them.
        /// syncroot gives callers a shared object to lock on.
        /// </summary>
        private static class AsyncClassForPartnerContacts
        {
            public static string ArgMsg;
            public static List<FxCompany> Companies { get; set; }
            public static List<FxUser> Users { get; set; }
            public static bool isReady = false;
            public static object syncroot = new object();
        }
        #endregion

        #region 自动更新
        /// <summary>
        /// All three flags start false, and ArgMsg starts null.
        /// </summary>
        private static class AsyncClassForAutoUpdate
        {
            public static bool isDoing = false;
            public static bool isReady = false;
            public static bool result = false;
            public static string ArgMsg;
        }
        #endregion
    }
}

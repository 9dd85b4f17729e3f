/*
 * Calls FXAppCom's file, layout and update methods as PbHost does, against StandIn, with one
 * connected FXAppCom shared by every test here. Several of these methods work in the background or
 * open WinForms dialogs and message boxes, so Until polls for an outcome and OnForm acts on the
 * next matching form from another thread, as a person clicking it would. Background methods such
 * as AutoUpdateAsync are polled: while the work runs each call returns 0, and once it ends a final
 * code comes back. Each test works in its own randomly named temporary folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using TelteVel.PBCom;
using Xunit;

namespace WelbeNex.Tests
{
    /// <summary>FXAppCom's Api/FXAppCom.Files.cs and FXAppCom.MailLayoutsAndUpdate.cs files, called as PbHost calls them, against the stand-in.</summary>
    public class FXAppComApiTests
    {
        /// <summary>
        /// Built once through FXAppComTests.Connect and shared by all tests in this class.
        /// </summary>
        static readonly FXAppCom com = FXAppComTests.Connect();

        static string TempDir()
        {
            // The trailing "/" lets tests append file names to the result directly.
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "fx12-" + Path.GetRandomFileName())).FullName + "/";
        }

        static void Until(Func<bool> done)
        {
            bool ok = false;
            // Up to 200 checks 50 ms apart, about ten seconds, before the test fails.
            for (int i = 0; i < 200 && !(ok = done()); i++) Thread.Sleep(50);
            Assert.True(ok);
        }

        /// <summary>Acts on the next open form of the given type, on its own thread, as a person would.</summary>
        static void OnForm(string typeName, Action<Form> act)
        {
            // A background thread, so a form that never appears cannot keep the process alive; it
            // looks for about twenty seconds (400 passes of 50 ms).
            new Thread(() =>
            {
                for (int i = 0; i < 400; i++)
                {
                    Form f = null;
                    // Reading OpenForms can throw InvalidOperationException if the list changes
                    // mid-read; the loop simply tries again on its next pass.
                    try { f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.GetType().Name == typeName && x.Visible); } catch (InvalidOperationException) { }
                    // Waits 200 ms after the form is visible, then runs the action on the form's
                    // own thread through Invoke.
                    if (f != null) { Thread.Sleep(200); f.Invoke(new Action(() => act(f))); return; }
                    Thread.Sleep(50);
                }
            }) { IsBackground = true }.Start();
        }

        static void PickFile(string path)
        {
            // Mono's file dialog opens in the Desktop folder and refuses every name while that folder is missing
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
            OnForm("DialogForm", f =>
            {
                var flags = BindingFlags.NonPublic | BindingFlags.Instance;
                // Mono's dialog form keeps its FileDialog in a private owner field, and the file
                // name box and open/save button are private FileDialog fields, so reflection is
                // the only way to type the path and press the button.
                object dialog = f.GetType().GetField("owner", flags).GetValue(f);
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", flags).GetValue(dialog)).Text = path;
                ((Button)typeof(FileDialog).GetField("openSaveButton", flags).GetValue(dialog)).PerformClick();
            });
        }

        static void CloseMessageBox()
        {
            // Closes the next message box that appears, so a call that shows one does not wait on
            // it.
            OnForm("MessageBoxForm", f => f.Close());
        }

        [Fact]
        public void LayoutIsReadAndSavedInTheBackground()
        {
            string msg = null;
            StandIn.Reply("GetDwLayout", "{\"layout\":{\"dwname\":\"d_task\",\"column_width\":\"120,80\"}}");
            // GetDwLayout returns the "layout" object from the reply as a dictionary.
            Assert.Equal("120,80", com.GetDwLayout(FXAppComTests.Dict("{\"token\":\"tk1\",\"dwname\":\"d_task\"}"), ref msg).getstring("column_width"));

            com.SetDwLayoutAsync(FXAppComTests.Dict("{\"token\":\"tk1\",\"dwname\":\"d_buy\",\"column_x\":\"1,2\",\"column_autosize\":1}"), ref msg);
            Assert.Equal("", msg);
            // SetDwLayoutAsync returns at once with msg empty; the test waits until StandIn has
            // received the column_x value.
            Until(() => (StandIn.Seen("SetDwLayout") ?? "").Contains("\"column_x\":\"1,2\""));
        }

        static string Md5(string path)
        {
            return new TelteVel.Tools.Encry.MD5().GetMD5(path);
        }

        [Fact]
        public void AutoUpdateAsyncReplacesOnlyTheFilesWhoseMd5Differs()
        {
            string msg = null;
            string root = TempDir();
            // A folder that does not exist makes AutoUpdate return false.
            Assert.False(com.AutoUpdate(root + "nowhere"));
            string exe = Directory.CreateDirectory(root + "app").FullName;
            File.WriteAllText(Path.Combine(exe, "fx.pbd"), "pbd v1");
            File.WriteAllText(Path.Combine(exe, "app_fx.exe"), "same");
            StandIn.AddFile("fx.pbd.v2", Encoding.ASCII.GetBytes("pbd v2"));
            StandIn.AddFile("new.dll.v2", Encoding.ASCII.GetBytes("new v2"));
            // app_fx.exe's MD5 matches the local file while fx.pbd's and new.dll's differ from
            // theirs, so only those two are fetched; new.dll has no local copy and is created.
            StandIn.Reply("GetExeMd5sFx", "{\"FileNames\":[\"app_fx.exe\",\"fx.pbd\",\"new.dll\"],\"FileMD5s\":[\"" + Md5(Path.Combine(exe, "app_fx.exe")) + "\",\"00\",\"11\"]}");
            StandIn.Reply("GetExeFilesFx", "{\"FileDatas\":[\"fx.pbd.v2\",\"new.dll.v2\"]}");

            // Counts GetExeMd5sFx requests made so far, so the check after polling can show the
            // repeated calls started only one update.
            int asked = StandIn.Count("GetExeMd5sFx");
            Assert.Equal(0, com.AutoUpdateAsync(exe, ref msg));
            // A second call while the first is still running returns 0 again without starting
            // another update.
            Assert.Equal(0, com.AutoUpdateAsync(exe, ref msg));
            int ret = 0;
            Until(() => (ret = com.AutoUpdateAsync(exe, ref msg)) != 0);
            Assert.Equal(1, ret);
            // However many polls were made, only one MD5 list was requested.
            Assert.Equal(asked + 1, StandIn.Count("GetExeMd5sFx"));
            Assert.Contains("\"FileNames\":[\"fx.pbd\",\"new.dll\"]", StandIn.Seen("GetExeFilesFx"));
            Assert.Equal("pbd v2", File.ReadAllText(Path.Combine(exe, "fx.pbd")));
            Assert.Equal("new v2", File.ReadAllText(Path.Combine(exe, "new.dll")));
            // fx.pbd keeps its former content in fx.pbd.old.
            Assert.Equal("pbd v1", File.ReadAllText(Path.Combine(exe, "fx.pbd.old")));
            // The matching app_fx.exe is left alone and gets no .old copy.
            Assert.False(File.Exists(Path.Combine(exe, "app_fx.exe.old")));
            Directory.Delete(root, true);
        }

        [Fact]
        public void AutoUpdateWritesNoFileOutsideTheProgramFolder()
        {
            string msg = null;
            string root = TempDir();
            string exe = Directory.CreateDirectory(root + "app").FullName;
            File.WriteAllText(Path.Combine(exe, "app_fx.exe"), "same");
            StandIn.AddFile("fx.pbd.v2", Encoding.ASCII.GetBytes("pbd v2"));
            // The name "../fx.pbd" points outside the program folder.
            StandIn.Reply("GetExeMd5sFx", "{\"FileNames\":[\"../fx.pbd\"],\"FileMD5s\":[\"00\"]}");
            StandIn.Reply("GetExeFilesFx", "{\"FileDatas\":[\"fx.pbd.v2\"]}");

            int fetched = StandIn.Count("GetExeFilesFx");
            Assert.Equal(0, com.AutoUpdateAsync(exe, ref msg));
            int ret = 0;
            Until(() => (ret = com.AutoUpdateAsync(exe, ref msg)) != 0);
            // The update ends with -1 and a msg naming the file and the folder, writes nothing
            // outside the folder and fetches no files.
            Assert.Equal(-1, ret);
            Assert.Equal("更新文件\"../fx.pbd\"不在程序路径\"" + exe + "\"内", msg);
            Assert.False(File.Exists(root + "fx.pbd"));
            Assert.Equal(fetched, StandIn.Count("GetExeFilesFx"));
            Directory.Delete(root, true);
        }

        [Fact]
        public void FilesAreSentFetchedAndCached()
        {
            string dir = TempDir();
            File.WriteAllText(dir + "a.txt", "attachment A");
            StandIn.Reply("PostFile", "{\"md5\":\"ABC\"}");
            IPBDictionary posted = com.PostFile(FXAppComTests.Dict("{\"token\":\"tk1\",\"filePath\":\"" + dir + "a.txt\"}"));
            Assert.Equal("ABC", posted.getstring("md5"));
            // PostFile uploads the 12 bytes of the file at filePath; StandIn's record shows the
            // part's length in parentheses.
            Assert.Contains("(12)", StandIn.Seen("PostFile"));

            StandIn.AddFile("m5.bin", Encoding.ASCII.GetBytes("from server"));
            StandIn.Reply("GetFileByMd5", "{\"fileData\":\"m5.bin\",\"fileType\":\".doc\"}");
            string cache = TempDir() + "cache/";
            IPBDictionary got = com.GetFileByMd5(FXAppComTests.Dict("{\"token\":\"tk1\",\"md5\":\"M5\",\"fileDir\":\"" + cache + "\"}"));
            // The file is saved in fileDir under the md5 plus the reply's fileType, here M5.doc,
            // and that path is returned.
            Assert.Equal(cache + "M5.doc", got.getstring("path"));
            Assert.Equal("from server", File.ReadAllText(cache + "M5.doc"));
            StandIn.Reply("GetFileByMd5", "{\"ErrMsg\":\"not asked again\"}");
            // With M5.doc already in the cache the path comes back again, without the ErrMsg the
            // new reply carries.
            Assert.Equal(cache + "M5.doc", com.GetFileByMd5(FXAppComTests.Dict("{\"token\":\"tk1\",\"md5\":\"M5\",\"fileDir\":\"" + cache + "\"}")).getstring("path"));
            // Clears the reply so later tests get no leftover answer.
            StandIn.Reply("GetFileByMd5", null);
        }

        [Fact]
        public void FilesMissingOnDiskAreReportedAndDelDirRemovesATree()
        {
            string dir = TempDir();
            File.WriteAllText(dir + "here.txt", "x");
            var md5s = com.newpbarray();
            md5s.addstring("M1");
            md5s.addstring("M2");
            var paths = com.newpbarray();
            paths.addstring(dir + "here.txt");
            paths.addstring(dir + "gone.txt");
            IPBDictionary parm = FXAppComTests.Dict("{\"token\":\"tk1\"}");
            parm.setobject("md5s", md5s);
            parm.setobject("filepaths", paths);
            IPBDictionary ret = com.ChkFxFileMapWithMd5AndUpload(parm);
            // A path that does not exist is named in ErrMsg, and an existing one is not.
            Assert.Contains("gone.txt", ret.getstring("ErrMsg"));
            Assert.DoesNotContain("here.txt", ret.getstring("ErrMsg"));

            Assert.Contains("文件不存在", com.PostFile(FXAppComTests.Dict("{\"token\":\"tk1\",\"filePath\":\"" + dir + "gone.txt\"}")).getstring("ErrMsg"));

            string msg = "";
            com.DelDir(FXAppComTests.Dict("{\"dirPath\":\"" + dir + "nodir\"}"), ref msg);
            // DelDir on a missing folder reports DirectoryNotFoundException in msg.
            Assert.Contains("DirectoryNotFoundException", msg);
            Directory.CreateDirectory(dir + "sub");
            msg = "";
            com.DelDir(FXAppComTests.Dict("{\"dirPath\":\"" + dir + "\"}"), ref msg);
            Assert.Equal("", msg);
            // On a folder holding a file and a subfolder, DelDir removes the whole tree.
            Assert.False(Directory.Exists(dir));
        }

        [Fact]
        public void UploadAndDownloadGoThroughTheFileList()
        {
            string dir = TempDir();
            File.WriteAllText(dir + "known.txt", "on server");
            File.WriteAllText(dir + "new.txt", "not on server yet");
            var md5s = com.newpbarray();
            md5s.addstring(Md5(dir + "known.txt"));
            md5s.addstring(Md5(dir + "new.txt"));
            var paths = com.newpbarray();
            paths.addstring(dir + "known.txt");
            paths.addstring(dir + "new.txt");
            // The reply lists only new.txt's MD5, so only that file should be uploaded;
            // CloseMessageBox is armed before the call to close a message box when one appears.
            StandIn.Reply("ChkFxFileMapWithMd5", "{\"retList\":[\"" + Md5(dir + "new.txt") + "\"]}");
            CloseMessageBox();
            IPBDictionary parm = FXAppComTests.Dict("{\"token\":\"tk1\"}");
            parm.setobject("md5s", md5s);
            parm.setobject("filepaths", paths);
            IPBDictionary ret = com.ChkFxFileMapWithMd5AndUpload(parm);
            Assert.False(ret.contains("ErrMsg"));
            // The upload runs in the background through FileMngForm, so the test waits for
            // StandIn's record.
            Until(() => StandIn.Seen("UploadFileMap") != null);
            // The 17 bytes are new.txt's content.
            Assert.Contains("(17)]", StandIn.Seen("UploadFileMap"));
            // The last part list holds no ", ", so new.txt was the only file sent.
            Assert.DoesNotContain(", ", StandIn.Seen("UploadFileMap").Split('[').Last());
            // Waits for FileMngForm to close before the download starts a new one.
            Until(() => !Application.OpenForms.Cast<Form>().Any(f => f is FileMngForm));

            StandIn.AddFile("dl.bin", Encoding.ASCII.GetBytes("downloaded"));
            StandIn.Reply("GetFileDataByMd5", "{\"filedata\":\"dl.bin\"}");
            // PickFile answers the save dialog with saved.txt.
            PickFile(dir + "saved.txt");
            CloseMessageBox();
            ret = com.SaveFileFromFxFileMap(FXAppComTests.Dict("{\"token\":\"tk1\",\"filemd5\":\"M9\",\"filter\":\"Text|*.txt\",\"defaultExt\":\"txt\"}"));
            // SaveFileFromFxFileMap returns the chosen path at once, while the 10-byte download
            // finishes later.
            Assert.Equal(dir + "saved.txt", ret.getstring("fullFilePath"));
            Until(() => File.Exists(dir + "saved.txt") && new FileInfo(dir + "saved.txt").Length == 10);
            // The filemd5 parameter goes out as md5.
            Assert.Contains("\"md5\":\"M9\"", StandIn.Seen("GetFileDataByMd5"));
            Until(() => !Application.OpenForms.Cast<Form>().Any(f => f is FileMngForm));
        }

        [Fact]
        public void OpenFilesAnswersNamesAndMd5sOrNothingWhenCancelled()
        {
            string dir = TempDir();
            File.WriteAllText(dir + "pick.txt", "picked");
            PickFile(dir + "pick.txt");
            IPBDictionary ret = com.OpenFiles(FXAppComTests.Dict("{\"filter\":\"Text(*.txt)|*.txt\",\"ifMulti\":0,\"title\":\"Attach\"}"));
            Assert.Equal(1, ret.getint("cnt"));
            Assert.Equal(dir + "pick.txt", ret.getpbarray("fullNamesArr").getstring(0));
            // OpenFiles answers the count, each picked file's full path and each file's MD5, in
            // matching order.
            Assert.Equal(Md5(dir + "pick.txt"), ret.getpbarray("md5sArr").getstring(0));

            OnForm("DialogForm", f => f.Close());
            // Closing the dialog without choosing gives cnt 0.
            Assert.Equal(0, com.OpenFiles(FXAppComTests.Dict("{\"ifMulti\":1}")).getint("cnt"));
        }
    }
}

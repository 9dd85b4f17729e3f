/*
 * Opens files with the program the shell associates with them. Failures come back as false with
 * the message in emsg instead of an exception.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace LJCom
{
    /// <summary>
    /// 用系统关联的程序打开或编辑文件
    /// </summary>
    public class FileHelper
    {
        /// <summary>
        /// 用关联程序打开文件
        /// </summary>
        /// <param name="filename">文件名</param>
        /// <param name="emsg">出错信息</param>
        /// <returns>是否打开</returns>
        public bool OpenFile(string filename, ref string emsg)
        {
            try
            {
                // UseShellExecute must be true so that a document path, not only an executable,
                // can be started through its file association.
                Process.Start(new ProcessStartInfo(filename) { UseShellExecute = true });
                return true;
            }
            catch (Exception ex)
            {
                emsg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 用关联程序打开文件,等用户编辑完关闭程序
        /// </summary>
        /// <param name="filename">文件名</param>
        /// <param name="delcfg">用户是否修改了文件</param>
        /// <param name="emsg">出错信息</param>
        /// <returns>是否打开</returns>
        public bool EditFile(string filename, ref bool delcfg, ref string emsg)
        {
            try
            {
                var before = File.GetLastWriteTimeUtc(filename);
                using (var p = Process.Start(new ProcessStartInfo(filename) { UseShellExecute = true }))
                {
                    // Process.Start can return null when the file is handed to a program that is
                    // already running. Then there is nothing to wait for, and the timestamp is
                    // compared at once.
                    p?.WaitForExit();
                }
                // delcfg is true only if the last write time changed while the program was open,
                // so saving unchanged content still counts as a change.
                delcfg = File.GetLastWriteTimeUtc(filename) != before;
                return true;
            }
            catch (Exception ex)
            {
                emsg = ex.Message;
                return false;
            }
        }
    }
}

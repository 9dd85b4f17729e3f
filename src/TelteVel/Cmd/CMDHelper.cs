/*
 * Runs a command through cmd.exe with redirected input, output and error streams. RunCmd starts
 * the shell and types "echo off", the command and "exit" on its input. RunWithReturn then reads
 * the output lines after the echoed "echo off" line up to an "exit" line and appends any error
 * text. Run starts the command without reading anything.
 */
using System;
using System.Diagnostics;

namespace TelteVel.Cmd
{
    /// <summary>
    /// CMD帮助类
    /// </summary>
    public static class CMDHelper
    {
        /// <summary>
        /// 运行命令并返回结果
        /// </summary>
        /// <param name="cmd">命令</param>
        /// <param name="workingdir">初始目录</param>
        /// <returns>命令输出</returns>
        public static string RunWithReturn(string cmd, string workingdir = null)
        {
            using (Process p = new Process())
            {
                //设置初始目录
                if (!String.IsNullOrEmpty(workingdir) && System.IO.Directory.Exists(workingdir))
                {
                    p.StartInfo.WorkingDirectory = workingdir;
                }

                //执行命令
                RunCmd(p, cmd);
                // Error output is read in the background while standard output is read, so a full
                // error pipe cannot stall the shell. Its result is awaited only at the end.
                var err = p.StandardError.ReadToEndAsync();

                //获取标准输出
                string line = p.StandardOutput.ReadLine();
                // Everything up to and including the line ending in "echo off" is startup and
                // prompt text, and it is dropped.
                while (line != null && !line.EndsWith("echo off"))
                    line = p.StandardOutput.ReadLine();

                //取得cmd命令
                string rez = string.Empty;

                line = p.StandardOutput.ReadLine();
                while (line != null && line != "exit")
                {
                    // Lines are joined with CRLF, and empty lines before the first text are
                    // dropped: "", "a", "", "b" gives "a\r\n\r\nb".
                    if (string.IsNullOrEmpty(rez))
                    {
                        rez = line;
                    }
                    else
                    {
                        rez += "\r\n" + line;
                    }

                    line = p.StandardOutput.ReadLine();
                }

                // Trimmed error text is appended after an "ERROR:" line even when rez is empty,
                // which gives a result starting with "\r\nERROR:\r\n".
                string errmsg = err.Result.Trim();
                if (!string.IsNullOrEmpty(errmsg))
                {
                    rez += "\r\nERROR:\r\n" + errmsg;
                }

                return rez;
            }
        }

        /// <summary>
        /// 运行命令
        /// </summary>
        /// <param name="cmd">命令</param>
        public static void Run(string cmd)
        {
            // Disposing the Process neither waits for cmd.exe to finish nor reads its output.
            using (Process p = new Process())
            {
                RunCmd(p, cmd);
            }
        }


        private static void RunCmd(Process p, string cmd)
        {
            //设置要启动的程序
            p.StartInfo.FileName = "cmd.exe";
            p.StartInfo.UseShellExecute = false;//不使用操作系统外壳程序启动线程(true为使用，默认为true)

            //重定向输入
            p.StartInfo.RedirectStandardInput = true;
            //重定向输出
            p.StartInfo.RedirectStandardOutput = true;
            //重定向错误
            p.StartInfo.RedirectStandardError = true;

            //指不显示程序窗口
            p.StartInfo.CreateNoWindow = true;

            //启动程序
            p.Start();

            p.StandardInput.WriteLine("echo off");
            p.StandardInput.WriteLine(cmd);
            p.StandardInput.WriteLine("exit");
        }
    }
}

/*
 * Wraps a WinForms WebBrowser as a COM control that a host uses to show pages, print them and hand
 * batches of print jobs to an external program. Navigate moves long query strings into a POST
 * body, and IsLoading reports whether the last navigation has finished. AddPrintQueue collects
 * jobs in memory. PrintQueue writes them to printqueue.txt in the current directory and then
 * starts GFAutoPrint.exe to process them. The static constructor sends Trace output to a log file
 * for the whole process.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Printing;
using System.Web;
using TelteVel.LocalLog;
using System.Runtime.InteropServices;
using TelteVel.Tools.File;

namespace WelbeNex
{
    [ProgId("WelbeNex.LJWebView"), ComVisible(true), Guid("4027707F-A804-41E8-9FF6-3DD04A03514B")]
    public class LJWebView : UserControl, WelbeNex.PBInterface.IObjectSafety
    {
        private static GFPrintQueueForm _printForm = null;
        private WebBrowser webBrowser1;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Runs once, before the first instance is built; it drops every existing trace listener
        /// and logs to norlatrolog.txt in the current directory instead.
        /// </summary>
        static LJWebView()
        {
            Trace.Listeners.Clear();
            var folder = System.Environment.CurrentDirectory;
            Trace.Listeners.Add(new LocalTraceListener(new SyncLogger(new Logger(folder, "norlatrolog.txt"))));

        }
        public LJWebView()
        {
            InitializeComponent();
            webBrowser1.IsWebBrowserContextMenuEnabled = false; //禁用右键菜单
            webBrowser1.DocumentCompleted += SetLoadingFlagDocumentCompleted; //文档加载完成事件
        }

        public string UrlEncode(string str)
        {
            return HttpUtility.UrlEncode(str);
        }
        /// <summary>
        /// 为解决post method需要后传入序列化的字符串
        /// </summary>
        /// <param name="url"></param>
        public void Navigate(string url)
        {
            // A query string longer than 300 characters moves into a UTF-8 POST body, and the URL
            // keeps only postquerystring=true. For example, page?q=… with a 301-character query is
            // sent to page?postquerystring=true. Only the first '?' splits the URL, and shorter
            // URLs go out unchanged as GET with a null body.
            string newurl = url;
            byte[] PostData = null;
            if (url.Contains("?"))
            {
                string querystring = url.Substring(url.IndexOf('?') + 1);
                if (querystring.Length > 300)
                {
                    newurl = url.Substring(0, url.IndexOf('?') + 1) + "postquerystring=true";
                    PostData = Encoding.GetEncoding("UTF-8").GetBytes(querystring);
                }
            }
            webBrowser1.Navigate(newurl, null, PostData, null);
            // Set after the call, so IsLoading stays true until SetLoadingFlagDocumentCompleted
            // clears it.
            _isLoading = true;
        }

        private List<GFPrintQueueForm.PrintJobInfo> _printQueue = null ;
        private short _printDuplex = 0;
        private short _printOrientation = 1;
        private string _printPaperName = null;

        public void SetPrintDuplex(Int16 duplex)
        {
            _printDuplex = duplex;
        }

        public void SetPrintOrientation(short orientation)
        {
            _printOrientation = orientation;
        }

        public void SetPrintPaperName(string paperName)
        {
            _printPaperName = paperName;
        }

        public void Print(string printername)
        {
            // WebBrowser.Print prints to the system default printer, so the default is switched
            // first, and it stays switched after printing.
            SetDefaultPrinter(printername);
            webBrowser1.Print();
        }

        public bool SetDefaultPrinter( string printerName)
        {
            // Returns true without checking any result from PrintHelper.
            PrintHelper.SetPrinterToDefault(printerName);
            return true;
        }


        /// <summary>
        /// Creates the list on first use; entries pile up until PrintQueue writes and clears them.
        /// </summary>
        public void AddPrintQueue(string printer, string url,string dscrp)
        {
            if (_printQueue == null)
            {
                _printQueue = new List<GFPrintQueueForm.PrintJobInfo>();
            }
            _printQueue.Add(new GFPrintQueueForm.PrintJobInfo(){printerName = printer,url = url,dscrp = dscrp});
        }

        /// <summary>
        /// Passes the queued jobs to GFAutoPrint.exe through a file. The first line is sucessMsg,
        /// and each later line holds printer, URL and description separated by tabs. An existing
        /// printqueue.txt counts as a batch still in progress: Cancel leaves both the file and the
        /// in-memory queue untouched, while OK deletes the file and goes on. AddPrintQueue must run
        /// first, since the list stays null until then.
        /// </summary>
        public void PrintQueue(int delayMS, string sucessMsg)
        {
            var folder = System.Environment.CurrentDirectory;
            var fullfn = Path.Combine(folder, "printqueue.txt");
            if (File.Exists(fullfn))
            {

                var result = MessageBox.Show("如上一任务未完成，请点击[取消]后，待上一批次任务完成后再重试。", "",MessageBoxButtons.OKCancel,MessageBoxIcon.Question);
                if (result != DialogResult.OK)
                {
                    return;
                }
                File.Delete(fullfn);
            }

            // FileMode.Create truncates the file, and the using blocks flush and close it before
            // the external program starts.
            using (FileStream fs = new FileStream(fullfn, FileMode.Create, FileAccess.ReadWrite))
            {
                using (StreamWriter sw = new StreamWriter(fs, Encoding.UTF8))
                {
                     sw.WriteLine(sucessMsg);
                    foreach (var item in _printQueue)
                    {
                        sw.WriteLine(item.printerName + "\t" + item.url + "\t" + item.dscrp);
                    }
                }
            }
            _printQueue.Clear(); // 已写入printqueue.txt，下一批次重新排队
            // Started without waiting for it; the program is looked up in the current directory,
            // next to the queue file.
            Process.Start(Path.Combine(folder, "GFAutoPrint.exe"));
        }

        public void ShowPrintPreviewDialog()
        {
            webBrowser1.ShowPrintPreviewDialog();
        }

        private bool _isLoading = false;

        /// <summary>
        /// Reflects only navigations started through Navigate; the flag drops when the browser
        /// raises DocumentCompleted.
        /// </summary>
        public bool IsLoading()
        {
            return _isLoading;
        }
        //文档加载完成事件
        private void SetLoadingFlagDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs args)
        {
            _isLoading = false;
        }
        //得到body部分的HTML
        public string GetHtml()
        {
            // Call only after a page has loaded, because Document and its Body must exist.
            return webBrowser1.Document.Body.InnerHtml;
        }

        #region ObjectSafety，设计为每个类都有一个尽量保证在注册表中不重复的guid

        /////<summary>添加或修改注册表方法(注册时运行此方法)</summary>
        [ComRegisterFunction]
        public static void RegisterClass(string key)
        {
            WelbeNex.PBInterface.ObjectSafety.RegisterClass(key);
        }
        /////<summary>添加或修改注册表方法(卸载时运行此方法)</summary>
        [ComUnregisterFunction]
        public static void UnregisterClass(string key)
        {
            WelbeNex.PBInterface.ObjectSafety.UnregisterClass(key);
        }

        public int GetInterfaceSafetyOptions(ref Guid riid, ref int pdwSupportedOptions, ref int pdwEnabledOptions)
        {
            return WelbeNex.PBInterface.ObjectSafety.GetInterfaceSafetyOptions(ref riid,ref pdwSupportedOptions,ref pdwEnabledOptions);
        }
        public int SetInterfaceSafetyOptions(ref Guid riid, int dwOptionSetMask, int dwEnabledOptions)
        {
            return WelbeNex.PBInterface.ObjectSafety.SetInterfaceSafetyOptions(ref riid, dwOptionSetMask, dwEnabledOptions);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.Location = new System.Drawing.Point(0, 0);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(688, 589);
            this.webBrowser1.TabIndex = 0;
            // 
            // LJWebView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.webBrowser1);
            this.Name = "LJWebView";
            this.Size = new System.Drawing.Size(688, 589);
            this.ResumeLayout(false);
        }
    }
}

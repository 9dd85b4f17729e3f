/*
 * Prints a list of web pages one at a time, each to its own named printer, and shows progress and
 * a log in a form. PrintList first collects order codes from the job URLs, and CacheQRCode loads
 * each code's QR page in a hidden browser, one after another; when no codes are left,
 * StartPrinting begins. For each job, NavigateNext loads the URL in a browser kept per printer.
 * That browser's DocumentCompleted handler moves to a pool thread, waits for the previous job to
 * reach the spooler and makes this job's printer the default. It then returns to the UI thread to
 * print and load the next job. _jobList, _curprintingIndex and the browsers are shared between the
 * UI thread and pool threads, and PrintList must be called before anything else.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Printing;
using System.Threading;
using System.Diagnostics;
using TelteVel.LocalLog;
using TelteVel.Tools.File;


namespace WelbeNex
{
    public class GFPrintQueueForm : Form
    {
        private ProgressBar progressBar1;
        private TextBox textBox1;
        /// <summary>
        /// True while the index points inside a non-empty list. ProgressStep pushes the index past
        /// the end and EndPrinting resets it to -1, and either one makes this false.
        /// </summary>
        private bool IsPrinting()
        {
            if (_jobList != null && _jobList.Count > 0 && _curprintingIndex >= 0 && _curprintingIndex < _jobList.Count)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// One print job. printQueueAcceptedTime stays null until CheckJobAccepted sees the job in
        /// the spooler or hits an exception; EndPrinting sets stoped so that pending callbacks skip
        /// the job.
        /// </summary>
        public class PrintJobInfo
        {
            public string printerName {get;set;}
            public string url{get;set;}
            public string dscrp {get;set;}
            public DateTime? printQueueAcceptedTime { get; set; }
            public bool stoped { get; set; }
        }
        private List<PrintJobInfo> _jobList = null;
        private int _curprintingIndex = -1;
        /// <summary>
        /// One WebBrowser per printer name, reused by every job sent to that printer.
        /// </summary>
        private Dictionary<string, WebBrowser> _printerWBDic = null;
        /// <summary>
        /// Extra milliseconds to wait after a page loads before printing; 0 means no wait.
        /// </summary>
        private int _WebLoadedWait = 0;
        private string _successMsg = null;
        /// <summary>
        /// Counts the errors reported through PushErrMsg.
        /// </summary>
        private int errcnt = 0;
        /// <summary>
        /// 生产日记二维码缓存过程需要
        /// </summary>
        private WebBrowser _cacheWB = null;
        /// <summary>
        /// Prefix for QR page URLs; each order code is appended to it.
        /// </summary>
        private string _baseUrl = null;
        /// <summary>
        /// Codes whose QR page has not loaded yet; CacheWhenDocumentCompleted removes them one at a
        /// time.
        /// </summary>
        private HashSet<string> _ordercodeSet = null;
        private System.ComponentModel.IContainer components = null;
        public GFPrintQueueForm()
        {
            InitializeComponent();
            // Replaces all trace listeners with the same log file that LJWebView uses.
            Trace.Listeners.Clear();
            string folder = System.Environment.CurrentDirectory;
            Trace.Listeners.Add(new LocalTraceListener(new SyncLogger(new Logger(folder, "norlatrolog.txt"))));
        }

        public void SetJobDelay(int ms)
        {
            _WebLoadedWait = ms;
        }
        /// <summary>
        /// Asks before replacing a running batch; Cancel leaves the current batch untouched.
        /// jobList must be non-empty, because First() supplies the base URL.
        /// </summary>
        public void PrintList(List<PrintJobInfo> jobList, string successMsg)
        {
            if (IsPrinting())
            {
                if (MessageBox.Show("已有打印任务进行中，确认终止？", "询问", System.Windows.Forms.MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    EndPrinting();
                    this.BringToFront();
                }
                else return;
            }
            _successMsg = successMsg;
            
            _printerWBDic = new Dictionary<string, WebBrowser>();
            _jobList = jobList;
            progressBar1.Maximum = _jobList.Count;
            progressBar1.Value = 0;

            // 建立需要缓存的任务清单,针对生产日记仅可提取二维码URL末尾的编号
            _ordercodeSet = new HashSet<string>();
            foreach(var item in jobList)
            {
                // Takes the text after code= up to the next &, then splits it on commas. For
                // code=A1,B2&x=1 this adds A1 and B2, and the same code from several jobs is kept
                // once by the set.
                string ordercode = item.url.Substring(item.url.IndexOf("code=") + 5); // 预排序号的介绍点
                if (ordercode.IndexOf("&") >= 0)
                {
                    ordercode = ordercode.Substring(0, ordercode.IndexOf("&"));
                }
                // 可能存在预排组合运输，故需要分开
                string[] codeitems = ordercode.Split(',');
                foreach(string s in codeitems)
                {
                    _ordercodeSet.Add(s);
                }
            }
            _baseUrl = jobList.First().url.Substring(0, jobList.First().url.IndexOf("dynamic") + 7) + "/qrcode/";
            CacheQRCode();
        }

        /// <summary>
        /// Points the shared hidden browser at the first remaining code. The completion handler
        /// removes that code and calls back here, so the codes load strictly in sequence. With
        /// nothing left, the browser is disposed and printing starts.
        /// </summary>
        public void CacheQRCode()
        {
            if (_cacheWB == null)
            {
                _cacheWB = new WebBrowser();
                _cacheWB.DocumentCompleted += CacheWhenDocumentCompleted;
                
            }
            if (_ordercodeSet.Any())
            {
                var code = _ordercodeSet.First();
                _cacheWB.Navigate(_baseUrl + code);
            }
            else
            {
                _cacheWB.Dispose();
                _cacheWB = null;
                StartPrinting();
            }
            
        }

        private void CacheWhenDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs args)
        {
            // 已经进行缓存还没卸载
            if (_ordercodeSet.Any())
            {
                var code = _ordercodeSet.First();
                // Removes the same element that was navigated to, because the set is not changed
                // between the two First() calls.
                _ordercodeSet.Remove(code);
                PushLogMsg("二维码缓存成功：" + code);
            }
       
            CacheQRCode();
        }

        public void StartPrinting()
        {
            // Reset to -1 because NavigateNext increments before it reads the job.
            _curprintingIndex = -1;
            textBox1.Clear();
            NavigateNext();
        }
        /// <summary>
        /// Returns without action past the last job, because ProgressStep detects completion
        /// instead.
        /// </summary>
        private void NavigateNext()
        {
            _curprintingIndex++;
            if (_curprintingIndex >= _jobList.Count) return;
            PrintJobInfo item = _jobList[_curprintingIndex];
            string printer = item.printerName;
            if (_printerWBDic.ContainsKey(printer) == false)
            {
                WebBrowser wb = new WebBrowser();
                wb.DocumentCompleted += PrintWhenDocumentCompleted;
                _printerWBDic[printer] = wb;  // 利用printer name 缓存一个WebBrowser类
                LocalPrintServer localPrintServer = new LocalPrintServer();
                PrintQueue pq = localPrintServer.GetPrintQueue(printer);
                pq.Refresh();   //加上这行就不报错了，Refresh刷新打印队列
            }
            _printerWBDic[printer].Navigate(item.url);  // 加载完成后会触发PrintWhenDocumentCompleted
        }

        /// <summary>
        /// Runs the waits on a pool thread so the UI thread keeps processing messages. The job is
        /// read through _curprintingIndex, which does not move until NavigateNext runs at the end
        /// of the UI-thread part.
        /// </summary>
        private void PrintWhenDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs args)
        {
            ThreadPool.QueueUserWorkItem((state) =>
            {
                Thread.CurrentThread.IsBackground = true;
                PrintJobInfo curJob = _jobList[_curprintingIndex];
                if (curJob.stoped) { return; }
                string printerName = curJob.printerName;
                if (_WebLoadedWait > 0) Thread.Sleep(_WebLoadedWait);
                if (_curprintingIndex > 0)
                {
                    // Waits up to about 60 s for the previous job's printQueueAcceptedTime; this
                    // job goes ahead after that whether or not the wait timed out.
                    WaitForLastJobSubmitted(_jobList[_curprintingIndex - 1]);
                }

                // If the printer cannot be made the default, this handler returns without printing
                // or advancing, so the batch stops at this job.
                if (SetDefaultPrinter(printerName) == false) return;
                if (!this.IsHandleCreated) return; // 窗体已关闭

                this.Invoke(new Action(() =>
                    {
                        
                        WebBrowser wb = _printerWBDic[printerName];

                        // Starts the spooler watch for this job on another pool thread just before
                        // Print, so the next job's WaitForLastJobSubmitted has an accepted time to
                        // wait for.
                        CheckJobAccepted(curJob);
                        wb.Print();
                        PushLogMsg(String.Format("成功:{0}【{1}】", curJob.dscrp, curJob.printerName));
                        ProgressStep();
                        NavigateNext();
                    }));
            });
        }

        /// <summary>
        /// Polls the printer's spooler every 100 ms. The newest job's submit time at the start is
        /// the baseline, or MinValue if the queue is empty. Acceptance is recorded when the newest
        /// job is later than the baseline and is printing or printed. After 601 polls (over 60,000
        /// ms) it logs an error and leaves the time null. Any other exception sets the time to now,
        /// so the next job is not held back.
        /// </summary>
        private void CheckJobAccepted(PrintJobInfo item)
        {
            ThreadPool.QueueUserWorkItem((state) =>
           {
               Thread.CurrentThread.IsBackground = true;
               try
               {
                   string printer = item.printerName;
                   LocalPrintServer localPrintServer = new LocalPrintServer();
                   PrintQueue pq = localPrintServer.GetPrintQueue(printer);
                   pq.Refresh();
                   DateTime lastTime = DateTime.MinValue;
                   var jobInfoCollection = pq.GetPrintJobInfoCollection();
                   if (jobInfoCollection.Any()) lastTime = jobInfoCollection.Last().TimeJobSubmitted;
                   int c = 0;
                   int step = 100;
                   while (!item.printQueueAcceptedTime.HasValue)    //在队列中时晚于
                   {
                       try
                       {
                           pq.Refresh();
                           jobInfoCollection = pq.GetPrintJobInfoCollection();
                           if (jobInfoCollection.Any())    // 表示在队列中
                           {
                               PrintSystemJobInfo jobinfo = jobInfoCollection.Last();
                               if (jobinfo.TimeJobSubmitted > lastTime && (jobinfo.IsPrinting || jobinfo.IsPrinted))
                               {
                                   item.printQueueAcceptedTime = jobinfo.TimeJobSubmitted;
                                   PushLogMsg(string.Format("成功：打印机已接收打印任务，用时{0}毫秒", c * step));
                                   break;
                               }
                           }
                       }
                       catch (System.Runtime.CompilerServices.RuntimeWrappedException ex)
                       {
                           // A RuntimeWrappedException inside the loop is only traced, and polling
                           // continues.
                           Trace.Write(ex.ToString());
                           
                       }
                       c++;
                       if (c * step > 60000)
                       {
                           PushErrMsg(string.Format("未知异常：打印任务推送到打印队列失败，已经等待{0}毫秒", c * step));
                           break;
                       }
                       Thread.Sleep(step); // 经常会遇到，当获取到printjob.acceptedTime时会处理太快此时不能获取到调用output打印时的打印机，要sleep 
                   }
               }
               catch (System.Runtime.CompilerServices.RuntimeWrappedException ex)
               {
                   PushErrMsg(ex.ToString());
                   item.printQueueAcceptedTime = DateTime.Now; // 出现异常就终止
               }
               catch(Exception ex)
               {
                   PushErrMsg(ex.ToString());
                   item.printQueueAcceptedTime = DateTime.Now; // 出现异常就终止
               } 
           });

        }

        /// <summary>
        /// Returns true at once if the printer is already the default. Otherwise it waits 50 ms,
        /// sets and commits the default, and refreshes, for up to 11 attempts, and reports failure
        /// once c passes 10.
        /// </summary>
        private bool SetDefaultPrinter(string printer)
        {
            int c = 0;
            LocalPrintServer localPrintServer = new LocalPrintServer();
            PrintQueue pq = localPrintServer.GetPrintQueue(printer);
            while (localPrintServer.DefaultPrintQueue.Name != pq.Name)   //等待默认打印机设置成功 
            {
                Thread.Sleep(50);
                localPrintServer.DefaultPrintQueue = pq;
                localPrintServer.Commit();
                c++;
                localPrintServer.Refresh();
                if (c > 10)
                {
                    PushErrMsg("设置默认打印机错误:" + printer);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Processes messages in 100 ms steps through Delay until the job has an accepted time;
        /// after 601 steps (60,100 ms) it logs and returns false.
        /// </summary>
        private bool WaitForLastJobSubmitted(PrintJobInfo printJob)
        {
            string printer = printJob.printerName;
            int c = 0;
            int step = 100;
            while (!printJob.printQueueAcceptedTime.HasValue)
            {
                c++;
                Delay(step);
                if (c * step > 60000)
                {
                    PushLogMsg(String.Format("未知异常：等待上一打印任务推送到打印队列失败:已等待{0}ms", c * step));
                    return false;
                }
            };
            return true;
        }
 

        /// <summary>
        /// Called on the UI thread after each print. When the bar reaches Maximum, the index is
        /// pushed past the end so IsPrinting() is false and the closing handler does not prompt.
        /// Then the success message is shown, the browsers are disposed and the form closes.
        /// </summary>
        private void ProgressStep()
        {

            progressBar1.Value++;
            if (progressBar1.Value >= progressBar1.Maximum)  // all job have been submitted
            {
                _curprintingIndex++;
                if (!String.IsNullOrEmpty(_successMsg))
                    MessageBox.Show(_successMsg);
                ReleaseMemory();
                Close();
            }
        }

        private void PushErrMsg(string msg)
        {
            Trace.Write(msg);
            PushLogMsg("错误:" + msg);
            errcnt++;
        }

        /// <summary>
        /// Callable from pool threads, because the text is passed to the UI thread with Invoke. A
        /// message is dropped when the form has no window handle, and any error is only traced.
        /// </summary>
        private void PushLogMsg(string msg)
        {
            try
            {
                if (this.IsHandleCreated)
                {
                    this.Invoke(new Action(() =>
                    {
                        textBox1.AppendText(msg + "\r\n");
                    }));
                }
            }
            catch (Exception ex)
            {
                Trace.Write(ex.ToString());
            }

        }
        /// <summary>
        /// 等待固定的时间
        /// </summary>
        /// <param name="mm">等等待的时间</param>
        public static void Delay(int mm)
        {
            // Loops while calling Application.DoEvents, so messages on the calling thread keep
            // being processed until mm milliseconds have passed.
            DateTime current = DateTime.Now;
            while (current.AddMilliseconds(mm) > DateTime.Now)
            {
                Application.DoEvents();
            }
            return;
        }

        /// <summary>
        /// Marks every job stopped so that a pending completion callback returns early, then resets
        /// the index and disposes the printer browsers; _jobList must already be set.
        /// </summary>
        public void EndPrinting()
        {
            _curprintingIndex = -1;
            foreach(var item in _jobList)
            {
                item.stoped = true;
            }
            ReleaseMemory();
        }
        /// <summary>
        /// Prompts only when the user or the owner closes the form while a batch runs. OK stops the
        /// batch first, and Cancel keeps the form open.
        /// </summary>
        private void GFPrintQueueForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.FormOwnerClosing || e.CloseReason == CloseReason.UserClosing)
            {
                if (IsPrinting())
                {
                    if (MessageBox.Show("打印任务进行中，确认终止？", "询问", System.Windows.Forms.MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        EndPrinting();
                    }
                    else
                        e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Disposes the browsers but leaves them in the dictionary; the next PrintList builds a
        /// fresh dictionary.
        /// </summary>
        private void ReleaseMemory()
        {
            foreach(var wb in _printerWBDic.Values)
            {
                wb.Dispose();
            }
        }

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
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.progressBar1.Location = new System.Drawing.Point(0, 0);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(959, 52);
            this.progressBar1.TabIndex = 0;
            // 
            // textBox1
            // 
            this.textBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox1.Location = new System.Drawing.Point(0, 52);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox1.Size = new System.Drawing.Size(959, 528);
            this.textBox1.TabIndex = 1;
            // 
            // GFPrintQueueForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(959, 580);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.progressBar1);
            this.Name = "GFPrintQueueForm";
            this.Text = "打印进度";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GFPrintQueueForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

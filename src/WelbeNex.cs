/*
 * Shows a modal grid of file-download tasks and exposes a COM-visible class for database work.
 * AddTask starts the form on a thread-pool thread when none is showing and waits until OnLoad
 * publishes it as _instance. It then adds a row and runs the caller's download callback on a
 * separate pool, with every row change marshalled to the form's thread through Invoke. RowJdt
 * turns progress reports into percentage text in the row, and the form closes itself once every
 * row is marked downloaded. ErpAppCom sets up logging in its static constructor, keeps a
 * connection string that InitDbConn has tested, and runs helper calls inside transactions;
 * ExecMtrlPt is polled until its background result is ready.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace WelbeNex
{
    /// <summary>
    /// 下载文件管理对话框
    /// </summary>
    public class FileMngForm : Form
    {
        /// <summary>
        /// Set only by OnLoad and cleared by OnClosed, so a non-null value means the dialog has
        /// loaded and Invoke on it can reach its thread.
        /// </summary>
        static FileMngForm _instance = null;
        /// <summary>
        /// Serialises form creation and row adding in AddTask with the completion check that may
        /// close the form.
        /// </summary>
        static object _syncroot = new object();

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.BindingSource fileBindingSource;
        private DSFile dSFile;
        private System.Windows.Forms.DataGridViewTextBoxColumn fileNameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn JdtMsg;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ifDownDataGridViewCheckBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ErrMsg;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 添加一个任务
        /// </summary>
        /// <param name="filename"> 文件名,也是任务的唯一标识</param>
        /// <param name="downfile"> 下载文件的回调,用Jdt对象报告进度</param>
        /// <param name="arg_msg">出错信息</param>
        public static void AddTask(string filename, Action<TelteVel.Jdt.IJdt> downfile,ref string arg_msg)
        {
            // The lock is held through the wait below, so concurrent callers block until the form
            // exists and only one form gets started.
            lock (_syncroot)
            {
                if (_instance == null)
                {
                    // ShowDialog runs its own message loop on this pool thread, so the form lives
                    // on that thread and not the caller's; the using disposes it once the dialog
                    // returns.
                    ThreadPool.QueueUserWorkItem(state =>
                    {
                        using (FileMngForm form = new FileMngForm())
                        {
                            form.ShowDialog();
                        }
                    });

                    // Polls every 200 ms until OnLoad sets _instance, because the form must be
                    // loaded before rows can be added through Invoke.
                    while (_instance == null)
                        Thread.Sleep(200);
                }

                // The file name is the task key, so a second task with the same name only sets
                // arg_msg and adds nothing.
                var row = _instance.dSFile.File.FindByFileName(filename);
                if (row != null)
                {
                    arg_msg = "发现重复任务:" + filename;
                    return;
                }

                DSFile.FileRow row2 = null;
                TelteVel.Jdt.IJdt jdt = null;
                // The grid is bound to these rows, so they are changed on the form's thread;
                // Invoke blocks until row2 and jdt exist, so the callback queued next never sees
                // them null.
                _instance.Invoke(new Action(() => {
                    row2 = _instance.dSFile.File.AddFileRow(filename, false, string.Empty,string.Empty);
                    jdt = new RowJdt(row2);
                }));

                pool.QueueUserWorkItem(()=> {
                    try
                    {
                        downfile(jdt);

                        // Taking the same lock keeps the all-done check and a possible Close from
                        // running while AddTask is adding a row.
                        lock (_syncroot)
                        {
                            _instance.Invoke(new Action(() => {
                                row2 = _instance.dSFile.File.FindByFileName(filename);
                                row2.IfDown = true;

                                // The form closes only when no row has IfDown false; with three
                                // rows, two done and one failed, the failed row stays false and
                                // the form stays open.
                                bool ifFinished = true;
                                foreach (var row1 in _instance.dSFile.File)
                                {
                                    if (!row1.IfDown)
                                    {
                                        ifFinished = false;
                                        break;
                                    }
                                }

                                if (ifFinished)
                                {
                                    // Close runs OnClosing, which finds every row done and does
                                    // not cancel; OnClosed then clears _instance and ShowDialog
                                    // returns on its thread.
                                    _instance.Close();
                                }
                            }));
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failed callback is traced and its message shown in the row; IfDown
                        // stays false, so the form does not close itself, but OnClosing treats the
                        // row as settled and lets the user close.
                        System.Diagnostics.Trace.Write(ex.ToString());
                        _instance.Invoke(new Action(() => {
                            row2 = _instance.dSFile.File.FindByFileName(filename);
                            row2.ErrMsg = ex.Message;
                        }));
                    }
                });
            }
        }

        /// <summary>
        /// Runs the download callbacks that AddTask queues.
        /// </summary>
        static TelteVel.Threading.ThreadPool pool = new TelteVel.Threading.ThreadPool(2);


        private FileMngForm()
        {
            InitializeComponent();

            // Appends the file version of the executing assembly to the designer title.
            Assembly asm = Assembly.GetExecutingAssembly();
            FileVersionInfo ver = FileVersionInfo.GetVersionInfo(asm.Location);
            string ver_str = string.Format("{0}", 
                ver.FileVersion
                );

            this.Text = this.Text + ver_str;


        }
        /// <summary>
        /// 行进度
        /// </summary>
        sealed class RowJdt : TelteVel.Jdt.IJdt
        {
            /// <summary>
            /// Total starts at 1000000 so Inc before AcceptTotal still yields a percentage; pos and
            /// msg are combined into the row text by updateMsg.
            /// </summary>
            private DSFile.FileRow row = null;
            private string msg = string.Empty;
            private int total = 1000000;
            private int pos = 0;


            public RowJdt(DSFile.FileRow row)
            {
                this.row = row;       
            }
            #region IJdt ðÔ



            /// <summary>
            /// A new total restarts the position at zero.
            /// </summary>
            public void AcceptTotal(int total)
            {
                this.pos = 0;
                this.total = total;
                updateMsg();
            }

            /// <summary>
            /// Sets the absolute position rather than adding: after AcceptTotal(1000), Inc(250)
            /// shows 25.00% and a second Inc(250) still shows 25.00%.
            /// </summary>
            public void Inc(int value)
            {
                this.pos = value;
                updateMsg();
            }

            public void SetMsg(string value)
            {
                this.msg = value;
                updateMsg();
            }

            #endregion

            /// <summary>
            /// Called from the download thread, so the row is updated through Invoke; pos * 100d is
            /// computed as a double so large int values do not overflow, e.g. pos 1500 of total
            /// 4000 gives "(37.50%)" followed by msg, and a total of zero or less gives 0.00%.
            /// </summary>
            private void updateMsg()
            {
                if (_instance != null && this.row != null)
                {
                    _instance.Invoke(new Action(() => {
                        double pd = total <= 0 ? 0 : this.pos * 100d / this.total;
                        this.row.JdtMsg = string.Format("({0:#,##0.00}%){1}", pd, this.msg);
                    }));
                }
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Publishing here, after the window has loaded, releases the wait loop in AddTask.
            _instance = this;
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // Clearing the reference makes the next AddTask start a new form.
            _instance = null;
        }

        /// <summary>
        /// Double-clicking a file-name cell opens Explorer with that file selected; the header row
        /// has index -1 and is ignored, and a missing file shows an error box.
        /// </summary>
        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            string colName = this.dataGridView1.Columns[e.ColumnIndex].Name;
            if ("fileNameDataGridViewTextBoxColumn".Equals(colName))
            {
                if (e.RowIndex < 0)
                    return;

                var cell = this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex];
                if (cell.Value != null)
                {
                    string fullfilename = cell.Value.ToString();
                    if (File.Exists(fullfilename))
                    {
                        Process.Start("C:\\Windows\\explorer.exe", "/e,/select,\"" + fullfilename + "\"");
                    }
                    else
                    {
                        MessageBox.Show("文件不存在", "错误");
                    }
                }
            }
        }
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);

            // An empty table cancels closing without a message.
            if (this.dSFile.File.Count == 0)
            {
                e.Cancel = true;
            }
            else
            {
                foreach (var row1 in dSFile.File)
                {
                    // A row is settled when it is downloaded or carries error text; any unsettled
                    // row cancels the close and shows a message.
                    if (!row1.IfDown && string.IsNullOrEmpty(row1.ErrMsg))
                    {
                        e.Cancel = true;
                        MessageBox.Show("文件未下载完成不能关闭");
                        break;
                    }
                }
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

        /// <summary>
        /// Four read-only columns are bound through fileBindingSource to the File table of dSFile;
        /// AutoGenerateColumns is off, so no other columns of the table appear.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.fileNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.JdtMsg = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ifDownDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ErrMsg = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fileBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dSFile = new DSFile();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dSFile)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AutoGenerateColumns = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.fileNameDataGridViewTextBoxColumn,
            this.JdtMsg,
            this.ifDownDataGridViewCheckBoxColumn,
            this.ErrMsg});
            this.dataGridView1.DataSource = this.fileBindingSource;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new System.Drawing.Size(546, 286);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            // 
            // fileNameDataGridViewTextBoxColumn
            // 
            this.fileNameDataGridViewTextBoxColumn.DataPropertyName = "FileName";
            this.fileNameDataGridViewTextBoxColumn.HeaderText = "文件路径";
            this.fileNameDataGridViewTextBoxColumn.Name = "fileNameDataGridViewTextBoxColumn";
            this.fileNameDataGridViewTextBoxColumn.ReadOnly = true;
            this.fileNameDataGridViewTextBoxColumn.Width = 400;
            // 
            // JdtMsg
            // 
            this.JdtMsg.DataPropertyName = "JdtMsg";
            this.JdtMsg.HeaderText = "进度";
            this.JdtMsg.Name = "JdtMsg";
            this.JdtMsg.ReadOnly = true;
            this.JdtMsg.Width = 200;
            // 
            // ifDownDataGridViewCheckBoxColumn
            // 
            this.ifDownDataGridViewCheckBoxColumn.DataPropertyName = "IfDown";
            this.ifDownDataGridViewCheckBoxColumn.HeaderText = "完成";
            this.ifDownDataGridViewCheckBoxColumn.Name = "ifDownDataGridViewCheckBoxColumn";
            this.ifDownDataGridViewCheckBoxColumn.ReadOnly = true;
            this.ifDownDataGridViewCheckBoxColumn.Width = 35;
            // 
            // ErrMsg
            // 
            this.ErrMsg.DataPropertyName = "ErrMsg";
            this.ErrMsg.HeaderText = "错误";
            this.ErrMsg.Name = "ErrMsg";
            this.ErrMsg.ReadOnly = true;
            this.ErrMsg.Width = 400;
            // 
            // fileBindingSource
            // 
            this.fileBindingSource.DataMember = "File";
            this.fileBindingSource.DataSource = this.dSFile;
            // 
            // dSFile
            // 
            this.dSFile.DataSetName = "DSFile";
            this.dSFile.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // FileMngForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(546, 286);
            this.Controls.Add(this.dataGridView1);
            this.Name = "FileMngForm";
            this.Text = "文件管理";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dSFile)).EndInit();
            this.ResumeLayout(false);
        }
    }

    public static class ExceptionEx
    {
        public static string ToStringWithVersion( this Exception ex , string version )
        {
            // Puts the version on its own line before the full exception text, so returned errors
            // carry the build that produced them.
            return "\r\n[WelbeNex.dll版本号:" + version + "]\r\n" + ex.ToString( );
        }
    }



    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public sealed class ErpAppCom
    {
        /// <summary>
        /// Runs once before the class is first used and replaces every Trace listener process-wide,
        /// so Trace output, including that of AddTask, goes to a log file beside the assembly.
        /// </summary>
        static ErpAppCom( )
        {
            string spath = Path.GetDirectoryName( Assembly.GetExecutingAssembly( ).GetName( ).CodeBase ).Replace( "file:\\" , "" );

            Trace.Listeners.Clear( );
            Trace.Listeners.Add( new TelteVel.LocalLog.LocalTraceListener( TelteVel.Tools.File.Logger.Synchronized( new TelteVel.Tools.File.Logger( spath , "WelbeNex(ERP).log" ) ) ) );

            TelteVel.DAL.SQL.DbSqlHelper.Add( new TelteVel.DAL.SQL.SqlServerEngine( ) );
        }

        /// <summary>
        /// 初始化连接数据库相关信息
        /// </summary>
        /// <param name="ip"> ip </param>
        /// <param name="dbname"> 数据库名,形如[LIS_DB] </param>
        /// <param name="userid"> 帐号,形如sa </param>
        /// <param name="pwd">密码</param>
        /// <param name="arg_msg">出错信息</param>
        public void InitDbConn( string ip , string dbname , string userid , string pwd ,ref string arg_msg )
        {
            arg_msg = string.Empty;
            // Each part is trimmed before it goes into the connection string.
            string connstr = string.Format( "Data Source={0};Initial Catalog={1};User ID={2};password={3}" , ip.Trim( ) , dbname.Trim( ) , userid.Trim( ) , pwd.Trim( ) );
            try
            {
                using ( SqlConnection sqlconn = new SqlConnection( connstr ) )
                {
                    // Opening and closing a connection tests the string; only a successful open
                    // stores it, and a failure leaves _connString empty for later calls.
                    sqlconn.Open( );
                }
                this._connString = connstr;
            }
            catch ( Exception ex )
            {
                _connString = string.Empty;
                arg_msg = "设置主数据库连接失败:" + ex.ToStringWithVersion( GlobalVar.Version );
            }
        }
        /// <summary>
        /// 创建一个 PBDictionary对象
        /// </summary>
        public TelteVel.PBCom.IPBDictionary CreatePbDictionary( )
        {
            return new TelteVel.PBCom.PBDictionary( );
        }
        /// <summary>
        /// 创建一个 IArrOfPBDictionary 对象
        /// </summary>
        /// <returns></returns>
        public TelteVel.PBCom.IArrOfPBDictionary CreArrOfPbDictionary( )
        {
            return new TelteVel.PBCom.ArrOfPBDictionary( );
        }

        /// <summary>
        /// Passes the list through ljparser.JsonParse to get a list of PBDictionary and wraps it in
        /// an ArrOfPBDictionary.
        /// </summary>
        private TelteVel.PBCom.ArrOfPBDictionary ArrFromList( System.Collections.IEnumerable list )
        {
            return new TelteVel.PBCom.ArrOfPBDictionary( ljparser.JsonParse<List<TelteVel.PBCom.PBDictionary>>( list ) );
        }
        public string ObjToJsonString( object obj )
        {
            return ljparser.ToJson( obj );
        }
        private TelteVel.Text.Parser.LJParser ljparser = new TelteVel.Text.Parser.LJParser( );

        #region ExecMtrlPt


        /// <summary>
        /// Static, so all ErpAppCom instances share one pending job and its result.
        /// </summary>
        static class AsyncClassForMtrlPt
        {
            public static bool isDoing;
            public static bool isReady;
            public static string ArgMsg;
        }

        string _connString = string.Empty;

        /// <summary>
        /// Polled call: the first call queues the job and returns 0, calls while it runs return 0,
        /// the first call after it finishes returns 1 with its message and resets, and the call
        /// after that starts a new job; -1 means queuing failed.
        /// </summary>
        public int ExecMtrlPt(TelteVel.PBCom.IPBDictionary parm,ref string arg_msg)
        {
            int returnvalue;

            if (AsyncClassForMtrlPt.isDoing)
            {
                returnvalue = 0;
            }
            else if (AsyncClassForMtrlPt.isReady == true)
            {
                AsyncClassForMtrlPt.isReady = false;
                arg_msg = AsyncClassForMtrlPt.ArgMsg;
                AsyncClassForMtrlPt.ArgMsg = string.Empty;
                returnvalue = 1;
            }
            else
            {
                try
                {
                    AsyncClassForMtrlPt.isDoing = true;
                    ThreadPool.QueueUserWorkItem(state =>
                    {

                        try
                        {
                            var pid = parm.getint("pid");
                            var scid = parm.getint("scid");
                            var mtrlidsStr=parm.getstring("mtrlidsStr");

                            using (SqlConnection conn = new SqlConnection(_connString))
                            {
                                using (SqlCommand cmd = conn.CreateCommand())
                                {
                                    conn.Open();
                                    var tran = cmd.Transaction = conn.BeginTransaction();

                                    try
                                    {
                                        var mtrlptHelper=WelbeNex.BLL.HelperBase.GetHelper<WelbeNex.BLL.Erp.MtrlPtHelper>(cmd);
                                        // The helper writes its message straight into the shared
                                        // ArgMsg; a true result commits and false rolls back.
                                        var result=mtrlptHelper.ExecMtrlPtAsync(pid,scid,mtrlidsStr,ref AsyncClassForMtrlPt.ArgMsg);
                                    
                                        if (result)
                                        {
                                            cmd.Transaction.Commit();
                                        }
                                        else
                                        {
                                            cmd.Transaction.Rollback();
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        cmd.Transaction.Rollback();
                                        AsyncClassForMtrlPt.ArgMsg = ex.ToStringWithVersion(GlobalVar.Version);
                                    }
                                    finally
                                    {
                                        tran.Dispose();
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Catches failures outside the transaction, such as reading parm or
                            // opening the connection, so the job still ends as ready with a
                            // message.
                            AsyncClassForMtrlPt.ArgMsg = ex.ToStringWithVersion(GlobalVar.Version);
                        }

                        // isReady is set before isDoing is cleared, so a poll in between never
                        // sees both false and starts a second job before this result is collected.
                        AsyncClassForMtrlPt.isReady = true;
                        AsyncClassForMtrlPt.isDoing = false;
                    });
                    returnvalue = 0;
                }
                catch(Exception ex)
                {
                    arg_msg = ex.ToStringWithVersion(GlobalVar.Version);
                    AsyncClassForMtrlPt.isReady = false;
                    AsyncClassForMtrlPt.isDoing = false;

                    returnvalue = -1;
                }
            }

            return returnvalue;
        }


        #endregion

        /// <summary>
        /// Runs synchronously in one transaction, committing only when the helper returns true; the
        /// returned dictionary holds taskcode, which stays empty unless the helper sets it.
        /// </summary>
        public TelteVel.PBCom.IPBDictionary MtrlPtToSaletask(TelteVel.PBCom.IPBDictionary parm,ref string arg_msg)
        {
            arg_msg = string.Empty;
            var OutParms = new TelteVel.PBCom.PBDictionary();
            string taskcode = string.Empty;

            var pid = parm.getint("pid");
            var confirmEmp = parm.getstring("confirmEmp");

            using (SqlConnection conn = new SqlConnection(_connString))
            {
                using (SqlCommand cmd = conn.CreateCommand())
                {
                    conn.Open();
                    var tran = cmd.Transaction = conn.BeginTransaction();

                    try
                    {
                        var mtrlptHelper=WelbeNex.BLL.HelperBase.GetHelper<WelbeNex.BLL.Erp.MtrlPtHelper>(cmd);
                        var result=mtrlptHelper.MtrlPtToSaletask(pid,confirmEmp,ref taskcode, ref arg_msg);

                        if (result)
                        {
                            cmd.Transaction.Commit();
                        }
                        else
                        {
                            cmd.Transaction.Rollback();
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception rolls back and replaces arg_msg with the versioned
                        // exception text.
                        cmd.Transaction.Rollback();
                        arg_msg = ex.ToStringWithVersion(GlobalVar.Version);
                    }
                    finally
                    {
                        tran.Dispose();
                    }
                }
            }

            OutParms.setstring("taskcode", taskcode);


            return OutParms;

        }
    }

}

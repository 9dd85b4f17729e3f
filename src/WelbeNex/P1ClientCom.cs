/*
 * Exposes a COM-visible object whose public methods serve as entry points for a client. They can
 * be called directly, or by name through invokeclient, which matches dictionary keys to parameter
 * names via reflection. Server calls go through a pooled client that init creates and keeps alive
 * with a 10-second heartbeat timer. init must succeed before doexecute or Dispose, because both
 * use that client and timer. The remaining methods turn delimited text exports into Excel or CSV
 * files, copy files to the clipboard, measure text, run HTTP requests and look up message
 * templates in a lazily opened SQLite database. All trace output goes to one log file set up by
 * the static constructor.
 */
using System;
using System.Text;

using System.Net.Sockets;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Reflection;

namespace WelbeNex
{
	/// <summary>
	/// Every public method of this class, including static ones and those inherited from object,
	/// can be reached by name through invokeclient.
	/// </summary>
	[ComVisible(true)]
    public sealed  class P1ClientCom : IDisposable
    {
        /// <summary>
        /// Assigned only by init. It stays null until then, so doexecute, the heartbeat callback
        /// and Dispose all rely on init having run.
        /// </summary>
        private TelteVel.PBClient.IPBClient _client;//

		//原生c#调用
		static Dictionary<string,List<MethodInfo>> _methods = null;

        /// <summary>
        /// 解析器
        /// </summary>
        private static TelteVel.Text.Parser.LJParser parser = new TelteVel.Text.Parser.LJParser();
        /// <summary>
        /// Created by init. Its callback runs on a thread-pool thread, first after 10 s and then
        /// every 10 s.
        /// </summary>
        private System.Threading.Timer _beatTimer = null;//心跳执行线程
        /// <summary>
        /// Shared by every instance and opened lazily by SQLiteCon. It remains null while opening
        /// fails, so each later access tries again.
        /// </summary>
        private static System.Data.SQLite.SQLiteConnection _sqLite = null;

        /// <summary>
        /// Runs once before the type is first used. It clears all trace listeners and installs a
        /// single synchronized file logger, so every Trace.Write in this class lands in
        /// WelbeNex.log next to the assembly.
        /// </summary>
        static P1ClientCom()
        {
            _methods = null;
            // CodeBase is a file URI. Taking its directory leaves a "file:\" prefix, which the
            // Replace strips so the logger receives a plain directory path.
            String assemblyPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase).Replace(@"file:\", "");
            System.Diagnostics.Trace.Listeners.Clear();
            System.Diagnostics.Trace.Listeners.Add(new TelteVel.LocalLog.LocalTraceListener(TelteVel.Tools.File.Logger.Synchronized(
                                                        new TelteVel.Tools.File.Logger(assemblyPath, "WelbeNex.log"))));
           
        }
       
        /// <summary>
        /// 创建pbdictionary对象
        /// 
        /// 批注:pb客户端调用，不要去掉！
        ///
        /// </summary>
        /// <returns></returns>
        public TelteVel.PBCom.IPBDictionary newpbdictionary()
        {
            // Lets the COM caller get an empty dictionary to fill with request parameters.
            // doexecutehttp also uses it for its error result.
            return new TelteVel.PBCom.PBDictionary();
        }
        /// <summary>
        /// 创建pbarray对象
        /// 
        /// 批注:pb客户端调用，不要去掉！
        ///
        /// </summary>
        /// <returns></returns>
        public TelteVel.PBCom.IPBArray newpbarray()
        {
            // Gives the COM caller an empty array object to put into request dictionaries.
            return new TelteVel.PBCom.PBArray();
        }
   
 
        #region 原生c#调用

        /// <summary>
        /// 调用服务器,同步方法
        /// 
        /// 批注:pb客户端调用，不要去掉！
        ///
        /// </summary>
        /// <param name="method"></param>
        /// <param name="parms"></param>
        /// <returns></returns>
        public TelteVel.PBCom.IPBDictionary invokeclient(string method,TelteVel.PBCom.IPBDictionary parms)
        {
            // Never throws to the caller. Lookup and invocation failures come back as a dictionary
            // holding ErrMsg.
            return InvokePbInternal(method,parms);
        }
        
        #region nativeInvoke
        /// <summary>
        /// Resolves the method name through the cached reflection table and picks one overload. It
        /// invokes it, and returns the return value plus every argument under its parameter name.
        /// Failures are caught and reported under ErrMsg.
        /// </summary>
        private TelteVel.PBCom.PBDictionary InvokePbInternal(string method, TelteVel.PBCom.IPBDictionary parms)
        {
            TelteVel.PBCom.PBDictionary rslt = new TelteVel.PBCom.PBDictionary();
            try
            {
            
                List<MethodInfo> methodinfoLs = GetMethod(method);

                // GetMethod returns null for an unknown name. The lookup is case-sensitive, so
                // "Doexecute" does not find doexecute.
                if (methodinfoLs == null || methodinfoLs.Count == 0)
                {
                    rslt.setstring("ErrMsg", "找不到方法:" + method);
                    return rslt;
                }
                // With a single candidate no parameter check is made, and parameters missing from
                // parms are passed as null.
                if (methodinfoLs.Count == 1) //只有一个direct访问
                {
                    MethodInfo methodinfo = methodinfoLs[0];
                    InvokeMethodInternal(methodinfo, parms, rslt);
                }
                else //对名称相同，参数数量不同的方法，进行无差别调用，避免overload调用方式
                {
                    // Overloads are matched on the key set. Example: keys {path, arg_rowcount,
                    // arg_colcount} pick a three-parameter overload only if all three names match
                    // its parameter names exactly.
                    int parmCount = parms.getnamesarray().count;
                    MethodInfo chosenMethodinfo = null;
                    foreach (MethodInfo item in methodinfoLs)
                    {
                        ParameterInfo[] paraminfos = item.GetParameters();
                        if (paraminfos.Length == parmCount)
                        {
                            bool paramSame = true;
                            foreach (ParameterInfo param in paraminfos)
                            {
                                if (!parms.contains(param.Name))
                                {
                                    paramSame = false;
                                    break;
                                }
                            }
                            if (paramSame)
                            {
                                chosenMethodinfo = item;
                                break;
                            }
                        }                       
                     
                    }
                    // When no overload matches count and names, the first one in reflection order
                    // is used. Its missing parameters receive null.
                    if (chosenMethodinfo == null)
                    {
                        chosenMethodinfo = methodinfoLs[0];
                    }
                    InvokeMethodInternal(chosenMethodinfo, parms, rslt);
                }
               
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.Write(Environment.Version.ToString() + ":" + ex.ToString());
                rslt.setstring("ErrMsg", ex.ToString());
                return rslt;
            }
            // A full collection runs only on the success path, since the catch returns before
            // reaching it.
            GC.Collect(2);
            return rslt;
        }

        /// <summary>
        /// On the first call it fills the static cache with every public method, grouped by name so
        /// overloads share one list. The cache is never rebuilt afterwards. It returns null when
        /// the name has no entry.
        /// </summary>
        private static List<MethodInfo> GetMethod(string method)
        {
            if (_methods == null)
            {
                _methods = new Dictionary<string, List<MethodInfo>>();
                MethodInfo[] methodinfoLs = typeof(P1ClientCom).GetMethods();
                foreach (MethodInfo item in methodinfoLs)
                {
                    if (!_methods.ContainsKey(item.Name))
                    {
                        _methods[item.Name] = new List<MethodInfo>();
                    }
                   
                    _methods[item.Name].Add(item);
                 
                }
            }
            if (!_methods.ContainsKey(method))
            {
                return null;
            }
            return _methods[method];
        }

       

        /// <summary>
        /// Builds the argument array in declared parameter order from parms, invokes the method on
        /// this instance, and writes the results back into rslt. Parameters whose name is absent
        /// from parms get null.
        /// </summary>
        private void InvokeMethodInternal(MethodInfo methodinfo,TelteVel.PBCom.IPBDictionary parms,TelteVel.PBCom.IPBDictionary rslt)
        {
            List<object> para = new List<object>();
            ParameterInfo[] paraminfo = methodinfo.GetParameters();
            Dictionary<string, int> ref_para_index = new Dictionary<string, int>();
            foreach (ParameterInfo item in paraminfo)
            {
                object obj = null;
                if (parms.contains(item.Name))
                {
                    Type type = item.ParameterType;

                    string fullname = type.FullName;
          
                        // For a ref or out parameter the type name ends in "&". The element type
                        // is looked up by name so that the checks below compare against it rather
                        // than the by-ref type.
                        if (fullname.EndsWith("&"))
                        {
                            type = Type.GetType(fullname.Substring(0, fullname.Length - 1));
                        }


                        // The checks ask whether the parameter type can hold the given type, so an
                        // object parameter also receives the string value. Types matching none of
                        // the four checks are parsed from JSON text.
                        if (type.IsAssignableFrom(typeof(string)))
                        {
                            obj = parms.getstring(item.Name);
                        }
                        else if (type.IsAssignableFrom(typeof(DateTime)))
                        {
                            obj = Convert.ToDateTime(parms.getstring(item.Name));
                        }
                        else if (type.IsAssignableFrom(typeof(Int32)))
                        {
                            obj = parms.getint(item.Name);
                        }
                        else if (type.IsAssignableFrom(typeof(Double)))
                        {
                            obj = parms.getdouble(item.Name);
                        }
                        else
                        {
                            obj = parser.JsonParse(type, parms.getstring(item.Name));
                        }

                }
                para.Add(obj);
                // Every parameter is indexed, not only ref ones. After the call, reflection writes
                // ref and out results back into the array, so the echoed values include them.
                // Example: gftoexecl_ver2 called with path "a.txt" returns path "a.xlsx".
                ref_para_index[item.Name] = para.Count - 1;
            }

            object[] paras = para.ToArray();

            //调用方法
            object rtn = methodinfo.Invoke(this, paras);

            // The return value is stored under "rtn". A parameter that is itself named "rtn" would
            // overwrite it in the loop below.
            rslt.setobject("rtn", rtn);
            foreach (KeyValuePair<string,int> item in ref_para_index)
            {
                rslt.setobject(item.Key, paras[item.Value]);
            }


        }
        #endregion


        #endregion
        #region 入口
        /// <summary>
        /// Builds the connection pool for ip and port with the third argument 5, then starts the
        /// heartbeat. It returns false, after logging, only if either step throws.
        /// </summary>
        public bool init(string ip, int port,ref string arg_msg)
        {
            try
            {
                _client = new TelteVel.PBClient.PBClientPool(ip, port, 5);
                //创建心跳对象，每10秒发送一次心跳信息
                _beatTimer = new System.Threading.Timer((state) =>
                {
                    // Heartbeat sent on every timer tick for as long as the timer lives.
                    _client.Beat();
                }, null, 10000, 10000);
				return true;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.Write(ex.ToString());

            }
            return false;

        }

		/// <summary>
		/// Checks apiname and request first, then returns the pooled client's own response
		/// dictionary unchanged. Any exception, including one from calling before init, comes back
		/// as ErrMsg.
		/// </summary>
		public TelteVel.PBCom.IPBDictionary doexecute(string apiname, TelteVel.PBCom.IPBDictionary request)
        {
            TelteVel.PBCom.PBDictionary result = new TelteVel.PBCom.PBDictionary();
            if (string.IsNullOrEmpty(apiname))
            {
               result.setstring("ErrMsg","apiname不能为空");
               return result;
            }
            if (request == null)
            {
               
                result.setstring("ErrMsg","request不能为空");
                return result;
            }

            try
            {
                return _client.DoExecute(apiname, request);

            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.Write(ex.ToString());
                result.setstring("ErrMsg", "方法调用异常," + ex.ToString());
                return result;

            }
        }
        /// <summary>
        /// description
        /// 设置所有进程ie浏览器版本
        /// </summary>
        public int  setwebbrowserfeaturestoupdate()
        {
            // Returns whatever WebBrowserHelper reports as its integer result.
            return WebBrowserHelper.SetWebBrowserFeaturesToUpdate();
        }
        /// <summary>
        /// description
        /// 权限是否够
        /// </summary>
        public bool isprocesselevated()
        {
            // Reports the elevation flag as read from UacHelper.
            return Test4Admin.UacHelper.IsProcessElevated;
        }
        /// <summary>
        /// description
        /// 退出时停止心跳
        /// </summary>
        public void Dispose()
        {
            // The timer is disposed first, so no further heartbeat is sent once the client is
            // disposed. Both fields must already have been set by init.
            _beatTimer.Dispose();
            _client.Dispose();
        }

		#endregion

        #region 格式转换
        /// <summary>
        ///   description
        /// 将纺织bom的内容转成execl
        /// 触发者 PB
        /// </summary>
        public TelteVel.PBCom.IPBDictionary gftoexecl_ver2(ref string path)
        {
            // Reads the text file line by line, splits each line on commas and writes every field
            // into its own cell of a new Excel workbook. It saves a copy with "txt" replaced by
            // "xlsx" and returns the new path through the ref parameter.
            TelteVel.PBCom.PBDictionary result = new TelteVel.PBCom.PBDictionary();
            System.IO.StreamReader sr = null;
            Microsoft.Office.Interop.Excel.Application oXL = null;
            Microsoft.Office.Interop.Excel.Workbook oWB = null;
             
            try
            {
                sr = new System.IO.StreamReader(path);
                string content = sr.ReadLine();
                int rowline = 1;
               
                object oMissing = System.Reflection.Missing.Value;
                oXL = new Microsoft.Office.Interop.Excel.ApplicationClass();
                oXL.Application.Workbooks.Add(true);
                oWB = oXL.ActiveWorkbook;
                Microsoft.Office.Interop.Excel.Worksheet oSheet = (Microsoft.Office.Interop.Excel.Worksheet)oWB.ActiveSheet;

                while (content != null)
                {
                    string[] str_list = content.Split(new char[] { ',' });
                    for (int col = 1; col <= str_list.Length; col++)
                    {
                    
                        // The leading apostrophe makes Excel store the field as text, so codes
                        // keep their leading zeros. Each cell is written with a separate COM call.
                        oSheet.Cells[rowline, col] = "'" + str_list[col - 1]; 
                    }
                    content = sr.ReadLine();
                    rowline++;
                }

                // Marking the workbook saved keeps Close(false) from prompting. SaveCopyAs writes
                // the file without rebinding the workbook to it.
                oWB.Saved = true;
                // Every occurrence of "txt" in the whole path is replaced. Example:
                // C:\txtdir\a.txt becomes C:\xlsxdir\a.xlsx.
                path = path.Replace("txt", "xlsx");
                oWB.SaveCopyAs(path);

            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.Write(ex.ToString());
                result.setstring("ErrMsg", "方法调用异常," + ex.ToString());
                return result;

            }
            finally
            {
                // Runs on both paths. It closes the workbook without saving, quits the Excel
                // instance and closes the reader.
                if (oWB != null) oWB.Close(false, System.Reflection.Missing.Value, System.Reflection.Missing.Value);
                if (oXL != null) oXL.Quit();
                if (sr != null) sr.Close();
            }
            return result;
        }
        /// <summary>
        ///   description
        /// 将纺织bom的内容转成execl 数量控制版
        /// 触发者 PB
        /// </summary>
        public TelteVel.PBCom.IPBDictionary gftoexecl_ver3(ref string path, int arg_rowcount, int arg_colcount)
        {
            // Like gftoexecl_ver2, but fields are separated by "&%&". All rows are collected into
            // an arg_rowcount × arg_colcount array and written to the sheet in a single Value2
            // assignment. Fields past arg_colcount are dropped. More non-blank lines than
            // arg_rowcount cause an index exception, which is reported in ErrMsg.
            TelteVel.PBCom.PBDictionary result = new TelteVel.PBCom.PBDictionary();
            System.IO.StreamReader sr = null;
            Microsoft.Office.Interop.Excel.Application oXL = null;
            Microsoft.Office.Interop.Excel.Workbook oWB = null;

            try
            {
                sr = new System.IO.StreamReader(path);
                string content = sr.ReadLine();
                int rowline = 1;

                object oMissing = System.Reflection.Missing.Value;
                oXL = new Microsoft.Office.Interop.Excel.ApplicationClass();
                oXL.Application.Workbooks.Add(true);
                oWB = oXL.ActiveWorkbook;
                Microsoft.Office.Interop.Excel.Worksheet oSheet = (Microsoft.Office.Interop.Excel.Worksheet)oWB.ActiveSheet;
                // The A1:C1 range is only an anchor. It is resized to the full array size before
                // the write.
                Microsoft.Office.Interop.Excel.Range mrange = oSheet.get_Range("A1", "C1");
                // One flag per column from the header row, which limits the header to 500 columns.
                int[] Isnumcolumn = new int[500];
                object[,] content_arry = new object[arg_rowcount, arg_colcount];

                while (content != null)
                {
                    // Blank lines, or lines made only of delimiters, are skipped while fewer than
                    // four rows have been stored. rowline is not advanced for them, so any number
                    // of leading blank lines are dropped before the header.
                    if (rowline < 5)
                    {
                        string temp="";
                        temp= content;
                        temp = temp.Replace("&%&", "").Trim();
                        //去除BOM文件标题前面冗余行
                        if (string.IsNullOrEmpty(temp))
                        {
                           content = sr.ReadLine();
                          
                            continue;
                        }
                    }
                    string[] str_list = content.Split(new string[] { "&%&" }, StringSplitOptions.None);
                    int iMax = 0;
                   
                        if (str_list.Length > arg_colcount)
                        {
                            iMax = arg_colcount;
                        }
                        else
                        {
                            iMax = str_list.Length;
                        }
                        for (int col =1; col <= iMax; col++)
                        {
                            // The header row decides, for each column, whether its title contains
                            // one of the listed keywords. The flags then apply to every later row,
                            // including the header itself.
                            if(rowline==1)
                            {
                                if ((str_list[col - 1].Contains("产品码") || str_list[col - 1].Contains("组合码") || str_list[col - 1].Contains("外木")) || str_list[col - 1].Contains("款式"))
                                {
                                    Isnumcolumn[col - 1] = 1;
                                }
                                else
                                {
                                    Isnumcolumn[col - 1] = 0;
                                }
                            }
                           
                            if(Isnumcolumn[col-1]==1)
                            {
                               
                                // Flagged columns get the apostrophe prefix so Excel keeps their
                                // values as text. Other columns are left for Excel to interpret.
                                content_arry[rowline - 1, col - 1] = "'" + str_list[col - 1];
                            }
                            else
                            {
                                content_arry[rowline - 1, col - 1] = str_list[col - 1];
                            }
                        }
                    
                    content = sr.ReadLine();
                    rowline++;
                }
                // Resized from A1 to exactly arg_rowcount rows by arg_colcount columns, matching
                // content_arry. Cells with no data stay null and empty.
                mrange = mrange.get_Resize(arg_rowcount, arg_colcount);
                mrange.Value2 = content_arry;
                mrange.EntireColumn.AutoFit();
                oWB.Saved = true;
                path = path.Replace("txt", "xlsx");
                oWB.SaveCopyAs(path);

            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.Write(ex.ToString());
                result.setstring("ErrMsg", "方法调用异常," + ex.ToString());
                return result;

            }
            finally
            {
                if (oWB != null) oWB.Close(false, System.Reflection.Missing.Value, System.Reflection.Missing.Value);
                if (oXL != null) oXL.Quit();
                if (sr != null) sr.Close();
            }
            return result;
        }
        /// <summary>
        ///   description
        /// 将纺织bom的内容转成execl 数量控制版 
        /// ls_colnumstr 数字列
        ///  ls_colnumdatestr 时间类型
        /// 触发者 PB
        /// </summary>
        public TelteVel.PBCom.IPBDictionary gftoexecl_ver4(ref string path, string ls_colnumstr,string ls_colnumdatestr)
        {
            // Builds a DataTable from an "&%&" separated file, whose first kept line supplies the
            // column names. It writes the table to xlsx with EPPlus, so Excel itself is not
            // needed. ls_colnumstr and ls_colnumdatestr list header names wrapped in "&&", for
            // example "&&Qty&&&&Price&&", to mark numeric and date columns.
            TelteVel.PBCom.PBDictionary result = new TelteVel.PBCom.PBDictionary();
            System.IO.StreamReader sr = null;


            try
            {
                // Spaces and line breaks are removed from the lists so they can be compared with
                // the header names, which also have their spaces removed.
                ls_colnumstr = ls_colnumstr.Replace(" ","").Trim();
                ls_colnumstr = ls_colnumstr.Replace("\r","").Trim();
                ls_colnumstr = ls_colnumstr.Replace("\n", "").Trim();
                ls_colnumstr = ls_colnumstr.Replace("\r\n", "").Trim();

                ls_colnumdatestr = ls_colnumdatestr.Replace(" ", "").Trim();
                ls_colnumdatestr = ls_colnumdatestr.Replace("\r", "").Trim();
                ls_colnumdatestr = ls_colnumdatestr.Replace("\n", "").Trim();
                ls_colnumdatestr = ls_colnumdatestr.Replace("\r\n", "").Trim();
                System.Data.DataTable mydataTable = new System.Data.DataTable("工作表1");
                // The placeholder row from this second table is never filled or added. Each data
                // line gets a fresh row of mydataTable.
                System.Data.DataTable mydataTablenew = new System.Data.DataTable("临时");
                System.Data.DataRow dataRow = mydataTablenew.NewRow();
                sr = new System.IO.StreamReader(path);
                string content = sr.ReadLine();
                int rowline = 1;
                int[] Isnumcolumn = new int[500];
                while (content != null)
                {
                    // Same rule as gftoexecl_ver3: blank or delimiter-only lines are skipped while
                    // fewer than four rows have been read.
                    if (rowline < 5)
                    {
                        string temp = "";
                        temp = content;
                        temp = temp.Replace("&%&", "").Trim();
                        //去除BOM文件标题前面冗余行
                        if (string.IsNullOrEmpty(temp))
                        {
                            content = sr.ReadLine();
                            continue;
                        }
                    }
                    string[] str_list = content.Split(new string[] { "&%&" }, StringSplitOptions.None);
                    if (rowline > 1)
                    {
                        dataRow = mydataTable.NewRow();
                    }
                    int max = 0;
                    // The last field of each line is ignored, so lines are expected to end with a
                    // delimiter. Example: "a&%&b&%&" splits into ["a","b",""] and yields two
                    // columns.
                    max = str_list.Length - 1;
                    for (int col = 1; col <= max; col++)
                    {
                        if (rowline == 1)
                        {
                            //判断是数字列

                            bool bolnum = false;
                            bool bolshijian = false;
                            if (string.IsNullOrEmpty(str_list[col-1]))
                            {
                                str_list[col - 1] = "";
                            }
                            string name="";
                            name = str_list[col - 1];
                            name = name.Replace(" ","").Trim();
                            // A header is typed only if its space-free name appears wrapped in
                            // "&&" in a list. An empty header name is never typed.
                            if (ls_colnumstr.Contains("&&"+name+"&&") && name!="")
                            {
                                
                                bolnum = true;
                            }
                            if (ls_colnumdatestr.Contains("&&" + name + "&&") && name != "")
                            {

                                bolshijian = true;
                            }
                            // A header equal to an earlier raw header gets "colnum" plus its
                            // zero-based index appended. Example: a second "Qty" in column 3
                            // becomes "Qtycolnum2", because DataTable column names must be unique.
                            for(int iii=0; iii<(col-1);iii++)
                            {
                                if(str_list[iii]== str_list[col - 1])
                                {
                                    str_list[col - 1]= str_list[col - 1]+"colnum"+(col-1);
                                    break;
                                }
                            }
                            mydataTable.Columns.Add(str_list[col - 1]);
                            if (bolnum == true)
                            {
                                Isnumcolumn[col - 1] = 1;
                                mydataTable.Columns[str_list[col - 1]].DataType = typeof(decimal);
                            }
                            else if (bolshijian == true)
                            {
                                Isnumcolumn[col - 1] = 2;
                                mydataTable.Columns[str_list[col - 1]].DataType = typeof(System.DateTime);
                            }
                            else
                            {
                                Isnumcolumn[col - 1] = 0;

                            }
                            
                        }
                        if (rowline > 1)
                        {

                            if (Isnumcolumn[col - 1] == 1)
                            {
                                // Thousands separators are removed first, so "1,234.5" becomes
                                // "1234.5". IsNumeric also accepts "", hence the extra emptiness
                                // checks. Values that fail the test are stored as DBNull.
                                str_list[col - 1] = str_list[col - 1].Replace(",","").Trim();
                                if (IsNumeric(str_list[col - 1]) && !string.IsNullOrEmpty(str_list[col - 1]) && str_list[col - 1] != "")
                                {
                                    dataRow[col - 1] = str_list[col - 1];
                                }
                                else
                                {
                                    dataRow[col - 1] = System.DBNull.Value;
                                }
                            }
                            else if (Isnumcolumn[col - 1] == 2)
                            {

                                // Dates are checked with IsDate and stored as strings, which the
                                // DataTable converts to its DateTime column type. Invalid values
                                // become DBNull.
                                if (IsDate(str_list[col - 1]) && !string.IsNullOrEmpty(str_list[col - 1]) && str_list[col - 1] != "")
                                {
                                    dataRow[col - 1] = str_list[col - 1];
                                }
                                else
                                {
                                    dataRow[col - 1] = System.DBNull.Value;
                                }
                            }
                            else
                            {
                                dataRow[col - 1] = str_list[col - 1];
                            }
                        }
                    }

                    // Only rows after the header are added. The header line only defines the
                    // columns.
                    if (rowline > 1)
                    {
                        mydataTable.Rows.Add(dataRow);
                    }
                    content = sr.ReadLine();
                    rowline++;
                }
                path = path.Replace("txt", "xlsx");
                // The output name has "txt" replaced everywhere in the path, as in the other
                // converters.
                ExportByEPPlus(mydataTable, path);

            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.Write(ex.ToString());
                result.setstring("ErrMsg", "方法调用异常," + ex.ToString());
                return result;

            }
            finally
            {
                if (sr != null) sr.Close();
            }
            return result;
        }
        /// <summary>
        ///   description
        /// 读取文本内容放入剪切板功能
        /// 触发者 PB
        /// </summary>
        public TelteVel.PBCom.IPBDictionary filetoClipboard(string path)
        {
            // Joins the file's lines with "\n" and puts the result on the Windows clipboard.
            // Leading empty lines disappear because the join starts only once str is non-empty:
            // lines "", "a", "b" give "a\nb". An empty file produces an empty string, which
            // SetText rejects, and that error comes back as ErrMsg.
            TelteVel.PBCom.PBDictionary result = new TelteVel.PBCom.PBDictionary();



            try
            {
                string str = "";
                System.IO.StreamReader sr = new System.IO.StreamReader(path);
                string content = sr.ReadLine();
                while (content != null)
                {
                    if (str=="")
                    {
                        str =content ;
                    }
                    else
                    {
                        str = str + "\n" + content;
                    }
                    
                    content = sr.ReadLine();
                    
                }
                sr.Close();
                System.Windows.Forms.Clipboard.SetText(str);




            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.Write(ex.ToString());
                result.setstring("ErrMsg", "方法调用异常," + ex.ToString());
                return result;

            }
            return result;
        }
        /// <summary>
        /// description
        /// 将纺织bom(txt)的内容转成execl(xlsx) 该版本使用EPlus方式动态导入（不使用OFFSET套件，不用生成CSV）
        /// ls_colnumstr 数字列
        ///  ls_colnumdatestr 时间类型
        /// 触发者 PB
        /// </summary>
        /// <param name="path">原文件路径</param>
        /// <param name="ls_colnumstr">数字列</param>
        /// <param name="ls_colnumdatestr">时间类型列</param>
        /// <returns></returns>
        public TelteVel.PBCom.IPBDictionary gftoexecl_ver5(ref string path, string ls_colnumstr, string ls_colnumdatestr,int arg_rowcount)
        {
            // Reads only the header line, which is split on '♬', to pick a number, date or string
            // type for each column from the two name lists. The whole file is then loaded by
            // ExportByEPPlus_txt. As in gftoexecl_ver4, the last header field is ignored, so the
            // type list has one entry fewer than the split fields.
            TelteVel.PBCom.PBDictionary result = new TelteVel.PBCom.PBDictionary();
            try
            {
                #region 格式化数字列
                ls_colnumstr = ls_colnumstr.Replace(" ", "").Trim();
                ls_colnumstr = ls_colnumstr.Replace("\r", "").Trim();
                ls_colnumstr = ls_colnumstr.Replace("\n", "").Trim();
                ls_colnumstr = ls_colnumstr.Replace("\r\n", "").Trim();

                ls_colnumdatestr = ls_colnumdatestr.Replace(" ", "").Trim();
                ls_colnumdatestr = ls_colnumdatestr.Replace("\r", "").Trim();
                ls_colnumdatestr = ls_colnumdatestr.Replace("\n", "").Trim();
                ls_colnumdatestr = ls_colnumdatestr.Replace("\r\n", "").Trim();
                #endregion

                System.IO.StreamReader sr = new System.IO.StreamReader(path);
                string content = sr.ReadLine();

                // An empty file makes content null, so Split throws and the error is returned in
                // ErrMsg.
                string[] headVales = content.Split(new char[] { '♬' });
                int max = 0;
                max = headVales.Length - 1;

                OfficeOpenXml.ExcelTextFormat Format = new OfficeOpenXml.ExcelTextFormat();
                Format.Delimiter = '♬';//设置分隔符 
                System.Collections.Generic.List<OfficeOpenXml.eDataTypes> DataTypeArry = new System.Collections.Generic.List<OfficeOpenXml.eDataTypes>();
                for (int col = 1; col <= max; col++)
                {
                    //判断是数字列
                    bool bolnum = false;
                    bool bolshijian = false;
                    string name = "";
                    name = headVales[col - 1];
                    name = name.Replace(" ", "").Trim();
                    if (ls_colnumstr.Contains("&&" + name + "&&") && name != "")
                    {
                        bolnum = true;
                    }
                    if (ls_colnumdatestr.Contains("&&" + name + "&&") && name != "")
                    {
                        bolshijian = true;
                    }

                    if (bolnum)
                    {
                        DataTypeArry.Add(OfficeOpenXml.eDataTypes.Number);

                    }
                    else if (bolshijian)
                    {
                        DataTypeArry.Add(OfficeOpenXml.eDataTypes.DateTime);
                    }
                    else
                    {
                        DataTypeArry.Add(OfficeOpenXml.eDataTypes.String);
                    }
                }
                Format.DataTypes = DataTypeArry.ToArray();
                sr.Close();
                string pathold = path;
                // pathold keeps the source file name, because path is rewritten to the xlsx name
                // and returned through the ref parameter.
                path = path.Replace("txt", "xlsx");
                ExportByEPPlus_txt(path, pathold, Format.DataTypes,arg_rowcount);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.Write(ex.ToString());
                result.setstring("ErrMsg", "方法调用异常," + ex.ToString());
            }
            return result;
        }
        //判断是不是数字新型,有小数点的加以判断
        public static bool IsNumeric(string value)
        {
            // Accepts an optional sign followed by digits with at most one dot, and at least one
            // digit. "12", "-0.5", ".5" and "3." match, while "1e3" and "1,000" do not. The empty
            // string also matches, because the whole group is optional.
            return System.Text.RegularExpressions.Regex.IsMatch(value, @"^([+-]?(?=[.]?\d)\d*[.]?\d*)?$");
        }

        //判断是不是时间类型
        public bool IsDate(string strDate)
        {
            // Any string DateTime.Parse accepts in the current culture counts as a date. Parse
            // failures and null both return false.
            try
            {
                DateTime dt = DateTime.Parse(strDate);
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// description
        ///  判断是否有在运行的文件转换进程
        /// 触发者 PB
        /// </summary>
       public int IsExport()
        {
            // Returns 1 if any process named file2clip is owned by a user whose name equals
            // Environment.UserName, otherwise 0. The domain part of the owner is not compared.
            int intresult = 0;
            string exportname = "file2clip";
            System.Diagnostics.Process[] processes = System.Diagnostics.Process.GetProcessesByName(exportname);
            foreach(System.Diagnostics.Process process in processes)
            {
                if (Environment.UserName == P1ClientCom.GetProcessUserName(process.Id))
                {
                    intresult = 1;
                    break;
                }
            }
            
            return intresult;
        }
        /// <summary>
        /// Asks WMI for the Win32_Process with this id and calls its GetOwner method, returning the
        /// User value of the first result. The result is "" when no process matches, for example
        /// after it has exited, and "SYSTEM" when the query or the owner lookup throws.
        /// </summary>
        public static string GetProcessUserName(int processId)
        {
            string strname="";
            string query =
                "select * from Win32_Process where processID="
                          + processId;
            System.Management.SelectQuery selectQuery = new System.Management.SelectQuery(query);
            System.Management.ManagementObjectSearcher searcher = new System.Management.ManagementObjectSearcher(selectQuery);
            try
            {
                foreach (System.Management.ManagementObject process in searcher.Get())
                {
                    System.Management.ManagementBaseObject inPara = null, outPara = null;
                    //调用无参函数的方法

                    inPara = process.GetMethodParameters("GetOwner");

                    outPara = process.InvokeMethod("GetOwner", inPara, null);
                    strname = outPara["User"].ToString();
                    break;
                }
            }
            catch
            {
                strname = "SYSTEM";
            }
            return strname;

        }
        /// <summary>
        /// Writes the table to a new workbook with a header row, then saves it to strFileName,
        /// replacing any existing file. The sheet takes the table's name, "工作表1" when called from
        /// gftoexecl_ver4.
        /// </summary>
        static public void ExportByEPPlus(System.Data.DataTable sourceTable, string strFileName)
        {

            using (OfficeOpenXml.ExcelPackage package = new OfficeOpenXml.ExcelPackage())
            {
                string sheetName = String.IsNullOrEmpty(sourceTable.TableName) ? "Sheet1" : sourceTable.TableName;
                OfficeOpenXml.ExcelWorksheet ws = package.Workbook.Worksheets.Add(sheetName);


                if (sourceTable.Rows.Count > 0)
                {
                    foreach (System.Data.DataColumn col in sourceTable.Columns)
                    {
                        if (col.DataType == typeof(DateTime))
                        {
                            int i = sourceTable.Columns.IndexOf(col);
                            // Formats apply from row 2 because LoadFromDataTable puts the column
                            // names in row 1. Example: 10 data rows format rows 2 to 11 of the
                            // column.
                            ws.Cells[2, i + 1, sourceTable.Rows.Count + 1, i + 1].Style.Numberformat.Format = "yyyy/mm/dd hh:mm:ss";
                        }

                    }
                    foreach (System.Data.DataColumn col in sourceTable.Columns)
                    {
                        if (col.DataType == typeof(decimal))
                        {
                            int i = sourceTable.Columns.IndexOf(col);
                            // Thousands separators with up to five decimals. Example: 1234.5 shows
                            // as 1,234.5.
                            ws.Cells[2, i + 1, sourceTable.Rows.Count + 1, i + 1].Style.Numberformat.Format = "#,##0.#####";
                        }
                    }
                }




                // Loading happens after formatting; the number formats set above stay on the cells
                // once values are written.
                ws.Cells["A1"].LoadFromDataTable(sourceTable, true);


                ws.Cells[ws.Dimension.Address].AutoFitColumns();

                using (System.IO.FileStream objFileStrm = System.IO.File.Create(strFileName))
                {
                    package.SaveAs(objFileStrm);
                }

            }
        }

        /// <summary>
        /// Loads the raw '♬' delimited text file straight into a sheet using the per-column types,
        /// then formats and autofits the columns and saves to strFileName_new. Column icount+1
        /// takes the type at index icount.
        /// </summary>
        static public void ExportByEPPlus_txt(string strFileName_new,string strFileName_old,OfficeOpenXml.eDataTypes[] DataTypes,int arg_rowcount)
        {

            using (OfficeOpenXml.ExcelPackage package = new OfficeOpenXml.ExcelPackage())
            {
                string sheetName ="工作表1";
                OfficeOpenXml.ExcelWorksheet ws = package.Workbook.Worksheets.Add(sheetName);
                System.IO.FileInfo datatxt = new System.IO.FileInfo(strFileName_old);//原始文件

                OfficeOpenXml.ExcelTextFormat Format = new OfficeOpenXml.ExcelTextFormat();
                Format.Delimiter = '♬';//设置分隔符 
                Format.DataTypes = DataTypes;
                ws.Cells["A1"].LoadFromText(datatxt, Format);

                int icount = 0;
                foreach(OfficeOpenXml.eDataTypes o in DataTypes)
                {
                    if (o == OfficeOpenXml.eDataTypes.DateTime)
                    {
                        // Date formatting always covers rows 2 to 1000, whatever arg_rowcount is.
                        ws.Cells[2, icount + 1, 1000, icount + 1].Style.Numberformat.Format = "yyyy/mm/dd hh:mm:ss";
                    }
                    else if(o == OfficeOpenXml.eDataTypes.Number)
                    {
                        // Number formatting covers rows 2 to arg_rowcount+1. Example: arg_rowcount
                        // 50 formats rows 2 to 51.
                        ws.Cells[2, icount + 1, arg_rowcount+1, icount + 1].Style.Numberformat.Format = "#,##0.#####";
                    }
                    icount = icount + 1;
                }







                ws.Cells[ws.Dimension.Address].AutoFitColumns();

                using (System.IO.FileStream objFileStrm = System.IO.File.Create(strFileName_new))
                {
                    package.SaveAs(objFileStrm);
                }

            }
        }

        /// <summary>
        /// description
        /// 加速gftoexcel
        /// </summary>
        public TelteVel.PBCom.IPBDictionary gftoexecl(ref string filePath)
        {
            // Rewrites a GBK tab-separated file of quoted fields into a CSV next to it, changing
            // only the quote-tab-quote separators. The CSV path is returned through the ref
            // parameter, with every "txt" in it replaced by "csv".
            TelteVel.PBCom.PBDictionary result = new TelteVel.PBCom.PBDictionary();
            try
            {
                List<string> list = ReadInfoFromFile(filePath);
                for (int i = 0; i < list.Count; i++)
                {
                    // Each quote-tab-quote becomes quote-comma-quote plus a space, so "a"<tab>"b"
                    // becomes "a"," b". Other tabs are left alone.
                    list[i] = list[i].Replace("\"\t\"", "\",\" ");
                }

                filePath = filePath.Replace("txt","csv") ;
                WriteInfoTofile(filePath, list);

                

            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.Write(ex.ToString());
                result.setstring("ErrMsg", "方法调用异常," + ex.ToString());
                return result;
            }

            return result;
        }
        /// <summary>
        /// Returns every line decoded as GBK, or null when the file does not exist. gftoexecl then
        /// fails on the null and reports it in ErrMsg.
        /// </summary>
        private static List<string> ReadInfoFromFile(string filePath)
        {
            if (System.IO.File.Exists(filePath))
            {
                List<string> list = new List<string>();
                using (System.IO.StreamReader streamReader = new System.IO.StreamReader(filePath, Encoding.GetEncoding("GBK")))
                {
                    while (!streamReader.EndOfStream)
                    {
                        string str = streamReader.ReadLine();

                        list.Add(str);
                    }
                }
                return list;
            }
            return null;
        }
        /// <summary>
        /// Writes each array on one line, every non-empty field followed by a tab, so each line
        /// ends with a tab. Null and empty fields are skipped.
        /// </summary>
        private static void WriteInfoTofile(string filePath, List<string[]> list)
        {
            using (System.IO.StreamWriter streamWriter = new System.IO.StreamWriter(filePath, false, Encoding.GetEncoding("GBK")))
            {
                foreach (string[] temp in list)
                {
                    string str = string.Empty;
                    foreach (string s in temp)
                    {
                        if (!string.IsNullOrEmpty(s))
                        {
                            str += s;
                            str += "\t";
                        }
                    }
                    streamWriter.WriteLine(str);
                }
            }
        }

        /// <summary>
        /// Overwrites the file, writing each string as one GBK line.
        /// </summary>
        private static void WriteInfoTofile(string filePath, List<string> list)
        {
            using (System.IO.StreamWriter streamWriter = new System.IO.StreamWriter(filePath, false, Encoding.GetEncoding("GBK")))
            {
                foreach (string str in list)
                {

                    streamWriter.WriteLine(str);

                }
            }
        }
        #endregion
        /// <summary>
        /// description
        /// 计算一段文本的高度 //arg_iffitwidth =1 自动适应宽度
        /// </summary>
        public static void gf_Measurestring(int hwnd, string arg_text, string arg_facename, double arg_textsize,  ref double width,  ref double height, int arg_iffitwidth = 0)
        {
            // The font size is taken as an absolute value in points. With arg_iffitwidth 0 the
            // text is measured without a width limit. Otherwise it wraps at the incoming width
            // rounded to an integer (200.4 becomes 200), with unlimited height. Both ref values
            // are then overwritten with the measured pixel size.
            using (System.Drawing.Font arg_font = new System.Drawing.Font(arg_facename, Math.Abs((float)arg_textsize)))
            {
                System.Drawing.Size size;
                if (arg_iffitwidth == 0)
                {
                     size  = System.Windows.Forms.TextRenderer.MeasureText(arg_text, arg_font);

                }
                else
                {
                    size = System.Windows.Forms.TextRenderer.MeasureText(arg_text, arg_font, new System.Drawing.Size(Convert.ToInt32(Math.Round(width)), int.MaxValue), System.Windows.Forms.TextFormatFlags.WordBreak);
                }

                width = size.Width;
                height = size.Height;
            }
        }
        /// <summary>
        /// Returns the last-write time in UTC, or null when the file does not exist.
        /// </summary>
        public static DateTime? GetFileCreateTimeUtc(string filename)
        {
            System.IO.FileInfo fi = new System.IO.FileInfo(filename);
            if (!fi.Exists)
                return null;
            return fi.LastWriteTimeUtc;
        }


        public void openurlbydefaultbrowser(string  url)
        {
            // Hands the string to the shell, so whichever program is registered for that kind of
            // address opens it.
            System.Diagnostics.Process.Start(url);
        }
       /// <summary>
       /// description
       /// 提示消息通过作业文件DB
       /// </summary>
        public sealed class KMS_MSG
        {
            /// <summary>
            /// Msg holds the finished text. Msgtype is 0 unless a row with a Msgtype is found.
            /// DocCode1 and DocCode2 are set only from a found row.
            /// </summary>
            public string Msg { get; set; }
            public string DocCode1 { get; set; }
            public string DocCode2 { get; set; }
            public int? Msgtype { get; set; }
        }
        /// <summary>
        /// Looks up msgid in the KMS_MSG table and uses its Msg as a format string with arg0 to
        /// arg4 as {0} to {4}. Example: a stored "Order {0} has {1} lines" with "A1" and "3" gives
        /// "Order A1 has 3 lines". Never throws: a missing row or any error yields a descriptive
        /// Msg instead.
        /// </summary>
        public static KMS_MSG  GetKMS_MSG(string msgid,string arg0, string arg1, string arg2, string arg3, string arg4)
        {
             KMS_MSG result=new KMS_MSG { Msgtype =0};
            try
            {
                // If SQLiteCon could not open the database it is null here, and the resulting
                // exception leads to the failure message.
                using (var cmd = SQLiteCon.CreateCommand())
                {
                    cmd.CommandText = "SELECT Msg,DocCode1,DocCode2,Msgtype FROM KMS_MSG WHERE Msgid = @Msgid";
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@Msgid", msgid);
                    using (var dr = cmd.ExecuteReader())
                    {

                        if (!dr.Read())
                        {
                            result.Msg= string.Format("提示信息[{0}]未定义,其中arg0:{1},arg1:{2},arg2:{3},arg3:{4},arg4:{5}", msgid, arg0, arg1, arg2, arg3, arg4);
                            return result;
                        }
                        result.Msg = string.Format(dr["Msg"].ToString(),arg0, arg1, arg2, arg3, arg4);
                        result.DocCode1 = dr["DocCode1"].ToString();
                        result.DocCode2 = dr["DocCode2"].ToString();
                        // A NULL Msgtype makes Convert throw. The catch then replaces Msg with the
                        // failure text, while the DocCode fields stay set.
                        result.Msgtype = Convert.ToInt32(  dr["Msgtype"]);
                    }

                }
            }
            catch(Exception ex)
            {
                result.Msg = string.Format("获取提示信息[{0}]失败,其中arg0:{1},arg1:{2},arg2:{3},arg3:{4},arg4:{5}\r\n{6}", msgid, arg0, arg1, arg2, arg3, arg4,ex.ToString());
            }
            return result;

        }
        /// <summary>
        /// Opens KMS_MSG.db beside the executing path once and keeps the connection open for every
        /// later lookup. When opening fails it yields null and tries again on the next access.
        /// </summary>
        static private System.Data.SQLite.SQLiteConnection SQLiteCon
        {


            get
            {

                if (_sqLite == null)
                {
                    string executingPath = TelteVel.FilePathHelper.GetExecutingPath();
                    var sb = new System.Data.SQLite.SQLiteConnectionStringBuilder
                    {
                        DataSource = System.IO.Path.Combine(executingPath, "KMS_MSG.db"),
                        Version = 3,

                    };
                    try
                    {
                        _sqLite = new System.Data.SQLite.SQLiteConnection(sb.ConnectionString);
                        _sqLite.Open();
                    }
                    catch (Exception)
                    {

                        _sqLite = null;
                    }
                }

                return _sqLite;
            }

        }



        #region P1报表、doexecutehttp功能

        /// <summary>
        /// 调用Http接口
        /// </summary>
        /// <param name="method"></param>
        /// <param name="url"></param>
        /// <param name="parms"></param>
        /// <returns></returns>
        public TelteVel.PBCom.IPBDictionary doexecutehttp(string method, string url, TelteVel.PBCom.IPBDictionary parms = null)
        {
            // Sends the HTTP request built from method, url and parms, parses the raw JSON
            // response as an object and wraps it in a dictionary. Any failure comes back as a
            // dictionary holding ErrMsg.
            try
            {
                PBCom.LJCommonHttpRequest request = new PBCom.LJCommonHttpRequest(method, url, parms);
                PBCom.LJCommonHttpResponse rsp = request.HandleRequest();
                Jayrock.Json.JsonObject jo = Jayrock.Json.Conversion.JsonConvert.Import(rsp.RawJsonString) as Jayrock.Json.JsonObject;
                return new TelteVel.PBCom.PBDictionary(jo, true);
            }
            catch (Exception ex)
            {
                 var pb = newpbdictionary();
                 pb.setstring("ErrMsg", ex.ToString());
                 return pb;
            }
        }
        #endregion
    }


}

/*
 * Writes log text to a file. WriteLog appends a framed, timestamped entry, trimming an oversized
 * file to its tail first. InsertLog puts a one-line entry at the top of the file. SyncLogger
 * delegates to a wrapped Logger and holds a lock around each write. Exceptions in either write
 * path are swallowed.
 */
using System;
using System.Threading;
using System.IO;
using System.Reflection;

namespace TelteVel.Tools.File
{
	/// <summary>
	/// 日志类
	/// </summary>
	internal class Logger : ILogger 
	{
		public Logger()
		{
			// Uses the directory of the executing assembly's CodeBase, with the "file:\\" prefix
			// removed.
			_path = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase).Replace("file:\\",string.Empty);
		}

		public Logger(string path)
		{
			_path = path;
		}

		public Logger(string path,string filename)
		{
			_path = path;
			_filename = filename;
		}

		private string _path;
		
		public virtual string Path
		{
			get{ return _path; }
		}

		private string _filename = "log.txt";

		public virtual string FileName
		{
			get{ return _filename; }
			set{ _filename = value; }
		}
		
		public virtual string FullName
		{
			get{ return System.IO.Path.Combine(_path, _filename);}
		}
		
		public virtual void WriteLog(string msg)
		{
			try
			{
				FileInfo f = new FileInfo( FullName );
				//文件尺寸大于指定大小则只保留1M数据
				if( f.Exists && f.Length > 10240*1000 )
				{
					// Trimming starts above 10,240,000 bytes, and the copy begins 1,024,000 bytes
					// before the end. For example, a 12,000,000-byte file keeps roughly bytes
					// 10,976,000 onward.
					string _fn_tmp = FullName + ".tmp";
					using( FileStream fs = f.Open(FileMode.Open,FileAccess.Read) )
					{
						using( StreamReader sr = new StreamReader(fs) )
						{
							fs.Seek(-1024000,SeekOrigin.End);
							// Discards the partial line at the seek point, so the kept text starts
							// on a whole line.
							sr.ReadLine();
							using( StreamWriter sw = System.IO.File.AppendText(_fn_tmp) )
							{
								while( !sr.EndOfStream )
								{
									string line = sr.ReadLine();
									sw.WriteLine(line);
								}
								sw.Flush();
								sw.Close();
							}
						}
					}
					// The original is deleted before the temp copy takes its name, because
					// File.Move does not overwrite an existing target.
					f.Delete();
					System.IO.File.Move(_fn_tmp,FullName);
				}
			
				using( StreamWriter sw = System.IO.File.AppendText(FullName) )
				{
					string s = "//====================================================================\r\n";
					s += "// 时间: " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n";
					s += "//--------------------------------------------------------------------\r\n";
					// Prefixes every line of a multi-line message with "// " so it stays inside
					// the frame.
					s += "// " + msg.Replace("\r\n","\r\n// ") + "\r\n";
					s += "//====================================================================\r\n\r\n";
					sw.Write(s);
					sw.Flush();
					sw.Close();
				}
			}
			catch( System.Exception )
			{}
		}
		
		public virtual void InsertLog(string msg)
		{
			try
			{
				using( FileStream fs = System.IO.File.Open(FullName,FileMode.OpenOrCreate) )
				{
					StreamReader sr = new StreamReader(fs);
					string sw = sr.ReadToEnd();
					// Reads the whole file and rewrites it from the start with the new line first,
					// so the newest entries sit at the top.
					sw = DateTime.Now.ToString("yyyy-MM-dd HH:mm") + " " + msg + "\r\n" + sw;
					fs.Seek(0,SeekOrigin.Begin);
					StreamWriter sn = new StreamWriter(fs);
					sn.Write(sw);
					sn.Flush();
				}
			}
			catch(Exception)
			{}
		}

		public virtual bool IsSynchronized
		{
			get { return false; }
		}

		public virtual object SyncRoot
		{
			get { return _syncRoot; }
		}

		private object _syncRoot = new object();

		public static Logger Synchronized(Logger logger)
		{
			return new SyncLogger( logger);
		}
	}

	internal class SyncLogger : Logger
	{
		public SyncLogger(Logger logger)
		{
			_logger = logger;
		}

		protected Logger _logger;
		
		public override string Path
		{
			get { return _logger.Path; }
		}
		
		public override string FileName
		{
			get { return _logger.FileName; }
		}

		public override string FullName
		{
			get { return _logger.FullName; }
		}
		
		public override void WriteLog(string msg)
		{
			// Locks on the wrapped logger's SyncRoot, not its own. Two wrappers of the same Logger
			// therefore exclude each other.
			object sync = _logger.SyncRoot;
			Monitor.Enter(sync);
			try
			{
				_logger.WriteLog(msg);
			}
			finally
			{
				Monitor.Exit(sync);
			}
		}
		
		public override void InsertLog(string msg)
		{
			object sync = _logger.SyncRoot;
			Monitor.Enter(sync);
			try
			{
				_logger.InsertLog(msg);
			}
			finally
			{
				Monitor.Exit(sync);
			}
		}

		public override bool IsSynchronized
		{
			get { return true;}
		}

		public override object SyncRoot
		{
			get { return _logger.SyncRoot;}
		}
	}
}

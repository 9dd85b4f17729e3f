/*
 * Trace listener that forwards each message to an ILogger under a single lock. In stack mode it
 * appends the current call stack and logs each stack-and-prefix combination only once. Exceptions
 * thrown by the logger are swallowed.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using TelteVel.Tools.File;
using System.Diagnostics;

namespace TelteVel.LocalLog
{
	/// <summary>
	/// 本地log处理器
	/// </summary>
	internal class LocalTraceListener : TraceListener
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="logger">使用的日志组件</param>
		public LocalTraceListener(ILogger logger)
		{
			_logger = logger;
		}
		
		public bool HasStack
		{
			get;set;
		}
		
		/// <summary>
		/// Keys already logged in stack mode. This code only ever adds entries to it.
		/// </summary>
		Dictionary<string,byte> oldStack = new Dictionary<string, byte>();

		object _syncRoot = new object();
		
		ILogger _logger = null;

		/// <summary>
		/// write
		/// </summary>
		/// <param name="message">message</param>
		public override void Write(string message)
		{
			Monitor.Enter( _syncRoot );
			try
			{
				if( _logger != null )
				{
					try
					{
						if( HasStack )
						{
							string stackTrace = new StackTrace().ToString();	
							string oldKey = stackTrace;
							// The text before the first ": " becomes part of the key. So one call
							// site logs again when the prefix differs, as with "Error: x" and then
							// "Warn: x".
							int idx = message.IndexOf(": ");
							if( idx >= 0 )
							{
								oldKey += message.Substring(0,idx);
							}
							if( !oldStack.ContainsKey(oldKey) )
							{
								oldStack.Add(oldKey, 1);
								message += "\r\n" + stackTrace;
								_logger.WriteLog(message);
							}
						}
						else
						{
							_logger.WriteLog( message );
						}
					}
					catch(Exception)
					{}
				}
			}
			finally
			{
				Monitor.Exit( _syncRoot );
			}
		}
		
		/// <summary>
		/// writeline
		/// </summary>
		/// <param name="message">message</param>
		public override void WriteLine(string message)
		{
			// No newline is added, so WriteLine behaves exactly like Write.
			Write(message);
		}
	}
}

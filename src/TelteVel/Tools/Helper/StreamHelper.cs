/*
 * Copies bytes between streams in chunks of 10,240 bytes, flushing after each chunk. The running
 * total copied so far, not the chunk size, goes to the optional progress updater.
 */
using System;
using System.Threading;
using System.IO;
using TelteVel.Jdt;

namespace TelteVel.Tools.Helper
{
	/// <summary>
	/// 流处理的工具类
	/// </summary>
	public class StreamHelper
	{
		/// <summary>
		/// 产生器输出流和消费者输入流的复制，自动处理流从生产者停滞的情况
		/// </summary>
		/// <param name="dest">消费者输入流</param>
		/// <param name="source">产生器输出流</param>
		/// <param name="len">需要处理的字节数</param>
		/// <param name="jdt">进度更新器</param>
		public static void StreamCopy(Stream dest,Stream source,int len,IJdt jdt = null)
		{
			byte[] data = new byte[ 10240 ];
			int rem = 0;
			// Loops until exactly len bytes have been copied. A len of zero or less copies
			// nothing.
			while( rem < len )
			{
				// Never asks for more than remains. With len 25,000 the reads request 10,240, then
				// 10,240, then 4,520.
				int nbytes = source.Read(data,0,Math.Min(data.Length,len-rem));
				if( nbytes > 0 )
				{
					dest.Write(data,0,nbytes);
					dest.Flush();
					rem += nbytes;
					
					if( jdt != null )
					{
						jdt.Inc(rem);
					}
				}
				else
				{
					// A zero-byte read counts as a stall rather than the end, so the loop waits
					// 100 ms and retries.
					Thread.Sleep(100);
				}
			}
		}
		
		/// <summary>
		/// 产生器输出流和消费者输入流的复制
		/// </summary>
		/// <param name="dest">消费者输入流</param>
		/// <param name="source">产生器输出流</param>
		/// <param name="jdt">进度更新器</param>
		public static void StreamCopy(Stream dest,Stream source,IJdt jdt = null)
		{
			byte[] data = new byte[10240];
			int nbytes;
			int num = 0;
			// In this overload a zero-byte read ends the copy.
			while( (nbytes = source.Read(data,0,data.Length) ) > 0 )
			{
				dest.Write(data,0,nbytes);
				dest.Flush();
				num += nbytes;
				
				if( jdt != null )
				{
					jdt.Inc(num);
				}
			}
		}
	}
}

using System;

namespace TelteVel.Tools.Encry
{
	/// <summary>
	/// MD5编码处理类
	/// </summary>
	public class MD5
	{
		/// <summary>
		/// 计算md5编码的字节表示
		/// </summary>
		/// <param name="bytes">需要计算hash的字节内容</param>
		/// <returns>hash字节序列</returns>
		public byte[] ComputeHash(byte[] bytes)
		{
			// A new hasher per call, disposed on return, so instances of this class hold no shared
			// state between calls.
			using( System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create() )
			{
				return md5.ComputeHash(bytes) ;
			}
		}
		
		/// <summary>
		/// 计算md5编码的字节表示
		/// </summary>
		/// <param name="bytes">需要计算hash的字节内容</param>
		/// <param name="offset">数据的开始位置</param>
		/// <param name="count">计算的字节数</param>
		/// <returns>hash字节序列</returns>
		public byte[] ComputeHash(byte[] bytes,int offset,int count)
		{
			using( System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create() )
			{
				return md5.ComputeHash(bytes,offset,count) ;
			}
		}
		
		/// <summary>
		/// 计算流的hash序列
		/// </summary>
		/// <param name="inputStream">输入流</param>
		/// <returns>hash字节序列</returns>
		public byte[] ComputeHash(System.IO.Stream inputStream)
		{
			using( System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create() )
			{
				// Hashes from the stream's current position to its end; the stream is left open.
				return md5.ComputeHash(inputStream) ;
			}
		}

		/// <summary>
		/// 获取指定字节序列化的32位MD5编码
		/// </summary>
		/// <param name="bytes">需要计算hash的字节内容</param>
		/// <returns>MD5编码</returns>
		public string GetMD5(byte[] bytes)
		{
			byte[] hash = ComputeHash(bytes);
			// BitConverter gives uppercase pairs joined by dashes, e.g. 16 bytes give 47 chars;
			// removing dashes leaves 32 hex digits.
			string str = System.BitConverter.ToString(hash);
			str = str.Replace("-","");
			return str;
		}
		
		/// <summary>
		/// 获取指定字节序列化的32位MD5编码
		/// </summary>
		/// <param name="bytes">需要计算hash的字节内容</param>
		/// <param name="offset">数据的开始位置</param>
		/// <param name="count">计算的字节数</param>
		/// <returns>MD5编码</returns>
		public string GetMD5(byte[] bytes,int offset,int count)
		{
			// Only bytes[offset] through bytes[offset+count-1] are hashed.
			byte[] hash = ComputeHash(bytes,offset,count);
			string str = System.BitConverter.ToString(hash);
			str = str.Replace("-","");
			return str;
		}

		/// <summary>
		/// 获取指定流的32位MD5编码
		/// </summary>
		/// <param name="inputStream">输入流</param>
		/// <returns>MD5编码</returns>
		public string GetMD5(System.IO.Stream inputStream)
		{
			byte[] hash = ComputeHash(inputStream);
			string str = System.BitConverter.ToString(hash);
			str = str.Replace("-","");
			return str;
		}

		/// <summary>
		/// 获取指定文件的32位MD5编码
		/// </summary>
		/// <param name="filename">文件名称</param>
		/// <returns>MD5编码</returns>
		public string GetMD5(string filename)
		{
			// The file stream is closed once the hash is read.
			using( System.IO.FileStream fs = System.IO.File.OpenRead(filename) )
			{
				return GetMD5(fs);
			}
		}
	}
}

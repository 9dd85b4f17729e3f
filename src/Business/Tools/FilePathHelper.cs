/*
 * Finds and caches where the executing assembly lives: its local file path first, then the
 * directory holding it, which is computed from that cached path.
 */
using System;
using System.Reflection;
using System.Text.RegularExpressions;

namespace TelteVel
{
	internal sealed class FilePathHelper
	{
		static string _executingfile;
		public static string GetExecutingFile()
		{
			if( string.IsNullOrEmpty(_executingfile) )
			{
				_executingfile = Assembly.GetExecutingAssembly().GetName().CodeBase;
				if( _executingfile.StartsWith("file:",StringComparison.OrdinalIgnoreCase) )
				{
					_executingfile = new Uri(_executingfile).LocalPath;
				}
			}
			return _executingfile;
		}

		static string _executingpath;
		public static string GetExecutingPath()
		{
			if( string.IsNullOrEmpty(_executingpath) )
			{
				_executingpath = System.IO.Path.GetDirectoryName(GetExecutingFile());
			}
			return _executingpath;
		}
	}
}

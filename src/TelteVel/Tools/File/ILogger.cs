namespace TelteVel.Tools.File
{
	/// <summary>
	/// 日志接口
	/// </summary>
	internal interface ILogger
	{
		/// <summary>
		/// Writes one message to the log. Logger's implementation swallows every I/O failure.
		/// </summary>
		void WriteLog(string msg);
	}
}

/*
 * Asks for the server's client connection list, pairing the caller's token with an integer access
 * mode; GetApiName returns the fixed name that labels the call.
 */
using TelteVel.Net.SPI.Com;
using Norlatro.Com.Model;
using System.Xml.Serialization;
using System.Net.Sockets;

namespace Norlatro.Com.Admin
{
	/// <summary>
	/// 【服务端管理】获取客户端连接列表请求
	/// </summary>
	public sealed class AD_GetClientListRequest: ITokenRequest<AD_GetClientListResponse>
	{
		/// <summary>
		/// 令牌号
		/// </summary>
		public string token {get;set;}

        /// <summary>
        /// 访问模式
        /// </summary>
        public int mode { get; set; }

        #region ILJRequest 成员

		public string GetApiName()
		{
			return "AD_GetClientList";
		}

		#endregion
	}
}

namespace WelbeNex.Com.Model
{
	/// <summary>
	/// 客户端连接信息(管理接口AD_GetClientList的响应,AD_KillClients的请求)
	/// </summary>
	public class ClientInfo
	{
	}
}

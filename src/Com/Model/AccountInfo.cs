namespace WelbeNex.Com.Model
{
	/// <summary>
	/// 账户信息(管理接口AD_GetAllAccount、AD_GetAccountInfo的响应)
	/// </summary>
	public class AccountInfo
	{
	}
}

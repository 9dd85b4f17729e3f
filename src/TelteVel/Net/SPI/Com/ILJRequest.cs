namespace TelteVel.Net.SPI.Com
{
    /// <summary>
    /// 请求接口:T为返回类型
    /// </summary>
    public interface ILJRequest<T> where T : LJResponse
    {
        /// <summary>
        /// 接口名称
        /// </summary>
        string GetApiName();
    }

    /// <summary>
    /// 需要令牌的请求接口
    /// </summary>
    public interface ITokenRequest<T> : ILJRequest<T> where T : LJResponse
    {
        string token { get; set; }
    }
}

/*
 * Lists the four HTTP verbs a request can use.
 */
namespace TelteVel.HttpClient
{
    /// <summary>
    /// 请求方式
    /// </summary>
    public enum Method
    {
        GET,
        POST,
        PUT,
        DELETE
    }
}

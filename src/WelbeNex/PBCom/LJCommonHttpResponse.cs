using TelteVel.HttpClient;

namespace WelbeNex.PBCom
{
    /// <summary>
    /// description
    /// 通用Http返回: 内容在RawJsonString
    /// </summary>
    public class LJCommonHttpResponse : LJHttpResponse
    {
    }
}

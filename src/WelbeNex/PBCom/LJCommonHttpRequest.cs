/*
 * Builds an HTTP request from a method name, a URL and an optional PowerBuilder dictionary, whose
 * text form becomes the raw body; the overrides return the stored method and URL.
 */
using System;
using TelteVel.HttpClient;

namespace WelbeNex.PBCom
{
    /// <summary>
    /// description
    /// 通用Http请求: 方法、地址由调用者给出, pb字典作为请求内容(json)
    /// </summary>
    public class LJCommonHttpRequest : LJHttpRequest<LJCommonHttpResponse>
    {
        private readonly Method _method;
        private readonly string _url;

        public LJCommonHttpRequest(string method, string url, TelteVel.PBCom.IPBDictionary parms)
        {
            // The parse ignores case, so "post" matches; an unknown name throws ArgumentException.
            // A null parms leaves raw unset.
            _method = (Method)Enum.Parse(typeof(Method), method, true);
            _url = url;
            if (parms != null)
            {
                raw = parms.tostring();
            }
        }

        public override string GetUrl()
        {
            return _url;
        }

        public override Method GetMethod()
        {
            return _method;
        }
    }
}

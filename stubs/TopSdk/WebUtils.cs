// Stands in for Top.Api.Util.WebUtils of DingTalk's SDK (TopSdk), which is not served. Only what
// DingTalkCom (src/AlibabaCloud/DingTalkObj.cs) calls: DoGet with a parameter dictionary, DoPost with
// a string body, and Timeout. Written from those callers; it does real HTTP on HttpWebRequest.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace Top.Api.Util
{
    public class WebUtils
    {
        private int _timeout = 100000;

        /// <summary>The request timeout in milliseconds.</summary>
        public int Timeout
        {
            get { return _timeout; }
            set { _timeout = value; }
        }

        /// <summary>GETs url with the parameters as its query string; returns the reply's body.</summary>
        public string DoGet(string url, IDictionary<string, string> parameters)
        {
            if (parameters != null && parameters.Count > 0)
            {
                url += (url.Contains("?") ? "&" : "?") + BuildQuery(parameters);
            }
            HttpWebRequest req = CreateRequest(url, "GET");
            return GetResponseAsString(req);
        }

        /// <summary>POSTs the body (JSON) to url; returns the reply's body (UTF-8).</summary>
        public string DoPost(string url, string body)
        {
            HttpWebRequest req = CreateRequest(url, "POST");
            req.ContentType = "application/json;charset=utf-8";
            byte[] bytes = Encoding.UTF8.GetBytes(body ?? string.Empty);
            req.ContentLength = bytes.Length;
            using (Stream stream = req.GetRequestStream())
            {
                stream.Write(bytes, 0, bytes.Length);
            }
            return GetResponseAsString(req);
        }

        private HttpWebRequest CreateRequest(string url, string method)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = method;
            req.Timeout = _timeout;
            req.ReadWriteTimeout = _timeout;
            return req;
        }

        private static string BuildQuery(IDictionary<string, string> parameters)
        {
            var query = new StringBuilder();
            foreach (KeyValuePair<string, string> p in parameters)
            {
                if (string.IsNullOrEmpty(p.Key))
                {
                    continue;
                }
                if (query.Length > 0)
                {
                    query.Append('&');
                }
                query.Append(Uri.EscapeDataString(p.Key)).Append('=').Append(Uri.EscapeDataString(p.Value ?? string.Empty));
            }
            return query.ToString();
        }

        private static string GetResponseAsString(HttpWebRequest req)
        {
            using (var rsp = (HttpWebResponse)req.GetResponse())
            {
                using (var reader = new StreamReader(rsp.GetResponseStream(), Encoding.UTF8))
                {
                    return reader.ReadToEnd();
                }
            }
        }
    }
}

/*
 * Gives typed HTTP calls: a subclass supplies the URL and method, and HandleRequest runs the whole
 * exchange. It builds an HttpWebRequest with the content type, Accept header, a 15-second timeout
 * and any extra headers. For any method other than GET it writes a UTF-8 body: raw if set,
 * otherwise the request object serialized to JSON. Error responses are read like normal ones. Only
 * status 200 is parsed into T, which also gets the raw text and the status.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using TelteVel.Text.Parser;

namespace TelteVel.HttpClient
{
    /// <summary>
    /// Non-generic base, so requests can be held without naming their response type; raw, when set,
    /// replaces the serialized body.
    /// </summary>
    public abstract class ILJHttpRequest
    {
        public string raw { get; set; }

        public abstract string GetUrl();

        public abstract Method GetMethod();
    }

    public abstract class LJHttpRequest<T> : ILJHttpRequest where T : LJHttpResponse
    {
        const string ACCEPT = "*/*";
        /// <summary>
        /// HttpWebRequest.Timeout is in milliseconds, so this is 15 seconds.
        /// </summary>
        const int TIMEOUT = 15000;

        protected LJHttpRequest()
        {
        }

        /// <summary>
        /// Per instance; SetDefaultContentType must run before HandleRequest to take effect.
        /// </summary>
        string CONTENT_TYPE = "text/json;charset=utf-8";

        /// <summary>
        /// 设置默认请求编码
        /// </summary>
        /// <param name="contentType">请求内容类型</param>
        public void SetDefaultContentType(string contentType)
        {
            CONTENT_TYPE = contentType;
        }

        /// <summary>
        /// Added through Headers.Add, which rejects header names that HttpWebRequest sets through
        /// properties, such as Content-Type.
        /// </summary>
        public Dictionary<string, string> ExtraHeaders = new Dictionary<string, string>();

        /// <summary>
        /// Shared by every request of every subclass.
        /// </summary>
        private static LJParser parser = new LJParser();

        private static Encoding postEncoding = Encoding.UTF8;

        private HttpWebRequest CreateHttpRequest()
        {
            var url = this.GetUrl();
            var method = this.GetMethod();

            //请求地址
            HttpWebRequest req = WebRequest.Create(url) as HttpWebRequest;
            req.ContentType = CONTENT_TYPE;
            req.Accept = ACCEPT;
            req.Timeout = TIMEOUT;
            req.Method = method.ToString();

            foreach (var kv in ExtraHeaders)
            {
                req.Headers.Add(kv.Key, kv.Value);
            }

            return req;
        }

        private HttpWebResponse CreateHttpResponse()
        {
            HttpWebRequest req = CreateHttpRequest();
            HttpWebResponse rsp;

            if (this.GetMethod() != Method.GET)
            {
                // Without raw, the request object itself becomes the JSON body.
                var postString = raw ?? parser.ToJson(this);

                byte[] wbytes = postEncoding.GetBytes(postString);
                // Counts bytes, not characters: "é" is one character but two UTF-8 bytes.
                req.ContentLength = wbytes.Length;
                using (var ws = req.GetRequestStream())
                {
                    ws.Write(wbytes, 0, wbytes.Length);
                }
            }

            try
            {
                rsp = req.GetResponse() as HttpWebResponse;
            }
            catch (WebException wex)
            {
                // For error statuses the server's response travels inside the WebException and is
                // returned like any other response; only failures with no response at all, such as
                // a timeout, are rethrown.
                if (wex.Response == null)
                {
                    throw;
                }
                rsp = wex.Response as HttpWebResponse;
            }

            return rsp;
        }

        public virtual T HandleRequest()
        {
            using (var rsp = CreateHttpResponse())
            {
                string rawdata;
                // StreamReader decodes as UTF-8 unless the data starts with a byte-order mark; it
                // ignores any charset the response declares.
                using (var rs = new System.IO.StreamReader(rsp.GetResponseStream()))
                {
                    rawdata = rs.ReadToEnd();
                }
                // Only exactly 200 is parsed; other 2xx codes also land in the throwing branch.
                if (rsp.StatusCode == HttpStatusCode.OK)
                {
                    try
                    {
                        T response = (T)parser.JsonParse(typeof(T), rawdata);
                        response.RawJsonString = rawdata;
                        response.StatusCode = rsp.StatusCode;
                        return response;
                    }
                    catch(Exception ex)
                    {
                        // The raw body is appended so the failing text is visible, but the
                        // original exception is kept only as text.
                        throw new Exception(ex.ToString() + "\r\n" + rawdata);
                    }

                }
                else
                {
                    // The body is discarded here; the message is just the status name, e.g.
                    // "NotFound".
                    throw new Exception(rsp.StatusCode.ToString());
                }
            }
        }
    }
}

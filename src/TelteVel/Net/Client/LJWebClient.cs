/*
 * Sends a request as two form fields over HTTP POST: the API name under "method" and the request's
 * JSON under "requestbody". The returned text is parsed into the response type, and only the
 * overload without files does this.
 */
using TelteVel.Net.SPI.Client;
using TelteVel.Net.SPI.Com;
using TelteVel.Text.Parser;
using TelteVel.Jdt;
using System;
using System.Collections.Generic;

namespace TelteVel.Net.WebClient
{
    public sealed class LJWebClient : ILJClient
    {
        /// <summary>
        /// The value is passed unchanged to WebUtils.Timeout for each post.
        /// </summary>
        private int _timeout = 100000;
        private string _requesturl = string.Empty;

        public LJWebClient(string requesturl)
        {
            _requesturl = requesturl;
        }

        public int Timeout
        {
            get { return _timeout; }
            set { _timeout = value; }
        }

        public T DoExcute<T>(ILJRequest<T> request, IJdt jdt = null) where T : LJResponse
        {
            LJParser _ljparser = new LJParser();
            Dictionary<string, string> txtParams = new Dictionary<string, string>();
            txtParams["method"] = request.GetApiName();
            // A new LJParser and WebUtils are made on each call, so calls share nothing but the
            // URL and timeout.
            txtParams["requestbody"] = _ljparser.ToJson(request);
            Top.Api.Util.WebUtils util = new Top.Api.Util.WebUtils();
            util.Timeout = _timeout;
            String resp = util.DoPost(_requesturl, txtParams);
            return (T)_ljparser.JsonParse(typeof(T), resp);
        }


        public T DoExcute<T>(ILJRequest<T> request, IDictionary<string, string> files, IJdt jdt = null) where T : LJResponse
        {
            throw new NotImplementedException();
        }

        public void Beat()
        {
            throw new NotImplementedException();
        }

        public void Dispose()
        {
            throw new NotImplementedException();
        }
    }
}

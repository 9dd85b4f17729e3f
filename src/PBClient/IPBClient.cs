/*
 * Client contract that takes an API name and a request dictionary and returns a dictionary, plus
 * Beat and Dispose.
 */
using System;

namespace TelteVel.PBClient
{
    using global::TelteVel.PBCom;

    /// <summary>
    /// 请求客户端接口
    /// </summary>
    public interface IPBClient : IDisposable
    {
        IPBDictionary DoExecute(string apiname, IPBDictionary request);

        void Beat();
    }
}

/*
 * Runs typed requests: the request's generic argument fixes the response type. One overload also
 * takes string-keyed files, and both accept an optional IJdt.
 */
using System;
using System.Collections.Generic;
using TelteVel.Jdt;
using TelteVel.Net.SPI.Com;

namespace TelteVel.Net.SPI.Client
{
    /// <summary>
    /// 客户端接口
    /// </summary>
    public interface ILJClient : IDisposable
    {
        T DoExcute<T>(ILJRequest<T> request, IJdt jdt = null) where T : LJResponse;

        T DoExcute<T>(ILJRequest<T> request, IDictionary<string, string> files, IJdt jdt = null) where T : LJResponse;

        /// <summary>
        /// 心跳
        /// </summary>
        void Beat();
    }
}

/*
 * Lends out a fixed number of client slots to concurrent callers. Each call claims a free slot
 * under a shared lock, creates that slot's client through the creator if it has none, and runs the
 * request with one retry on a fresh client. It then releases the slot. The bool array marks which
 * slots are in use, which keeps a call and a heartbeat from touching the same client at once. When
 * both attempts fail, the error becomes a response object carrying the error text instead of an
 * exception.
 */
using TelteVel.Net.SPI.Client;
using TelteVel.Net.SPI.Com;
using TelteVel.Jdt;
using TelteVel.Text.Parser;
using System.Collections.Generic;
using System.Diagnostics;
using System;
namespace TelteVel.Client
{
    /// <summary>
    /// 客户端调用服务对象池
    /// </summary>
    public sealed class LJClientPool : ILJClient
    {
        private const int DEFAULT_RETRY_COUNT = 1;
        private LJClientCreator _creator;
        /// <summary>
        /// Slot i's client is null until first used, and becomes null again after it fails or the
        /// pool is disposed.
        /// </summary>
        private ILJClient[] _clients;
        /// <summary>
        /// Slot i's flag is true while a DoExcute call or a Beat pass has claimed it.
        /// </summary>
        private bool[] _client_states;
        private object _syncRoot = new object();

        /// <summary>
        /// 客户端对象池
        /// </summary>
        /// <param name="creator">客户端构造器</param>
        /// <param name="size">池大小</param>
        public LJClientPool(LJClientCreator creator, int size)
        {
            _creator = creator;
            // size fixes the slot count for the pool's life and must be above zero, since with no
            // slots DoExcute keeps waiting for one.
            _clients = new ILJClient[size];
            _client_states = new bool[size];
            for (int i = 0; i < size; i++)
            {
                _clients[i] = null;
                _client_states[i] = false;
            }
        }

        public T DoExcute<T>(ILJRequest<T> request, IJdt jdt = null) where T : LJResponse
        {
            return DoExcute<T>(request, null, jdt);
        }

        /// <summary>
        /// 执行请求
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="request"></param>
        /// <returns></returns>
        public T DoExcute<T>(ILJRequest<T> request, IDictionary<string, string> files, IJdt jdt = null) where T : LJResponse
        {
            int i;
            do
            {
                // The scan and the flag set happen under one lock, so two callers cannot claim the
                // same index.
                lock (_syncRoot)
                {
                    for (i = 0; i < _client_states.Length; i++)
                    {
                        if (!_client_states[i])
                        {
                            _client_states[i] = true;
                            break;
                        }
                    }
                }
                // When every slot is busy, i ends equal to the length, so the caller sleeps 100 ms
                // and scans again until a slot frees up.
                if (i >= _client_states.Length)
                {
                    System.Threading.Thread.Sleep(100);
                }
            } while (i >= _client_states.Length);


            try
            {
                int connect_retry = 0;
                T rspval = null;

                // Post-increment gives two attempts with DEFAULT_RETRY_COUNT 1: the checks see 0
                // and then 1, and the second pass leaves connect_retry at 2.
                while (connect_retry++ <= DEFAULT_RETRY_COUNT)
                {
                    try
                    {
                        if (_clients[i] == null)
                        {
                            _clients[i] = _creator.newClient();
                        }
                        rspval = _clients[i].DoExcute(request, files ,jdt);
                        // A non-empty ErrCode counts as a failure, so the client is dropped and
                        // the request is retried like a transport error.
                        if (!string.IsNullOrEmpty(rspval.ErrCode))
                        {
                            throw new System.Exception(rspval.ErrMsg);
                        }

                        break;
                    }
                    catch (System.Exception e)
                    {
                        System.Diagnostics.Trace.Write(e.ToString());
                        if (_clients[i] != null)
                        {
                            _clients[i].Dispose();
                            _clients[i] = null;
                        }
                        // After the first failure connect_retry is 1 and the loop tries again on a
                        // newly created client. After the second failure it is 2, which is above
                        // 1, so the error goes to the outer catch.
                        if (connect_retry > DEFAULT_RETRY_COUNT)
                        {
                            throw new System.Exception(e.ToString());
                        }
                    }
                }
                return rspval;
            }
            catch (System.Exception e)
            {
                Trace.Write(e.ToString());
                LJParser _ljparser = new LJParser();
                // The error becomes a T by parsing a JSON object whose only field is ErrMsg.
                // Backslashes are escaped before quotes, so the backslashes added for quotes are
                // not doubled.
                return _ljparser.JsonParse<T>("{ErrMsg:\"" + e.ToString().Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"}");
            }
            finally
            {
                // The slot is released on every path, including errors, so the index can be
                // claimed again.
                _client_states[i] = false;
            }
        }


     
        /// <summary>
        /// 心跳
        /// </summary>
        public void Beat()
        {
            // Each slot is claimed on its own, so a busy slot is skipped rather than waited for.
            for (int i = 0; i < _client_states.Length; i++)
            {
                lock (_syncRoot)
                {
                    if (_client_states[i])
                    {//正被人借用不开干
                        continue;
                    }
                    else
                    {
                        _client_states[i] = true;
                    }
                }

                try
                {
                    // Empty slots are left alone. A failed heartbeat drops the client, so the next
                    // DoExcute on that slot creates a fresh one.
                    if (_clients[i] != null)
                    {
                        _clients[i].Beat();
                    }
                }
                catch (System.Exception e)
                {
                    _clients[i].Dispose();
                    _clients[i] = null;
                    Trace.Write("连接池请求异常" + e.ToString());
                }
                finally
                {
                    _client_states[i] = false;
                }
            }
        }

        /// <summary>
        /// 释放
        /// </summary>
        public void Dispose()
        {
            // Every created client is disposed and its slot cleared. The arrays remain, so a later
            // call would create clients again through the creator.
            for (int i = 0; i < _clients.Length; i++)
            {
                if (_clients[i] != null)
                {
                    _clients[i].Dispose();
                    _clients[i] = null;
                }
            }
        }


    }
}

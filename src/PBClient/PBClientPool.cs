/*
 * Keeps a fixed number of lazily opened connections to one host and port and gives each call the
 * first free slot. DoExecute claims a slot under the lock, sleeping 100 ms while all slots are
 * busy. It opens a PBClient over TCP if the slot is empty and turns any failure into a reply
 * carrying ErrMsg instead of throwing. Beat sends a heartbeat on each idle open connection, and
 * Dispose closes them all. A slot's flag in the bool array is set under the lock before its client
 * is touched and cleared when the work is done.
 */
using System;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Diagnostics;

namespace TelteVel.PBClient
{
    using global::TelteVel.PBCom;

    /// <summary>
    /// 请求客户端池
    /// </summary>
    public sealed class PBClientPool : IPBClient
    {
        /// <summary>
        /// 默认尝试次数
        /// </summary>
        const int DEFAULT_RETRY_COUNT = 0;

        /// <summary>
        /// IP
        /// </summary>
        string _ip;

        /// <summary>
        /// 端口
        /// </summary>
        int _port;

        /// <summary>
        /// 客户端列表
        /// </summary>
        IPBClient[] _clients;

        /// <summary>
        /// 客户端列表状态
        /// </summary>
        bool[] _client_states;

        /// <summary>
        /// 同步锁
        /// </summary>
        object _syncRoot = new object();

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="ip">IP</param>
        /// <param name="port">端口</param>
        /// <param name="size">池长度</param>
        public PBClientPool(string ip, int port, int size)
        {
            _ip = ip;
            _port = port;
            // size fixes the number of slots; with size 0, DoExecute never finds a free slot and
            // keeps sleeping.
            _clients = new IPBClient[size];
            _client_states = new bool[size];
            for (int i = 0; i < size; i++)
            {
                _clients[i] = null;
                _client_states[i] = false;
            }
        }

        /// <summary>
        /// 创建一个新的客户端
        /// </summary>
        /// <returns>新的客户端</returns>
        private IPBClient newClient()
        {
            //创建TcpClient
            var c = new TcpClient(_ip, _port);

            // The TcpClient object itself is not kept, only its network stream, and disposing the
            // PBClient disposes that stream.
            return new PBClient(c.GetStream());
        }

        /// <summary>
        /// 执行请求
        /// </summary>
        /// <param name="apiname">接口名称</param>
        /// <param name="request">请求参数</param>
        /// <returns>相应参数</returns>
        public IPBDictionary DoExecute(string apiname, IPBDictionary request)
        {
            int cid;
            //防止池中未存在连接时，全部阻塞
            while (true)
            {
                //进入同步锁
                lock (_syncRoot)
                {
                    // The first free slot wins, so low-numbered connections are reused most. cid
                    // ends equal to Length when every slot is busy.
                    for (cid = 0; cid < _client_states.Length; cid++)
                    {
                        if (!_client_states[cid])
                        {
                            _client_states[cid] = true;
                            break;
                        }
                    }
                }

                if (cid < _client_states.Length)
                {
                    break;
                }
                else
                {
                    Thread.Sleep(100);
                }
            }
            try
            {
                IPBDictionary rs = null;
                int ri = 0;
                // With DEFAULT_RETRY_COUNT at 0 there is exactly one attempt: a failure makes ri
                // 1, which exceeds 0, so the exception is rethrown.
                while (ri <= DEFAULT_RETRY_COUNT)
                {
                    //尝试请求，如果异常则按默认尝试次数重试
                    try
                    {
                        if (_clients[cid] == null)
                        {
                            _clients[cid] = newClient();
                        }

                        //请求
                        rs = _clients[cid].DoExecute(apiname, request);

                        //检测返回是否为业务异常
                        var errcode = rs.getstring("ErrCode");
                        // A non-empty ErrCode is treated as a failure. The connection is dropped,
                        // and the ErrMsg text reaches the outer catch the same way a network error
                        // would.
                        if (!String.IsNullOrEmpty(errcode))
                        {
                            throw new Exception(rs.getstring("ErrMsg"));
                        }

                        break;
                    }
                    catch (Exception)
                    {
                        //失败
                        if (_clients[cid] != null)
                        {
                            // A failed connection is disposed and cleared so the next call on this
                            // slot opens a fresh one.
                            _clients[cid].Dispose();
                            _clients[cid] = null;
                        }

                        ri++;

                        if (ri > DEFAULT_RETRY_COUNT)
                        {
                            throw;
                        }
                    }
                }

                return rs;
            }
            catch (Exception ex)
            {
                Trace.Write(ex.ToString());

                string tips = String.Empty;
                // The hints are chosen from the message text. If it contains 接口未定义, they point at
                // the server version and address; otherwise they point at network and service
                // checks.
                if (ex.Message.Contains("接口未定义"))
                {
                    tips = "1.服务器版本是否未更新\r\n2.目标服务器的IP、端口是否有误";
                }
                else
                {
                    tips = "1.客户端与服务器是否在同一局域网\r\n2.服务是否正常运行\r\n3.服务器IP是否变动\r\n4.服务端口是否被网络防火墙拦截\r\n5.服务端口是否被其他应用占用";
                }

                var emsg = String.Format("连接服务器[{0}:{1}]失败，请检查目标服务运行情况：\r\n{2}\r\n\r\n详细信息：{3}", _ip, _port, tips, ex.Message);
                // The error reply is built as JSON text with the message placed in the ErrMsg
                // string, so callers read it the same way as a server-side error.
                var json = Jayrock.Json.Conversion.JsonConvert.Import("{ErrMsg:\"" + emsg + "\"}") as Jayrock.Json.JsonObject;
                return new PBDictionary(json, true);
            }
            finally
            {
                // The slot is released on success, business error and connection error alike. The
                // flag is cleared without taking the lock, which lets Dispose, waiting while it
                // holds the lock, see the change.
                _client_states[cid] = false;
            }
        }

        /// <summary>
        /// 发送保持
        /// </summary>
        public void Beat()
        {
            // Each slot is claimed under the lock before its heartbeat, so Beat never writes on a
            // connection that DoExecute is using. Busy slots are skipped, not waited for.
            for (int i = 0; i < _client_states.Length; i++)
            {
                lock (_syncRoot)
                {
                    if (_client_states[i])
                    {
                        continue;
                    }
                    _client_states[i] = true;
                }

                try
                {
                    if (_clients[i] != null)
                    {
                        _clients[i].Beat();
                    }
                }
                catch (Exception ex)
                {
                    // A failed heartbeat drops the connection, and the next DoExecute on this slot
                    // reconnects.
                    _clients[i].Dispose();
                    _clients[i] = null;
                    Trace.Write("连接池请求异常", ex.StackTrace);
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
            for (int cid = 0; cid < _clients.Length; cid++)
            {
                lock (_syncRoot)
                {
                    if (_clients[cid] != null)
                    {
                        // Waits for an in-flight call on this slot to release it before disposing.
                        // The lock is held during the wait, so no new call can claim a slot
                        // meanwhile.
                        while (_client_states[cid])
                        {
                            Thread.Sleep(100);
                        }
                        _clients[cid].Dispose();
                        _clients[cid] = null;
                    }
                }
            }
        }
    }
}

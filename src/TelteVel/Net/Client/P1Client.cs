/*
 * Speaks a length-prefixed binary protocol over one stream. A request is a mode byte followed by
 * the API name, the JSON body and attached files. The reply is a JSON body plus named byte arrays,
 * which are handed to the parser together. The mode byte's bits choose gzip for each direction, a
 * size header around compressed blocks, and a wait for the server's zero bytes before the reply.
 * Requests and heartbeats lock the same object, so one exchange uses the stream at a time and a
 * heartbeat byte cannot land inside a request.
 */
using TelteVel.Net.SPI.Client;
using TelteVel.Net.SPI.Com;
using TelteVel.Tools.Helper;
using TelteVel.Text.Parser;
using TelteVel.Jdt;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Threading;

namespace TelteVel.Client
{
    /// <summary>
    /// 专为C#服务端K的专属客户端
    /// </summary>
    public sealed class P1Client : ILJClient
    {
        /// <summary>
        /// These flag bits are combined into the mode byte. READ_GZIP makes this side compress what
        /// it sends, and WRITE_GZIP makes it decompress the reply.
        /// </summary>
        private const byte NEW_ALLGZIP = 0x10;
        private const byte SVRBEAT = 0x08;
        private const byte PROTOCOL_FLAG = 0x04;
        private const byte READ_GZIP = 0x02;
        private const byte WRITE_GZIP = 0x01;

        /// <summary>
        /// The stream is owned by this client, and Dispose disposes it.
        /// </summary>
        private Stream _stream = null;

        private object syncRoot = new object();

        /// <summary>
        /// 专为C#服务端K的专属客户端
        /// </summary>
        /// <param name="stream"></param>
        public P1Client(Stream stream)
        {
            _stream = stream;
        }

        /// <summary>
        /// 执行请求
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="request"></param>
        /// <returns></returns>
        public T DoExcute<T>(ILJRequest<T> request, IJdt jdt = null) where T : LJResponse
        {
            return DoExcute<T>(request, null, jdt);
        }

        /// <summary>
        /// 执行请求
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="request"></param>
        /// <param name="files"></param>
        /// <param name="jdt"></param>
        /// <returns></returns>
        public T DoExcute<T>(ILJRequest<T> request, IDictionary<string, string> files, IJdt jdt = null) where T : LJResponse
        {
            lock (syncRoot)
            {
                string apiname = request.GetApiName();

                // Every flag is set, so w is 0x10|0x08|0x04|0x02|0x01 = 0x1F, the highest value
                // the check below accepts.
                byte w = (byte)(NEW_ALLGZIP | SVRBEAT | PROTOCOL_FLAG | READ_GZIP | WRITE_GZIP);

                // A valid mode byte fits in five bits and includes PROTOCOL_FLAG. With
                // NEW_ALLGZIP, both directions must also be compressed.
                if (w > 0x1F || (w & PROTOCOL_FLAG) != PROTOCOL_FLAG)
                {
                    throw new Exception("不支持协议" + w.ToString("X2"));
                }

                if ((w & NEW_ALLGZIP) == NEW_ALLGZIP)
                {
                    if ((w & READ_GZIP) != READ_GZIP)
                    {
                        throw new Exception("协议异常:新协议必须压缩发送");
                    }
                    if ((w & WRITE_GZIP) != WRITE_GZIP)
                    {
                        throw new Exception("协议异常:新协议必须压缩返回");
                    }
                }

                if (!_stream.CanWrite)
                {
                    throw new Exception(string.Format("远端服务已中断(不能写)"));
                }

                // The mode byte is written raw and uncompressed, before everything else, so the
                // server can learn how to read the rest.
                _stream.Write(new byte[] { w }, 0, 1);

                Stream ostream = _stream;
                // When sending compressed, the payload is first built in memory. It is gzipped as
                // a whole, and with NEW_ALLGZIP its compressed length must be written before it.
                if ((w & READ_GZIP) == READ_GZIP)
                {
                    ostream = new MemoryStream();
                }

                LJParser _ljparser = new LJParser();
                Dictionary<string, byte[]> exfiles = new Dictionary<string, byte[]>();
                // The parser fills exfiles with byte arrays taken from the request; these are sent
                // after the path-based files.
                string jsondata = _ljparser.ToJson(request, exfiles);
                // The name and JSON are joined with no separator; e.g. name "a" and JSON "{}" give
                // "a{}", which is 3 UTF-8 bytes.
                string jsonstr = apiname + jsondata;


                WriteStringAndFiles(ostream, jsonstr, files, exfiles);

                if ((w & READ_GZIP) == READ_GZIP)
                {
                    using (ostream)
                    {
                        using (MemoryStream tmsread = new MemoryStream())
                        {
                            // leaveOpen is true, so closing the gzip stream flushes its last block
                            // while tmsread stays usable for the length and copy below.
                            using (GZipStream gs = new GZipStream(tmsread, CompressionMode.Compress, true))
                            {
                                ostream.Seek(0, SeekOrigin.Begin);
                                StreamHelper.StreamCopy(gs, ostream);
                                gs.Close();
                                if (jdt != null)
                                {
                                    jdt.SetMsg("正在发送请求");
                                }
                                if ((w & NEW_ALLGZIP) == NEW_ALLGZIP)
                                {
                                    // The compressed size is written as a 4-byte int in the
                                    // machine's byte order; e.g. 250 bytes is FA 00 00 00 on a
                                    // little-endian host.
                                    byte[] b = System.BitConverter.GetBytes((int)tmsread.Length);
                                    _stream.Write(b, 0, b.Length);
                                }
                                if (jdt != null)
                                {
                                    jdt.AcceptTotal((int)tmsread.Length);
                                }
                                tmsread.Seek(0, SeekOrigin.Begin);
                                StreamHelper.StreamCopy(_stream, tmsread, jdt);
                            }
                        }
                    }
                }

                if (!_stream.CanRead)
                {
                    throw new Exception(string.Format("远端服务已中断(不能读)"));
                }

                // With SVRBEAT, zero bytes are read every 100 ms until a non-zero byte arrives;
                // that byte is consumed and is not part of the reply. The read timeout is 10 s
                // during this wait, and the previous value is restored afterwards.
                if ((w & SVRBEAT) == SVRBEAT)
                {
                    if (jdt != null)
                    {
                        jdt.SetMsg("服务端正在处理");
                    }
                    int timeout = _stream.ReadTimeout;
                    _stream.ReadTimeout = 10000;
                    int ret = _stream.ReadByte();//SVRBEAT
                    while (ret == 0)
                    {
                        Thread.Sleep(100);
                        if (!_stream.CanRead)
                        {
                            throw new Exception(string.Format("远端服务已中断(不能读)"));
                        }
                        ret = _stream.ReadByte();
                        if (ret == -1)
                        {
                            throw new Exception(string.Format("远端服务已中断(不能读)"));
                        }
                    }
                    _stream.ReadTimeout = timeout;
                }
                if (jdt != null)
                {
                    jdt.SetMsg("正在读取返回数据");
                }
                Stream istream = _stream;
                MemoryStream tmsinner = null;
                GZipStream tmswrite = null;
                if ((w & WRITE_GZIP) == WRITE_GZIP)
                {
                    // The reply is a 4-byte compressed length followed by that many bytes, which
                    // are buffered in memory and then decompressed. Without NEW_ALLGZIP, gzip
                    // reads straight from _stream, and leaveOpen keeps _stream open when gzip is
                    // disposed.
                    if ((w & NEW_ALLGZIP) == NEW_ALLGZIP)
                    {
                        tmsinner = new MemoryStream();
                        byte[] header = new byte[4];
                        _stream.Read(header, 0, header.Length);
                        int len = System.BitConverter.ToInt32(header, 0);
                        if (jdt != null)
                        {
                            jdt.AcceptTotal(len);
                        }
                        StreamHelper.StreamCopy(tmsinner, _stream, len, jdt);
                        tmsinner.Seek(0, SeekOrigin.Begin);
                        tmswrite = new GZipStream(tmsinner, CompressionMode.Decompress, false);
                        istream = tmswrite;
                    }
                    else
                    {
                        tmswrite = new GZipStream(_stream, CompressionMode.Decompress, true);
                        istream = tmswrite;
                    }
                }

                string rsp_val = null;
                Dictionary<string, byte[]> dicfiles = new Dictionary<string, byte[]>();

                byte[] bin = null;

                // A using block on a null variable is allowed and does nothing, so these blocks
                // also cover the uncompressed reply.
                using (tmsinner)
                {
                    using (tmswrite)
                    {
                        // The reply layout is: int32 body length, UTF-8 JSON, then one byte of
                        // file count (at most 255 files). Each file then gives an int32 key
                        // length, the key, an int32 data length and the data.
                        BinaryReader reader = new BinaryReader(istream);
                        Int32 rspi32 = reader.ReadInt32();
                        bin = reader.ReadBytes(rspi32);
                        byte rspbyte = reader.ReadByte();
                        for (int i = 0; i < rspbyte; i++)
                        {
                            Int32 keyi32 = reader.ReadInt32();
                            byte[] keybyte = reader.ReadBytes(keyi32);
                            Int32 fsi32 = reader.ReadInt32();
                            byte[] fsbyte = reader.ReadBytes(fsi32);
                            // Dictionary.Add throws on a repeated key, so a reply naming the same
                            // file twice fails the call.
                            dicfiles.Add(Encoding.UTF8.GetString(keybyte), fsbyte);
                        }
                    }
                }

                rsp_val = Encoding.UTF8.GetString(bin);

                return (T)_ljparser.JsonParse(typeof(T), rsp_val, dicfiles);
            }
        }

        /// <summary>
        /// The request layout is: int32 length and the UTF-8 bytes of str, then an int16 count of
        /// all files. Each file then gives an int32 key length, the key, an int32 data length and
        /// the data, with path files before exfiles.
        /// </summary>
        private static void WriteStringAndFiles(Stream ostream, string str, IDictionary<string, string> files, Dictionary<string, byte[]> exfiles)
        {
            byte[] b = Encoding.UTF8.GetBytes(str);
            byte[] newlen = System.BitConverter.GetBytes(b.Length);
            ostream.Write(newlen, 0, newlen.Length);
            ostream.Write(b, 0, b.Length);
            ostream.Flush();

            if (files == null)
            {
                // A null map counts as empty, so the count and loop below still work.
                files = new Dictionary<string, string>();
            }
            byte[] filecount = System.BitConverter.GetBytes((Int16)(files.Count + exfiles.Count));
            ostream.Write(filecount, 0, filecount.Length);

            foreach (KeyValuePair<string, string> kv in files)
            {
                byte[] keybytes = Encoding.UTF8.GetBytes(kv.Key);
                //KEY
                byte[] keylen = System.BitConverter.GetBytes(keybytes.Length);
                ostream.Write(keylen, 0, keylen.Length);
                ostream.Write(keybytes, 0, keybytes.Length);
                ostream.Flush();
                //file
                using (FileStream fs = File.OpenRead(kv.Value))
                {
                    // Each value in files is a path. The file's length is cast to Int32 for the
                    // header, and its contents are copied in 10 KB pieces.
                    byte[] bfilelen = System.BitConverter.GetBytes((Int32)fs.Length);
                    ostream.Write(bfilelen, 0, bfilelen.Length);

                    byte[] buff = new byte[1024 * 10];
                    int len = 0;
                    while ((len = fs.Read(buff, 0, buff.Length)) > 0)
                    {
                        ostream.Write(buff, 0, len);
                        ostream.Flush();
                    }
                }
            }

            foreach (var kv in exfiles)
            {

                //KEY
                byte[] keybytes = Encoding.UTF8.GetBytes(kv.Key);
                byte[] keylen = System.BitConverter.GetBytes(keybytes.Length);
                ostream.Write(keylen, 0, keylen.Length);
                ostream.Write(keybytes, 0, keybytes.Length);
                ostream.Flush();

                byte[] blen = System.BitConverter.GetBytes(kv.Value.Length);
                ostream.Write(blen, 0, blen.Length);

                // In-memory attachments are copied in the same 10 KB pieces as files.
                using (MemoryStream ms = new MemoryStream(kv.Value))
                {
                    byte[] buff = new byte[1024 * 10];
                    int len = 0;
                    while ((len = ms.Read(buff, 0, buff.Length)) > 0)
                    {
                        ostream.Write(buff, 0, len);
                        ostream.Flush();
                    }
                }
                ostream.Flush();
            }

            ostream.Flush();
        }

        /// <summary>
        /// 心跳
        /// </summary>
        public void Beat()
        {
            lock (syncRoot)
            {
                // A single zero byte is the heartbeat. The lock keeps it from being written
                // between the parts of a request.
                _stream.WriteByte(0x00);
            }
        }

        public void Dispose()
        {
            _stream.Dispose();
        }

    }
}

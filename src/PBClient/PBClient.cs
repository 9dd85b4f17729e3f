/*
 * Sends one request over a connected stream and reads back one reply, both gzip-packed behind
 * length prefixes. DoExecute writes a one-byte header and has WriteRequest serialize the API name,
 * the JSON body and any attachments into a memory buffer. It gzips that buffer and sends the gzip
 * length followed by its bytes. It then skips zero bytes, drops the first nonzero byte, reads a
 * length-prefixed gzip block and unpacks a JSON object plus named byte blocks into a PBDictionary.
 * Beat writes a single zero byte on the same stream, and Dispose disposes that stream.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net.Sockets;
using System.IO;
using TelteVel.Text.Parser;
using TelteVel.Jdt;
using System.Threading;
using TelteVel.Tools.Helper;

namespace TelteVel.PBClient
{
    using global::TelteVel.PBCom;

    /// <summary>
    /// 请求客户端
    /// </summary>
    public sealed class PBClient : IPBClient
    {
        /// <summary>
        /// 流
        /// </summary>
        private Stream _stream = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="stream">连接流</param>
        public PBClient(Stream stream)
        {
            _stream = stream;
        }

        /// <summary>
        /// 执行
        /// </summary>
        /// <param name="apiname">接口名称</param>
        /// <param name="request">请求参数</param>
        /// <returns>返回参数</returns>
        public IPBDictionary DoExecute(string apiname, IPBDictionary request)
        {
            //先写入报头
            _stream.Write(firstByte, 0, 1);

            //将请求数据压缩
            using (var orawstream = new MemoryStream())
            {
                // The raw payload is built in memory first so its gzip length is known before
                // anything after the header byte is written to the stream.
                WriteRequest(orawstream, apiname, request);

                //发送请求包
                using (var ozipstream = new MemoryStream())
                {
                    // leaveOpen is true so ozipstream survives closing the GZipStream. Closing it
                    // flushes the gzip trailer, which is why the length is taken only after
                    // gs.Close().
                    using (var gs = new System.IO.Compression.GZipStream(ozipstream, System.IO.Compression.CompressionMode.Compress, true))
                    {
                        //将原流指向0
                        orawstream.Seek(0, SeekOrigin.Begin);

                        //引用流复制
                        StreamHelper.StreamCopy(gs, orawstream);

                        //关闭gzip
                        gs.Close();

                        // The 4-byte length comes from BitConverter, so byte order follows the
                        // local machine; a 300-byte gzip body goes out as 2C 01 00 00 on a
                        // little-endian host.
                        byte[] ziplenbb = BitConverter.GetBytes((int)ozipstream.Length);
                        _stream.Write(ziplenbb, 0, ziplenbb.Length);

                        //将原流指向0
                        ozipstream.Seek(0, SeekOrigin.Begin);

                        //引用流复制
                        StreamHelper.StreamCopy(_stream, ozipstream);
                    }
                }
            }


            if (!_stream.CanRead)
                throw new Exception(string.Format("远端服务已中断(不能读)"));

            // The caller's read timeout is saved so that the 10000 ms limit applies only while
            // waiting for the reply to start, and is restored once a nonzero byte arrives.
            int timeout = _stream.ReadTimeout;

            _stream.ReadTimeout = 10000;
            int beat = _stream.ReadByte();
            // Zero bytes ahead of the reply are skipped, with a 100 ms sleep between reads. The
            // first nonzero byte ends the loop and is not used further. A -1 inside the loop
            // raises an error, while a -1 from the first read leaves the loop at once.
            while (beat == 0)
            {
                Thread.Sleep(100);
                if (!_stream.CanRead)
                    throw new Exception(string.Format("远端服务已中断(不能读)"));

                beat = _stream.ReadByte();

                if (beat == -1)
                    throw new Exception(string.Format("远端服务已中断(不能读)"));
            }


            _stream.ReadTimeout = timeout;

            //将结果数据解压
            var ozipstream2 = new MemoryStream();

            // The reply begins with a 4-byte gzip block length in local byte order, the same as
            // the request. A negative value is rejected before copying.
            byte[] header = new byte[4];
            _stream.Read(header, 0, header.Length);
            int length = BitConverter.ToInt32(header, 0);
            if (length < 0)
                throw new InvalidDataException("返回数据长度无效");
            StreamHelper.StreamCopy(ozipstream2, _stream, length);

            ozipstream2.Seek(0, SeekOrigin.Begin);

            // The GZipStream is opened with leaveOpen false, so disposing it also disposes the
            // memory buffer.
            using (var orawsstream2 = ozipstream2)
            {
                using (var gs = new System.IO.Compression.GZipStream(orawsstream2, System.IO.Compression.CompressionMode.Decompress, false))
                {
                    // Inside the block come a 4-byte JSON length and the UTF-8 JSON, then a
                    // one-byte attachment count, then for each attachment a 4-byte name length,
                    // the name, a 4-byte data length and the data. The request, by contrast,
                    // writes a 2-byte count.
                    BinaryReader br = new BinaryReader(gs);
                    int rezlength = br.ReadInt32();
                    byte[] bb = ReadBlock(br, rezlength);
                    var dir = new Dictionary<string, byte[]>();

                    int cnt = br.ReadByte();
                    for (int i = 0; i < cnt; i++)
                    {
                        int key_length = br.ReadInt32();
                        byte[] key_bb = ReadBlock(br, key_length);

                        int bytes_length = br.ReadInt32();
                        byte[] bytes_bb = ReadBlock(br, bytes_length);

                        // Dictionary.Add throws on a repeated key, so a duplicate attachment name
                        // fails the whole reply.
                        dir.Add(Encoding.UTF8.GetString(key_bb), bytes_bb);
                    }

                    gs.Close();

                    string jsonstr = Encoding.UTF8.GetString(bb);
                    // JSON text that is not an object yields null from the as-cast, and that null
                    // is what PBDictionary receives.
                    var res = Jayrock.Json.Conversion.JsonConvert.Import(jsonstr) as Jayrock.Json.JsonObject;
                    IPBDictionary response = new PBDictionary(res, true);

                    if (dir.Count > 0)
                    {
                        // Attachments appear under "_files" as a name-to-bytes Dictionary only
                        // when at least one arrived.
                        response.setobject("_files", dir);
                    }
                    return response;
                }
            }
        }

        /// <summary>
        /// Header byte written ahead of every request.
        /// </summary>
        static byte[] firstByte = new byte[] { 0x1F };

        /// <summary>
        /// 按实际到达的数据分块读取指定长度
        /// </summary>
        /// <param name="br">读取器</param>
        /// <param name="count">长度</param>
        /// <returns>读取到的数据</returns>
        private static byte[] ReadBlock(BinaryReader br, int count)
        {
            // A negative length read from the reply is treated as corrupt data.
            if (count < 0)
                throw new InvalidDataException("返回数据长度无效");

            using (var ms = new MemoryStream())
            {
                // The buffer is the smaller of count and 10 KB, because BinaryReader.Read may
                // return fewer bytes than asked. A count of 25000 takes at least three reads
                // (10240, 10240, 4520), and a count of 0 returns an empty array. If the stream
                // ends early the loop stops and the array is shorter than count.
                byte[] buf = new byte[Math.Min(count, 10 * 1024)];
                int remaining = count;
                while (remaining > 0)
                {
                    int n = br.Read(buf, 0, Math.Min(remaining, buf.Length));
                    if (n <= 0)
                        break;
                    ms.Write(buf, 0, n);
                    remaining -= n;
                }
                return ms.ToArray();
            }
        }

        /// <summary>
        /// 序列化
        /// </summary>
        /// <param name="ozip">输出流</param>
        /// <param name="apiname">接口名称</param>
        /// <param name="request">请求参数</param>
        private static void WriteRequest(Stream ozip, string apiname, IPBDictionary request)
        {
            // "_files" maps names to file paths on disk. The entry is removed from the caller's
            // request before serializing, so the caller's dictionary no longer holds it after this
            // call.
            var files = request.getpbdictionary("_files");
            request.remove("_files");

            var parser = new LJParser();

            var files2 = new Dictionary<string, byte[]>();

            // ToJson adds named byte blocks to files2 alongside the JSON text. These are sent as
            // attachments after the files from "_files".
            var json = parser.ToJson(request, files2);

            // The API name is prepended to the JSON with no separator, so "login" and {"u":1}
            // become login{"u":1}.
            var rez = apiname + json;

            byte[] bytes = Encoding.UTF8.GetBytes(rez);

            byte[] lenbb = BitConverter.GetBytes(bytes.Length);
            ozip.Write(lenbb, 0, lenbb.Length);


            ozip.Write(bytes, 0, bytes.Length);

            ozip.Flush();

            if (files == null)
            {
                files = new PBDictionary();
            }
            var ks = files.getnamesarray();

            // The attachment count is written as a 2-byte short and covers both the path files and
            // the parser blocks.
            byte[] cntb = BitConverter.GetBytes((short)(ks.count + files2.Count));
            ozip.Write(cntb, 0, cntb.Length);

            for (int i = 0; i < ks.count; i++)
            {
                var key = ks.getstring(i);
                // Each value is a path opened with File.OpenRead. A missing file throws out of
                // DoExecute after the header byte has already been written to the stream.
                var filename = files.getstring(key);

                byte[] keybb = Encoding.UTF8.GetBytes(key);
                byte[] keybblen = BitConverter.GetBytes(keybb.Length);
                ozip.Write(keybblen, 0, keybblen.Length);
                ozip.Write(keybb, 0, keybb.Length);

                ozip.Flush();
                using (var fs = File.OpenRead(filename))
                {
                    // The file length is cast to int and written as 4 bytes before the contents
                    // are streamed in 10 KB chunks.
                    byte[] fslength = BitConverter.GetBytes((int)fs.Length);
                    ozip.Write(fslength, 0, fslength.Length);

                    byte[] bb = new byte[10 * 1024];
                    int len = 0;
                    while ((len = fs.Read(bb, 0, bb.Length)) > 0)
                    {
                        ozip.Write(bb, 0, len);
                        ozip.Flush();
                    }
                }
            }

            foreach (var key_value in files2)
            {
                byte[] keybb = Encoding.UTF8.GetBytes(key_value.Key);
                byte[] keybblen = BitConverter.GetBytes(keybb.Length);
                ozip.Write(keybblen, 0, keybblen.Length);
                ozip.Write(keybb, 0, keybb.Length);

                ozip.Flush();

                byte[] fslength = BitConverter.GetBytes(key_value.Value.Length);
                ozip.Write(fslength, 0, fslength.Length);

                using (var ms = new MemoryStream(key_value.Value))
                {
                    byte[] bb = new byte[10 * 1024];
                    int len = 0;
                    while ((len = ms.Read(bb, 0, bb.Length)) > 0)
                    {
                        ozip.Write(bb, 0, len);
                        ozip.Flush();
                    }
                }
                ozip.Flush();
            }

            ozip.Flush();
        }

        /// <summary>
        /// 发送守护
        /// </summary>
        public void Beat()
        {
            // The heartbeat is a single zero byte, the same value DoExecute skips while waiting
            // for a reply.
            _stream.WriteByte(0x00);
        }

        /// <summary>
        /// 释放
        /// </summary>
        public void Dispose()
        {
            _stream.Dispose();
        }
    }
}

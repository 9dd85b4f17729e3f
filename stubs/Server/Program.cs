// Stands in for: the maker's servers, which cannot be had on this machine - the Norlatro and FX
// P1 servers behind AppCom, FXAppCom and P1ClientCom, and the HTTP services behind DingTalkCom and
// doexecutehttp. It is a plain stand-in that answers from a data folder, nothing more:
//
//   Server.exe <p1port> <httpport> <datafolder>      (a port of 0 opens no listener for it)
//
// It listens on 127.0.0.1 only. Each P1 request (the frame P1Client and PBClient write) and each
// HTTP request is printed as one line on stdout. An api "Name" is answered with the text of
// <datafolder>/Name.json, or with {} where there is no such file; every file of the data folder
// that a string value of that reply names (as a relative path) goes back with it. An HTTP request
// is answered with <datafolder>/<last path segment>.json, or with {}. No answer is built in here.
//
// P1 request: byte 0x1F, int32 length, gzip( int32 n, UTF-8 "ApiName{json}", int16 file count,
//   per file: int32 key length, UTF-8 key, int32 size, bytes ); a lone byte 0x00 is a heartbeat.
// P1 reply:   byte 0x01 (0x00 would mean "still working"), int32 length, gzip( int32 n, UTF-8 json,
//   byte file count, per file: int32 key length, UTF-8 key, int32 size, bytes ).
// All integers are little-endian, as BitConverter writes them on the client.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace WelbeNex.Stubs.Server
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int p1port = 0, httpport = 0;
            if (args.Length != 3 || !int.TryParse(args[0], out p1port) || !int.TryParse(args[1], out httpport)
                || p1port < 0 || p1port > 65535 || httpport < 0 || httpport > 65535)
            {
                Console.Error.WriteLine("usage: Server.exe <p1port> <httpport> <datafolder>   (port 0: no listener)");
                return 2;
            }
            StandInServer.Start(p1port, httpport, args[2]);
            Console.Error.WriteLine("stand-in server on 127.0.0.1: P1 port " + p1port + ", HTTP port " + httpport
                + ", data folder " + Path.GetFullPath(args[2]));
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }

    /// <summary>The stand-in server; Start opens the listeners and returns, serving on background threads.</summary>
    public static class StandInServer
    {
        private static readonly object logLock = new object();
        private static readonly UTF8Encoding Utf8 = new UTF8Encoding(false);
        private const int MaxFrame = 512 * 1024 * 1024;

        /// <summary>Where the one-line-per-request records go (Console.Out unless set).</summary>
        public static TextWriter Log { get; set; } = Console.Out;

        /// <summary>Opens the P1 and HTTP listeners on 127.0.0.1 (a port of 0 opens none) and returns.</summary>
        public static void Start(int p1port, int httpport, string datafolder)
        {
            string folder = Path.GetFullPath(datafolder).TrimEnd(Path.DirectorySeparatorChar);
            if (p1port != 0)
            {
                var listener = new TcpListener(IPAddress.Loopback, p1port);
                listener.Start();
                Background(() => AcceptLoop(listener, folder));
            }
            if (httpport != 0)
            {
                var http = new HttpListener();
                http.Prefixes.Add("http://127.0.0.1:" + httpport + "/");
                http.Start();
                Background(() => HttpLoop(http, folder));
            }
        }

        private static void Background(ThreadStart work)
        {
            new Thread(work) { IsBackground = true }.Start();
        }

        private static void Print(string line)
        {
            line = line.Replace("\r\n", " ").Replace('\r', ' ').Replace('\n', ' ');
            lock (logLock)
            {
                Log.WriteLine(line);
                Log.Flush();
            }
        }

        // ---------------------------------------------------------------- P1

        private static void AcceptLoop(TcpListener listener, string folder)
        {
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                Background(() => Serve(client, folder));
            }
        }

        /// <summary>Serves one connection, request after request, until the client closes it.</summary>
        private static void Serve(TcpClient client, string folder)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                try
                {
                    int head;
                    while ((head = stream.ReadByte()) != -1)
                    {
                        if (head == 0x00)
                            continue; // heartbeat (Beat): nothing is answered
                        int length = BitConverter.ToInt32(ReadExactly(stream, 4), 0);
                        if (length < 0 || length > MaxFrame)
                            throw new InvalidDataException("request length " + length);
                        byte[] reply = Answer(Gunzip(ReadExactly(stream, length)), folder);
                        stream.Write(reply, 0, reply.Length);
                        stream.Flush();
                    }
                }
                catch (Exception ex)
                {
                    Print("P1! connection dropped: " + ex.GetType().Name + ": " + ex.Message);
                }
            }
        }

        private static byte[] ReadExactly(Stream stream, int count)
        {
            byte[] buffer = new byte[count];
            int done = 0;
            while (done < count)
            {
                int n = stream.Read(buffer, done, count - done);
                if (n <= 0)
                    throw new EndOfStreamException("connection closed inside a frame");
                done += n;
            }
            return buffer;
        }

        private static byte[] Gunzip(byte[] data)
        {
            using (var gz = new GZipStream(new MemoryStream(data), CompressionMode.Decompress))
            using (var raw = new MemoryStream())
            {
                gz.CopyTo(raw);
                return raw.ToArray();
            }
        }

        /// <summary>Decodes one request body, prints it, and builds the whole reply frame.</summary>
        private static byte[] Answer(byte[] body, string folder)
        {
            var reader = new BinaryReader(new MemoryStream(body), Utf8);
            string text = Utf8.GetString(ReadBlock(reader, reader.ReadInt32()));
            int cut = text.IndexOfAny(new[] { '{', '[' });
            string api = cut < 0 ? text : text.Substring(0, cut);
            string json = cut < 0 ? "" : text.Substring(cut);
            short count = reader.ReadInt16();
            var names = new List<string>();
            for (int i = 0; i < count; i++)
            {
                string key = Utf8.GetString(ReadBlock(reader, reader.ReadInt32()));
                int size = reader.ReadInt32();
                ReadBlock(reader, size);
                names.Add(key + "(" + size + ")");
            }
            Print("P1 " + api + " " + json + " files=[" + string.Join(", ", names) + "]");

            string own = InFolder(folder, api + ".json");
            string reply = own != null && File.Exists(own) ? File.ReadAllText(own, Encoding.UTF8) : "{}";
            List<KeyValuePair<string, byte[]>> files = NamedFiles(reply, folder, own);

            var inner = new MemoryStream();
            var writer = new BinaryWriter(inner, Utf8);
            byte[] replyBytes = Utf8.GetBytes(reply);
            writer.Write(replyBytes.Length);
            writer.Write(replyBytes);
            writer.Write((byte)files.Count);
            foreach (var file in files)
            {
                byte[] key = Utf8.GetBytes(file.Key);
                writer.Write(key.Length);
                writer.Write(key);
                writer.Write(file.Value.Length);
                writer.Write(file.Value);
            }
            writer.Flush();

            var zipped = new MemoryStream();
            using (var gz = new GZipStream(zipped, CompressionMode.Compress, true))
                gz.Write(inner.GetBuffer(), 0, (int)inner.Length);
            var frame = new MemoryStream();
            frame.WriteByte(0x01);
            frame.Write(BitConverter.GetBytes((int)zipped.Length), 0, 4);
            frame.Write(zipped.GetBuffer(), 0, (int)zipped.Length);
            return frame.ToArray();
        }

        private static byte[] ReadBlock(BinaryReader reader, int count)
        {
            if (count < 0)
                throw new InvalidDataException("negative length " + count);
            byte[] block = reader.ReadBytes(count);
            if (block.Length != count)
                throw new EndOfStreamException("request body ends inside a block");
            return block;
        }

        /// <summary>The files of the data folder that string values of the reply name, each once.</summary>
        private static List<KeyValuePair<string, byte[]>> NamedFiles(string reply, string folder, string own)
        {
            var files = new List<KeyValuePair<string, byte[]>>();
            JToken root;
            try
            {
                root = JsonConvert.DeserializeObject<JToken>(reply,
                    new JsonSerializerSettings { DateParseHandling = DateParseHandling.None });
            }
            catch (JsonException)
            {
                return files; // the reply is sent as it is, without files
            }
            IEnumerable<JToken> tokens = root is JContainer container
                ? container.DescendantsAndSelf() : new[] { root };
            var seen = new HashSet<string>(StringComparer.Ordinal);
            foreach (JValue value in tokens.OfType<JValue>().Where(v => v.Type == JTokenType.String))
            {
                string key = (string)value.Value;
                string path = InFolder(folder, key);
                if (path == null || !File.Exists(path) || string.Equals(path, own, StringComparison.OrdinalIgnoreCase)
                    || !seen.Add(key))
                    continue;
                if (files.Count == byte.MaxValue)
                {
                    Print("P1! more than 255 files named; the rest are left out");
                    break;
                }
                files.Add(new KeyValuePair<string, byte[]>(key, File.ReadAllBytes(path)));
            }
            return files;
        }

        /// <summary>The full path of a relative path inside the data folder, or null if it is not one.</summary>
        private static string InFolder(string folder, string relative)
        {
            if (string.IsNullOrWhiteSpace(relative) || relative.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
                return null;
            try
            {
                string rel = relative.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
                if (Path.IsPathRooted(rel))
                    return null;
                string full = Path.GetFullPath(Path.Combine(folder, rel));
                return full.StartsWith(folder + Path.DirectorySeparatorChar, StringComparison.Ordinal) ? full : null;
            }
            catch (Exception ex) when (ex is ArgumentException || ex is NotSupportedException || ex is PathTooLongException)
            {
                return null;
            }
        }

        // ---------------------------------------------------------------- HTTP

        private static void HttpLoop(HttpListener http, string folder)
        {
            while (true)
            {
                HttpListenerContext context = http.GetContext();
                ThreadPool.QueueUserWorkItem(_ => ServeHttp(context, folder));
            }
        }

        private static void ServeHttp(HttpListenerContext context, string folder)
        {
            try
            {
                HttpListenerRequest request = context.Request;
                string body;
                using (var reader = new StreamReader(request.InputStream, request.ContentEncoding ?? Encoding.UTF8))
                    body = reader.ReadToEnd();
                Print("HTTP " + request.HttpMethod + " " + request.RawUrl + " " + body);

                string segment = request.Url.Segments.Select(s => s.Trim('/')).LastOrDefault(s => s.Length > 0);
                string path = segment == null ? null : InFolder(folder, Uri.UnescapeDataString(segment) + ".json");
                string reply = path != null && File.Exists(path) ? File.ReadAllText(path, Encoding.UTF8) : "{}";

                byte[] bytes = Utf8.GetBytes(reply);
                context.Response.ContentType = "application/json; charset=utf-8";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
            catch (Exception ex)
            {
                Print("HTTP! " + ex.GetType().Name + ": " + ex.Message);
                try { context.Response.Abort(); } catch (Exception) { }
            }
        }
    }
}

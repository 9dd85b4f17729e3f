using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using WelbeNex.Stubs.Server;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WelbeNex.Tests
{
    /// <summary>
    /// The stand-in server, started once in this process on free loopback ports, with a data folder the tests fill.
    /// </summary>
    static class StandIn
    {
        public static readonly string Data = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "standin-" + Path.GetRandomFileName())).FullName;
        /// <summary>
        /// Field initializers run before the static constructor, so both ports are chosen before
        /// Start binds them.
        /// </summary>
        public static readonly int P1Port = FreePort();
        public static readonly int HttpPort = FreePort();
        /// <summary>
        /// Seen and Count lock this writer while reading it.
        /// </summary>
        static readonly StringWriter log = new StringWriter();

        static StandIn()
        {
            StandInServer.Log = log;
            StandInServer.Start(P1Port, HttpPort, Data);
        }

        public static string HttpUrl { get { return "http://127.0.0.1:" + HttpPort + "/"; } }

        /// <summary>The reply the server gives to api (null: none, so {}).</summary>
        public static void Reply(string api, string json)
        {
            string path = Path.Combine(Data, api + ".json");
            // null deletes the reply so the server falls back to {}. File.Delete does not throw
            // when the file is absent.
            if (json == null) File.Delete(path); else File.WriteAllText(path, json);
        }

        public static string AddFile(string name, byte[] bytes)
        {
            string path = Path.Combine(Data, name);
            File.WriteAllBytes(path, bytes);
            return path;
        }

        /// <summary>The last line the server printed for api ("P1 api {json} files=[...]").</summary>
        public static string Seen(string api)
        {
            lock (log)
            {
                // && binds tighter than ||. HTTP lines match when the api appears anywhere after
                // "HTTP ", and the last match wins, so repeated calls see the newest.
                return log.ToString().Split('\n').LastOrDefault(l => l.StartsWith("P1 " + api + " ") || l.StartsWith("HTTP ") && l.Contains(api));
            }
        }

        /// <summary>How many requests for api the server has printed.</summary>
        public static int Count(string api)
        {
            lock (log)
            {
                // Only P1 lines are counted; HTTP requests never are.
                return log.ToString().Split('\n').Count(l => l.StartsWith("P1 " + api + " "));
            }
        }

        static int FreePort()
        {
            // Port 0 lets the OS pick a free port, which is released at once for the server to
            // take.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }
    }
}

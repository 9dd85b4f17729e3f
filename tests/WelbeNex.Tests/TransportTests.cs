/*
 * Checks how the JSON parser converts mismatched value types and how the client pool handles
 * failed connections. The fake creator numbers each client it makes and builds it through a
 * swappable factory, so a test can make only chosen clients fail. That lets the retry test break
 * just the first connection and check that exactly two clients were made. The no-listener test
 * takes a free loopback port and closes it before the pool connects.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using DirectService.Server.Com.ROS;
using TelteVel.Client;
using TelteVel.Net.SPI.Client;
using TelteVel.Net.SPI.Com;
using TelteVel.Text.Parser;
using Xunit;

namespace WelbeNex.Tests
{
    public class TransportTests
    {
        public sealed class Amounts
        {
            public string name { get; set; }
            public string flag { get; set; }
            public decimal price { get; set; }
            public double amount { get; set; }
        }

        [Fact]
        public void ConvertersTurnNumbersAndBooleansIntoStringsAndReadDecimalsThroughDouble()
        {
            // The number 12 and the boolean true go into string properties, and the quoted "1.5"
            // must still reach a decimal.
            var a = new LJParser().JsonParse<Amounts>("{\"name\":12,\"flag\":true,\"price\":\"1.5\",\"amount\":2.25}");
            Assert.Equal("12", a.name);
            Assert.Equal("true", a.flag);
            Assert.Equal(1.5m, a.price);
            Assert.Equal(2.25, a.amount);
        }

        sealed class Creator : LJClientCreator
        {
            public int Created;
            public Func<int, ILJClient> Make;
            /// <summary>
            /// Pre-increment passes 1 for the first client and 2 for the second, so Make can tell
            /// them apart.
            /// </summary>
            public override ILJClient newClient() { return Make(++Created); }
        }

        sealed class FakeClient : ILJClient
        {
            public bool Broken;
            public T DoExcute<T>(ILJRequest<T> request, TelteVel.Jdt.IJdt jdt = null) where T : LJResponse { return DoExcute(request, null, jdt); }
            public T DoExcute<T>(ILJRequest<T> request, IDictionary<string, string> files, TelteVel.Jdt.IJdt jdt = null) where T : LJResponse
            {
                // Throwing here makes this client fail the way a dropped connection would.
                if (Broken) throw new IOException("connection reset");
                return new LJParser().JsonParse<T>("{}");
            }
            public void Beat() { }
            public void Dispose() { }
        }

        [Fact]
        public void PoolAnswersErrMsgWhenNoServerListens()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            // Stopping the listener leaves a port with nothing listening on it, so the pool's
            // connect fails.
            listener.Stop();

            var pool = new LJClientPool(new DirectP1ClientCreator("127.0.0.1", port), 1);
            var rsp = pool.DoExcute(new TextServerConnectionRequest());
            Assert.False(string.IsNullOrEmpty(rsp.ErrMsg));
        }

        [Fact]
        public void PoolRetriesOnceOnABrokenConnection()
        {
            var creator = new Creator { Make = n => new FakeClient { Broken = n == 1 } };
            var pool = new LJClientPool(creator, 1);
            var rsp = pool.DoExcute(new TextServerConnectionRequest());
            Assert.Null(rsp.ErrMsg);
            // Client 1 throws, so the pool makes client 2, which parses "{}" and leaves ErrMsg
            // null.
            Assert.Equal(2, creator.Created);

            creator.Make = n => new FakeClient { Broken = true };
            // After Dispose, with every new client broken, the call still returns a response that
            // carries an ErrMsg.
            pool.Dispose();
            Assert.NotNull(pool.DoExcute(new TextServerConnectionRequest()).ErrMsg);
        }
    }
}

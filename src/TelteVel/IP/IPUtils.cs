/*
 * Resolves a host string to one IPv4 address.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace TelteVel.IP
{
    public static class IPUtils
    {
        /// <summary>
        /// 取得地址(域名或IP)的IPv4地址
        /// </summary>
        public static IPAddress GetURLIPv4(string url, string defaultip)
        {
            IPAddress ip;
            // A literal address, IPv4 or IPv6, is returned as is without DNS. Otherwise the first
            // IPv4 result is used, and defaultip only when DNS returns none; a failed lookup still
            // throws.
            if (IPAddress.TryParse(url, out ip))
            {
                return ip;
            }
            return Dns.GetHostAddresses(url).FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork) ?? IPAddress.Parse(defaultip);
        }
    }
}

/*
 * Adds no members; the reply carries only what LJResponse defines.
 */
using DirectService.Server.Com.ROS;
using TelteVel.Net.SPI.Com;

namespace WelbeNex.ROS
{
    public sealed class SendRpBillResponse:LJResponse
    {
    }
}

/*
 * Adds no members; the reply carries only what LJResponse defines.
 */
using TelteVel.Net.SPI.Com;

namespace WelbeNex.ROS
{
    public sealed class SetMtrltypesWithCustsResponse : LJResponse
    {
    }
}

/*
 * Adds no members; a CreateMsgInfo reply carries only what LJResponse defines.
 */
using TelteVel.Net.SPI.Com;
using DirectService.Server.Com.ROS;

namespace WelbeNex.ROS
{
    public sealed class CreateMsgInfoResponse:LJResponse
    {
    }
}

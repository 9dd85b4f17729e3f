/*
 * Requests the FxUserPower entries for the user given by Userid; UpdateUserPower takes the same
 * entry type to write them back.
 */
using TelteVel.Net.SPI.Com;
using System.Collections.Generic;

namespace DirectService.Server.Com.ROS
{
    public sealed class GetUserPowerRequest : ITokenRequest<GetUserPowerResponse>
    {
        public string token
        {
            get;
            set;
        }

        /// <summary>
        /// Defaults to 0 when not set; this class does not validate it.
        /// </summary>
        public int Userid
        {
            get;
            set;
        }


        public string GetApiName()
        {
            return "GetUserPower";
        }

    }

    public sealed class GetUserPowerResponse : LJResponse
    {
        public List<DirectService.Server.Com.ROS.Model.FxUserPower> List { get; set; }
    }
}

/*
 * Writes back the FxUserPower list for the user given by Userid, the same entry type that
 * GetUserPower returns; the response is empty.
 */
using TelteVel.Net.SPI.Com;
using System.Collections.Generic;

namespace DirectService.Server.Com.ROS
{
    public sealed class UpdateUserPowerRequest : ITokenRequest<UpdateUserPowerResponse>
    {
        public string token
        {
            get;
            set;
        }

        public int Userid
        {
            get;
            set;
        }
        /// <summary>
        /// A null or empty List is not rejected here.
        /// </summary>
        public List<DirectService.Server.Com.ROS.Model.FxUserPower> List { get; set; }

        public string GetApiName()
        {
            return "UpdateUserPower";
        }

    }

    public sealed class UpdateUserPowerResponse : LJResponse
    {
    }
}

/*
 * Requests FxUser records scoped by curComid; the response returns them in users.
 */
using DirectService.Server.Com.ROS.Model;
using TelteVel.Net.SPI.Com;
using System.Collections.Generic;

namespace DirectService.Server.Com.ROS
{
    public sealed class GetUsersRequest : ITokenRequest<GetUsersResponse>
    {
        public string token
        {
            get;
            set;
        }
        /// <summary>
        /// Int that defaults to 0 if not set; no range check is made here.
        /// </summary>
        public int curComid { get; set; }

        public string GetApiName()
        {
            return "GetUsers";
        }

    }

    public sealed class GetUsersResponse : LJResponse
    {
        /// <summary>
        /// 用户信息
        /// </summary>
        public List<FxUser> users { get; set; }


    }
}

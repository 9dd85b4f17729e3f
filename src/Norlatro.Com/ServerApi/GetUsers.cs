/*
 * Request for GetUsers with a token and cusid, returning the users list of User records. cusid is
 * an int, so if unassigned it is 0 rather than -1.
 */
using TelteVel.Net.SPI.Com;
using Norlatro.Com.Model;
using System;
using System.Collections.Generic;

namespace Norlatro.Com
{
    public sealed class GetUsersRequest : ITokenRequest<GetUsersResponse>
    {
        public String token { get; set; }
        /// <summary>
        /// -1：全部
        /// </summary>
        public int cusid { get; set; }

        public string GetApiName()
        {
            return "GetUsers";
        }
    }

    public sealed class GetUsersResponse : LJResponse
    {
        public List<User> users { get; set; }
    }
}

/*
 * Request for the AddScdef call, sending a token and a list of FxScdef records; its paired
 * response type adds no members to LJResponse.
 */
namespace DirectService.Server.Com.ROS
{
    using DirectService.Server.Com.ROS.Model;
    using TelteVel.Net.SPI.Com;
    using System.Collections.Generic;
    using System.Web;

    public sealed class AddScdefRequest : ITokenRequest<AddScdefResponse>
    {

        public string GetApiName()
        {
            return "AddScdef";
        }


        public string token { get; set; }


        public List<FxScdef> list { get; set; }
    }
    public sealed class AddScdefResponse : LJResponse
    {

    }
}

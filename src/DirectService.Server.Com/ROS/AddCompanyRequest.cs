/*
 * AddCompany request that carries a token and a list of FxCompany records, so several companies
 * can be sent at once. The response declares nothing beyond LJResponse.
 */
using System.Collections.Generic;
using TelteVel.Net.SPI.Com;
using System.Runtime.Serialization;
using DirectService.Server.Com.ROS.Model;

namespace DirectService.Server.Com.ROS
{
    [DataContract]
    public sealed class AddCompanyRequest : ITokenRequest<AddCompanyResponse>
    {
        public string token { get; set; }
        public List<FxCompany> companies { get; set; }
        public string GetApiName()
        {
            return "AddCompany";
        }
    }

    [DataContract]
    public sealed class AddCompanyResponse : LJResponse
    {
    }
}

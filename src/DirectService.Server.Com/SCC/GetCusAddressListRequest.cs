/*
 * Request for the GetCusAddressList call that sends only a token, with no filter, and gets back
 * addressList, a list of the Address model from the Models namespace.
 */
namespace DirectService.Server.Com.SCC
{
    using DirectService.Server.Com.Models;
    using DirectService.Server.Com.ROS;
    using TelteVel.Net.SPI.Com;
    using System.Collections.Generic;

    public sealed class GetCusAddressListRequest : ITokenRequest<GetCusAddressListResponse>
    {
        public string token { get; set; }

        public string GetApiName()
        {
            return "GetCusAddressList";
        }
    }

    public sealed class GetCusAddressListResponse : LJResponse
    {
        public List<Address> addressList { get; set; }
    }
}

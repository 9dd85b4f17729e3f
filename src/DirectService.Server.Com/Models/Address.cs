/*
 * Plain settable properties for one address entry; GetCusAddressListResponse returns a list of
 * these, and ifdefault is a plain int flag.
 */
namespace DirectService.Server.Com.Models
{
    public class Address
    {
        public int addressid { get; set; }
        public string cus_rep { get; set; }
        public string cus_tele { get; set; }
        public string cus_address { get; set; }
        public string freight { get; set; }
        public string freight_tele { get; set; }
        public int ifdefault { get; set; }
    }
}

/*
 * Request for the DelErpSaletask call, naming its target only by the tid string along with token
 * and opemp; the response adds no fields.
 */
namespace DirectService.Server.Com.ROS
{
    using TelteVel.Net.SPI.Com;

    /// <summary>
    /// 删除选中的
    /// </summary>
    public sealed class DelErpSaletaskRequest : ITokenRequest<DelErpSaletaskResponse>
    {
        public string token { get; set; }
        public string opemp { get; set; }
        public string tid { get; set; }
        public string GetApiName()
        {
            return "DelErpSaletask";
        }
    }
    public sealed class DelErpSaletaskResponse : LJResponse
    {

    }
}

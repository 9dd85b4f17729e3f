namespace TelteVel.Net.SPI.Com
{
    /// <summary>
    /// 响应类
    /// </summary>
    public abstract class LJResponse
    {
        /// <summary>
        /// 错误码
        /// </summary>
        public string ErrCode { set; get; }

        /// <summary>
        /// 错误信息
        /// </summary>
        public string ErrMsg { set; get; }
    }

    /// <summary>
    /// 错误响应对象
    /// </summary>
    internal sealed class ErrResponse : LJResponse
    {
        public ErrResponse()
        {
        }

        public ErrResponse(string errmsg)
        {
            this.ErrMsg = errmsg;
        }
    }
}

/*
 * Pairs the GetSptMtrl request with its response. The request carries a token, a type id, a
 * sub-type flag, paging inputs and two further filters. The response returns a list of FxMtrldef
 * records together with a total page count. The ITokenRequest generic argument ties this request
 * to GetSptMtrlResponse.
 */
using TelteVel.Net.SPI.Com;
using System.Collections.Generic;

namespace DirectService.Server.Com.ROS
{
    public sealed class GetSptMtrlRequest : ITokenRequest<GetSptMtrlResponse>
    {
        public string token
        {
            get;
            set;
        }
        /// <summary>
        /// 材料类别ID
        /// </summary>
        public int mtrltypeid
        {
            get;
            set;
        }
        /// <summary>
        /// 是否子类：0.否  1.是
        /// </summary>
        public int sonflag
        {
            get;
            set;
        }
        /// <summary>
        /// 每页记录数
        /// </summary>
        public int pagesize
        {
            get;
            set;
        }
        /// <summary>
        /// 当前页
        /// </summary>
        public int pagenum
        {
            get;
            set;
        }

        /// <summary>
        /// Free-text filter, kept exactly as set; nothing here trims it or rejects null or empty
        /// values.
        /// </summary>
        public string likeStr
        {
            get;
            set;
        }
        /// <summary>
        /// Plain int that defaults to 0; its allowed values are not defined in this class.
        /// </summary>
        public int ifModelPro
        {
            get;
            set;
        }

        /// <summary>
        /// Returns a constant equal to the class name without the Request suffix; editing it
        /// changes which operation this request names.
        /// </summary>
        public string GetApiName()
        {
            return "GetSptMtrl";
        }
    }

    /// <summary>
    /// AllPages works with pagesize and pagenum so a caller can step through the results page by
    /// page.
    /// </summary>
    public sealed class GetSptMtrlResponse : LJResponse
    {
        /// <summary>
        /// 材料(产品)
        /// </summary>
        public List<DirectService.Server.Com.ROS.Model.FxMtrldef> mtrls { get; set; }

        /// <summary>
        /// 所有页数
        /// </summary>
        public int AllPages { get; set; }
    }
}

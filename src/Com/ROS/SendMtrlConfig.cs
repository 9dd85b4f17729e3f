/*
 * Bundles eleven configuration lists into one request, covering the Pztype, Configure,
 * MtrlConfigure and Color tables. Each list is set on its own, so any of them may be left null or
 * empty. The response has no fields of its own.
 */
using DirectService.Server.Com.ROS.Model;
using TelteVel.Net.SPI.Com;
using System.Collections.Generic;

namespace DirectService.Server.Com.ROS
{
    public sealed class SendMtrlConfigRequest : ITokenRequest<SendMtrlConfigResponse>
    {
        /// <summary>
        /// 访问控制标识
        /// </summary>
        public string token { get; set; }
        /// <summary>
        /// 传值规则【2边同步】
        /// </summary>
        public List<FxPztypeDef> pztype { get; set; }
        /// <summary>
        /// Detail rows that go with pztype; this class does not check that they match the header
        /// list.
        /// </summary>
        public List<FxPztypeMx> pztypemx { get; set; }
        public List<FxConfigureType> contype { get; set; }
        public List<FxConfigureCode> concode { get; set; }
        public List<FxConfigureCodemx> concodemx { get; set; }
        public List<FxConfigureCodemxRule> concodemxrule { get; set; }
        public List<FxMtrlConfigure> mtrlcon { get; set; }
        public List<FxMtrlConfigure2> mtrlcon2 { get; set; }

        /// <summary>
        /// The three color lists sit apart from the configuration lists but travel in the same
        /// request.
        /// </summary>
        public List<FxColor> col { get; set; }
        public List<FxColorPcode> pcode { get; set; }
        public List<FxColorWood> wood { get; set; }

        /// <summary>
        /// 接口名字
        /// </summary>
        /// <returns></returns>
        public string GetApiName()
        {
            return "SendMtrlConfig";
        }
    }

    public sealed class SendMtrlConfigResponse : LJResponse
    { 
    }
}

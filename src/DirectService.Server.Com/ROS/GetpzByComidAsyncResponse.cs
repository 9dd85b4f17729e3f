/*
 * Response with seven separate lists of colour, wood-grain, colour-code, pattern-type,
 * configure-code and material-configure records for one supplier. When the request's selectTable
 * names a single table, its comment says only that table is returned, so a caller should treat
 * every other list here as possibly null.
 */
using DirectService.Server.Com.ROS.Model;
using TelteVel.Net.SPI.Com;
using System.Collections.Generic;

namespace DirectService.Server.Com.ROS
{
    /// <summary>
    /// 取得某供应商颜色、木皮花色代码、色号代码、花色明细列表、色号明细列表返回类
    /// </summary>
    public sealed class GetpzByComidAsyncResponse : LJResponse
    {
        public List<FxColor> colors { get; set; }
        public List<FxColorWood> colorWoods { get; set; }
        public List<FxColorPcode> colorPcodes { get; set; }
        public List<FxPztypeMx> pztypeMxs { get; set; }
        public List<FxConfigureCode> configCodes { get; set; }
        public List<FxConfigureCodemx> configCodeMxs { get; set; }
        public List<FxMtrlConfigure> mtrlConfigs { get; set; }
    }
}

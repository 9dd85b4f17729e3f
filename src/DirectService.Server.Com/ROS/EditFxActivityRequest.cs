/*
 * Request for the EditFxActivity call, sending one FxActivity together with a list of FxFileFj
 * attachments, plus token and opemp; the same FxFileFj type also appears in
 * UploadSaletaskFilesRequest, and the response adds nothing.
 */
namespace DirectService.Server.Com.ROS
{
    using TelteVel.Net.SPI.Com;
    using System.Collections.Generic;
    using DirectService.Server.Com.ROS.Model;

    /// <summary>
    /// 添加动态
    /// </summary>
    public sealed class EditFxActivityRequest : ITokenRequest<EditFxActivityResponse>
    {
        public string token { get; set; }
        public string opemp { get; set; }
        public FxActivity activity { get; set; }
        public List<FxFileFj> files { get; set; }

        public string GetApiName()
        {
            return "EditFxActivity";
        }
    }

    public sealed class EditFxActivityResponse : LJResponse
    {
    }
}

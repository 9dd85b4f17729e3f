/*
 * Request for the SaveTask call bundling one TaskInfo header, a list of CartItem lines and a list
 * of FxSaletaskFj records with the token, so a task and its lines go in one call; the response
 * adds nothing.
 */
namespace DirectService.Server.Com.SCC
{
    using DirectService.Server.Com.Models;
    using DirectService.Server.Com.ROS;
    using DirectService.Server.Com.ROS.Model;
    using TelteVel.Net.SPI.Com;
    using System.Collections.Generic;

    public sealed class SaveTaskRequest : ITokenRequest<SaveTaskResponse>
    {
        public string token { get; set; }
        public TaskInfo taskinfo { get; set; }
        public List<CartItem> items { get; set; }
        public List<FxSaletaskFj> fjs { get; set; }

        public string GetApiName()
        {
            return "SaveTask";
        }
    }

    public sealed class SaveTaskResponse : LJResponse
    {
    }
}

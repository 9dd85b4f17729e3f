/*
 * A pair of ints, userid and funcid, with no logic.
 */
namespace DirectService.Server.Com.ROS.Model
{
    public sealed class FxUserPower
    {
        public int userid { get; set; }
        public int funcid { get; set; }
    }
}

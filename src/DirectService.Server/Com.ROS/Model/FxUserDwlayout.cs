/*
 * Pairs userid and dwname with column_visible, column_width and column_x as strings and two int
 * settings; no parsing happens here.
 */
namespace DirectService.Server.Com.ROS.Model
{
    public sealed class FxUserDwlayout
    {
        public int userid { get; set; }
        public string dwname { get; set; }
        public string column_visible { get; set; }
        public string column_width { get; set; }
        public string column_x { get; set; }
        public int column_autosize { get; set; }
        public int column_detail_height { get; set; }
    }
}

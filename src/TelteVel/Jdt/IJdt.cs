/*
 * Takes a total through AcceptTotal, then steps through Inc and text through SetMsg.
 */
namespace TelteVel.Jdt
{
    /// <summary>
    /// 进度接口
    /// </summary>
    public interface IJdt
    {
        void AcceptTotal(int total);

        void Inc(int value);

        void SetMsg(string value);
    }
}

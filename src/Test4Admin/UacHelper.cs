/*
 * Reports whether the current process holds the Windows Administrator role by checking the
 * principal of the current Windows identity, which is disposed after the check.
 */
using System.Security.Principal;

namespace Test4Admin
{
    /// <summary>
    /// description
    /// 当前进程是否以管理员权限运行
    /// </summary>
    public static class UacHelper
    {
        public static bool IsProcessElevated
        {
            get
            {
                using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
                {
                    return new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
                }
            }
        }
    }
}

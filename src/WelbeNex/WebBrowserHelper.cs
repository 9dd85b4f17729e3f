/*
 * Stores a per-user FEATURE_BROWSER_EMULATION value for the running executable, picked from the
 * Internet Explorer major version in the machine registry.
 */
using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;

namespace WelbeNex
{
    /// <summary>
    /// description
    /// 设置WebBrowser控件使用的ie版本(FEATURE_BROWSER_EMULATION)
    /// </summary>
    public static class WebBrowserHelper
    {
        private const string FeatureKey = @"Software\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION";

        /// <summary>
        /// 按本机ie版本写入当前进程的浏览器模式, 返回写入的值
        /// </summary>
        public static int SetWebBrowserFeaturesToUpdate()
        {
            int mode = GetBrowserEmulationMode();
            // The value name is the bare executable file name, so the value applies to any
            // executable with that name.
            string appName = Path.GetFileName(Process.GetCurrentProcess().MainModule.FileName);
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(FeatureKey))
            {
                key.SetValue(appName, mode, RegistryValueKind.DWord);
            }
            return mode;
        }

        private static int GetBrowserEmulationMode()
        {
            int version = 7;
            using (RegistryKey ieKey = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Internet Explorer"))
            {
                // svcVersion is tried before Version. A missing key, or both values missing,
                // leaves version at 7.
                object value = ieKey == null ? null : ieKey.GetValue("svcVersion") ?? ieKey.GetValue("Version");
                if (value != null)
                {
                    // Uses the text before the first dot, so "11.0.9600" gives 11. When TryParse
                    // fails it sets version to 0, which falls to the default case, 11001.
                    int.TryParse(value.ToString().Split('.')[0], out version);
                }
            }
            switch (version)
            {
                case 7:
                    return 7000;
                case 8:
                    return 8000;
                case 9:
                    return 9000;
                case 10:
                    return 10000;
                default:
                    return 11001;
            }
        }
    }
}

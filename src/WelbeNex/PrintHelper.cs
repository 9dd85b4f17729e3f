/*
 * Calls Win32 SetDefaultPrinter in winspool.drv and returns its success flag. SetLastError keeps
 * the Win32 error code readable on failure.
 */
using System;
using System.Runtime.InteropServices;

namespace WelbeNex
{
    /// <summary>
    /// 打印机辅助：把指定打印机设为Windows默认打印机(WebBrowser.Print总是打到默认打印机)
    /// </summary>
    public static class PrintHelper
    {
        [DllImport("winspool.drv", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool SetDefaultPrinter(string name);

        public static bool SetPrinterToDefault(string printerName)
        {
            return SetDefaultPrinter(printerName);
        }
    }
}

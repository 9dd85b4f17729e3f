/*
 * Declares the COM IObjectSafety interface under its fixed IID. PreserveSig makes each method
 * return its HRESULT as an int instead of throwing.
 */
using System;
using System.Runtime.InteropServices;

namespace WelbeNex.PBInterface
{
    /// <summary>
    /// COM的IObjectSafety接口，宿主(PowerBuilder/IE)通过它询问控件是否可安全脚本调用、安全初始化
    /// </summary>
    [ComImport, Guid("CB5BDC81-93C1-11CF-8F20-00805F2CD064"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IObjectSafety
    {
        [PreserveSig]
        int GetInterfaceSafetyOptions(ref Guid riid, ref int pdwSupportedOptions, ref int pdwEnabledOptions);

        [PreserveSig]
        int SetInterfaceSafetyOptions(ref Guid riid, int dwOptionSetMask, int dwEnabledOptions);
    }
}

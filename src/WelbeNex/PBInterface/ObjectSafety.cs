/*
 * Adds and removes the registry keys that mark a COM class as a control in two component
 * categories. Its static methods answer IObjectSafety calls for a class that forwards to them: Get
 * reports both option bits for the five listed interfaces and E_NOINTERFACE for any other, and Set
 * accepts any mask without storing it.
 */
using System;
using Microsoft.Win32;

namespace WelbeNex.PBInterface
{
    /// <summary>
    /// IObjectSafety的实现及注册：控件声明为可安全脚本调用(untrusted caller)和可安全初始化(untrusted data)
    /// </summary>
    public static class ObjectSafety
    {
        public const int S_OK = 0;
        /// <summary>
        /// Needs unchecked because the HRESULT value exceeds int.MaxValue.
        /// </summary>
        public const int E_NOINTERFACE = unchecked((int)0x80004002);
        public const int INTERFACESAFE_FOR_UNTRUSTED_CALLER = 0x00000001;
        public const int INTERFACESAFE_FOR_UNTRUSTED_DATA = 0x00000002;

        private const string _IID_IDispatch = "{00020400-0000-0000-C000-000000000046}";
        private const string _IID_IDispatchEx = "{A6EF9860-C720-11D0-9337-00A0C90DCAA9}";
        private const string _IID_IPersistStorage = "{0000010A-0000-0000-C000-000000000046}";
        private const string _IID_IPersistStream = "{00000109-0000-0000-C000-000000000046}";
        private const string _IID_IPersistPropertyBag = "{37D84F60-42CB-11CE-8135-00AA004BB851}";

        // 组件类别：脚本安全、初始化安全
        private const string _CATID_SafeForScripting = "{7DD95801-9882-11CF-9FA9-00AA006C42C4}";
        private const string _CATID_SafeForInitializing = "{7DD95802-9882-11CF-9FA9-00AA006C42C4}";

        /// <summary>
        /// Value 3 (1 | 2). It is reported as supported for every interface and as enabled only for
        /// the listed ones.
        /// </summary>
        private const int _supportedOptions = INTERFACESAFE_FOR_UNTRUSTED_CALLER | INTERFACESAFE_FOR_UNTRUSTED_DATA;

        /// <summary>注册时：key为HKEY_CLASSES_ROOT\CLSID\{guid}，加上Control键和两个安全类别</summary>
        public static void RegisterClass(string key)
        {
            // Keeps the text from "CLSID" on, so "HKEY_CLASSES_ROOT\CLSID\{guid}" becomes
            // "CLSID\{guid}", relative to ClassesRoot. A key without "CLSID" gives IndexOf -1, and
            // Substring throws.
            string clsid = key.Substring(key.IndexOf("CLSID"));
            using (RegistryKey k = Registry.ClassesRoot.CreateSubKey(clsid))
            {
                k.CreateSubKey("Control").Close();
                using (RegistryKey cats = k.CreateSubKey("Implemented Categories"))
                {
                    cats.CreateSubKey(_CATID_SafeForScripting).Close();
                    cats.CreateSubKey(_CATID_SafeForInitializing).Close();
                }
            }
        }

        /// <summary>卸载时：删去注册时加上的键</summary>
        public static void UnregisterClass(string key)
        {
            string clsid = key.Substring(key.IndexOf("CLSID"));
            using (RegistryKey k = Registry.ClassesRoot.OpenSubKey(clsid, true))
            {
                // Nothing is registered for this class, so there is nothing to delete.
                if (k == null) return;
                // Passing false makes a missing subkey no error, so unregistering twice does not
                // throw. The whole category tree goes, including any category other than the two
                // added here.
                k.DeleteSubKeyTree("Control", false);
                k.DeleteSubKeyTree("Implemented Categories", false);
            }
        }

        public static int GetInterfaceSafetyOptions(ref Guid riid, ref int pdwSupportedOptions, ref int pdwEnabledOptions)
        {
            // Supported bits are filled in even for an unknown interface, while the enabled bits
            // are zeroed.
            pdwSupportedOptions = _supportedOptions;
            if (!IsKnownInterface(riid))
            {
                pdwEnabledOptions = 0;
                return E_NOINTERFACE;
            }
            pdwEnabledOptions = _supportedOptions;
            return S_OK;
        }

        public static int SetInterfaceSafetyOptions(ref Guid riid, int dwOptionSetMask, int dwEnabledOptions)
        {
            if (!IsKnownInterface(riid)) return E_NOINTERFACE;
            return S_OK;
        }

        private static bool IsKnownInterface(Guid riid)
        {
            // Format "B" gives braces and hyphens, and ToUpper matches the uppercase constants.
            string iid = riid.ToString("B").ToUpper();
            return iid == _IID_IDispatch || iid == _IID_IDispatchEx || iid == _IID_IPersistStorage
                || iid == _IID_IPersistStream || iid == _IID_IPersistPropertyBag;
        }
    }
}

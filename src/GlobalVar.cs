/*
 * Reads the executing assembly's file version from its file on first access and caches it in a
 * static field.
 */
namespace WelbeNex
{
    using System;
    using System.Diagnostics;
    using System.Reflection;

    public static class GlobalVar
    {
        private static string _version = string.Empty;
        public static string Version {
            get {
                // A null or empty FileVersion leaves the cache empty, so the file is read again on
                // each access.
                if (string.IsNullOrEmpty(_version))
                {
                    var ca = Assembly.GetExecutingAssembly();
                    var fi = FileVersionInfo.GetVersionInfo(ca.Location);
                    _version = fi.FileVersion;
                }
                return _version;
            }
        }
    }
}

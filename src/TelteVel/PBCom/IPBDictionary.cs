/*
 * Declares the COM-visible dictionary and array interfaces that PowerBuilder code uses to pass
 * structured data. Each interface is dual, so it can be called by name at run time, and each fixed
 * Guid is the identity COM clients bind to. Nested values go in through setobject and addobject as
 * plain object and are read back with the typed getters such as getpbdictionary and getpbarray.
 */
using System;
using System.Runtime.InteropServices;

namespace TelteVel.PBCom
{
    /// <summary>
    /// PB字典
    /// </summary>
    [ComVisible(true)]
    [Guid("E60F140C-FBF7-41A9-80EE-E6064347318B")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPBDictionary
    {
        void setint(string key, int value);
        void setstring(string key, string value);
        void setdouble(string key, double value);
        void setdatetime(string key, object value);
        void setobject(string key, object value);
        bool setfile(string key, string path);
        int getint(string key);
        string getstring(string key);
        double getdouble(string key);
        /// <summary>
        /// The nullable return lets an implementation report a missing date as null instead of a
        /// default date.
        /// </summary>
        DateTime? getdatetime(string key);
        string getfile(string key, string filename, string dirpath);
        IPBDictionary getpbdictionary(string key);
        IPBArray getpbarray(string key);
        IArrOfPBDictionary getarrofpbdictionary(string key);
        IArrOfString getarrofstring(string key);
        IArrOfDouble getarrofdouble(string key);
        IPBArray getnamesarray();
        void remove(string name);
        void clear();
        bool contains(string name);
        string tostring();
        bool checkdircanwrite(string path);
    }

    /// <summary>
    /// PB数组
    /// </summary>
    [ComVisible(true)]
    [Guid("4708C333-18E2-463F-BCF0-C8391942F82B")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPBArray
    {
        void addint(int item);
        void addstring(string item);
        void adddouble(double item);
        void adddatetime(object item);
        void addobject(object item);
        int getint(int index);
        string getstring(int index);
        double getdouble(int index);
        DateTime? getdatetime(int index);
        IPBDictionary getpbdictionary(int index);
        IPBArray getpbarray(int index);
        void clear();
        /// <summary>
        /// count is a read-only property, so COM exposes it as a property get rather than as a
        /// method.
        /// </summary>
        int count { get; }
        string tostring();
    }

    /// <summary>
    /// Typed list wrappers. Their Guids must not change once clients are built against them,
    /// because COM treats a new Guid as a different interface.
    /// </summary>
    [ComVisible(true)]
    [Guid("598A6502-9F5C-497B-86FA-5AA9185F1C85")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IArrOfPBDictionary
    {
        IPBDictionary getitem(int index);
        void add(IPBDictionary item);
        void clear();
        int count { get; }
    }

    [ComVisible(true)]
    [Guid("A3203E21-1C0A-420F-936A-EDB4ECAC2772")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IArrOfString
    {
        string getitem(int index);
        void add(string item);
        void clear();
        int count { get; }
    }

    [ComVisible(true)]
    [Guid("B71AB2EE-41F8-493B-BE2C-A13C143A90D0")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IArrOfDouble
    {
        double getitem(int index);
        void add(double item);
        void clear();
        int count { get; }
    }
}

/*
 * Wraps Jayrock's JsonObject and JsonArray behind lower-case typed accessors for the IPBDictionary
 * and IPBArray interfaces, plus three obsolete list classes for arrays of dictionaries, strings
 * and doubles. Many accessors catch every exception, write it to Trace and fall back to a default
 * such as 0, 0.0, an empty string, null or false. Nested values come back as wrappers: a value
 * already implementing the interface is returned as is, a plain Jayrock object or sequence is
 * wrapped, and anything else is round-tripped through JSON text. Files enter as byte arrays read
 * from disk and leave as new files under a name not yet taken.
 */
using Jayrock.Json;
using Jayrock.Json.Conversion;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security;
using System.Security.AccessControl;
using System.Security.Principal;

namespace TelteVel.PBCom
{
    class PBDictionary : JsonObject, IPBDictionary
    {
        #region Constructor
        /// <summary>
        /// new PBDictionary() binds here rather than to the ignoreCase overload, because C# prefers
        /// the candidate that needs no default arguments; only the two overloads below pass
        /// ignoreCase, defaulting to true.
        /// </summary>
        public PBDictionary() : base() { }
        public PBDictionary(bool ignoreCase = true) : base(ignoreCase) { }
        /// <summary>
        /// Hands another JsonObject to the base constructor as an IDictionary; getpbdictionary and
        /// PBArray use this to turn plain Jayrock objects into PBDictionary.
        /// </summary>
        public PBDictionary(JsonObject obj, bool ignoreCase = true) : base((IDictionary)obj, ignoreCase) { }
        #endregion Constructor

        #region implement IPBDictionary
        #region set
        /// <summary>
        /// Each setter assigns through the JsonObject indexer, replacing any value under the key;
        /// an exception is only written to Trace, so a failed set returns normally and the caller
        /// cannot tell.
        /// </summary>
        public void setint(string key, int value)
        {
            try
            {
                this[key] = value;
            }
            catch (Exception e)
            {
                Trace.Write(e.ToString());
            }
        }
        public void setstring(string key, string value)
        {
            try
            {
                this[key] = value;
            }
            catch (Exception e)
            {
                Trace.Write(e.ToString());
            }
        }
        public void setdouble(string key, double value)
        {
            try
            {
                this[key] = value;
            }
            catch (Exception e)
            {
                Trace.Write(e.ToString());
            }
        }
        /// <summary>
        /// Stores a file's bytes under key and returns whether it did. A path that does not exist
        /// returns false at once. If opening or reading throws, the error is traced and the second
        /// block retries through copyRead; only a failure there too ends in false.
        /// </summary>
        public bool setfile(string key, string path)
        {
            try
            {
                if (File.Exists(path))
                {
                    using (FileStream fs = File.OpenRead(path))
                    {
                        var buf = new byte[fs.Length];
                        fs.Read(buf, 0, buf.Length);
                        this[key] = buf;
                    }
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                Trace.Write(e.ToString());
            }

            try
            {
                byte[] buf = copyRead(path);
                if (buf != null)
                {
                    this[key] = buf;
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                Trace.Write(e.ToString());
            }

            return false;
        }
        /// <summary>
        /// Copies the file beside the original under a fixed temporary name with the same
        /// extension, reads the copy into memory and deletes it, so the directory must allow
        /// creating and deleting files. If reading throws, the copy stays behind, which is why an
        /// existing file of that name is deleted first.
        /// </summary>
        private byte[] copyRead(string filePath)
        {
            string guiFilePath = "temp6D735CA0717A45EAB32F8E555DEE2A2F";
            var newFile = Path.Combine(Path.GetDirectoryName(filePath), guiFilePath + Path.GetExtension(filePath));
            if (File.Exists(newFile))
                File.Delete(newFile);
            File.Copy(filePath, newFile);
            byte[] retbuf = null;
            using (FileStream fs = File.OpenRead(newFile))
            {
                retbuf = new byte[fs.Length];
                fs.Read(retbuf, 0, retbuf.Length);
            }
            File.Delete(newFile);
            return retbuf;
        }
        #endregion set

        #region get
        /// <summary>
        /// A missing key and an unconvertible value both yield 0, so a stored 0 looks the same as
        /// either. For a stored double, Convert.ToInt32 rounds ties to the even integer, e.g. 2.5
        /// gives 2 and 3.5 gives 4.
        /// </summary>
        public int getint(string key)
        {
            try
            {
                if (Contains(key))
                {
                    return Convert.ToInt32(this[key]);
                }
            }
            catch (Exception e)
            {
                Trace.Write(e.ToString());
            }

            return 0;
        }
        /// <summary>
        /// A stored null also comes back as an empty string, because Convert.ToString of a null
        /// object returns string.Empty.
        /// </summary>
        public string getstring(string key)
        {
            try
            {
                if (Contains(key))
                {
                    return Convert.ToString(this[key]);
                }
            }
            catch (Exception e)
            {
                Trace.Write(e.ToString());
            }

            return string.Empty;
        }
        /// <summary>
        /// Same fallback as getint: 0.0 for a missing key, a null or an unconvertible value.
        /// </summary>
        public double getdouble(string key)
        {
            try
            {
                if (Contains(key))
                {
                    return Convert.ToDouble(this[key]);
                }
            }
            catch (Exception e)
            {
                Trace.Write(e.ToString());
            }

            return 0.0;
        }
        /// <summary>
        /// Takes any object and stores it unchanged; getdatetime converts it only when read.
        /// </summary>
        public void setdatetime(string key, object value)
        {
            try
            {
                this[key] = value;
            }
            catch (Exception e)
            {
                Trace.Write(e.ToString());
            }
        }
        /// <summary>
        /// Returns null for a missing key or a value Convert.ToDateTime rejects, but a key holding
        /// null yields DateTime.MinValue, which is what Convert.ToDateTime returns for null.
        /// </summary>
        public DateTime? getdatetime(string key)
        {
            try
            {
                if (Contains(key))
                {
                    return Convert.ToDateTime(this[key]);
                }
            }
            catch (Exception e)
            {
                Trace.Write(e.ToString());
            }
            return null;
        }

        //"_files":{"file":buffer}
        public string getfile(string key, string filename, string dirpath)
        {
            // Looks up key inside the '_files' entry, which must be a Dictionary<string, byte[]>.
            // Any other type makes the as-cast null and ContainsKey throw, and the catch turns
            // that into an empty string. The bytes are written as a new file in dirpath, created
            // if missing, and the full path is returned. A missing key also gives an empty string.
            try
            {
                if (!Contains("_files"))
                {
                    return string.Empty;
                }
                Dictionary<string, byte[]> files = this["_files"] as Dictionary<string, byte[]>;
                if (files.ContainsKey(key))
                {
                    byte[] buf = files[key];
                    if (!Directory.Exists(dirpath))
                    {
                        Directory.CreateDirectory(dirpath);
                    }
                    // The name is split at its last dot, and a counter is inserted before the
                    // extension until the path is free: with report.pdf and report(1).pdf present,
                    // report(2).pdf is written. CreateNew throws if the file appears after the
                    // check, which also ends in an empty string.
                    int dotIndex = filename.LastIndexOf(".");
                    string ext = dotIndex >= 0 ? filename.Substring(dotIndex) : string.Empty;
                    string tempName = dotIndex >= 0 ? filename.Substring(0, dotIndex) : filename;
                    string tempPath = string.Empty;
                    int n = -1;
                    do
                    {
                        n++;
                        tempPath = Path.Combine(dirpath, tempName);
                        if (n > 0)
                            tempPath += "(" + n.ToString() + ")";
                        tempPath += ext;
                    } while (File.Exists(tempPath));
                    using (FileStream fs = new FileStream(tempPath, FileMode.CreateNew))
                    {
                        fs.Write(buf, 0, buf.Length);
                    }
                    return tempPath;
                }
            }
            catch (Exception e)
            {
                Trace.Write(e.ToString());
            }

            return string.Empty;
        }

        public void setobject(string key, object value)
        {
            try
            {
                this[key] = value;
            }
            catch (Exception e)
            {
                Trace.Write(e.ToString());
            }
        }

        /// <summary>
        /// An IPBDictionary is returned as the stored instance itself, so changes to it show in
        /// this dictionary. A plain JsonObject is wrapped. Anything else is exported to JSON text
        /// and re-imported, and gives null unless that text is a JSON object.
        /// </summary>
        public IPBDictionary getpbdictionary(string key)
        {
            try
            {
                if (Contains(key))
                {
                    object value = this[key];
                    if (value is IPBDictionary)
                    {
                        return value as IPBDictionary;
                    }
                    else if (value is JsonObject)
                    {
                        return new PBDictionary(value as JsonObject);
                    }
                    else
                    {
                        var str = JsonConvert.ExportToString(value);
                        JsonObject newobj = JsonConvert.Import(str) as JsonObject;
                        if (newobj != null)
                            return new PBDictionary(newobj);
                    }
            
                }
            }
            catch (Exception e)
            {
                Trace.Write(e.ToString());
            }

            return null;
        }
        /// <summary>
        /// Resolves the current Windows user and each group in its token to NTAccount names, then
        /// walks the directory's explicit and inherited access rules in collection order. The first
        /// rule naming the user or one of those groups and including WriteData decides: Allow gives
        /// true, Deny false. No such rule, or any exception such as a SID that cannot be
        /// translated, gives false.
        /// </summary>
        public bool checkdircanwrite(string path)
        {
            try
            {
                WindowsIdentity identity = WindowsIdentity.GetCurrent();
                string me = identity.User.Translate(typeof(NTAccount)).Value;

                HashSet<string> myGroups = new HashSet<string>();

                IdentityReferenceCollection Irc = identity.Groups;
                foreach (IdentityReference ir in Irc)
                {
                    myGroups.Add(ir.Translate
                    (typeof(NTAccount)).Value);
                }

                DirectorySecurity dirAC = Directory.GetAccessControl(path);
                AuthorizationRuleCollection arc = dirAC.GetAccessRules(true, true, typeof(NTAccount));

                foreach (FileSystemAccessRule ar in arc)
                {
                    if ((ar.IdentityReference.Value == me || myGroups.Contains(ar.IdentityReference.Value)) && (ar.FileSystemRights & FileSystemRights.WriteData) != 0)
                    {
                        return ar.AccessControlType == AccessControlType.Allow;
                    }

                }
            }
            catch (Exception ex)
            {
                Trace.Write(ex);
            }

            return false;
        }

        [Obsolete("方法停用,改用GetPBArray")]
        public IArrOfPBDictionary getarrofpbdictionary(string key)
        {
            // A value already implementing IArrOfPBDictionary is returned as is. A sequence of
            // IPBDictionary is copied into a new list, and a JsonArray keeps only its JsonObject
            // elements.
            try
            {
                if (Contains(key))
                {
                    object value = this[key];
                    if (value is IArrOfPBDictionary)
                    {
                        return value as IArrOfPBDictionary;
                    }
                    else if (value is IEnumerable<IPBDictionary>)
                    {
                        return new ArrOfPBDictionary(value as IEnumerable<IPBDictionary>);
                    }
                    else if (value is JsonArray)
                    {
                        return new ArrOfPBDictionary(value as JsonArray);
                    }
                }
            }
            catch (Exception e)
            {
                Trace.Write(e.ToString());
            }

            return null;
        }

        [Obsolete("方法停用,改用GetPBArray")]
        public IArrOfString getarrofstring(string key)
        {
            // Only IEnumerable<string> and JsonArray values are converted; other types give null.
            try
            {
                if (Contains(key))
                {
                    object value = this[key];
                    if (value is IEnumerable<string>)
                    {
                        return new ArrOfString(value as IEnumerable<string>);
                    }
                    else if (value is JsonArray)
                    {
                        return new ArrOfString(value as JsonArray);
                    }
                }
            }
            catch (Exception e)
            {
                Trace.Write(e.ToString());
            }

            return null;
        }

        [Obsolete("方法停用,改用GetPBArray")]
        public IArrOfDouble getarrofdouble(string key)
        {
            try
            {
                if (Contains(key))
                {
                    object value = this[key];
                    if (value is IArrOfDouble)
                    {
                        return value as IArrOfDouble;
                    }
                    else if (value is IEnumerable)
                    {
                        return ArrOfDouble.GetInstance(value as IEnumerable);
                    }
                }
            }
            catch (Exception e)
            {
                Trace.Write(e.ToString());
            }

            return null;
        }

        /// <summary>
        /// A stored null and a missing key both give null. An IPBArray comes back as the same
        /// instance, and any other IEnumerable is wrapped in a new PBArray. A scalar is
        /// round-tripped through JSON text and gives null unless that text is an array.
        /// </summary>
        public IPBArray getpbarray(string key)
        {
            try
            {
                if (Contains(key))
                {
                    object value = this[key];
                    if (value == null)
                    {
                        return null;
                    }
                    else if (value is IPBArray)
                    {
                        return value as IPBArray;
                    }
                    else if (value is IEnumerable)
                    {
                        return new PBArray(value as IEnumerable);
                    }
                    else
                    {
                        var str = JsonConvert.ExportToString(value);
                        JsonArray newobj = JsonConvert.Import(str) as JsonArray;
                        if (newobj != null)
                            return new PBArray(newobj);
                    }
                }
            }
            catch (Exception e)
            {
                Trace.Write(e.ToString());
            }
            return null;
        }
        #endregion get
        /// <summary>
        /// This and the forwarders below have no try/catch, so exceptions from JsonObject reach the
        /// caller.
        /// </summary>
        public void remove(string name)
        {
            Remove(name);
        }
        /// <summary>
        /// Wraps the key names from JsonObject.GetNamesArray in a PBArray, or returns null if that
        /// throws.
        /// </summary>
        public IPBArray getnamesarray()
        {
            try
            {
                var names = GetNamesArray();
                return new PBArray(names);
            }
            catch (Exception e)
            {
                Trace.Write(e.ToString());
            }
            return null;
        }

        public void clear()
        {
            Clear();
        }
        public bool contains(string name)
        {
            return Contains(name);
        }
        public string tostring()
        {
            return ToString();
        }
        #endregion implement IPBDictionary
    }

    [Obsolete("停用,改用PBArray")]
    class ArrOfPBDictionary : List<IPBDictionary>, IArrOfPBDictionary
    {
        public ArrOfPBDictionary() : base() { }
        public ArrOfPBDictionary(IEnumerable<IPBDictionary> org) : base(org) { }
        public ArrOfPBDictionary(IEnumerable<PBDictionary> org)
        {
            foreach (PBDictionary item in org)
            {
                Add(item);
            }
        }
        /// <summary>
        /// Elements that are not JsonObject are skipped, so the list may be shorter than org.
        /// </summary>
        public ArrOfPBDictionary(JsonArray org)
        {
            foreach (object o in org)
            {
                if (o is JsonObject)
                {
                    Add(new PBDictionary(o as JsonObject));
                }
            }
        }
        /// <summary>
        /// Relies on List&lt;T&gt; for range checks: an index outside 0..count-1 throws
        /// ArgumentOutOfRangeException to the caller.
        /// </summary>
        public IPBDictionary getitem(int index)
        {
            return this[index];
        }
        public void add(IPBDictionary item)
        {
            Add(item);
        }
        public void clear()
        {
            Clear();
        }
        public int count
        {
            get { return Count; }
        }
    }

    [Obsolete("停用,改用PBArray")]
    class ArrOfString : List<string>, IArrOfString
    {
        public ArrOfString() : base() { }
        public ArrOfString(IEnumerable<string> org) : base(org) { }
        /// <summary>
        /// Each element becomes its ToString(); a null element throws NullReferenceException here.
        /// </summary>
        public ArrOfString(JsonArray org)
        {
            foreach (object item in org)
            {
                Add(item.ToString());
            }
        }

        public string getitem(int index)
        {
            return this[index];
        }
        public void add(string item)
        {
            Add(item);
        }
        public void clear()
        {
            Clear();
        }
        public int count { get { return Count; } }
    }

    [Obsolete("停用,改用PBArray")]
    class ArrOfDouble : List<double>, IArrOfDouble
    {
        public ArrOfDouble() : base() { }

        public static ArrOfDouble GetInstance(IEnumerable org)
        {
            var ret = new ArrOfDouble();
            foreach (object o in org)
            {
                ret.Add(Convert.ToDouble(o));
            }
            return ret;
        }

        public double getitem(int index)
        {
            return this[index];
        }
        public void add(double item)
        {
            Add(item);
        }
        public void clear()
        {
            Clear();
        }
        public int count { get { return Count; } }
    }

    /// <summary>
    /// Positional counterpart of PBDictionary over JsonArray; the add methods append through
    /// JsonArray.Add and trace any exception instead of throwing.
    /// </summary>
    class PBArray : JsonArray, IPBArray
    {
        public PBArray() : base() { }
        public PBArray(IEnumerable collection) : base(collection) { }
        public void addint(int item)
        {
            try
            {
                Add(item);
            }
            catch (Exception e)
            {
                Trace.Write(e.ToString());
            }

        }
        public void addstring(string item)
        {
            try
            {
                Add(item);
            }
            catch (Exception e)
            {
                Trace.Write(e.ToString());
            }
        }
        public void adddouble(double item)
        {
            try
            {
                Add(item);
            }
            catch (Exception e)
            {
                Trace.Write(e.ToString());
            }
        }

        public void adddatetime(object item)
        {
            try
            {
                Add(item);
            }
            catch (Exception e)
            {
                Trace.Write(e.ToString());
            }
        }

        public void addobject(object item)
        {
            try
            {
                Add(item);
            }
            catch (Exception e)
            {
                Trace.Write(e.ToString());
            }
        }

        /// <summary>
        /// Returns 0 whenever GetInt32 throws.
        /// </summary>
        public int getint(int index)
        {
            try
            {
                return GetInt32(index);
            }
            catch (Exception e)
            {
                Trace.Write(e.ToString());
            }
            return 0;
        }

        /// <summary>
        /// Unlike getint, getstring and getdouble have no try/catch, so whatever
        /// JsonArray.GetString or GetDouble throws reaches the caller.
        /// </summary>
        public string getstring(int index)
        {
            return GetString(index);
        }

        public double getdouble(int index)
        {
            return GetDouble(index);
        }

        /// <summary>
        /// Any exception from indexing or conversion gives null; a null element gives
        /// DateTime.MinValue, as in PBDictionary.getdatetime.
        /// </summary>
        public DateTime? getdatetime(int index)
        {
            try
            {
                object obj = this[index];
                return Convert.ToDateTime(obj);
            }
            catch (Exception e)
            {
                Trace.Write(e.ToString());
            }
            return null;
        }

        /// <summary>
        /// Same conversion as PBDictionary.getpbdictionary, applied to the element at index; a null
        /// element, a failing index or a non-object JSON value gives null.
        /// </summary>
        public IPBDictionary getpbdictionary(int index)
        {
            try
            {
                object value = this[index];
                if (value == null)
                {
                    return null;
                }
                else if (value is IPBDictionary)
                {
                    return value as IPBDictionary;
                }
                else if (value is JsonObject)
                {
                    return new PBDictionary(value as JsonObject);
                }
                else
                {
                    var str = JsonConvert.ExportToString(value);
                    JsonObject newobj = JsonConvert.Import(str) as JsonObject;
                    if (newobj != null)
                        return new PBDictionary(newobj);
                }
            }
            catch (Exception e)
            {
                Trace.Write(e.ToString());
            }

            return null;
        }

        /// <summary>
        /// Same rules as PBDictionary.getpbarray for the element at index; any exception gives
        /// null.
        /// </summary>
        public IPBArray getpbarray(int index)
        {
            try
            {
                object value = this[index];
                if (value == null)
                {
                    return null;
                }
                else if (value is IPBArray)
                {
                    return value as IPBArray;
                }
                else if (value is IEnumerable)
                {
                    return new PBArray(value as IEnumerable);
                }
                else
                {
                    var str = JsonConvert.ExportToString(value);
                    JsonArray newobj = JsonConvert.Import(str) as JsonArray;
                    if (newobj != null)
                        return new PBArray(newobj);
                }
            }
            catch (Exception e)
            {
                Trace.Write(e.ToString());
            }
            return null;
        }

        public void clear()
        {
            Clear();
        }
        public int count
        {
            get { return Count; }
        }

        public string tostring()
        {
            return ToString();
        }
    }
}

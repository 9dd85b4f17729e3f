/*
 * Checks the PBDictionary and PBArray wrappers over Jayrock JSON objects: the defaults for missing
 * keys, nested objects and arrays, the order of key names, and file bytes. setfile reads a file's
 * bytes into the dictionary. getfile writes bytes held in the "_files" map to a folder, picking a
 * new name when the file exists.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Jayrock.Json;
using Jayrock.Json.Conversion;
using TelteVel.PBCom;
using Xunit;

namespace WelbeNex.Tests
{
    public class PBDictionaryTests
    {
        [Fact]
        public void MissingKeyGivesZeroEmptyOrNull()
        {
            IPBDictionary d = new PBDictionary();
            Assert.Equal(0, d.getint("x"));
            Assert.Equal(0.0, d.getdouble("x"));
            Assert.Equal("", d.getstring("x"));
            Assert.Null(d.getdatetime("x"));
            Assert.Null(d.getpbdictionary("x"));
            Assert.Null(d.getpbarray("x"));
            // getfile with no bytes under the key writes nothing and returns an empty path.
            Assert.Equal("", d.getfile("x", "a.txt", Path.GetTempPath()));
        }

        [Fact]
        public void NestedJsonGivesDictionariesArraysAndNames()
        {
            var obj = (JsonObject)JsonConvert.Import("{\"a\":{\"b\":7},\"list\":[{\"n\":\"x\"},{\"n\":\"y\"}],\"nums\":[1.5,2]}");
            IPBDictionary d = new PBDictionary(obj);
            Assert.Equal(7, d.getpbdictionary("a").getint("b"));
            IPBArray list = d.getpbarray("list");
            Assert.Equal(2, list.count);
            Assert.Equal("y", list.getpbdictionary(1).getstring("n"));
            Assert.Equal(1.5, d.getpbarray("nums").getdouble(0));
            IPBArray names = d.getnamesarray();
            // getnamesarray lists keys in the order the JSON gave them.
            Assert.Equal(new[] { "a", "list", "nums" }, new[] { names.getstring(0), names.getstring(1), names.getstring(2) });
        }

        [Fact]
        public void SetfileReadsBytesAndGetfileWritesAFreshName()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            string src = Path.Combine(dir, "src.bin");
            File.WriteAllBytes(src, new byte[] { 9, 8 });
            IPBDictionary d = new PBDictionary();
            Assert.True(d.setfile("data", src));
            // A missing source file makes setfile return false rather than throw.
            Assert.False(d.setfile("none", Path.Combine(dir, "missing.bin")));

            // getfile reads its bytes from the map stored under "_files", keyed by name.
            d.setobject("_files", new Dictionary<string, byte[]> { { "pic", new byte[] { 1, 2, 3 } } });
            string first = d.getfile("pic", "p.png", dir);
            string second = d.getfile("pic", "p.png", dir);
            Assert.NotEqual(first, second);
            // The second write finds p.png already there and adds (1) before the extension.
            Assert.EndsWith("p(1).png", second);
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(second));
            Assert.Contains("\"data\"", d.tostring());
            // Ordinal order puts p(1).png first, because '(' comes before '.'. Only setfile's
            // src.bin sits beside the two written copies.
            Assert.Equal(new[] { "p(1).png", "p.png", "src.bin" }, Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(f => f, System.StringComparer.Ordinal));
            Directory.Delete(dir, true);
        }
    }
}

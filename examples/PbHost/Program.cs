// examples/PbHost: does the PowerBuilder host's part. It creates the WelbeNex class named on its
// command line and makes the calls a JSON script lists, as PowerBuilder would:
//   mono PbHost.exe FXAppCom script.json
// script: [ { "call": "init", "args": { "url": "127.0.0.1", "port": 9100 } }, { "sleep": 2000 }, ... ]
// Arguments go by parameter name; an object becomes an IPBDictionary made by the class's own create
// method, an array of objects an IArrOfPBDictionary (an IPBArray inside a dictionary), an array of
// scalars an IPBArray; ref arguments the script leaves out start empty. It prints each return value
// and every ref argument (dictionaries too, which PowerBuilder passes by reference).
// A class that is a control (LJWebView, LJPdfView) is put in a window, as a PowerBuilder window hosts
// it; messages are pumped after each call, and for PBHOST_HOLD_MS milliseconds after the script.
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using TelteVel.PBCom;

namespace PbHost
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: PbHost <ClassName> <script.json>");
                return 2;
            }
            Type type = typeof(IPBDictionary).Assembly.GetType("WelbeNex." + args[0], true);
            object com = Activator.CreateInstance(type);
            Form window = null;
            if (com is Control control && !(com is Form))
            {
                window = new Form { Text = "PbHost - " + args[0], ClientSize = new Size(800, 600), StartPosition = FormStartPosition.Manual, Location = new Point(0, 0) };
                control.Dock = DockStyle.Fill;
                window.Controls.Add(control);
                window.Show();
                Application.DoEvents();
            }
            foreach (JObject step in JArray.Parse(File.ReadAllText(args[1])))
            {
                if (step["sleep"] != null)
                {
                    // { "sleep": ms }: the host stays up while background jobs (FileMngForm) run
                    System.Threading.Thread.Sleep((int)step["sleep"]);
                    continue;
                }
                Console.WriteLine(Call(com, (string)step["call"], (JObject)step["args"] ?? new JObject()));
                if (window != null) Application.DoEvents();
            }
            if (window != null)
            {
                DateTime until = DateTime.Now.AddMilliseconds(int.Parse(Environment.GetEnvironmentVariable("PBHOST_HOLD_MS") ?? "0"));
                while (DateTime.Now < until)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
                window.Dispose();
            }
            (com as IDisposable)?.Dispose();
            return 0;
        }

        /// <summary>Calls a method by name and parameter names; returns the printed line.</summary>
        public static string Call(object com, string name, JObject args)
        {
            MethodInfo method = com.GetType().GetMethods()
                .Where(m => m.Name == name && args.Properties().All(p => m.GetParameters().Any(q => q.Name == p.Name)))
                .OrderBy(m => m.GetParameters().Length).First();
            ParameterInfo[] ps = method.GetParameters();
            object[] values = ps.Select(p => ToPb(com, args[p.Name], p.ParameterType.IsByRef ? p.ParameterType.GetElementType() : p.ParameterType)).ToArray();
            object ret = method.Invoke(com, values);
            string line = name + " -> " + Show(ret);
            for (int i = 0; i < ps.Length; i++)
            {
                if (ps[i].ParameterType.IsByRef || values[i] is IPBDictionary)
                    line += "  " + ps[i].Name + "=" + Show(values[i]);
            }
            return line;
        }

        static object ToPb(object com, JToken value, Type type)
        {
            if (value == null || value.Type == JTokenType.Null)
                return type == typeof(string) ? string.Empty : type.IsValueType ? Activator.CreateInstance(type) : null;
            if (value is JObject obj)
                return ToDictionary(com, obj);
            if (value is JArray arr)
                return typeof(IArrOfPBDictionary).IsAssignableFrom(type) ? ToArrOfDictionary(com, arr) : ToArray(com, arr);
            return value.ToObject(type);
        }

        static IPBDictionary ToDictionary(object com, JObject obj)
        {
            var d = (IPBDictionary)Create(com, "createpbdictionary", "newpbdictionary");
            foreach (var p in obj.Properties())
            {
                switch (p.Value.Type)
                {
                    case JTokenType.Integer: d.setint(p.Name, (int)p.Value); break;
                    case JTokenType.Float: d.setdouble(p.Name, (double)p.Value); break;
                    case JTokenType.Object: d.setobject(p.Name, ToDictionary(com, (JObject)p.Value)); break;
                    case JTokenType.Array: d.setobject(p.Name, ToArray(com, (JArray)p.Value)); break;
                    case JTokenType.Null: break;
                    default: d.setstring(p.Name, (string)p.Value); break;
                }
            }
            return d;
        }

        static IArrOfPBDictionary ToArrOfDictionary(object com, JArray arr)
        {
            var a = (IArrOfPBDictionary)Create(com, "crearrofpbdictionary");
            foreach (JObject item in arr)
                a.add(ToDictionary(com, item));
            return a;
        }

        static IPBArray ToArray(object com, JArray arr)
        {
            var a = (IPBArray)Create(com, "newpbarray");
            foreach (JToken item in arr)
            {
                switch (item.Type)
                {
                    case JTokenType.Integer: a.addint((int)item); break;
                    case JTokenType.Float: a.adddouble((double)item); break;
                    case JTokenType.Object: a.addobject(ToDictionary(com, (JObject)item)); break;
                    default: a.addstring((string)item); break;
                }
            }
            return a;
        }

        static object Create(object com, params string[] names)
        {
            MethodInfo m = com.GetType().GetMethods().First(x => x.GetParameters().Length == 0 && names.Contains(x.Name.ToLowerInvariant()));
            return m.Invoke(com, null);
        }

        static string Show(object value)
        {
            if (value is IPBDictionary d) return d.tostring();
            if (value is IPBArray a) return a.tostring();
            if (value is IArrOfPBDictionary ad) return "[" + string.Join(",", Enumerable.Range(0, ad.count).Select(i => ad.getitem(i).tostring())) + "]";
            if (value is IArrOfString s) return "[" + string.Join(",", Enumerable.Range(0, s.count).Select(i => JToken.FromObject(s.getitem(i)).ToString())) + "]";
            if (value is string str) return JToken.FromObject(str).ToString(Newtonsoft.Json.Formatting.None);
            return value == null ? "null" : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}

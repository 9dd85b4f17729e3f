/*
 * Times named code sections and counts loop passes in DEBUG builds only: Start bumps a per-key
 * call count and starts that key's stopwatch, and Stop pauses it. Because the same stopwatch is
 * reused, elapsed time adds up over every Start/Stop pair. PrintAll(ref msg) reports each key's
 * total, call count and average, then empties both dictionaries. Inc and Reset share a separate
 * counter that throws once a loop runs too long. With the Conditional attribute, calls are dropped
 * entirely when the calling code is compiled without DEBUG.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace TelteVel.D
{
    /// <summary>
    /// 调式计时器
    /// </summary>
    public static class DebugHelper
    {
        /// <summary>
        /// Created on first use by the watchs getter; PrintAll tests this field directly so that it
        /// does nothing before any timing.
        /// </summary>
        static Dictionary<string, Stopwatch> _watchs = null;
        static Dictionary<string, Stopwatch> watchs
        {
            get
            {
                if (_watchs == null)
                {
                    _watchs = new Dictionary<string, Stopwatch>();
                }
                return _watchs;
            }
        }

        static Dictionary<string, int> _counters = null;
        static Dictionary<string, int> Counters
        {
            get
            {
                if (_counters == null)
                {
                    _counters = new Dictionary<string, int>();
                }
                return _counters;
            }
        }

        static Stopwatch GetWatch(string key)
        {
            // An unseen key gets a fresh, stopped stopwatch.
            if (!watchs.ContainsKey(key))
            {
                watchs[key] = new Stopwatch();
            }

            return watchs[key];
        }

        [Conditional("DEBUG")]
        public static void Start(string key)
        {
            // The count is kept beside the stopwatch so PrintAll can average the total time over
            // the calls.
            var counters = Counters;
            if (!counters.ContainsKey(key))
            {
                counters[key] = 1;
            }
            else
            {
                counters[key] += 1;
            }

            Stopwatch watch = GetWatch(key);
            watch.Start();
        }

        [Conditional("DEBUG")]
        public static void Stop(string key)
        {
            Stopwatch watch = GetWatch(key);
            watch.Stop();
        }

        [Conditional("DEBUG")]
        public static void PrintAll()
        {
            string msg = string.Empty;
        }

        [Conditional("DEBUG")]
        public static void PrintAll(ref string msg)
        {
            // One line per key follows the header, e.g. key "load" with 2.5 s over 5 calls gives
            // "load:2.5 / 5 = 0.5".
            msg = "DEBUG TIMER:";

            if (_watchs != null)
            {
                foreach (var kv in _watchs)
                {
                    if (string.IsNullOrEmpty(msg))
                    {
                        msg = string.Empty;
                    }
                    else
                    {
                        msg += "\r\n";
                    }

                    msg += string.Format("{0}:{1:#,##0.##} / {2} = {3}", kv.Key, kv.Value.Elapsed.TotalSeconds, Counters[kv.Key], kv.Value.Elapsed.TotalSeconds / Counters[kv.Key]);
                }

                // Clearing after printing makes each report cover only the time since the previous
                // one.
                _watchs.Clear();
                _counters.Clear();
            }
        }

        [Conditional("DEBUG")]
        public static void Reset()
        {
            cnt = 0;
        }

        static int cnt = 0;
        /// <summary>
        /// Call once per loop pass; cnt is shared by every caller and only Reset sets it back to 0.
        /// </summary>
        [Conditional("DEBUG")]
        public static void Inc()
        {
            cnt++;
            // Throws on the millionth call since the last Reset.
            if (cnt >= 1000000)
            {
                throw new Exception("可能出现了死循环");
            }
        }
    }
}

/*
 * Converts between JSON text and .NET objects through Jayrock's JsonConvert. Parsing takes either
 * a JSON string or any other object; a non-string is first serialized with ToJson and then parsed,
 * so an object can be re-read as another type through a JSON round trip. The files dictionary is
 * passed to Import or Export unchanged.
 */
using System.Collections.Generic;
using Jayrock.Json.Conversion;
using System.Text;
using System;
namespace TelteVel.Text.Parser
{
	internal sealed class LJParser
	{
        public object JsonParse(Type type, object jsonstr)
        {
            return JsonParse(type, jsonstr, null);
        }
        public object JsonParse(Type type, object jsonstr, IDictionary<string, Byte[]> files)
		{
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }
			if (jsonstr == null)
			{
				throw new ArgumentNullException("jsonstr");
			}
			// A string input is read as JSON text directly.
			if (typeof(string).IsAssignableFrom(jsonstr.GetType()))
			{
                return JsonConvert.Import(type, jsonstr as string, files);
			}
			else
			{
                return JsonConvert.Import(type, ToJson(jsonstr), files);
			}
		}

        public T JsonParse<T>(object jsonstr)
        {
            return JsonParse<T>(jsonstr, null);
        }

        public T JsonParse<T>(object jsonstr, IDictionary<string, Byte[]> files)
        {
            // The cast throws InvalidCastException if Import returns something that is not a T.
            return (T)JsonParse(typeof(T), jsonstr, files);
        }

        /// <summary>
        /// With no target type, the result is whatever JsonConvert.Import builds for the JSON.
        /// </summary>
        public object JsonParse(object jsonstr)
		{
			if (jsonstr == null)
			{
				throw new ArgumentNullException("jsonstr");
			}
			if (typeof(string).IsAssignableFrom(jsonstr.GetType()))
			{
				return JsonConvert.Import(jsonstr as string);
			}
			else
			{
				return JsonConvert.Import(ToJson(jsonstr));
			}
		}

        public string ToJson(object obj)
        {
            return ToJson(obj, null, null);
        }

        public string ToJson(object obj, IDictionary<string, Byte[]> files)
        {
            return ToJson(obj, files, null);
        }
        public string ToJson(object obj, IDictionary<string, Byte[]> files, string prefix)
		{
			// Export writes into this builder, and its contents become the returned string.
			StringBuilder jsonretSB = new StringBuilder();
			JsonConvert.Export(obj, jsonretSB, files, prefix);
			return jsonretSB.ToString();
		} 
	}
}

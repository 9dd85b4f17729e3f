// Stand-in for the Jayrock JSON library, written from WelbeNex's callers only.
// ImportContext: picks a registered importer for the target type, else converts built-in.

namespace Jayrock.Json.Conversion
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Reflection;
    using Jayrock.Json.Conversion.Converters;
    using Newtonsoft.Json.Linq;

    public class ImportContext
    {
        private readonly Dictionary<Type, ImporterBase> _importers = new Dictionary<Type, ImporterBase>();
        private readonly IDictionary<string, byte[]> _files;

        public ImportContext(IDictionary<string, byte[]> files)
        {
            _files = files;
            Register(new StringImporter());
            Register(new DecimalImporter());
            Register(new DoubleImporter());
        }

        public void Register(ImporterBase importer)
        {
            _importers[importer.OutputType] = importer;
        }

        public ImporterBase FindImporter(Type type)
        {
            ImporterBase importer;
            return _importers.TryGetValue(type, out importer) ? importer : null;
        }

        public object Import(Type type, JsonReader reader)
        {
            if (reader.TokenKind == JsonTokenKind.EOF)
            {
                throw new JsonException("Unexpected end of JSON input.");
            }
            object result;
            ImporterBase importer = FindImporter(type);
            if (importer != null)
            {
                result = importer.Import(this, reader);
            }
            else
            {
                result = ImportBuiltIn(type, reader.Token);
                reader.Read();
            }
            if (result == null && type.IsValueType && Nullable.GetUnderlyingType(type) == null)
            {
                result = Activator.CreateInstance(type);
            }
            return result;
        }

        /// <summary>Untyped value: JsonObject, JsonArray, string, int/long, decimal, bool or null.</summary>
        internal static object ToUntyped(JToken token)
        {
            switch (token.Type)
            {
                case JTokenType.Object:
                    JsonObject obj = new JsonObject();
                    foreach (JProperty property in ((JObject)token).Properties())
                    {
                        obj[property.Name] = ToUntyped(property.Value);
                    }
                    return obj;
                case JTokenType.Array:
                    JsonArray array = new JsonArray();
                    foreach (JToken item in token)
                    {
                        array.Add(ToUntyped(item));
                    }
                    return array;
                case JTokenType.Integer:
                    object value = ((JValue)token).Value;
                    if (value is long)
                    {
                        long n = (long)value;
                        return n >= int.MinValue && n <= int.MaxValue ? (object)(int)n : n;
                    }
                    return decimal.Parse(Convert.ToString(value, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                case JTokenType.Null:
                case JTokenType.Undefined:
                    return null;
                default:
                    return ((JValue)token).Value;
            }
        }

        private object ImportBuiltIn(Type type, JToken token)
        {
            if (token.Type == JTokenType.Null || token.Type == JTokenType.Undefined)
            {
                return null;
            }
            if (type == typeof(object))
            {
                return ToUntyped(token);
            }
            Type underlying = Nullable.GetUnderlyingType(type);
            if (underlying != null)
            {
                if (token.Type == JTokenType.String && ((string)token).Length == 0)
                {
                    return null;
                }
                return Import(underlying, new JsonReader(token));
            }
            if (token is JObject)
            {
                return ImportObject(type, (JObject)token);
            }
            if (token is JArray)
            {
                return ImportArray(type, (JArray)token);
            }
            return ImportScalar(type, (JValue)token);
        }

        private object ImportScalar(Type type, JValue value)
        {
            string text = value.Type == JTokenType.String ? (string)value.Value : null;
            try
            {
                if (type == typeof(byte[]) && text != null)
                {
                    byte[] bytes;
                    // Before the base64 decoding that Jayrock's byte-array import does, a string
                    // that is a key of the files dictionary given to the constructor yields those
                    // stored bytes instead.
                    if (_files != null && _files.TryGetValue(text, out bytes))
                    {
                        return bytes;
                    }
                    return Convert.FromBase64String(text);
                }
                if (type.IsEnum)
                {
                    return text != null
                        ? Enum.Parse(type, text, true)
                        : Enum.ToObject(type, Convert.ChangeType(value.Value, Enum.GetUnderlyingType(type), CultureInfo.InvariantCulture));
                }
                if (type == typeof(DateTime) && text != null)
                {
                    return DateTime.Parse(text, CultureInfo.InvariantCulture);
                }
                if (type.IsPrimitive || type == typeof(decimal) || type == typeof(string))
                {
                    return Convert.ChangeType(value.Value, type, CultureInfo.InvariantCulture);
                }
                if (text != null)
                {
                    TypeConverter converter = TypeDescriptor.GetConverter(type);
                    if (converter.CanConvertFrom(typeof(string)))
                    {
                        return converter.ConvertFromInvariantString(text);
                    }
                }
                object untyped = ToUntyped(value);
                if (type.IsInstanceOfType(untyped))
                {
                    return untyped;
                }
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException || e is ArgumentException)
            {
                throw new JsonException(string.Format("Cannot import {0} into {1}: {2}", value.Type, type, e.Message), e);
            }
            throw CannotImport(value, type);
        }

        private object ImportObject(Type type, JObject obj)
        {
            if (type.IsAssignableFrom(typeof(JsonObject)))
            {
                return ToUntyped(obj);
            }
            Type valueType = GenericArgument(type, typeof(IDictionary<,>), 1);
            if (valueType != null || typeof(IDictionary).IsAssignableFrom(type))
            {
                valueType = valueType ?? typeof(object);
                Type concrete = type.IsInterface || type.IsAbstract
                    ? typeof(Dictionary<,>).MakeGenericType(typeof(string), valueType)
                    : type;
                IDictionary dictionary = (IDictionary)Activator.CreateInstance(concrete, true);
                foreach (JProperty property in obj.Properties())
                {
                    dictionary[property.Name] = Import(valueType, new JsonReader(property.Value));
                }
                return dictionary;
            }
            if (type.IsInterface || type.IsAbstract || typeof(IEnumerable).IsAssignableFrom(type))
            {
                throw CannotImport(obj, type);
            }
            object result = Activator.CreateInstance(type, true);
            foreach (JProperty member in obj.Properties())
            {
                PropertyInfo property = FindMember(WritableProperties(type), member.Name);
                if (property != null)
                {
                    property.SetValue(result, Import(property.PropertyType, new JsonReader(member.Value)), null);
                    continue;
                }
                FieldInfo field = FindMember(type.GetFields(BindingFlags.Public | BindingFlags.Instance), member.Name);
                if (field != null && !field.IsInitOnly)
                {
                    field.SetValue(result, Import(field.FieldType, new JsonReader(member.Value)));
                }
            }
            return result;
        }

        private object ImportArray(Type type, JArray array)
        {
            if (type.IsAssignableFrom(typeof(JsonArray)))
            {
                return ToUntyped(array);
            }
            if (!type.IsArray && !typeof(IEnumerable).IsAssignableFrom(type))
            {
                throw CannotImport(array, type);
            }
            Type elementType = type.IsArray
                ? type.GetElementType()
                : GenericArgument(type, typeof(IEnumerable<>), 0) ?? typeof(object);
            bool concrete = !type.IsArray && !type.IsInterface && !type.IsAbstract && typeof(IList).IsAssignableFrom(type);
            IList list = (IList)Activator.CreateInstance(concrete ? type : typeof(List<>).MakeGenericType(elementType), true);
            foreach (JToken item in array)
            {
                list.Add(Import(elementType, new JsonReader(item)));
            }
            if (type.IsArray)
            {
                Array result = Array.CreateInstance(elementType, list.Count);
                list.CopyTo(result, 0);
                return result;
            }
            return list;
        }

        private static IEnumerable<PropertyInfo> WritableProperties(Type type)
        {
            foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.GetSetMethod() != null && property.GetIndexParameters().Length == 0)
                {
                    yield return property;
                }
            }
        }

        /// <summary>Member with exactly that name, else the first one matching case-insensitively.</summary>
        private static T FindMember<T>(IEnumerable<T> members, string name) where T : MemberInfo
        {
            T match = null;
            foreach (T member in members)
            {
                if (member.Name == name)
                {
                    return member;
                }
                if (match == null && string.Equals(member.Name, name, StringComparison.OrdinalIgnoreCase))
                {
                    match = member;
                }
            }
            return match;
        }

        private static Type GenericArgument(Type type, Type definition, int index)
        {
            if (type.IsGenericType && type.GetGenericTypeDefinition() == definition)
            {
                return type.GetGenericArguments()[index];
            }
            foreach (Type face in type.GetInterfaces())
            {
                if (face.IsGenericType && face.GetGenericTypeDefinition() == definition)
                {
                    return face.GetGenericArguments()[index];
                }
            }
            return null;
        }

        private static JsonException CannotImport(JToken token, Type type)
        {
            return new JsonException(string.Format("Cannot import {0} into {1}.", token.Type, type));
        }
    }
}

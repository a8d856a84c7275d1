// Stand-in for LitJson: JsonMapper, mapping JSON text onto objects (public fields and writable properties by exact name) and objects back to compact JSON.
// The text itself is read and written by Newtonsoft.Json; the mapping rules (which JSON value fits which member, importers) are LitJson's.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;

namespace LitJson
{
    public static class JsonMapper
    {
        private const int MaxNesting = 100;

        private sealed class TypeMembers
        {
            public Dictionary<string, PropertyInfo> Properties = new Dictionary<string, PropertyInfo>();
            public Dictionary<string, FieldInfo> Fields = new Dictionary<string, FieldInfo>();
        }

        private static readonly Dictionary<Type, TypeMembers> mMembers = new Dictionary<Type, TypeMembers>();
        private static readonly Dictionary<(Type, Type), Func<object, object>> mCustomImporters = new Dictionary<(Type, Type), Func<object, object>>();
        /// <summary>
        /// Unlike LitJson's base importers, this table has no string-to-DateTime entry, so a JSON
        /// string read into a DateTime member throws a JsonException here unless an importer has
        /// been registered, where LitJson converts it with Convert.ToDateTime.
        /// </summary>
        private static readonly Dictionary<(Type, Type), Func<object, object>> mBaseImporters = new Dictionary<(Type, Type), Func<object, object>>
        {
            { (typeof(int), typeof(byte)), v => Convert.ToByte((int)v) },
            { (typeof(int), typeof(sbyte)), v => Convert.ToSByte((int)v) },
            { (typeof(int), typeof(short)), v => Convert.ToInt16((int)v) },
            { (typeof(int), typeof(ushort)), v => Convert.ToUInt16((int)v) },
            { (typeof(int), typeof(uint)), v => Convert.ToUInt32((int)v) },
            { (typeof(int), typeof(long)), v => Convert.ToInt64((int)v) },
            { (typeof(int), typeof(ulong)), v => Convert.ToUInt64((int)v) },
            { (typeof(int), typeof(float)), v => Convert.ToSingle((int)v) },
            { (typeof(int), typeof(double)), v => Convert.ToDouble((int)v) },
            { (typeof(long), typeof(uint)), v => Convert.ToUInt32((long)v) },
            { (typeof(double), typeof(decimal)), v => Convert.ToDecimal((double)v) },
            { (typeof(string), typeof(char)), v => Convert.ToChar((string)v) }
        };

        public static void RegisterImporter<TJson, TValue>(ImporterFunc<TJson, TValue> importer)
        {
            lock (mCustomImporters)
            {
                mCustomImporters[(typeof(TJson), typeof(TValue))] = v => importer((TJson)v);
            }
        }

        public static JsonData ToObject(string json)
        {
            return Parse(json);
        }

        public static T ToObject<T>(string json)
        {
            return (T)ReadValue(typeof(T), Parse(json));
        }

        public static string ToJson(object obj)
        {
            StringWriter text = new StringWriter(CultureInfo.InvariantCulture);
            using (JsonTextWriter writer = new JsonTextWriter(text))
            {
                writer.Formatting = Formatting.None;
                writer.StringEscapeHandling = StringEscapeHandling.EscapeNonAscii;
                WriteValue(obj, writer, 0);
            }
            return text.ToString();
        }

        // Reading: Newtonsoft tokens to a JsonData tree (null for a JSON null or an empty text).

        private static JsonData Parse(string json)
        {
            if (json == null)
            {
                throw new ArgumentNullException(nameof(json));
            }
            try
            {
                using (JsonTextReader reader = new JsonTextReader(new StringReader(json.TrimStart('\uFEFF'))))
                {
                    reader.DateParseHandling = DateParseHandling.None;
                    reader.FloatParseHandling = FloatParseHandling.Double;
                    if (!ReadToken(reader))
                    {
                        return null;
                    }
                    return ReadData(reader);
                }
            }
            catch (JsonReaderException e)
            {
                throw new JsonException("Invalid JSON text: " + e.Message, e);
            }
        }

        private static bool ReadToken(JsonTextReader reader)
        {
            while (reader.Read())
            {
                if (reader.TokenType != JsonToken.Comment)
                {
                    return true;
                }
            }
            return false;
        }

        private static JsonData ReadData(JsonTextReader reader)
        {
            switch (reader.TokenType)
            {
                case JsonToken.StartObject:
                {
                    JsonData obj = new JsonData();
                    obj.SetJsonType(JsonType.Object);
                    while (ReadToken(reader) && reader.TokenType == JsonToken.PropertyName)
                    {
                        string key = (string)reader.Value;
                        if (!ReadToken(reader))
                        {
                            break;
                        }
                        obj.ObjectMembers[key] = ReadData(reader);
                    }
                    return obj;
                }
                case JsonToken.StartArray:
                {
                    JsonData array = new JsonData();
                    array.SetJsonType(JsonType.Array);
                    while (ReadToken(reader) && reader.TokenType != JsonToken.EndArray)
                    {
                        array.ArrayItems.Add(ReadData(reader));
                    }
                    return array;
                }
                case JsonToken.Integer:
                    if (reader.Value is long l)
                    {
                        return l >= int.MinValue && l <= int.MaxValue ? new JsonData((int)l) : new JsonData(l);
                    }
                    return new JsonData(Convert.ToDouble(reader.Value, CultureInfo.InvariantCulture));
                case JsonToken.Float:
                    return new JsonData(Convert.ToDouble(reader.Value, CultureInfo.InvariantCulture));
                case JsonToken.String:
                    return new JsonData((string)reader.Value);
                case JsonToken.Boolean:
                    return new JsonData((bool)reader.Value);
                case JsonToken.Null:
                case JsonToken.Undefined:
                    return null;
                default:
                    throw new JsonException("Unexpected JSON token " + reader.TokenType);
            }
        }

        // Mapping a JsonData tree onto a type, by LitJson's rules.

        private static object ReadValue(Type instType, JsonData data)
        {
            if (data == null)
            {
                if (!instType.IsValueType || Nullable.GetUnderlyingType(instType) != null)
                {
                    return null;
                }
                throw new JsonException("Can't assign null to an instance of type " + instType);
            }
            if (instType == typeof(JsonData))
            {
                return data;
            }
            Type valueType = Nullable.GetUnderlyingType(instType) ?? instType;
            if (data.IsArray)
            {
                return ReadArray(instType, data);
            }
            if (data.IsObject)
            {
                return ReadObject(instType, data);
            }

            object value = data.RawValue;
            Type jsonType = value.GetType();
            if (valueType.IsAssignableFrom(jsonType))
            {
                return value;
            }
            Func<object, object> importer;
            lock (mCustomImporters)
            {
                mCustomImporters.TryGetValue((jsonType, valueType), out importer);
            }
            if (importer != null || mBaseImporters.TryGetValue((jsonType, valueType), out importer))
            {
                return importer(value);
            }
            if (valueType.IsEnum)
            {
                return Enum.ToObject(valueType, value);
            }
            MethodInfo conversion = valueType.GetMethod("op_Implicit", new Type[] { jsonType });
            if (conversion != null && conversion.ReturnType == valueType)
            {
                return conversion.Invoke(null, new object[] { value });
            }
            throw new JsonException(string.Format("Can't assign value '{0}' (type {1}) to type {2}", value, jsonType, instType));
        }

        private static object ReadArray(Type instType, JsonData data)
        {
            IList<JsonData> items = data.ArrayItems;
            if (instType.IsArray)
            {
                Type elementType = instType.GetElementType();
                Array array = Array.CreateInstance(elementType, items.Count);
                for (int i = 0; i < items.Count; i++)
                {
                    array.SetValue(ReadValue(elementType, items[i]), i);
                }
                return array;
            }
            if (!typeof(IList).IsAssignableFrom(instType))
            {
                throw new JsonException(string.Format("Type {0} can't act as an array", instType));
            }
            IList list = (IList)Activator.CreateInstance(instType);
            Type itemType = ElementType(instType, typeof(IList<>), 0) ?? typeof(object);
            foreach (JsonData item in items)
            {
                list.Add(ReadValue(itemType, item));
            }
            return list;
        }

        private static object ReadObject(Type instType, JsonData data)
        {
            if (typeof(IDictionary).IsAssignableFrom(instType))
            {
                IDictionary dictionary = (IDictionary)Activator.CreateInstance(instType);
                Type keyType = ElementType(instType, typeof(IDictionary<,>), 0) ?? typeof(string);
                Type valueType = ElementType(instType, typeof(IDictionary<,>), 1) ?? typeof(object);
                foreach (KeyValuePair<string, JsonData> pair in data.ObjectMembers)
                {
                    object key = keyType == typeof(string) || keyType == typeof(object)
                        ? pair.Key
                        : Convert.ChangeType(pair.Key, keyType, CultureInfo.InvariantCulture);
                    dictionary[key] = ReadValue(valueType, pair.Value);
                }
                return dictionary;
            }
            if (instType.IsArray || typeof(IList).IsAssignableFrom(instType))
            {
                throw new JsonException(string.Format("Type {0} can't act as an object", instType));
            }
            object instance = Activator.CreateInstance(instType);
            TypeMembers members = GetMembers(instType);
            foreach (KeyValuePair<string, JsonData> pair in data.ObjectMembers)
            {
                if (members.Fields.TryGetValue(pair.Key, out FieldInfo field))
                {
                    field.SetValue(instance, ReadValue(field.FieldType, pair.Value));
                }
                else if (members.Properties.TryGetValue(pair.Key, out PropertyInfo property))
                {
                    object value = ReadValue(property.PropertyType, pair.Value);
                    if (property.CanWrite)
                    {
                        property.SetValue(instance, value, null);
                    }
                }
            }
            return instance;
        }

        private static Type ElementType(Type type, Type genericInterface, int argument)
        {
            foreach (Type face in type.GetInterfaces())
            {
                if (face.IsGenericType && face.GetGenericTypeDefinition() == genericInterface)
                {
                    return face.GetGenericArguments()[argument];
                }
            }
            return null;
        }

        private static TypeMembers GetMembers(Type type)
        {
            lock (mMembers)
            {
                if (mMembers.TryGetValue(type, out TypeMembers members))
                {
                    return members;
                }
                members = new TypeMembers();
                foreach (PropertyInfo property in type.GetProperties())
                {
                    if (property.GetIndexParameters().Length == 0)
                    {
                        members.Properties[property.Name] = property;
                    }
                }
                foreach (FieldInfo field in type.GetFields())
                {
                    if (!field.IsLiteral && !field.IsStatic)
                    {
                        members.Fields[field.Name] = field;
                    }
                }
                mMembers[type] = members;
                return members;
            }
        }

        // Writing, in LitJson's compact form.

        private static void WriteValue(object obj, JsonTextWriter writer, int depth)
        {
            if (depth > MaxNesting)
            {
                throw new JsonException("Max allowed object depth reached while trying to export from type " + obj.GetType());
            }
            switch (obj)
            {
                case null:
                    writer.WriteNull();
                    return;
                case JsonData data:
                    WriteData(data, writer, depth);
                    return;
                case string s:
                    writer.WriteValue(s);
                    return;
                case char c:
                    writer.WriteValue(c.ToString());
                    return;
                case bool b:
                    writer.WriteValue(b);
                    return;
                case double d:
                    writer.WriteRawValue(FormatDouble(d.ToString("R", CultureInfo.InvariantCulture)));
                    return;
                case float f:
                    writer.WriteRawValue(FormatDouble(f.ToString("R", CultureInfo.InvariantCulture)));
                    return;
                case decimal m:
                    writer.WriteValue(m);
                    return;
                case Enum e:
                    writer.WriteRawValue(Convert.ToString(Convert.ChangeType(e, Enum.GetUnderlyingType(e.GetType())), CultureInfo.InvariantCulture));
                    return;
                case int _:
                case long _:
                case uint _:
                case ulong _:
                case short _:
                case ushort _:
                case byte _:
                case sbyte _:
                    writer.WriteRawValue(Convert.ToString(obj, CultureInfo.InvariantCulture));
                    return;
                case IDictionary dictionary:
                    writer.WriteStartObject();
                    foreach (DictionaryEntry entry in dictionary)
                    {
                        writer.WritePropertyName(Convert.ToString(entry.Key, CultureInfo.InvariantCulture));
                        WriteValue(entry.Value, writer, depth + 1);
                    }
                    writer.WriteEndObject();
                    return;
                case IList list:
                    writer.WriteStartArray();
                    foreach (object item in list)
                    {
                        WriteValue(item, writer, depth + 1);
                    }
                    writer.WriteEndArray();
                    return;
            }

            // DateTime has no case in the switch above, so it is written through this
            // public-member path, whereas LitJson's base exporter writes a DateTime as a string.
            Type type = obj.GetType();
            writer.WriteStartObject();
            foreach (PropertyInfo property in type.GetProperties())
            {
                if (property.CanRead && property.GetIndexParameters().Length == 0)
                {
                    writer.WritePropertyName(property.Name);
                    WriteValue(property.GetValue(obj, null), writer, depth + 1);
                }
            }
            foreach (FieldInfo field in type.GetFields())
            {
                if (!field.IsStatic)
                {
                    writer.WritePropertyName(field.Name);
                    WriteValue(field.GetValue(obj), writer, depth + 1);
                }
            }
            writer.WriteEndObject();
        }

        private static void WriteData(JsonData data, JsonTextWriter writer, int depth)
        {
            if (data.IsObject)
            {
                writer.WriteStartObject();
                foreach (KeyValuePair<string, JsonData> pair in data.ObjectMembers)
                {
                    writer.WritePropertyName(pair.Key);
                    WriteValue(pair.Value, writer, depth + 1);
                }
                writer.WriteEndObject();
            }
            else if (data.IsArray)
            {
                writer.WriteStartArray();
                foreach (JsonData item in data.ArrayItems)
                {
                    WriteValue(item, writer, depth + 1);
                }
                writer.WriteEndArray();
            }
            else if (data.GetJsonType() == JsonType.None)
            {
                writer.WriteNull();
            }
            else
            {
                WriteValue(data.RawValue, writer, depth);
            }
        }

        private static string FormatDouble(string text)
        {
            return text.IndexOf('.') < 0 && text.IndexOf('E') < 0 && text.IndexOf('N') < 0 && text.IndexOf('I') < 0 ? text + ".0" : text;
        }
    }
}

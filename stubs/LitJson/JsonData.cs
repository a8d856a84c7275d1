// Stand-in for LitJson: JsonData, a parsed JSON value (object, array, string, number or boolean) that can be read and built by hand.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace LitJson
{
    /// <summary>
    /// Unlike LitJson's JsonData, which implements IJsonWrapper (IList and IOrderedDictionary) and
    /// IEquatable&lt;JsonData&gt;, this class implements no interfaces, so it can't be walked with
    /// foreach and Equals compares references only.
    /// </summary>
    public class JsonData
    {
        private JsonType mType;
        private string mString;
        private int mInt;
        private long mLong;
        private double mDouble;
        private bool mBool;
        private Dictionary<string, JsonData> mObject;
        private List<JsonData> mArray;

        public JsonData()
        {
        }

        public JsonData(bool value)
        {
            mType = JsonType.Boolean;
            mBool = value;
        }

        public JsonData(int value)
        {
            mType = JsonType.Int;
            mInt = value;
        }

        public JsonData(long value)
        {
            mType = JsonType.Long;
            mLong = value;
        }

        public JsonData(double value)
        {
            mType = JsonType.Double;
            mDouble = value;
        }

        public JsonData(string value)
        {
            mType = JsonType.String;
            mString = value;
        }

        public bool IsArray { get { return mType == JsonType.Array; } }
        public bool IsObject { get { return mType == JsonType.Object; } }
        public bool IsString { get { return mType == JsonType.String; } }
        public bool IsInt { get { return mType == JsonType.Int; } }
        public bool IsLong { get { return mType == JsonType.Long; } }
        public bool IsDouble { get { return mType == JsonType.Double; } }
        public bool IsBoolean { get { return mType == JsonType.Boolean; } }

        public int Count
        {
            get
            {
                if (mType == JsonType.Array)
                {
                    return mArray.Count;
                }
                if (mType == JsonType.Object)
                {
                    return mObject.Count;
                }
                throw new InvalidOperationException("Instance of JsonData is not a list or a dictionary");
            }
        }

        public ICollection<string> Keys
        {
            get { return EnsureObject().Keys; }
        }

        public JsonData this[string key]
        {
            get { return EnsureObject()[key]; }
            set { EnsureObject()[key] = value; }
        }

        public JsonData this[int index]
        {
            get
            {
                if (mType == JsonType.Object)
                {
                    return mObject.ElementAt(index).Value;
                }
                return EnsureCollectionArray()[index];
            }
            set
            {
                if (mType == JsonType.Object)
                {
                    mObject[mObject.ElementAt(index).Key] = value;
                    return;
                }
                EnsureCollectionArray()[index] = value;
            }
        }

        public JsonType GetJsonType()
        {
            return mType;
        }

        public void SetJsonType(JsonType type)
        {
            if (mType == type)
            {
                return;
            }
            mType = type;
            mObject = type == JsonType.Object ? new Dictionary<string, JsonData>() : null;
            mArray = type == JsonType.Array ? new List<JsonData>() : null;
            mString = null;
            mInt = 0;
            mLong = 0;
            mDouble = 0;
            mBool = false;
        }

        public int Add(object value)
        {
            EnsureArray().Add(ToJsonData(value));
            return mArray.Count - 1;
        }

        public bool ContainsKey(string key)
        {
            return EnsureObject().ContainsKey(key);
        }

        public void Clear()
        {
            if (mType == JsonType.Object)
            {
                mObject.Clear();
            }
            else if (mType == JsonType.Array)
            {
                mArray.Clear();
            }
        }

        public string ToJson()
        {
            return JsonMapper.ToJson(this);
        }

        public override string ToString()
        {
            switch (mType)
            {
                case JsonType.String:
                    return mString;
                case JsonType.Int:
                    return mInt.ToString(CultureInfo.InvariantCulture);
                case JsonType.Long:
                    return mLong.ToString(CultureInfo.InvariantCulture);
                case JsonType.Double:
                    return mDouble.ToString(CultureInfo.InvariantCulture);
                case JsonType.Boolean:
                    return mBool.ToString();
                case JsonType.Array:
                    return "JsonData array";
                case JsonType.Object:
                    return "JsonData object";
                default:
                    return "Uninitialized JsonData";
            }
        }

        // The primitive held (string, int, long, double or bool), or null for an array, object or empty instance.
        internal object RawValue
        {
            get
            {
                switch (mType)
                {
                    case JsonType.String: return mString;
                    case JsonType.Int: return mInt;
                    case JsonType.Long: return mLong;
                    case JsonType.Double: return mDouble;
                    case JsonType.Boolean: return mBool;
                    default: return null;
                }
            }
        }

        internal IDictionary<string, JsonData> ObjectMembers { get { return mObject; } }
        internal IList<JsonData> ArrayItems { get { return mArray; } }

        internal static JsonData ToJsonData(object value)
        {
            if (value == null)
            {
                return null;
            }
            if (value is JsonData data)
            {
                return data;
            }
            switch (value)
            {
                case string s: return new JsonData(s);
                case int i: return new JsonData(i);
                case long l: return new JsonData(l);
                case double d: return new JsonData(d);
                case bool b: return new JsonData(b);
            }
            throw new ArgumentException("Unable to wrap the given object with JsonData");
        }

        private Dictionary<string, JsonData> EnsureObject()
        {
            if (mType == JsonType.None)
            {
                SetJsonType(JsonType.Object);
            }
            if (mType != JsonType.Object)
            {
                throw new InvalidOperationException("Instance of JsonData is not a dictionary");
            }
            return mObject;
        }

        private List<JsonData> EnsureArray()
        {
            if (mType == JsonType.None)
            {
                SetJsonType(JsonType.Array);
            }
            if (mType != JsonType.Array)
            {
                throw new InvalidOperationException("Instance of JsonData is not a list");
            }
            return mArray;
        }

        private List<JsonData> EnsureCollectionArray()
        {
            if (mType == JsonType.None)
            {
                throw new InvalidOperationException("The JsonData instance has to be initialized first");
            }
            return EnsureArray();
        }

        public static implicit operator JsonData(bool value)
        {
            return new JsonData(value);
        }

        public static implicit operator JsonData(int value)
        {
            return new JsonData(value);
        }

        public static implicit operator JsonData(long value)
        {
            return new JsonData(value);
        }

        public static implicit operator JsonData(double value)
        {
            return new JsonData(value);
        }

        public static implicit operator JsonData(string value)
        {
            return new JsonData(value);
        }

        public static explicit operator bool(JsonData data)
        {
            Expect(data, JsonType.Boolean, "a boolean");
            return data.mBool;
        }

        public static explicit operator int(JsonData data)
        {
            Expect(data, JsonType.Int, "an int");
            return data.mInt;
        }

        public static explicit operator long(JsonData data)
        {
            if (data.mType == JsonType.Int)
            {
                return data.mInt;
            }
            Expect(data, JsonType.Long, "a long");
            return data.mLong;
        }

        public static explicit operator double(JsonData data)
        {
            Expect(data, JsonType.Double, "a double");
            return data.mDouble;
        }

        public static explicit operator string(JsonData data)
        {
            Expect(data, JsonType.String, "a string");
            return data.mString;
        }

        private static void Expect(JsonData data, JsonType type, string what)
        {
            if (data.mType != type)
            {
                throw new InvalidCastException("Instance of JsonData doesn't hold " + what);
            }
        }
    }
}

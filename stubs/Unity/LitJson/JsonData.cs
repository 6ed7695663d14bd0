// Stand-in for LitJson's JsonData: a JSON value (object, array, string, number, boolean) held as a Newtonsoft.Json
// token; children handed out share the parent's token, so writing through them changes the parent.
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LitJson
{
	public class JsonData : IDictionary
	{
		JToken m_Token;

		public JsonData() { }
		public JsonData(bool value) { m_Token = new JValue(value); }
		public JsonData(int value) { m_Token = new JValue(value); }
		public JsonData(long value) { m_Token = new JValue(value); }
		public JsonData(double value) { m_Token = new JValue(value); }
		public JsonData(string value) { m_Token = new JValue(value); }
		/// <summary>
		/// Any object is converted here through JToken.FromObject, and null becomes a JSON null;
		/// LitJson accepts only bool, double, int, long and string, and throws ArgumentException
		/// for anything else, null included.
		/// </summary>
		public JsonData(object value) { m_Token = value == null ? JValue.CreateNull() : JToken.FromObject(value); }

		internal JsonData(JToken token) { m_Token = token; }

		internal JToken Token { get { return m_Token; } }

		internal static JsonData Wrap(JToken token) { return token == null || token.Type == JTokenType.Null ? null : new JsonData(token); }

		static JToken Unwrap(JsonData d) { return d == null || d.m_Token == null ? JValue.CreateNull() : d.m_Token; }

		public bool IsObject { get { return m_Token is JObject; } }
		public bool IsArray { get { return m_Token is JArray; } }
		public bool IsString { get { return m_Token != null && m_Token.Type == JTokenType.String; } }
		/// <summary>
		/// Every integer is IsLong here, and it is IsInt whenever it fits in int; LitJson keeps int
		/// and long apart by how the value was made.
		/// </summary>
		public bool IsInt { get { return m_Token != null && m_Token.Type == JTokenType.Integer && (long)m_Token >= int.MinValue && (long)m_Token <= int.MaxValue; } }
		public bool IsLong { get { return m_Token != null && m_Token.Type == JTokenType.Integer; } }
		public bool IsDouble { get { return m_Token != null && m_Token.Type == JTokenType.Float; } }
		public bool IsBoolean { get { return m_Token != null && m_Token.Type == JTokenType.Boolean; } }

		public JsonType GetJsonType()
		{
			if (m_Token == null) return JsonType.None;
			switch (m_Token.Type)
			{
				case JTokenType.Object: return JsonType.Object;
				case JTokenType.Array: return JsonType.Array;
				case JTokenType.String: return JsonType.String;
				case JTokenType.Integer: return IsInt ? JsonType.Int : JsonType.Long;
				case JTokenType.Float: return JsonType.Double;
				case JTokenType.Boolean: return JsonType.Boolean;
			}
			return JsonType.None;
		}

		/// <summary>
		/// Types other than Object and Array are ignored here, and those two replace even a value
		/// that already has that type; LitJson returns early when the type is unchanged.
		/// </summary>
		public void SetJsonType(JsonType type)
		{
			if (type == JsonType.Object) m_Token = new JObject();
			else if (type == JsonType.Array) m_Token = new JArray();
		}

		JObject AsObject()
		{
			if (m_Token == null) m_Token = new JObject();
			JObject o = m_Token as JObject;
			if (o == null) throw new System.InvalidOperationException("Instance of JsonData is not a dictionary");
			return o;
		}

		JArray AsArray()
		{
			if (m_Token == null) m_Token = new JArray();
			JArray a = m_Token as JArray;
			if (a == null) throw new System.InvalidOperationException("Instance of JsonData is not a list");
			return a;
		}

		public int Count
		{
			get
			{
				if (m_Token is JObject o) return o.Count;
				if (m_Token is JArray a) return a.Count;
				if (m_Token == null) return 0;
				throw new System.InvalidOperationException("Instance of JsonData is not a collection");
			}
		}

		public ICollection<string> Keys
		{
			get
			{
				List<string> keys = new List<string>();
				foreach (JProperty p in AsObject().Properties()) keys.Add(p.Name);
				return keys;
			}
		}

		public bool ContainsKey(string key) { return m_Token is JObject o && o.ContainsKey(key); }

		public JsonData this[string key]
		{
			get
			{
				JToken t;
				if (!AsObject().TryGetValue(key, out t)) throw new KeyNotFoundException("The given key '" + key + "' was not present in the JsonData.");
				return Wrap(t);
			}
			set { AsObject()[key] = Unwrap(value); }
		}

		public JsonData this[int index]
		{
			get
			{
				if (m_Token is JObject o)
				{
					int i = 0;
					foreach (JProperty p in o.Properties())
						if (i++ == index) return Wrap(p.Value);
					throw new System.ArgumentOutOfRangeException("index");
				}
				return Wrap(AsArray()[index]);
			}
			set { AsArray()[index] = Unwrap(value); }
		}

		public int Add(object value)
		{
			JArray a = AsArray();
			a.Add(value is JsonData d ? Unwrap(d) : (value == null ? JValue.CreateNull() : JToken.FromObject(value)));
			return a.Count - 1;
		}

		public void Clear()
		{
			if (m_Token is JObject o) o.RemoveAll();
			else if (m_Token is JArray a) a.Clear();
		}

		public bool Remove(string key) { return m_Token is JObject o && o.Remove(key); }

		public string ToJson() { return m_Token == null ? "" : m_Token.ToString(Formatting.None); }

		public override string ToString()
		{
			if (m_Token == null) return "";
			if (m_Token is JValue v) return v.Value == null ? "" : System.Convert.ToString(v.Value, System.Globalization.CultureInfo.InvariantCulture);
			return m_Token is JObject ? "JsonData object" : "JsonData array";
		}

		public IEnumerator GetEnumerator()
		{
			if (m_Token is JObject o)
			{
				foreach (JProperty p in o.Properties()) yield return new KeyValuePair<string, JsonData>(p.Name, Wrap(p.Value));
			}
			else if (m_Token is JArray a)
			{
				foreach (JToken t in a) yield return Wrap(t);
			}
		}

		// ---- IDictionary, over the members of a JSON object ----

		bool IDictionary.Contains(object key) { return key is string k && ContainsKey(k); }
		void IDictionary.Add(object key, object value) { AsObject()[(string)key] = value is JsonData d ? Unwrap(d) : (value == null ? JValue.CreateNull() : JToken.FromObject(value)); }
		void IDictionary.Remove(object key) { Remove((string)key); }
		bool IDictionary.IsFixedSize { get { return false; } }
		bool IDictionary.IsReadOnly { get { return false; } }
		ICollection IDictionary.Keys { get { return (ICollection)Keys; } }

		ICollection IDictionary.Values
		{
			get
			{
				List<JsonData> values = new List<JsonData>();
				foreach (JProperty p in AsObject().Properties()) values.Add(Wrap(p.Value));
				return values;
			}
		}

		object IDictionary.this[object key]
		{
			get { return this[(string)key]; }
			set { ((IDictionary)this).Add(key, value); }
		}

		IDictionaryEnumerator IDictionary.GetEnumerator()
		{
			Hashtable table = new Hashtable();
			if (m_Token is JObject o)
				foreach (JProperty p in o.Properties()) table[p.Name] = Wrap(p.Value);
			return table.GetEnumerator();
		}

		int ICollection.Count { get { return Count; } }
		bool ICollection.IsSynchronized { get { return false; } }
		object ICollection.SyncRoot { get { return this; } }

		void ICollection.CopyTo(System.Array array, int index)
		{
			foreach (object item in this) array.SetValue(item, index++);
		}

		public static implicit operator JsonData(bool data) { return new JsonData(data); }
		public static implicit operator JsonData(int data) { return new JsonData(data); }
		public static implicit operator JsonData(long data) { return new JsonData(data); }
		public static implicit operator JsonData(double data) { return new JsonData(data); }
		public static implicit operator JsonData(string data) { return new JsonData(data); }

		/// <summary>
		/// Casts go through Newtonsoft's conversions, so reading an int as double or a numeric
		/// string as int works here; LitJson throws InvalidCastException unless the stored type
		/// matches.
		/// </summary>
		public static explicit operator bool(JsonData data) { return (bool)data.m_Token; }
		public static explicit operator int(JsonData data) { return (int)data.m_Token; }
		public static explicit operator long(JsonData data) { return (long)data.m_Token; }
		public static explicit operator double(JsonData data) { return (double)data.m_Token; }
		public static explicit operator string(JsonData data) { return data == null ? null : (string)data.m_Token; }
	}
}

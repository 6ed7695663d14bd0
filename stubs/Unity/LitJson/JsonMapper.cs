// Stand-in for LitJson's JsonMapper: reading and writing JSON, done by Newtonsoft.Json.
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LitJson
{
	public static class JsonMapper
	{
		static readonly JsonSerializerSettings s_Settings = new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore };

		public static JsonData ToObject(string json)
		{
			// no text, no data: callers test the result for null (LoginUI's SDK login with an empty message)
			if (string.IsNullOrWhiteSpace(json)) return null;
			using (JsonTextReader reader = new JsonTextReader(new StringReader(json)) { DateParseHandling = DateParseHandling.None })
				return new JsonData(JToken.ReadFrom(reader));
		}

		public static JsonData ToObject(TextReader reader) { return ToObject(reader.ReadToEnd()); }

		public static T ToObject<T>(string json) { return JsonConvert.DeserializeObject<T>(json, s_Settings); }

		public static T ToObject<T>(TextReader reader) { return ToObject<T>(reader.ReadToEnd()); }

		public static object ToObject(string json, System.Type type) { return JsonConvert.DeserializeObject(json, type, s_Settings); }

		public static string ToJson(object obj)
		{
			if (obj is JsonData d) return d.ToJson();
			return JsonConvert.SerializeObject(obj, Formatting.None, s_Settings);
		}
	}
}

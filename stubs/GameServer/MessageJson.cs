// Part of the game server's stand-in: messages to and from JSON lines, "Name {json}". Only the members that the
// protocol carries ([ProtoMember]) are written and read, so a line shows what went over the wire.
using System;
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

public class MessageJson
{
	class ProtoMemberResolver : DefaultContractResolver
	{
		protected override IList<JsonProperty> CreateProperties(Type type, MemberSerialization memberSerialization)
		{
			IList<JsonProperty> all = base.CreateProperties(type, memberSerialization);
			if (type.GetCustomAttribute<ProtoBuf.ProtoContractAttribute>(false) == null)
			{
				return all;
			}
			List<JsonProperty> carried = new List<JsonProperty>();
			foreach (JsonProperty property in all)
			{
				MemberInfo member = FindMember(type, property.UnderlyingName);
				if (member != null && member.GetCustomAttribute<ProtoBuf.ProtoMemberAttribute>(true) != null)
				{
					carried.Add(property);
				}
			}
			return carried;
		}

		static MemberInfo FindMember(Type type, string name)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			MemberInfo[] members = type.GetMember(name, MemberTypes.Property | MemberTypes.Field, flags);
			return members.Length > 0 ? members[0] : null;
		}
	}

	readonly JsonSerializerSettings m_Settings = new JsonSerializerSettings
	{
		ContractResolver = new ProtoMemberResolver(),
		Formatting = Formatting.None,
	};
	readonly Dictionary<string, Type> m_ByName = new Dictionary<string, Type>();

	public MessageJson()
	{
		foreach (Type type in typeof(ProtoNetSerialize).Assembly.GetTypes())
		{
			if (type.GetCustomAttribute<MessageAttribute>(false) != null)
			{
				m_ByName[type.Name] = type;
			}
		}
	}

	public Type FindType(string name)
	{
		Type type;
		return m_ByName.TryGetValue(name, out type) ? type : null;
	}

	public string ToLine(object msg)
	{
		return msg.GetType().Name + " " + JsonConvert.SerializeObject(msg, m_Settings);
	}

	// "GC_Name {json}" (the json may be left out: an empty message) to a message object.
	public object FromLine(string line)
	{
		line = line.Trim();
		int space = line.IndexOf(' ');
		string name = space < 0 ? line : line.Substring(0, space);
		string json = space < 0 ? "{}" : line.Substring(space + 1).Trim();
		Type type = FindType(name);
		if (type == null)
		{
			throw new ArgumentException("no message class is named " + name);
		}
		return JsonConvert.DeserializeObject(json.Length == 0 ? "{}" : json, type, m_Settings);
	}
}

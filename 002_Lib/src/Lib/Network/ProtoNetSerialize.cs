extern alias pbnet;

using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using ProtoBuf;
using RuntimeTypeModel = pbnet::ProtoBuf.Meta.RuntimeTypeModel;
using MetaType = pbnet::ProtoBuf.Meta.MetaType;
using ValueMember = pbnet::ProtoBuf.Meta.ValueMember;
using PbDataFormat = pbnet::ProtoBuf.DataFormat;

// Encodes and decodes the protocol messages: the id of each message class comes from its [Message] attribute,
// the body is protobuf, written by the protobuf-net package from the classes' [ProtoContract]/[ProtoMember] attributes.
public class ProtoNetSerialize
{
	readonly Dictionary<ushort, Type> m_IdToType = new Dictionary<ushort, Type>();
	readonly Dictionary<Type, ushort> m_TypeToId = new Dictionary<Type, ushort>();
	RuntimeTypeModel m_Model;

	public void Init()
	{
		m_IdToType.Clear();
		m_TypeToId.Clear();
		m_Model = RuntimeTypeModel.Create();
		m_Model.AutoAddMissingTypes = false;
		m_Model.AutoCompile = false;

		Type[] types = typeof(ProtoNetSerialize).Assembly.GetTypes();
		List<Type> contracts = new List<Type>();
		foreach (Type type in types)
		{
			if (type.GetCustomAttribute<ProtoContractAttribute>(false) == null)
			{
				continue;
			}
			contracts.Add(type);
			m_Model.Add(type, false);
			MessageAttribute msg = type.GetCustomAttribute<MessageAttribute>(false);
			if (msg != null)
			{
				if (m_IdToType.ContainsKey(msg.Opcode))
				{
					throw new InvalidOperationException(string.Format("message id {0} is on both {1} and {2}", msg.Opcode, m_IdToType[msg.Opcode], type));
				}
				m_IdToType[msg.Opcode] = type;
				m_TypeToId[type] = msg.Opcode;
			}
		}
		foreach (Type type in contracts)
		{
			AddMembers(m_Model[type], type);
		}
	}

	static void AddMembers(MetaType metaType, Type type)
	{
		const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		foreach (MemberInfo member in type.GetMembers(flags))
		{
			// the base type, so that the global-namespace form of the attribute is read too
			ProtoBuf.ProtoMemberAttribute attr = member.GetCustomAttribute<ProtoBuf.ProtoMemberAttribute>(false);
			if (attr == null || (member.MemberType != MemberTypes.Property && member.MemberType != MemberTypes.Field))
			{
				continue;
			}
			ValueMember value = metaType.AddField(attr.Tag, member.Name);
			value.IsRequired = attr.IsRequired;
			value.DataFormat = ToPbFormat(attr.DataFormat);
			PropertyInfo specified = type.GetProperty(member.Name + "Specified", flags);
			if (specified != null && specified.PropertyType == typeof(bool) && specified.GetGetMethod(true) != null)
			{
				value.SetSpecified(specified.GetGetMethod(true), null);
			}
		}
	}

	static PbDataFormat ToPbFormat(DataFormat format)
	{
		switch (format)
		{
			case DataFormat.ZigZag: return PbDataFormat.ZigZag;
			case DataFormat.TwosComplement: return PbDataFormat.TwosComplement;
			case DataFormat.FixedSize: return PbDataFormat.FixedSize;
			default: return PbDataFormat.Default;
		}
	}

	public Type GetMessageType(ushort id)
	{
		Type type;
		return m_IdToType.TryGetValue(id, out type) ? type : null;
	}

	// Encodes a message: its id and its protobuf body.
	public byte[] Serialize(object msg, out ushort id)
	{
		if (msg == null || !m_TypeToId.TryGetValue(msg.GetType(), out id))
		{
			throw new ArgumentException("not a protocol message: " + (msg == null ? "null" : msg.GetType().FullName));
		}
		using (MemoryStream stream = new MemoryStream())
		{
			m_Model.Serialize(stream, msg);
			return stream.ToArray();
		}
	}

	// Decodes a frame's body into the message class that carries the id; null when no class carries it.
	public object Deserialize(ushort id, byte[] body, int offset, int count)
	{
		Type type = GetMessageType(id);
		if (type == null)
		{
			return null;
		}
		using (MemoryStream stream = new MemoryStream(body, offset, count, false))
		{
			return m_Model.Deserialize(stream, null, type);
		}
	}
}

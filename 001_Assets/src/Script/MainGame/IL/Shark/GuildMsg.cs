/*
 * Defines the guild message as a protobuf-net contract that carries message number 1850. It has
 * sixteen numbered members: guild ids and name, position, scene room, the nested SMDGuildAlert
 * block, sender and receiver, send time, event and data types, and four optional guild details.
 * Every member follows one pattern: a public backing field, a private flag, a property whose
 * setter writes the field and raises the flag, and a read-only XSpecified property that reports
 * the flag. protobuf-net treats a public bool named after a member plus "Specified" as its test
 * for whether to write that member.
 */
using ProtoBuf;

namespace Shark {
/// <summary>
/// 公会消息（内部传给world信息格式）
/// </summary>
[global::MessageAttribute((ushort) 1850)]
[global::ProtoBuf.ProtoContract()]
public class GuildMsg
{

	/// <summary>
	/// Stays false until the GuildId setter runs. The ProtoMember attribute sits on the property,
	/// not on the field, so deserializing a value goes through the setter and raises this flag as
	/// well.
	/// </summary>
	private bool GuildIdHasVal = false;
	/// <summary>
	/// Public backing field: writing _GuildId directly changes the value but leaves GuildIdHasVal
	/// false, so GuildIdSpecified keeps reporting false.
	/// </summary>
	public long _GuildId;

	/// <summary>
	/// 公会id
	/// </summary>
	[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
	public long GuildId
	{
		// The setter is the only place in this class that raises the flag, and assigning the
		// default still counts: GuildId = 0 makes GuildIdSpecified true.
		set{ _GuildId = value; GuildIdHasVal = true;}
		get{
			long ret = _GuildId;
			return ret;
		} 
	}

	/// <summary>
	/// Reports the flag, not the value. A fresh instance reads GuildId as 0 with this false; after
	/// GuildId = 0 it still reads 0 but this is true.
	/// </summary>
	public bool GuildIdSpecified { get { long ret = this.GuildId; return this.GuildIdHasVal; } }

	private bool GuildNameHasVal = false;
	public string _GuildName;

	/// <summary>
	/// 公会名字
	/// </summary>
	[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
	public string GuildName
	{
		set{ _GuildName = value; GuildNameHasVal = true;}
		get{
			string ret = _GuildName;
			return ret;
		} 
	}

	/// <summary>
	/// Reference-typed members add a null test. After GuildName = null the flag is true but this
	/// returns false; after GuildName = "" it returns true. A name must be both assigned and
	/// non-null to count as specified.
	/// </summary>
	public bool GuildNameSpecified { get { string ret = this.GuildName; return (GuildName == null) ? false : this.GuildNameHasVal; } }

	private bool GuildPositionHasVal = false;
	public int _GuildPosition;

	/// <summary>
	/// 公会职位
	/// </summary>
	[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
	public int GuildPosition
	{
		set{ _GuildPosition = value; GuildPositionHasVal = true;}
		get{
			int ret = _GuildPosition;
			return ret;
		} 
	}

	public bool GuildPositionSpecified { get { int ret = this.GuildPosition; return this.GuildPositionHasVal; } }

	private bool GuildSceneInstIdHasVal = false;
	public int _GuildSceneInstId;

	/// <summary>
	/// 公会场景房间Id
	/// </summary>
	[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
	public int GuildSceneInstId
	{
		set{ _GuildSceneInstId = value; GuildSceneInstIdHasVal = true;}
		get{
			int ret = _GuildSceneInstId;
			return ret;
		} 
	}

	public bool GuildSceneInstIdSpecified { get { int ret = this.GuildSceneInstId; return this.GuildSceneInstIdHasVal; } }

	private bool ApplyedGuildIdHasVal = false;
	public long _ApplyedGuildId;

	/// <summary>
	/// 已选择公会
	/// </summary>
	[global::ProtoBuf.ProtoMember(5, IsRequired = true)]
	public long ApplyedGuildId
	{
		set{ _ApplyedGuildId = value; ApplyedGuildIdHasVal = true;}
		get{
			long ret = _ApplyedGuildId;
			return ret;
		} 
	}

	public bool ApplyedGuildIdSpecified { get { long ret = this.ApplyedGuildId; return this.ApplyedGuildIdHasVal; } }

	private bool GuildAlertHasVal = false;
	/// <summary>
	/// Holds the nested SMDGuildAlert by reference, and the getter hands back that same instance.
	/// Editing the returned object changes what this message carries, but it neither sets the
	/// property again nor touches GuildAlertHasVal.
	/// </summary>
	public SMDGuildAlert _GuildAlert;

	/// <summary>
	/// 公会提示信息
	/// </summary>
	[global::ProtoBuf.ProtoMember(6, IsRequired = true)]
	public SMDGuildAlert GuildAlert
	{
		set{ _GuildAlert = value; GuildAlertHasVal = true;}
		get{
			SMDGuildAlert ret = _GuildAlert;
			return ret;
		} 
	}

	/// <summary>
	/// Same rule as GuildNameSpecified: GuildAlert must be both assigned and non-null to count as
	/// specified.
	/// </summary>
	public bool GuildAlertSpecified { get { SMDGuildAlert ret = this.GuildAlert; return (GuildAlert == null) ? false : this.GuildAlertHasVal; } }

	private bool SenderGuidHasVal = false;
	public long _SenderGuid;

	/// <summary>
	/// 消息发送人ID
	/// </summary>
	[global::ProtoBuf.ProtoMember(7, IsRequired = true)]
	public long SenderGuid
	{
		set{ _SenderGuid = value; SenderGuidHasVal = true;}
		get{
			long ret = _SenderGuid;
			return ret;
		} 
	}

	public bool SenderGuidSpecified { get { long ret = this.SenderGuid; return this.SenderGuidHasVal; } }

	private bool SenderNameHasVal = false;
	public string _SenderName;

	/// <summary>
	/// 发送人名字 string
	/// </summary>
	[global::ProtoBuf.ProtoMember(8, IsRequired = true)]
	public string SenderName
	{
		set{ _SenderName = value; SenderNameHasVal = true;}
		get{
			string ret = _SenderName;
			return ret;
		} 
	}

	public bool SenderNameSpecified { get { string ret = this.SenderName; return (SenderName == null) ? false : this.SenderNameHasVal; } }

	private bool ReceiverGuidHasVal = false;
	public long _ReceiverGuid;

	/// <summary>
	/// 消息接收方
	/// </summary>
	[global::ProtoBuf.ProtoMember(9, IsRequired = true)]
	public long ReceiverGuid
	{
		set{ _ReceiverGuid = value; ReceiverGuidHasVal = true;}
		get{
			long ret = _ReceiverGuid;
			return ret;
		} 
	}

	public bool ReceiverGuidSpecified { get { long ret = this.ReceiverGuid; return this.ReceiverGuidHasVal; } }

	private bool SendTimeHasVal = false;
	public long _SendTime;

	/// <summary>
	/// 发送时间
	/// </summary>
	[global::ProtoBuf.ProtoMember(10, IsRequired = true)]
	public long SendTime
	{
		set{ _SendTime = value; SendTimeHasVal = true;}
		get{
			long ret = _SendTime;
			return ret;
		} 
	}

	public bool SendTimeSpecified { get { long ret = this.SendTime; return this.SendTimeHasVal; } }

	private bool EventTypeHasVal = false;
	public int _EventType;

	/// <summary>
	/// 消息类型
	/// </summary>
	[global::ProtoBuf.ProtoMember(11, IsRequired = true)]
	public int EventType
	{
		set{ _EventType = value; EventTypeHasVal = true;}
		get{
			int ret = _EventType;
			return ret;
		} 
	}

	public bool EventTypeSpecified { get { int ret = this.EventType; return this.EventTypeHasVal; } }

	private bool DataTypeHasVal = false;
	public int _DataType;

	/// <summary>
	/// 消息数据类型
	/// </summary>
	[global::ProtoBuf.ProtoMember(12, IsRequired = true)]
	public int DataType
	{
		set{ _DataType = value; DataTypeHasVal = true;}
		get{
			int ret = _DataType;
			return ret;
		} 
	}

	public bool DataTypeSpecified { get { int ret = this.DataType; return this.DataTypeHasVal; } }

	private bool GuildLevelHasVal = false;
	public int _GuildLevel;

	/// <summary>
	/// 公会等级
	/// </summary>
	[global::ProtoBuf.ProtoMember(13, IsRequired = false)]
	public int GuildLevel
	{
		set{ _GuildLevel = value; GuildLevelHasVal = true;}
		get{
			int ret = _GuildLevel;
			return ret;
		} 
	}

	public bool GuildLevelSpecified { get { int ret = this.GuildLevel; return this.GuildLevelHasVal; } }

	private bool GuildFormationLevelHasVal = false;
	public int _GuildFormationLevel;

	/// <summary>
	/// 公会行会等级
	/// </summary>
	[global::ProtoBuf.ProtoMember(14, IsRequired = false)]
	public int GuildFormationLevel
	{
		set{ _GuildFormationLevel = value; GuildFormationLevelHasVal = true;}
		get{
			int ret = _GuildFormationLevel;
			return ret;
		} 
	}

	public bool GuildFormationLevelSpecified { get { int ret = this.GuildFormationLevel; return this.GuildFormationLevelHasVal; } }

	private bool GuildDescHasVal = false;
	public string _GuildDesc;

	/// <summary>
	/// 公会描述
	/// </summary>
	[global::ProtoBuf.ProtoMember(15, IsRequired = false)]
	public string GuildDesc
	{
		set{ _GuildDesc = value; GuildDescHasVal = true;}
		get{
			string ret = _GuildDesc;
			return ret;
		} 
	}

	/// <summary>
	/// GuildDesc follows the string rule: null reads as not specified even right after assignment.
	/// </summary>
	public bool GuildDescSpecified { get { string ret = this.GuildDesc; return (GuildDesc == null) ? false : this.GuildDescHasVal; } }

	private bool GuildCapitalHasVal = false;
	public int _GuildCapital;

	/// <summary>
	/// 公会资金
	/// </summary>
	[global::ProtoBuf.ProtoMember(16, IsRequired = false)]
	public int GuildCapital
	{
		set{ _GuildCapital = value; GuildCapitalHasVal = true;}
		get{
			int ret = _GuildCapital;
			return ret;
		} 
	}

	/// <summary>
	/// Tags 1 to 16 are all in use in this contract. protobuf-net identifies members on the wire by
	/// these numbers, so reusing one would make senders and readers of this message disagree.
	/// </summary>
	public bool GuildCapitalSpecified { get { int ret = this.GuildCapital; return this.GuildCapitalHasVal; } }
}

}

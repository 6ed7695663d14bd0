/*
 * Defines a guild announcement record, message number 1849: an event type, two player names, an
 * event time, a reason and optional content text. Each member is a backing field plus a flag
 * raised only by its property setter or by deserialization through that setter. The four string
 * members report Specified only when they are both assigned and non-null.
 */
using ProtoBuf;

namespace Shark {
/// <summary>
/// 公会公告
/// </summary>
[global::MessageAttribute((ushort) 1849)]
[global::ProtoBuf.ProtoContract()]
public class SMDGuildAnnouncement
{

	/// <summary>
	/// EventType reads 0 both before assignment and after EventType = 0; only EventTypeSpecified
	/// separates the two cases.
	/// </summary>
	private bool EventTypeHasVal = false;
	public int _EventType;

	/// <summary>
	/// 事件类型
	/// </summary>
	[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
	public int EventType
	{
		set{ _EventType = value; EventTypeHasVal = true;}
		get{
			int ret = _EventType;
			return ret;
		} 
	}

	public bool EventTypeSpecified { get { int ret = this.EventType; return this.EventTypeHasVal; } }

	private bool MemberNameOneHasVal = false;
	public string _MemberNameOne;

	/// <summary>
	/// 主玩家名字
	/// </summary>
	[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
	public string MemberNameOne
	{
		set{ _MemberNameOne = value; MemberNameOneHasVal = true;}
		get{
			string ret = _MemberNameOne;
			return ret;
		} 
	}

	public bool MemberNameOneSpecified { get { string ret = this.MemberNameOne; return (MemberNameOne == null) ? false : this.MemberNameOneHasVal; } }

	private bool MemberNameTwoHasVal = false;
	public string _MemberNameTwo;

	/// <summary>
	/// 被影响玩家名字
	/// </summary>
	[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
	public string MemberNameTwo
	{
		set{ _MemberNameTwo = value; MemberNameTwoHasVal = true;}
		get{
			string ret = _MemberNameTwo;
			return ret;
		} 
	}

	/// <summary>
	/// MemberNameTwo = null leaves the flag raised, but this returns false, so the name behaves as
	/// unassigned.
	/// </summary>
	public bool MemberNameTwoSpecified { get { string ret = this.MemberNameTwo; return (MemberNameTwo == null) ? false : this.MemberNameTwoHasVal; } }

	private bool TimeHasVal = false;
	public long _Time;

	/// <summary>
	/// 事件发生时间
	/// </summary>
	[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
	public long Time
	{
		set{ _Time = value; TimeHasVal = true;}
		get{
			long ret = _Time;
			return ret;
		} 
	}

	/// <summary>
	/// Time is a plain long, and only its flag, not its value, decides TimeSpecified.
	/// </summary>
	public bool TimeSpecified { get { long ret = this.Time; return this.TimeHasVal; } }

	private bool ReasonHasVal = false;
	public string _Reason;

	/// <summary>
	/// 理由
	/// </summary>
	[global::ProtoBuf.ProtoMember(5, IsRequired = true)]
	public string Reason
	{
		set{ _Reason = value; ReasonHasVal = true;}
		get{
			string ret = _Reason;
			return ret;
		} 
	}

	public bool ReasonSpecified { get { string ret = this.Reason; return (Reason == null) ? false : this.ReasonHasVal; } }

	private bool ContentHasVal = false;
	public string _Content;

	/// <summary>
	/// 公告内容
	/// </summary>
	[global::ProtoBuf.ProtoMember(6, IsRequired = false)]
	public string Content
	{
		set{ _Content = value; ContentHasVal = true;}
		get{
			string ret = _Content;
			return ret;
		} 
	}

	/// <summary>
	/// Content is the only member here declared IsRequired = false; its Specified rule matches the
	/// other strings.
	/// </summary>
	public bool ContentSpecified { get { string ret = this.Content; return (Content == null) ? false : this.ContentHasVal; } }
}

}

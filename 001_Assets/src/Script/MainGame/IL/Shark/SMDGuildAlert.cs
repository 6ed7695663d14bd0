/*
 * Defines the alert block, message number 1851, that GuildMsg embeds: three bool indicators and a
 * list of changed group ids. Each bool is wrapped in the same set-flag-and-Specified pattern, so
 * an assigned false can be told apart from an unassigned one.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark {
[global::MessageAttribute((ushort) 1851)]
[global::ProtoBuf.ProtoContract()]
public class SMDGuildAlert
{

	/// <summary>
	/// For a bool the flag carries the information: MemberAlert = false raises MemberAlertSpecified
	/// even though the value equals the default.
	/// </summary>
	private bool MemberAlertHasVal = false;
	public bool _MemberAlert;

	/// <summary>
	/// 成员变更提示
	/// </summary>
	[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
	public bool MemberAlert
	{
		set{ _MemberAlert = value; MemberAlertHasVal = true;}
		get{
			bool ret = _MemberAlert;
			return ret;
		} 
	}

	public bool MemberAlertSpecified { get { bool ret = this.MemberAlert; return this.MemberAlertHasVal; } }

	private bool GroupAlertHasVal = false;
	public bool _GroupAlert;

	/// <summary>
	/// 公会组织变更提示
	/// </summary>
	[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
	public bool GroupAlert
	{
		set{ _GroupAlert = value; GroupAlertHasVal = true;}
		get{
			bool ret = _GroupAlert;
			return ret;
		} 
	}

	public bool GroupAlertSpecified { get { bool ret = this.GroupAlert; return this.GroupAlertHasVal; } }

	/// <summary>
	/// 有变化的公会组织列表
	/// </summary>
	[global::ProtoBuf.ProtoMember(3, TypeName = "Shark.int")]
	public List<int> GroupList = new List<int>();

	/// <summary>
	/// GroupList just above has no flag and is created as an empty list, so it is non-null on a
	/// fresh instance. WelfareAlert keeps the flag pattern and is declared optional.
	/// </summary>
	private bool WelfareAlertHasVal = false;
	public bool _WelfareAlert;

	/// <summary>
	/// 福利领取
	/// </summary>
	[global::ProtoBuf.ProtoMember(4, IsRequired = false)]
	public bool WelfareAlert
	{
		set{ _WelfareAlert = value; WelfareAlertHasVal = true;}
		get{
			bool ret = _WelfareAlert;
			return ret;
		} 
	}

	public bool WelfareAlertSpecified { get { bool ret = this.WelfareAlert; return this.WelfareAlertHasVal; } }
}

}

/*
 * Defines a guild red packet record, message number 1845. It holds the packet's type, time, state,
 * texts, money type and total; the sender's id, name, SenderMemPai and sex; a unique id; an
 * optional recharge figure; and the grab history. Scalar members use the flag pattern, so
 * protobuf-net writes them according to their XSpecified property. The grab history is five
 * separate repeated fields, each created as an empty list. The class does not link their lengths
 * to each other or to CopyCount, so pairing entries by index depends on the code that fills them.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Shark {
/// <summary>
/// 公会宝箱红包数据
/// </summary>
[global::MessageAttribute((ushort) 1845)]
[global::ProtoBuf.ProtoContract()]
public class SMDGuildLuckyPacket
{

	private bool TypeHasVal = false;
	public int _Type;

	/// <summary>
	/// 红包类型
	/// </summary>
	[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
	public int Type
	{
		set{ _Type = value; TypeHasVal = true;}
		get{
			int ret = _Type;
			return ret;
		} 
	}

	public bool TypeSpecified { get { int ret = this.Type; return this.TypeHasVal; } }

	private bool TimeHasVal = false;
	public long _Time;

	/// <summary>
	/// 红包时间 Linux time
	/// </summary>
	[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
	public long Time
	{
		set{ _Time = value; TimeHasVal = true;}
		get{
			long ret = _Time;
			return ret;
		} 
	}

	public bool TimeSpecified { get { long ret = this.Time; return this.TimeHasVal; } }

	private bool StateHasVal = false;
	public int _State;

	/// <summary>
	/// 红包状态 0-未领 1-已领
	/// </summary>
	[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
	public int State
	{
		// State is an unchecked int; values other than the two named in its summary are stored as
		// given.
		set{ _State = value; StateHasVal = true;}
		get{
			int ret = _State;
			return ret;
		} 
	}

	public bool StateSpecified { get { int ret = this.State; return this.StateHasVal; } }

	private bool DescHasVal = false;
	public string _Desc;

	/// <summary>
	/// 红包描述 string
	/// </summary>
	[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
	public string Desc
	{
		set{ _Desc = value; DescHasVal = true;}
		get{
			string ret = _Desc;
			return ret;
		} 
	}

	public bool DescSpecified { get { string ret = this.Desc; return (Desc == null) ? false : this.DescHasVal; } }

	private bool ContentHasVal = false;
	public string _Content;

	/// <summary>
	/// 红包内容 string
	/// </summary>
	[global::ProtoBuf.ProtoMember(5, IsRequired = true)]
	public string Content
	{
		set{ _Content = value; ContentHasVal = true;}
		get{
			string ret = _Content;
			return ret;
		} 
	}

	public bool ContentSpecified { get { string ret = this.Content; return (Content == null) ? false : this.ContentHasVal; } }

	private bool AnnouncementHasVal = false;
	public string _Announcement;

	/// <summary>
	/// 红包公告 string
	/// </summary>
	[global::ProtoBuf.ProtoMember(6, IsRequired = true)]
	public string Announcement
	{
		set{ _Announcement = value; AnnouncementHasVal = true;}
		get{
			string ret = _Announcement;
			return ret;
		} 
	}

	public bool AnnouncementSpecified { get { string ret = this.Announcement; return (Announcement == null) ? false : this.AnnouncementHasVal; } }

	private bool MoneyTypeHasVal = false;
	public int _MoneyType;

	/// <summary>
	/// 红包钱的类型 0-元宝 1-绑定元宝
	/// </summary>
	[global::ProtoBuf.ProtoMember(7, IsRequired = true)]
	public int MoneyType
	{
		set{ _MoneyType = value; MoneyTypeHasVal = true;}
		get{
			int ret = _MoneyType;
			return ret;
		} 
	}

	public bool MoneyTypeSpecified { get { int ret = this.MoneyType; return this.MoneyTypeHasVal; } }

	private bool MoneyNumHasVal = false;
	public int _MoneyNum;

	/// <summary>
	/// 红包钱的总数量
	/// </summary>
	[global::ProtoBuf.ProtoMember(8, IsRequired = true)]
	public int MoneyNum
	{
		// MoneyNum is an int, so the total must fit in Int32; the setter does no range check.
		set{ _MoneyNum = value; MoneyNumHasVal = true;}
		get{
			int ret = _MoneyNum;
			return ret;
		} 
	}

	public bool MoneyNumSpecified { get { int ret = this.MoneyNum; return this.MoneyNumHasVal; } }

	private bool CopyCountHasVal = false;
	public int _CopyCount;

	/// <summary>
	/// 已抢红包个数
	/// </summary>
	[global::ProtoBuf.ProtoMember(9, IsRequired = true)]
	public int CopyCount
	{
		// CopyCount is set independently of the grab lists below. After three grabs, the caller
		// must both set CopyCount = 3 and append three entries to each list; nothing in this class
		// keeps the two in step.
		set{ _CopyCount = value; CopyCountHasVal = true;}
		get{
			int ret = _CopyCount;
			return ret;
		} 
	}

	public bool CopyCountSpecified { get { int ret = this.CopyCount; return this.CopyCountHasVal; } }

	/// <summary>
	/// 抢红包队列
	/// </summary>
	[global::ProtoBuf.ProtoMember(10, TypeName = "Shark.int")]
	public List<int> CopyMoneyNum = new List<int>();

	/// <summary>
	/// 抢红包人队列
	/// </summary>
	[global::ProtoBuf.ProtoMember(11, TypeName = "Shark.long")]
	public List<long> CopyReceiverGuid = new List<long>();

	/// <summary>
	/// 抢红包人名队列 string
	/// </summary>
	[global::ProtoBuf.ProtoMember(12, TypeName = "Shark.string")]
	public List<string> CopyReceiverName = new List<string>();

	/// <summary>
	/// 抢红包人门派队列
	/// </summary>
	[global::ProtoBuf.ProtoMember(13, TypeName = "Shark.int")]
	public List<int> CopyReceiverMenPai = new List<int>();

	/// <summary>
	/// The sender members resume the flag pattern after the four flagless list fields, which are
	/// non-null on a fresh instance and have no Specified property.
	/// </summary>
	private bool SenderGuidHasVal = false;
	public long _SenderGuid;

	/// <summary>
	/// 红包人ID
	/// </summary>
	[global::ProtoBuf.ProtoMember(14, IsRequired = true)]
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
	/// 红包人名字 string
	/// </summary>
	[global::ProtoBuf.ProtoMember(15, IsRequired = true)]
	public string SenderName
	{
		set{ _SenderName = value; SenderNameHasVal = true;}
		get{
			string ret = _SenderName;
			return ret;
		} 
	}

	/// <summary>
	/// SenderName is specified only when assigned and non-null, like the other strings in this
	/// record.
	/// </summary>
	public bool SenderNameSpecified { get { string ret = this.SenderName; return (SenderName == null) ? false : this.SenderNameHasVal; } }

	private bool SenderMemPaiHasVal = false;
	public int _SenderMemPai;

	/// <summary>
	/// 红包人门派
	/// </summary>
	[global::ProtoBuf.ProtoMember(16, IsRequired = true)]
	public int SenderMemPai
	{
		set{ _SenderMemPai = value; SenderMemPaiHasVal = true;}
		get{
			int ret = _SenderMemPai;
			return ret;
		} 
	}

	public bool SenderMemPaiSpecified { get { int ret = this.SenderMemPai; return this.SenderMemPaiHasVal; } }

	private bool GuidHasVal = false;
	/// <summary>
	/// Guid is a long id, not a System.Guid. Inside this class the simple name Guid resolves to
	/// this property, so referring to the System type here needs its full name.
	/// </summary>
	public long _Guid;

	/// <summary>
	/// 红包唯一id
	/// </summary>
	[global::ProtoBuf.ProtoMember(17, IsRequired = true)]
	public long Guid
	{
		set{ _Guid = value; GuidHasVal = true;}
		get{
			long ret = _Guid;
			return ret;
		} 
	}

	public bool GuidSpecified { get { long ret = this.Guid; return this.GuidHasVal; } }

	private bool RechargeHasVal = false;
	public int _Recharge;

	/// <summary>
	/// 红包活动的累充情况
	/// </summary>
	[global::ProtoBuf.ProtoMember(18, IsRequired = false)]
	public int Recharge
	{
		set{ _Recharge = value; RechargeHasVal = true;}
		get{
			int ret = _Recharge;
			return ret;
		} 
	}

	public bool RechargeSpecified { get { int ret = this.Recharge; return this.RechargeHasVal; } }

	private bool SexHasVal = false;
	public int _Sex;

	/// <summary>
	/// 发送红包的性别
	/// </summary>
	[global::ProtoBuf.ProtoMember(19, IsRequired = true)]
	public int Sex
	{
		set{ _Sex = value; SexHasVal = true;}
		get{
			int ret = _Sex;
			return ret;
		} 
	}

	/// <summary>
	/// Sex, member 19, is required like the other sender fields. CopyReceiverSex, member 20, is
	/// another flagless list that can differ in length from the other grab lists.
	/// </summary>
	public bool SexSpecified { get { int ret = this.Sex; return this.SexHasVal; } }

	/// <summary>
	/// 抢红包人性别队列
	/// </summary>
	[global::ProtoBuf.ProtoMember(20, TypeName = "Shark.int")]
	public List<int> CopyReceiverSex = new List<int>();
}

}

/*
 * Defines one applicant record, message number 1848. It holds the applicant's id, name, level,
 * MenPai, two realm levels, ChangeJobLevel, application time, HeadPeiShiId, sex, VIP level and an
 * optional nested SMDQQGameData. Each member keeps the backing-field, flag and Specified pattern.
 * The two reference-typed members, CharName and QQData, also need a non-null value to count as
 * specified. Members 8, 9 and 12 are declared optional, and the rest are required.
 */
using ProtoBuf;

namespace Shark {
/// <summary>
/// 联盟申请人
/// </summary>
[global::MessageAttribute((ushort) 1848)]
[global::ProtoBuf.ProtoContract()]
public class SMDGuildProposer
{

	/// <summary>
	/// CharGuid = 0 still raises the flag, so CharGuidSpecified can tell an explicit 0 from an id
	/// that was never set.
	/// </summary>
	private bool CharGuidHasVal = false;
	public long _CharGuid;

	/// <summary>
	/// 申请公会人Guid
	/// </summary>
	[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
	public long CharGuid
	{
		set{ _CharGuid = value; CharGuidHasVal = true;}
		get{
			long ret = _CharGuid;
			return ret;
		} 
	}

	public bool CharGuidSpecified { get { long ret = this.CharGuid; return this.CharGuidHasVal; } }

	private bool CharNameHasVal = false;
	public string _CharName;

	/// <summary>
	/// 申请公会人名字
	/// </summary>
	[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
	public string CharName
	{
		set{ _CharName = value; CharNameHasVal = true;}
		get{
			string ret = _CharName;
			return ret;
		} 
	}

	/// <summary>
	/// After CharName = null the flag is true but this returns false; an empty string counts as
	/// specified.
	/// </summary>
	public bool CharNameSpecified { get { string ret = this.CharName; return (CharName == null) ? false : this.CharNameHasVal; } }

	private bool CharLevelHasVal = false;
	public int _CharLevel;

	/// <summary>
	/// 申请公会人等级
	/// </summary>
	[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
	public int CharLevel
	{
		set{ _CharLevel = value; CharLevelHasVal = true;}
		get{
			int ret = _CharLevel;
			return ret;
		} 
	}

	public bool CharLevelSpecified { get { int ret = this.CharLevel; return this.CharLevelHasVal; } }

	private bool MenPaiHasVal = false;
	public int _MenPai;

	/// <summary>
	/// 申请公会人门派
	/// </summary>
	[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
	public int MenPai
	{
		set{ _MenPai = value; MenPaiHasVal = true;}
		get{
			int ret = _MenPai;
			return ret;
		} 
	}

	public bool MenPaiSpecified { get { int ret = this.MenPai; return this.MenPaiHasVal; } }

	/// <summary>
	/// RealmBigLevel and RealmSmallLevel are stored separately, with no check that they form a
	/// valid pair; each is an int with its own flag.
	/// </summary>
	private bool RealmBigLevelHasVal = false;
	public int _RealmBigLevel;

	/// <summary>
	/// 申请人大境界
	/// </summary>
	[global::ProtoBuf.ProtoMember(5, IsRequired = true)]
	public int RealmBigLevel
	{
		set{ _RealmBigLevel = value; RealmBigLevelHasVal = true;}
		get{
			int ret = _RealmBigLevel;
			return ret;
		} 
	}

	public bool RealmBigLevelSpecified { get { int ret = this.RealmBigLevel; return this.RealmBigLevelHasVal; } }

	private bool RealmSmallLevelHasVal = false;
	public int _RealmSmallLevel;

	/// <summary>
	/// 申请人小境界
	/// </summary>
	[global::ProtoBuf.ProtoMember(6, IsRequired = true)]
	public int RealmSmallLevel
	{
		set{ _RealmSmallLevel = value; RealmSmallLevelHasVal = true;}
		get{
			int ret = _RealmSmallLevel;
			return ret;
		} 
	}

	public bool RealmSmallLevelSpecified { get { int ret = this.RealmSmallLevel; return this.RealmSmallLevelHasVal; } }

	private bool ChangeJobLevelHasVal = false;
	public int _ChangeJobLevel;

	/// <summary>
	/// 申请人转职等级
	/// </summary>
	[global::ProtoBuf.ProtoMember(7, IsRequired = true)]
	public int ChangeJobLevel
	{
		set{ _ChangeJobLevel = value; ChangeJobLevelHasVal = true;}
		get{
			int ret = _ChangeJobLevel;
			return ret;
		} 
	}

	public bool ChangeJobLevelSpecified { get { int ret = this.ChangeJobLevel; return this.ChangeJobLevelHasVal; } }

	private bool ApplyTimeHasVal = false;
	/// <summary>
	/// ApplyTime is optional, member 8. Before assignment it reads 0 with ApplyTimeSpecified false.
	/// </summary>
	public long _ApplyTime;

	/// <summary>
	/// 申请时间
	/// </summary>
	[global::ProtoBuf.ProtoMember(8, IsRequired = false)]
	public long ApplyTime
	{
		set{ _ApplyTime = value; ApplyTimeHasVal = true;}
		get{
			long ret = _ApplyTime;
			return ret;
		} 
	}

	public bool ApplyTimeSpecified { get { long ret = this.ApplyTime; return this.ApplyTimeHasVal; } }

	private bool HeadPeiShiIdHasVal = false;
	/// <summary>
	/// HeadPeiShiId is also optional; an assigned 0 still reads as specified.
	/// </summary>
	public int _HeadPeiShiId;

	/// <summary>
	/// 出战佩饰id
	/// </summary>
	[global::ProtoBuf.ProtoMember(9, IsRequired = false)]
	public int HeadPeiShiId
	{
		set{ _HeadPeiShiId = value; HeadPeiShiIdHasVal = true;}
		get{
			int ret = _HeadPeiShiId;
			return ret;
		} 
	}

	public bool HeadPeiShiIdSpecified { get { int ret = this.HeadPeiShiId; return this.HeadPeiShiIdHasVal; } }

	/// <summary>
	/// Sex and VipLevel return to IsRequired = true after the two optional members.
	/// </summary>
	private bool SexHasVal = false;
	public int _Sex;

	/// <summary>
	/// 申请人性别
	/// </summary>
	[global::ProtoBuf.ProtoMember(10, IsRequired = true)]
	public int Sex
	{
		set{ _Sex = value; SexHasVal = true;}
		get{
			int ret = _Sex;
			return ret;
		} 
	}

	public bool SexSpecified { get { int ret = this.Sex; return this.SexHasVal; } }

	private bool VipLevelHasVal = false;
	public int _VipLevel;

	/// <summary>
	/// Vip等级
	/// </summary>
	[global::ProtoBuf.ProtoMember(11, IsRequired = true)]
	public int VipLevel
	{
		set{ _VipLevel = value; VipLevelHasVal = true;}
		get{
			int ret = _VipLevel;
			return ret;
		} 
	}

	public bool VipLevelSpecified { get { int ret = this.VipLevel; return this.VipLevelHasVal; } }

	private bool QQDataHasVal = false;
	/// <summary>
	/// Holds an SMDQQGameData by reference; the getter returns that same object. Edits made to it
	/// show up here but leave QQDataHasVal unchanged.
	/// </summary>
	public SMDQQGameData _QQData;

	/// <summary>
	/// qzone的玩家信息
	/// </summary>
	[global::ProtoBuf.ProtoMember(12, IsRequired = false)]
	public SMDQQGameData QQData
	{
		set{ _QQData = value; QQDataHasVal = true;}
		get{
			SMDQQGameData ret = _QQData;
			return ret;
		} 
	}

	/// <summary>
	/// Requires both assignment and a non-null value, so after QQData = null this stays false.
	/// </summary>
	public bool QQDataSpecified { get { SMDQQGameData ret = this.QQData; return (QQData == null) ? false : this.QQDataHasVal; } }
}

}

/*
 * Defines protobuf contracts for ranking data nested four levels deep. SMDRank holds
 * SMDRankConatiner entries, each container holds SMDRankGroup entries, and each group pairs a
 * GroupId with a list of SMDRankUnit rows. SMDRankUnit carries three required keys (Guid, RankId,
 * Group) followed by optional string, int and long parameters and player display fields, including
 * a nested SMDQQGameData. Every scalar keeps a private HasVal flag raised by its setter. For int
 * and long members the Specified getter returns only that flag, while for strings and the nested
 * object it also requires a non-null value.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
[ProtoContract]
[Message(1883)]
public class SMDRankUnit
{
	private bool GuidHasVal;
	public long _Guid;
	/// <summary>
	/// Members 1 to 3 are marked IsRequired = true; members 4 to 18 are marked IsRequired = false.
	/// </summary>
	[ProtoMember(1, IsRequired = true)]
	public long Guid
	{
		get
		{
			return _Guid;
		}
		set
		{
			_Guid = value;
			this.GuidHasVal = true;
		}
	}
	/// <summary>
	/// True after any assignment through Guid, including 0; false on a fresh instance.
	/// </summary>
	public bool GuidSpecified
	{
		get
		{
			long Guid = this.Guid;
			return this.GuidHasVal;
		}
	}

	private bool RankIdHasVal;
	public int _RankId;
	[ProtoMember(2, IsRequired = true)]
	public int RankId
	{
		get
		{
			return _RankId;
		}
		set
		{
			_RankId = value;
			this.RankIdHasVal = true;
		}
	}
	public bool RankIdSpecified
	{
		get
		{
			int RankId = this.RankId;
			return this.RankIdHasVal;
		}
	}

	/// <summary>
	/// Row-level group number, stored independently of SMDRankGroup.GroupId.
	/// </summary>
	private bool GroupHasVal;
	public int _Group;
	[ProtoMember(3, IsRequired = true)]
	public int Group
	{
		get
		{
			return _Group;
		}
		set
		{
			_Group = value;
			this.GroupHasVal = true;
		}
	}
	public bool GroupSpecified
	{
		get
		{
			int Group = this.Group;
			return this.GroupHasVal;
		}
	}

	private bool StrParam1HasVal;
	public string _StrParam1;
	[ProtoMember(4, IsRequired = false)]
	public string StrParam1
	{
		get
		{
			return _StrParam1;
		}
		set
		{
			_StrParam1 = value;
			this.StrParam1HasVal = true;
		}
	}
	public bool StrParam1Specified
	{
		get
		{
			// Both checks matter. A fresh instance fails on the flag, and StrParam1 = null raises
			// the flag yet still reports false, so null counts as unspecified.
			return (this.StrParam1 != null) && this.StrParam1HasVal;
		}
	}

	private bool StrParam2HasVal;
	public string _StrParam2;
	[ProtoMember(5, IsRequired = false)]
	public string StrParam2
	{
		get
		{
			return _StrParam2;
		}
		set
		{
			_StrParam2 = value;
			this.StrParam2HasVal = true;
		}
	}
	public bool StrParam2Specified
	{
		get
		{
			// Same rule as StrParam1Specified: assigning null through the setter still leaves this
			// false.
			return (this.StrParam2 != null) && this.StrParam2HasVal;
		}
	}

	private bool StrParam3HasVal;
	public string _StrParam3;
	[ProtoMember(6, IsRequired = false)]
	public string StrParam3
	{
		get
		{
			return _StrParam3;
		}
		set
		{
			_StrParam3 = value;
			this.StrParam3HasVal = true;
		}
	}
	public bool StrParam3Specified
	{
		get
		{
			return (this.StrParam3 != null) && this.StrParam3HasVal;
		}
	}

	private bool IntParam1HasVal;
	public int _IntParam1;
	/// <summary>
	/// Optional, yet IntParam1Specified depends only on the flag, so IntParam1 = 0 reports true
	/// while a never-set value reports false.
	/// </summary>
	[ProtoMember(7, IsRequired = false)]
	public int IntParam1
	{
		get
		{
			return _IntParam1;
		}
		set
		{
			_IntParam1 = value;
			this.IntParam1HasVal = true;
		}
	}
	public bool IntParam1Specified
	{
		get
		{
			int IntParam1 = this.IntParam1;
			return this.IntParam1HasVal;
		}
	}

	private bool IntParam2HasVal;
	public int _IntParam2;
	[ProtoMember(8, IsRequired = false)]
	public int IntParam2
	{
		get
		{
			return _IntParam2;
		}
		set
		{
			_IntParam2 = value;
			this.IntParam2HasVal = true;
		}
	}
	public bool IntParam2Specified
	{
		get
		{
			int IntParam2 = this.IntParam2;
			return this.IntParam2HasVal;
		}
	}

	private bool IntParam3HasVal;
	public int _IntParam3;
	[ProtoMember(9, IsRequired = false)]
	public int IntParam3
	{
		get
		{
			return _IntParam3;
		}
		set
		{
			_IntParam3 = value;
			this.IntParam3HasVal = true;
		}
	}
	public bool IntParam3Specified
	{
		get
		{
			int IntParam3 = this.IntParam3;
			return this.IntParam3HasVal;
		}
	}

	private bool IntParam4HasVal;
	public int _IntParam4;
	[ProtoMember(10, IsRequired = false)]
	public int IntParam4
	{
		get
		{
			return _IntParam4;
		}
		set
		{
			_IntParam4 = value;
			this.IntParam4HasVal = true;
		}
	}
	public bool IntParam4Specified
	{
		get
		{
			int IntParam4 = this.IntParam4;
			return this.IntParam4HasVal;
		}
	}

	private bool LongParam1HasVal;
	/// <summary>
	/// The only long parameter; it holds values beyond the int range of the IntParam members.
	/// </summary>
	public long _LongParam1;
	[ProtoMember(11, IsRequired = false)]
	public long LongParam1
	{
		get
		{
			return _LongParam1;
		}
		set
		{
			_LongParam1 = value;
			this.LongParam1HasVal = true;
		}
	}
	public bool LongParam1Specified
	{
		get
		{
			long LongParam1 = this.LongParam1;
			return this.LongParam1HasVal;
		}
	}

	private bool RealmLvlHasVal;
	public int _RealmLvl;
	[ProtoMember(12, IsRequired = false)]
	public int RealmLvl
	{
		get
		{
			return _RealmLvl;
		}
		set
		{
			_RealmLvl = value;
			this.RealmLvlHasVal = true;
		}
	}
	public bool RealmLvlSpecified
	{
		get
		{
			int RealmLvl = this.RealmLvl;
			return this.RealmLvlHasVal;
		}
	}

	private bool VipLvlHasVal;
	public int _VipLvl;
	[ProtoMember(13, IsRequired = false)]
	public int VipLvl
	{
		get
		{
			return _VipLvl;
		}
		set
		{
			_VipLvl = value;
			this.VipLvlHasVal = true;
		}
	}
	public bool VipLvlSpecified
	{
		get
		{
			int VipLvl = this.VipLvl;
			return this.VipLvlHasVal;
		}
	}

	private bool QQDataHasVal;
	/// <summary>
	/// Stores the reference as given. Changes made to that object after assignment show through
	/// QQData.
	/// </summary>
	public SMDQQGameData _QQData;
	[ProtoMember(14, IsRequired = false)]
	public SMDQQGameData QQData
	{
		get
		{
			return _QQData;
		}
		set
		{
			_QQData = value;
			this.QQDataHasVal = true;
		}
	}
	public bool QQDataSpecified
	{
		get
		{
			// False when QQData is null, even after the setter ran with null; true only for a
			// non-null object assigned through the property.
			return (this.QQData != null) && this.QQDataHasVal;
		}
	}

	private bool LevelHasVal;
	public int _Level;
	[ProtoMember(15, IsRequired = false)]
	public int Level
	{
		get
		{
			return _Level;
		}
		set
		{
			_Level = value;
			this.LevelHasVal = true;
		}
	}
	public bool LevelSpecified
	{
		get
		{
			int Level = this.Level;
			return this.LevelHasVal;
		}
	}

	private bool SexHasVal;
	/// <summary>
	/// Public field; assigning _Sex directly leaves SexSpecified false.
	/// </summary>
	public int _Sex;
	[ProtoMember(16, IsRequired = false)]
	public int Sex
	{
		get
		{
			return _Sex;
		}
		set
		{
			_Sex = value;
			this.SexHasVal = true;
		}
	}
	public bool SexSpecified
	{
		get
		{
			int Sex = this.Sex;
			return this.SexHasVal;
		}
	}

	private bool HeadPeiShiIdHasVal;
	public int _HeadPeiShiId;
	[ProtoMember(17, IsRequired = false)]
	public int HeadPeiShiId
	{
		get
		{
			return _HeadPeiShiId;
		}
		set
		{
			_HeadPeiShiId = value;
			this.HeadPeiShiIdHasVal = true;
		}
	}
	public bool HeadPeiShiIdSpecified
	{
		get
		{
			int HeadPeiShiId = this.HeadPeiShiId;
			return this.HeadPeiShiIdHasVal;
		}
	}

	private bool GuildNameHasVal;
	public string _GuildName;
	[ProtoMember(18, IsRequired = false)]
	public string GuildName
	{
		get
		{
			return _GuildName;
		}
		set
		{
			_GuildName = value;
			this.GuildNameHasVal = true;
		}
	}
	public bool GuildNameSpecified
	{
		get
		{
			// Follows the string rule: an assigned empty string reports true, an assigned null
			// reports false.
			return (this.GuildName != null) && this.GuildNameHasVal;
		}
	}
}

[ProtoContract]
[Message(1884)]
public class SMDRank
{
	/// <summary>
	/// The outermost list. It starts empty, so a fresh SMDRank has zero containers rather than
	/// null.
	/// </summary>
	[ProtoMember(1, TypeName = "Shark.SMDRankConatiner")]
	public List<Shark.SMDRankConatiner> RankContainer = new List<Shark.SMDRankConatiner>();
}

[ProtoContract]
[Message(1885)]
public class SMDRankConatiner
{
	/// <summary>
	/// The container's only member uses wire number 2, not 1. That number identifies it on the
	/// wire, so it must stay 2 to read data already encoded with it.
	/// </summary>
	[ProtoMember(2, TypeName = "Shark.SMDRankGroup")]
	public List<Shark.SMDRankGroup> RankGroup = new List<Shark.SMDRankGroup> ();
}

[ProtoContract]
[Message(1886)]
public class SMDRankGroup
{
	private bool GroupIdHasVal;
	/// <summary>
	/// Writing _GroupId directly skips GroupIdHasVal, so GroupIdSpecified stays false.
	/// </summary>
	public int _GroupId;
	[ProtoMember(1, IsRequired = true)]
	public int GroupId
	{
		get
		{
			return _GroupId;
		}
		set
		{
			_GroupId = value;
			this.GroupIdHasVal = true;
		}
	}
	public bool GroupIdSpecified
	{
		get
		{
			int GroupId = this.GroupId;
			return this.GroupIdHasVal;
		}
	}

	/// <summary>
	/// Each row also has its own Group member (number 3); nothing here keeps it equal to this
	/// GroupId.
	/// </summary>
	[ProtoMember(2, TypeName = "Shark.SMDRankUnit")]
	public List<Shark.SMDRankUnit> RankList = new List<Shark.SMDRankUnit>();
}
}

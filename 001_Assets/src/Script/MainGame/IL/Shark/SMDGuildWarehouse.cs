/*
 * Defines the guild warehouse snapshot, message number 1846. It has three repeated fields, each
 * created empty: donor ids, SMDEquipItem entries and SMDGuildDonationRecord entries. It also has
 * one optional bool that uses the flag pattern. The donor and item lists are independent, and this
 * class does not keep them the same length.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark {
/// <summary>
/// 公会小金库仓库暂存
/// </summary>
[global::MessageAttribute((ushort) 1846)]
[global::ProtoBuf.ProtoContract()]
public class SMDGuildWarehouse
{
	/// <summary>
	/// 物品捐赠人
	/// </summary>
	[global::ProtoBuf.ProtoMember(1, TypeName = "Shark.long")]
	public List<long> DonationPlayerGuid = new List<long>();

	/// <summary>
	/// 物品装备信息
	/// </summary>
	[global::ProtoBuf.ProtoMember(2, TypeName = "Shark.SMDEquipItem")]
	public List<SMDEquipItem> EquipItem = new List<SMDEquipItem>();

	/// <summary>
	/// 捐赠记录
	/// </summary>
	[global::ProtoBuf.ProtoMember(3, TypeName = "Shark.SMDGuildDonationRecord")]
	public List<SMDGuildDonationRecord> GuildDonationRecord = new List<SMDGuildDonationRecord>();

	/// <summary>
	/// IsAutoDeleteItem is the only member here with a flag; setting it to false still makes
	/// IsAutoDeleteItemSpecified true.
	/// </summary>
	private bool IsAutoDeleteItemHasVal = false;
	public bool _IsAutoDeleteItem;

	/// <summary>
	/// 是否自动打造替换道具
	/// </summary>
	[global::ProtoBuf.ProtoMember(4, IsRequired = false)]
	public bool IsAutoDeleteItem
	{
		set{ _IsAutoDeleteItem = value; IsAutoDeleteItemHasVal = true;}
		get{
			bool ret = _IsAutoDeleteItem;
			return ret;
		} 
	}

	public bool IsAutoDeleteItemSpecified { get { bool ret = this.IsAutoDeleteItem; return this.IsAutoDeleteItemHasVal; } }
}

}

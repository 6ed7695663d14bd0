/*
 * Defines one guild donation record, message number 1847, which SMDGuildWarehouse keeps in a list.
 * It holds the item type, OptData, the player's name, the operation type, an SMDEquipItem and an
 * optional count. All six members use the backing-field, flag and Specified pattern. EquipItem is
 * a nested message held by reference, and ItemNum is the only optional member.
 */
using ProtoBuf;

namespace Shark {
/// <summary>
/// 公会捐赠记录
/// </summary>
[global::MessageAttribute((ushort) 1847)]
[global::ProtoBuf.ProtoContract()]
public class SMDGuildDonationRecord
{

	private bool ItemTypeHasVal = false;
	public int _ItemType;

	/// <summary>
	/// 捐赠物品类型0-Equip,1-Game
	/// </summary>
	[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
	public int ItemType
	{
		// ItemType is a plain int: nothing here restricts it to the values named in its summary,
		// so any int is stored and flagged.
		set{ _ItemType = value; ItemTypeHasVal = true;}
		get{
			int ret = _ItemType;
			return ret;
		} 
	}

	public bool ItemTypeSpecified { get { int ret = this.ItemType; return this.ItemTypeHasVal; } }

	private bool OptDataHasVal = false;
	public long _OptData;

	/// <summary>
	/// 捐赠时间
	/// </summary>
	[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
	public long OptData
	{
		set{ _OptData = value; OptDataHasVal = true;}
		get{
			long ret = _OptData;
			return ret;
		} 
	}

	public bool OptDataSpecified { get { long ret = this.OptData; return this.OptDataHasVal; } }

	private bool OptPlayerNameHasVal = false;
	public string _OptPlayerName;

	/// <summary>
	/// 捐赠人名字
	/// </summary>
	[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
	public string OptPlayerName
	{
		set{ _OptPlayerName = value; OptPlayerNameHasVal = true;}
		get{
			string ret = _OptPlayerName;
			return ret;
		} 
	}

	public bool OptPlayerNameSpecified { get { string ret = this.OptPlayerName; return (OptPlayerName == null) ? false : this.OptPlayerNameHasVal; } }

	private bool OptTypeHasVal = false;
	public int _OptType;

	/// <summary>
	/// 捐赠操作类型0=捐赠1=申请2=审核通过3审核驳回
	/// </summary>
	[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
	public int OptType
	{
		// OptType is likewise unchecked; the setter stores whatever int it receives and raises the
		// flag.
		set{ _OptType = value; OptTypeHasVal = true;}
		get{
			int ret = _OptType;
			return ret;
		} 
	}

	public bool OptTypeSpecified { get { int ret = this.OptType; return this.OptTypeHasVal; } }

	private bool EquipItemHasVal = false;
	public SMDEquipItem _EquipItem;

	/// <summary>
	/// 物品装备信息
	/// </summary>
	[global::ProtoBuf.ProtoMember(5, IsRequired = true)]
	public SMDEquipItem EquipItem
	{
		set{ _EquipItem = value; EquipItemHasVal = true;}
		get{
			SMDEquipItem ret = _EquipItem;
			return ret;
		} 
	}

	/// <summary>
	/// EquipItem counts as specified only when it is assigned and non-null. Changing fields on the
	/// returned SMDEquipItem does not affect this flag.
	/// </summary>
	public bool EquipItemSpecified { get { SMDEquipItem ret = this.EquipItem; return (EquipItem == null) ? false : this.EquipItemHasVal; } }

	private bool ItemNumHasVal = false;
	public int _ItemNum;

	/// <summary>
	/// 物品数量
	/// </summary>
	[global::ProtoBuf.ProtoMember(6, IsRequired = false)]
	public int ItemNum
	{
		set{ _ItemNum = value; ItemNumHasVal = true;}
		get{
			int ret = _ItemNum;
			return ret;
		} 
	}

	public bool ItemNumSpecified { get { int ret = this.ItemNum; return this.ItemNumHasVal; } }
}

}

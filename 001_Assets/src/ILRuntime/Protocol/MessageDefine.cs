/*
 * Defines a set of protobuf-net message contracts, each tagged with its own number in the Message
 * attribute (1819 to 1826). They hold equipment, skill and random-shop state as plain integers or
 * lists. Every scalar field follows one pattern. A public property carries the ProtoMember tag and
 * writes to a public backing field, and its setter also raises a private flag. A read-only
 * Specified property reports that flag, so callers can tell a value that was assigned from an int
 * that still holds its default 0. The list fields start as empty lists and have no such flag.
 */
namespace Shark
{
	/// <summary>
	/// Holds a level ID under tag 1 and a current experience value under tag 2. SMDSmeltBodyElement
	/// has the same layout and tags.
	/// </summary>
	[Message(1819)]
	[global::ProtoBuf.ProtoContract()]
	public class SMDSmeltBody
	{
		/// <summary>
		/// IsRequired = true marks the field as required in the protobuf-net contract. The tag
		/// number, not the property name, identifies the value on the wire, so changing the number
		/// breaks compatibility with existing data.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int m_LevelID
		{
			get
			{
				return this._m_LevelID;
			}
			set
			{
				// The value is stored before the flag is raised. Assigning 0 still sets the flag,
				// so m_LevelIDSpecified becomes true even though the int itself looks unchanged.
				this._m_LevelID = value;
				this.m_LevelIDHasVal = true;
			}
		}

		/// <summary>
		/// The property has no setter, so the flag can only become true by assigning m_LevelID.
		/// Nothing in this class ever clears it again.
		/// </summary>
		public bool m_LevelIDSpecified
		{
			get
			{
				return this.m_LevelIDHasVal;
			}
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int m_CurExp
		{
			get
			{
				return this._m_CurExp;
			}
			set
			{
				this._m_CurExp = value;
				this.m_CurExpHasVal = true;
			}
		}

		public bool m_CurExpSpecified
		{
			get
			{
				return this.m_CurExpHasVal;
			}
		}

		private bool m_LevelIDHasVal;

		/// <summary>
		/// This field is public, so writing it directly bypasses the setter and leaves
		/// m_LevelIDHasVal false. For example, setting _m_LevelID = 5 makes m_LevelID return 5
		/// while m_LevelIDSpecified still returns false.
		/// </summary>
		public int _m_LevelID;

		private bool m_CurExpHasVal;

		public int _m_CurExp;
	}

	/// <summary>
	/// Same shape as SMDSmeltBody (level ID at tag 1, experience at tag 2) but registered under its
	/// own message number 1820. Keep the two in step only if both are meant to change together.
	/// </summary>
	[Message(1820)]
	[global::ProtoBuf.ProtoContract()]
	public class SMDSmeltBodyElement
	{
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int m_LevelID
		{
			get
			{
				return this._m_LevelID;
			}
			set
			{
				this._m_LevelID = value;
				this.m_LevelIDHasVal = true;
			}
		}

		public bool m_LevelIDSpecified
		{
			get
			{
				return this.m_LevelIDHasVal;
			}
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int m_CurExp
		{
			get
			{
				return this._m_CurExp;
			}
			set
			{
				this._m_CurExp = value;
				this.m_CurExpHasVal = true;
			}
		}

		public bool m_CurExpSpecified
		{
			get
			{
				return this.m_CurExpHasVal;
			}
		}

		private bool m_LevelIDHasVal;

		public int _m_LevelID;

		private bool m_CurExpHasVal;

		public int _m_CurExp;
	}

	/// <summary>
	/// Carries two independent integer lists under tags 1 and 2. Nothing here ties their lengths
	/// together.
	/// </summary>
	[Message(1821)]
	[global::ProtoBuf.ProtoContract()]
	public class SMDEquipInlayUnit
	{
		/// <summary>
		/// Created empty rather than null, so a new instance can be added to or iterated right
		/// away.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, TypeName = "Shark.int")]
		public global::System.Collections.Generic.List<int> SlotArray = new global::System.Collections.Generic.List<int>();

		[global::ProtoBuf.ProtoMember(2, TypeName = "Shark.int")]
		public global::System.Collections.Generic.List<int> CuiLianArray = new global::System.Collections.Generic.List<int>();
	}

	/// <summary>
	/// Same layout as SMDSmeltBody except that tag 2 is m_HopeExp instead of m_CurExp.
	/// </summary>
	[Message(1822)]
	[global::ProtoBuf.ProtoContract()]
	public class SMDGodEquipStr
	{
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int m_LevelID
		{
			get
			{
				return this._m_LevelID;
			}
			set
			{
				this._m_LevelID = value;
				this.m_LevelIDHasVal = true;
			}
		}

		public bool m_LevelIDSpecified
		{
			get
			{
				return this.m_LevelIDHasVal;
			}
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int m_HopeExp
		{
			get
			{
				return this._m_HopeExp;
			}
			set
			{
				this._m_HopeExp = value;
				this.m_HopeExpHasVal = true;
			}
		}

		public bool m_HopeExpSpecified
		{
			get
			{
				return this.m_HopeExpHasVal;
			}
		}

		private bool m_LevelIDHasVal;

		public int _m_LevelID;

		private bool m_HopeExpHasVal;

		public int _m_HopeExp;
	}

	/// <summary>
	/// Wraps one repeated field of SMDSkill entries. The list starts empty, so an instance with no
	/// skills still has a non-null m_SkillList.
	/// </summary>
	[Message(1823)]
	[global::ProtoBuf.ProtoContract()]
	public class SMDUserExtraData
	{
		[global::ProtoBuf.ProtoMember(1, TypeName = "Shark.SMDSkill")]
		public global::System.Collections.Generic.List<SMDSkill> m_SkillList = new global::System.Collections.Generic.List<SMDSkill>();
	}

	/// <summary>
	/// Ten independent required int fields. Tags 1 to 5 hold m_AttrAndValue1 to m_AttrAndValue5,
	/// and tags 6 to 10 hold m_AttrQuality1 to m_AttrQuality5. Each has its own flag and Specified
	/// property, so any subset can be marked as assigned.
	/// </summary>
	[Message(1824)]
	[global::ProtoBuf.ProtoContract()]
	public class SMDEquipExAttr
	{
		/// <summary>
		/// Adding a sixth pair would need new, unused tag numbers above 10. Renumbering the
		/// existing tags would change how stored or transmitted data is read.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int m_AttrAndValue1
		{
			get
			{
				return this._m_AttrAndValue1;
			}
			set
			{
				this._m_AttrAndValue1 = value;
				this.m_AttrAndValue1HasVal = true;
			}
		}

		public bool m_AttrAndValue1Specified
		{
			get
			{
				return this.m_AttrAndValue1HasVal;
			}
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int m_AttrAndValue2
		{
			get
			{
				return this._m_AttrAndValue2;
			}
			set
			{
				this._m_AttrAndValue2 = value;
				this.m_AttrAndValue2HasVal = true;
			}
		}

		public bool m_AttrAndValue2Specified
		{
			get
			{
				return this.m_AttrAndValue2HasVal;
			}
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public int m_AttrAndValue3
		{
			get
			{
				return this._m_AttrAndValue3;
			}
			set
			{
				this._m_AttrAndValue3 = value;
				this.m_AttrAndValue3HasVal = true;
			}
		}

		public bool m_AttrAndValue3Specified
		{
			get
			{
				return this.m_AttrAndValue3HasVal;
			}
		}

		[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
		public int m_AttrAndValue4
		{
			get
			{
				return this._m_AttrAndValue4;
			}
			set
			{
				this._m_AttrAndValue4 = value;
				this.m_AttrAndValue4HasVal = true;
			}
		}

		public bool m_AttrAndValue4Specified
		{
			get
			{
				return this.m_AttrAndValue4HasVal;
			}
		}

		[global::ProtoBuf.ProtoMember(5, IsRequired = true)]
		public int m_AttrAndValue5
		{
			get
			{
				return this._m_AttrAndValue5;
			}
			set
			{
				this._m_AttrAndValue5 = value;
				this.m_AttrAndValue5HasVal = true;
			}
		}

		public bool m_AttrAndValue5Specified
		{
			get
			{
				return this.m_AttrAndValue5HasVal;
			}
		}

		[global::ProtoBuf.ProtoMember(6, IsRequired = true)]
		public int m_AttrQuality1
		{
			get
			{
				return this._m_AttrQuality1;
			}
			set
			{
				this._m_AttrQuality1 = value;
				this.m_AttrQuality1HasVal = true;
			}
		}

		public bool m_AttrQuality1Specified
		{
			get
			{
				return this.m_AttrQuality1HasVal;
			}
		}

		[global::ProtoBuf.ProtoMember(7, IsRequired = true)]
		public int m_AttrQuality2
		{
			get
			{
				return this._m_AttrQuality2;
			}
			set
			{
				this._m_AttrQuality2 = value;
				this.m_AttrQuality2HasVal = true;
			}
		}

		public bool m_AttrQuality2Specified
		{
			get
			{
				return this.m_AttrQuality2HasVal;
			}
		}

		[global::ProtoBuf.ProtoMember(8, IsRequired = true)]
		public int m_AttrQuality3
		{
			get
			{
				return this._m_AttrQuality3;
			}
			set
			{
				this._m_AttrQuality3 = value;
				this.m_AttrQuality3HasVal = true;
			}
		}

		public bool m_AttrQuality3Specified
		{
			get
			{
				return this.m_AttrQuality3HasVal;
			}
		}

		[global::ProtoBuf.ProtoMember(9, IsRequired = true)]
		public int m_AttrQuality4
		{
			get
			{
				return this._m_AttrQuality4;
			}
			set
			{
				this._m_AttrQuality4 = value;
				this.m_AttrQuality4HasVal = true;
			}
		}

		public bool m_AttrQuality4Specified
		{
			get
			{
				return this.m_AttrQuality4HasVal;
			}
		}

		[global::ProtoBuf.ProtoMember(10, IsRequired = true)]
		public int m_AttrQuality5
		{
			get
			{
				return this._m_AttrQuality5;
			}
			set
			{
				this._m_AttrQuality5 = value;
				this.m_AttrQuality5HasVal = true;
			}
		}

		public bool m_AttrQuality5Specified
		{
			get
			{
				return this.m_AttrQuality5HasVal;
			}
		}

		/// <summary>
		/// Each flag sits beside its backing field. As elsewhere, writing a public _m_ field
		/// directly leaves its flag unchanged.
		/// </summary>
		private bool m_AttrAndValue1HasVal;

		public int _m_AttrAndValue1;

		private bool m_AttrAndValue2HasVal;

		public int _m_AttrAndValue2;

		private bool m_AttrAndValue3HasVal;

		public int _m_AttrAndValue3;

		private bool m_AttrAndValue4HasVal;

		public int _m_AttrAndValue4;

		private bool m_AttrAndValue5HasVal;

		public int _m_AttrAndValue5;

		private bool m_AttrQuality1HasVal;

		public int _m_AttrQuality1;

		private bool m_AttrQuality2HasVal;

		public int _m_AttrQuality2;

		private bool m_AttrQuality3HasVal;

		public int _m_AttrQuality3;

		private bool m_AttrQuality4HasVal;

		public int _m_AttrQuality4;

		private bool m_AttrQuality5HasVal;

		public int _m_AttrQuality5;
	}

	/// <summary>
	/// Groups four repeated fields. Tags 1, 2 and 4 each hold lists of SMDRandomShopData records,
	/// and tag 3 holds bare integers.
	/// </summary>
	[Message(1825)]
	[global::ProtoBuf.ProtoContract()]
	public class SMDRandomShopInfo
	{
		[global::ProtoBuf.ProtoMember(1, TypeName = "Shark.SMDRandomShopData")]
		public global::System.Collections.Generic.List<SMDRandomShopData> PurchaseInfo = new global::System.Collections.Generic.List<SMDRandomShopData>();

		[global::ProtoBuf.ProtoMember(2, TypeName = "Shark.SMDRandomShopData")]
		public global::System.Collections.Generic.List<SMDRandomShopData> RandomShopInfo = new global::System.Collections.Generic.List<SMDRandomShopData>();

		/// <summary>
		/// Unlike the other three lists, this one stores plain ints rather than SMDRandomShopData
		/// records. Code that reads it must not expect shop entries here.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, TypeName = "Shark.int")]
		public global::System.Collections.Generic.List<int> CurRandomPurchaseInfo = new global::System.Collections.Generic.List<int>();

		[global::ProtoBuf.ProtoMember(4, TypeName = "Shark.SMDRandomShopData")]
		public global::System.Collections.Generic.List<SMDRandomShopData> LimitItemInfo = new global::System.Collections.Generic.List<SMDRandomShopData>();
	}

	/// <summary>
	/// One shop entry made of six required ints at tags 1 to 6: shop ID, item count, count limit,
	/// consumed item ID, consumed amount and item ID. Each field is tracked by its own assignment
	/// flag.
	/// </summary>
	[Message(1826)]
	[global::ProtoBuf.ProtoContract()]
	public class SMDRandomShopData
	{
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int m_ShopId
		{
			get
			{
				return this._m_ShopId;
			}
			set
			{
				this._m_ShopId = value;
				this.m_ShopIdHasVal = true;
			}
		}

		public bool m_ShopIdSpecified
		{
			get
			{
				return this.m_ShopIdHasVal;
			}
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int m_ItemCount
		{
			get
			{
				return this._m_ItemCount;
			}
			// Like every setter here, this one performs no range check. Negative counts or a count
			// above m_CountLimit are stored exactly as given.
			set
			{
				this._m_ItemCount = value;
				this.m_ItemCountHasVal = true;
			}
		}

		public bool m_ItemCountSpecified
		{
			get
			{
				return this.m_ItemCountHasVal;
			}
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public int m_CountLimit
		{
			get
			{
				return this._m_CountLimit;
			}
			set
			{
				this._m_CountLimit = value;
				this.m_CountLimitHasVal = true;
			}
		}

		public bool m_CountLimitSpecified
		{
			get
			{
				return this.m_CountLimitHasVal;
			}
		}

		[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
		public int m_ConsumItemId
		{
			get
			{
				return this._m_ConsumItemId;
			}
			set
			{
				this._m_ConsumItemId = value;
				this.m_ConsumItemIdHasVal = true;
			}
		}

		public bool m_ConsumItemIdSpecified
		{
			get
			{
				return this.m_ConsumItemIdHasVal;
			}
		}

		[global::ProtoBuf.ProtoMember(5, IsRequired = true)]
		public int m_ConsumNum
		{
			get
			{
				return this._m_ConsumNum;
			}
			set
			{
				this._m_ConsumNum = value;
				this.m_ConsumNumHasVal = true;
			}
		}

		public bool m_ConsumNumSpecified
		{
			get
			{
				return this.m_ConsumNumHasVal;
			}
		}

		[global::ProtoBuf.ProtoMember(6, IsRequired = true)]
		public int m_ItemId
		{
			get
			{
				return this._m_ItemId;
			}
			set
			{
				this._m_ItemId = value;
				this.m_ItemIdHasVal = true;
			}
		}

		public bool m_ItemIdSpecified
		{
			get
			{
				return this.m_ItemIdHasVal;
			}
		}

		/// <summary>
		/// The private flags start false and are set only by the matching property setters above. A
		/// freshly constructed entry therefore reports every field as unspecified, with all values
		/// 0.
		/// </summary>
		private bool m_ShopIdHasVal;

		public int _m_ShopId;

		private bool m_ItemCountHasVal;

		public int _m_ItemCount;

		private bool m_CountLimitHasVal;

		public int _m_CountLimit;

		private bool m_ConsumItemIdHasVal;

		public int _m_ConsumItemId;

		private bool m_ConsumNumHasVal;

		public int _m_ConsumNum;

		private bool m_ItemIdHasVal;

		public int _m_ItemId;
	}
}

/*
 * Declares the protobuf-net wire messages for the YingYan level, copy-scene mop-up, pet soul
 * stone, gem upgrade, guild warehouse, wish wheel and passive-skill exchanges. There is one class
 * per message, each tagged through MessageAttribute with a consecutive id from 638 to 663. Every
 * scalar member follows one pattern: a public backing field, a property whose setter stores the
 * value and raises a private HasVal flag, and an XSpecified property that reports that flag so
 * protobuf-net can tell assigned members from untouched ones. Repeated members are lists created
 * empty with the instance and carry no flag. The SMDGuildWarehouse members also report unspecified
 * while null. Beyond this bookkeeping the classes hold no logic, so data only moves in and out
 * through the property setters and the serializer.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Shark
{
	/// <summary>
	/// 关卡结束结果
	/// </summary>
	[global::MessageAttribute(638)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_YingYanLevelEnd_Ret
	{

        /// <summary>
        /// Only the Money setter raises this flag, and nothing in the class clears it, so it
        /// records whether Money was ever assigned rather than whether it holds a non-zero amount.
        /// </summary>
        private bool MoneyHasVal;
		/// <summary>
		/// Public backing field: writing it directly skips the setter, so MoneyHasVal stays false
		/// and MoneySpecified reports the value as absent even when it is non-zero.
		/// </summary>
		public long _Money;
		/// <summary>
		/// The attribute sits on the property, so protobuf-net reads and writes through the
		/// accessors. A decoded message therefore passes through the setter and gets its flag
		/// raised too.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public long Money
		{
			get { return _Money; }
			// Assigning zero still counts as present. After Money = 0, MoneySpecified is true,
			// while a fresh instance has the same _Money of 0 but reports false.
			set{ _Money = value;MoneyHasVal = true;}
		}

		public bool MoneySpecified
		{
			get
			{
				// The answer comes from MoneyHasVal alone, so it stays true after any assignment,
				// including one back to the default value.
				var _ = this.Money;
				return MoneyHasVal;
			}
		}

        /// <summary>
        /// Tracks field 2 the same way Money tracks field 1. Exp is also a long, so the pair can
        /// exceed the int range.
        /// </summary>
        private bool ExpHasVal;
		public long _Exp;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public long Exp
		{
			get { return _Exp; }
			set{ _Exp = value;ExpHasVal = true;}
		}

		public bool ExpSpecified
		{
			get
			{
				var _ = this.Exp;
				return ExpHasVal;
			}
		}

        /// <summary>
        /// Count is an int, unlike the two long fields before it, so it cannot carry values above
        /// 2,147,483,647.
        /// </summary>
        private bool CountHasVal;
		public int _Count;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public int Count
		{
			get { return _Count; }
			set{ _Count = value;CountHasVal = true;}
		}

		public bool CountSpecified
		{
			get
			{
				var _ = this.Count;
				return CountHasVal;
			}
		}
	}
	
	/// <summary>
	/// 抓取猪猡请求
	/// </summary>
	[global::MessageAttribute(639)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_YingYanPickPig_Ask
	{

        /// <summary>
        /// Holds the single required field of the pick request. An instance built without setting
        /// Type reports TypeSpecified as false.
        /// </summary>
        private bool TypeHasVal;
		public int _Type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int Type
		{
			get { return _Type; }
			// Setting Type is the only way this request marks its lone field as present.
			set{ _Type = value;TypeHasVal = true;}
		}

		public bool TypeSpecified
		{
			get
			{
				var _ = this.Type;
				return TypeHasVal;
			}
		}
	}
	
	/// <summary>
	/// 发送抓取猪猡结果
	/// </summary>
	[global::MessageAttribute(640)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_YingYanPickPig_Ret
	{

        /// <summary>
        /// Field 1 of the pick result, an int kept apart from the two long amounts that follow.
        /// </summary>
        private bool RewardTypeHasVal;
		public int _RewardType;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int RewardType
		{
			get { return _RewardType; }
			set{ _RewardType = value;RewardTypeHasVal = true;}
		}

		public bool RewardTypeSpecified
		{
			get
			{
				var _ = this.RewardType;
				return RewardTypeHasVal;
			}
		}

        /// <summary>
        /// Value and Value2 are separate required long fields 2 and 3. Each has its own flag, so
        /// one can be specified without the other.
        /// </summary>
        private bool ValueHasVal;
		public long _Value;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public long Value
		{
			get { return _Value; }
			set{ _Value = value;ValueHasVal = true;}
		}

		public bool ValueSpecified
		{
			get
			{
				var _ = this.Value;
				return ValueHasVal;
			}
		}

        /// <summary>
        /// Value2's flag is independent of ValueHasVal; setting Value alone leaves Value2Specified
        /// false.
        /// </summary>
        private bool Value2HasVal;
		public long _Value2;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public long Value2
		{
			get { return _Value2; }
			set{ _Value2 = value;Value2HasVal = true;}
		}

		public bool Value2Specified
		{
			get
			{
				var _ = this.Value2;
				return Value2HasVal;
			}
		}
	}
		
	/// <summary>
	/// 请求奖励
	/// </summary>
	[global::MessageAttribute(641)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_YingYanGetReward_Ask
	{

        /// <summary>
        /// The reward request carries only this required int in field 1.
        /// </summary>
        private bool TypeHasVal;
		public int _Type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int Type
		{
			get { return _Type; }
			set{ _Type = value;TypeHasVal = true;}
		}

		public bool TypeSpecified
		{
			get
			{
				var _ = this.Type;
				return TypeHasVal;
			}
		}
	}
	
	/// <summary>
	/// 请求奖励返回
	/// </summary>
	[global::MessageAttribute(642)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_YingYanGetReward_Ret
	{

        /// <summary>
        /// Same one-field layout and field number as the request above, but it is a separate
        /// message type under id 642.
        /// </summary>
        private bool TypeHasVal;
		public int _Type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int Type
		{
			get { return _Type; }
			set{ _Type = value;TypeHasVal = true;}
		}

		public bool TypeSpecified
		{
			get
			{
				var _ = this.Type;
				return TypeHasVal;
			}
		}
	}
	
	/// <summary>
	/// 扫荡铜钱副本
	/// </summary>
	[global::MessageAttribute(643)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_MopUpCopyScene_Ask
	{

        /// <summary>
        /// Field 1 is the only required member of the mop-up request. The three after it are
        /// optional.
        /// </summary>
        private bool CopySceneIdHasVal;
		public int _CopySceneId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int CopySceneId
		{
			get { return _CopySceneId; }
			set{ _CopySceneId = value;CopySceneIdHasVal = true;}
		}

		public bool CopySceneIdSpecified
		{
			get
			{
				var _ = this.CopySceneId;
				return CopySceneIdHasVal;
			}
		}

        /// <summary>
        /// Level, Type and MoneyAdd are marked IsRequired = false. A sender may leave any of them
        /// unassigned, and the matching Specified property then stays false.
        /// </summary>
        private bool LevelHasVal;
		public int _Level;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false)]
		public int Level
		{
			get { return _Level; }
			set{ _Level = value;LevelHasVal = true;}
		}

		public bool LevelSpecified
		{
			get
			{
				var _ = this.Level;
				return LevelHasVal;
			}
		}

        private bool TypeHasVal;
		public int _Type;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false)]
		public int Type
		{
			get { return _Type; }
			set{ _Type = value;TypeHasVal = true;}
		}

		public bool TypeSpecified
		{
			get
			{
				var _ = this.Type;
				return TypeHasVal;
			}
		}

        /// <summary>
        /// MoneyAdd is an int here, while the amounts in the reply to this request are longs.
        /// </summary>
        private bool MoneyAddHasVal;
		public int _MoneyAdd;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false)]
		public int MoneyAdd
		{
			get { return _MoneyAdd; }
			set{ _MoneyAdd = value;MoneyAddHasVal = true;}
		}

		public bool MoneyAddSpecified
		{
			get
			{
				var _ = this.MoneyAdd;
				return MoneyAddHasVal;
			}
		}
	}
	
	/// <summary>
	/// 扫荡铜钱副本返回
	/// </summary>
	[global::MessageAttribute(644)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_MopUpCopyScene_Ret
	{

        /// <summary>
        /// Fields 1 to 3 of the mop-up reply are optional, so each Specified property shows whether
        /// that amount was actually sent.
        /// </summary>
        private bool ExpHasVal;
		public long _Exp;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false)]
		public long Exp
		{
			get { return _Exp; }
			set{ _Exp = value;ExpHasVal = true;}
		}

		public bool ExpSpecified
		{
			get
			{
				var _ = this.Exp;
				return ExpHasVal;
			}
		}

        private bool MoneyTypeHasVal;
		public int _MoneyType;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false)]
		public int MoneyType
		{
			get { return _MoneyType; }
			set{ _MoneyType = value;MoneyTypeHasVal = true;}
		}

		public bool MoneyTypeSpecified
		{
			get
			{
				var _ = this.MoneyType;
				return MoneyTypeHasVal;
			}
		}

        /// <summary>
        /// The flag name follows the member name exactly, including its casing, so the Specified
        /// property stays paired with MoneyNUm.
        /// </summary>
        private bool MoneyNUmHasVal;
		public long _MoneyNUm;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false)]
		public long MoneyNUm
		{
			get { return _MoneyNUm; }
			set{ _MoneyNUm = value;MoneyNUmHasVal = true;}
		}

		public bool MoneyNUmSpecified
		{
			get
			{
				var _ = this.MoneyNUm;
				return MoneyNUmHasVal;
			}
		}

		/// <summary>
		/// Repeated field 4. The list exists from construction, so readers get an empty list rather
		/// than null when no ids were sent, and an empty list puts no elements on the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, TypeName = "Shark.int")]
		public List<int> ItemID= new List<int>();
		/// <summary>
		/// Repeated field 5 is a separate list. Nothing in this class keeps its length in step with
		/// ItemID, so any pairing by index must be checked by the reader.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, TypeName = "Shark.int")]
		public List<int> ItemNum= new List<int>();

        /// <summary>
        /// Required fields 6 and 7 follow the optional ones. Wire identity comes from these
        /// numbers, not declaration order, so changing a number breaks compatibility with the peer.
        /// </summary>
        private bool CopySceneIdHasVal;
		public int _CopySceneId;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true)]
		public int CopySceneId
		{
			get { return _CopySceneId; }
			set{ _CopySceneId = value;CopySceneIdHasVal = true;}
		}

		public bool CopySceneIdSpecified
		{
			get
			{
				var _ = this.CopySceneId;
				return CopySceneIdHasVal;
			}
		}

        private bool LevelLimitHasVal;
		public int _LevelLimit;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true)]
		public int LevelLimit
		{
			get { return _LevelLimit; }
			set{ _LevelLimit = value;LevelLimitHasVal = true;}
		}

		public bool LevelLimitSpecified
		{
			get
			{
				var _ = this.LevelLimit;
				return LevelLimitHasVal;
			}
		}

        /// <summary>
        /// Optional field 8. An unset BossNum reads as 0 with BossNumSpecified false, which
        /// separates it from an explicit zero.
        /// </summary>
        private bool BossNumHasVal;
		public int _BossNum;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false)]
		public int BossNum
		{
			get { return _BossNum; }
			set{ _BossNum = value;BossNumHasVal = true;}
		}

		public bool BossNumSpecified
		{
			get
			{
				var _ = this.BossNum;
				return BossNumHasVal;
			}
		}

		/// <summary>
		/// Repeated field 9 of SMDBenYuanItemUnit entries, also created empty so it is never null
		/// on a fresh instance.
		/// </summary>
		[global::ProtoBuf.ProtoMember(9, TypeName = "Shark.SMDBenYuanItemUnit")]
		public List<SMDBenYuanItemUnit> BenYuanList= new List<SMDBenYuanItemUnit>();
	}
	
	/// <summary>
	/// 购买系统副本广告次数
	/// </summary>
	[global::MessageAttribute(645)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_BuyCopySceneCout_Ask
	{

        /// <summary>
        /// This purchase request carries one required id in field 1 and nothing else.
        /// </summary>
        private bool CopySceneIdHasVal;
		public int _CopySceneId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int CopySceneId
		{
			get { return _CopySceneId; }
			set{ _CopySceneId = value;CopySceneIdHasVal = true;}
		}

		public bool CopySceneIdSpecified
		{
			get
			{
				var _ = this.CopySceneId;
				return CopySceneIdHasVal;
			}
		}
	}
	
	/// <summary>
	/// 购买系统副本广告次数发返回
	/// </summary>
	[global::MessageAttribute(646)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_BuyCopySceneCount_Ret
	{

        /// <summary>
        /// An explicit false assigned through the setter still counts as specified. Receivers can
        /// therefore tell a deliberate false from a missing field through IsSuccessSpecified.
        /// </summary>
        private bool IsSuccessHasVal;
		public bool _IsSuccess;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public bool IsSuccess
		{
			get { return _IsSuccess; }
			set{ _IsSuccess = value;IsSuccessHasVal = true;}
		}

		public bool IsSuccessSpecified
		{
			get
			{
				var _ = this.IsSuccess;
				return IsSuccessHasVal;
			}
		}

        /// <summary>
        /// Required field 2 sits beside the success flag, so the reply names the copy scene it
        /// refers to.
        /// </summary>
        private bool CopySceneIdHasVal;
		public int _CopySceneId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int CopySceneId
		{
			get { return _CopySceneId; }
			set{ _CopySceneId = value;CopySceneIdHasVal = true;}
		}

		public bool CopySceneIdSpecified
		{
			get
			{
				var _ = this.CopySceneId;
				return CopySceneIdHasVal;
			}
		}
	}

    /// <summary>
    /// 请求添加宠物魂石
    /// </summary>
    [global::MessageAttribute(647)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_AddPetSoulStone_Ask
    {

        /// <summary>
        /// Id and IsAll are both required. A request should set both through their setters so both
        /// flags are raised.
        /// </summary>
        private bool IdHasVal;
        public int _Id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int Id
        {
            get { return _Id; }
            set { _Id = value; IdHasVal = true; }
        }

        public bool IdSpecified
        {
            get
            {
                var _ = this.Id;
                return IdHasVal;
            }
        }

        /// <summary>
        /// A bool member tracked the same way as the ints: IsAll = false still makes IsAllSpecified
        /// true.
        /// </summary>
        private bool IsAllHasVal;
        public bool _IsAll;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public bool IsAll
        {
            get { return _IsAll; }
            set { _IsAll = value; IsAllHasVal = true; }
        }

        public bool IsAllSpecified
        {
            get
            {
                var _ = this.IsAll;
                return IsAllHasVal;
            }
        }

    }

    /// <summary>
    /// 请求添加宠物魂石返回
    /// </summary>
    [global::MessageAttribute(648)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_AddPetSoulStone_Ret
    {

        /// <summary>
        /// The reply's Id and Level are both required ints in fields 1 and 2.
        /// </summary>
        private bool IdHasVal;
        public int _Id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int Id
        {
            get { return _Id; }
            set { _Id = value; IdHasVal = true; }
        }

        public bool IdSpecified
        {
            get
            {
                var _ = this.Id;
                return IdHasVal;
            }
        }

        /// <summary>
        /// Level has its own flag, so a reply carrying only Id reports LevelSpecified false.
        /// </summary>
        private bool LevelHasVal;
        public int _Level;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int Level
        {
            get { return _Level; }
            set { _Level = value; LevelHasVal = true; }
        }

        public bool LevelSpecified
        {
            get
            {
                var _ = this.Level;
                return LevelHasVal;
            }
        }
    }

    /// <summary>
    /// 宝石升级
    /// </summary>
    [global::MessageAttribute(649)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_DiamondLevelUp_Ask
    {

        /// <summary>
        /// The lower-case member names are matched exactly by the equipPointSpecified,
        /// slotIndexSpecified and curDiamondIdSpecified properties, so renaming one side alone
        /// breaks the pairing.
        /// </summary>
        private bool equipPointHasVal;
        public int _equipPoint;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int equipPoint
        {
            get { return _equipPoint; }
            set { _equipPoint = value; equipPointHasVal = true; }
        }

        public bool equipPointSpecified
        {
            get
            {
                var _ = this.equipPoint;
                return equipPointHasVal;
            }
        }

        /// <summary>
        /// Required field 2, a slot position that is not range-checked here. Negative or
        /// out-of-range values pass through unchanged.
        /// </summary>
        private bool slotIndexHasVal;
        public int _slotIndex;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int slotIndex
        {
            get { return _slotIndex; }
            set { _slotIndex = value; slotIndexHasVal = true; }
        }

        public bool slotIndexSpecified
        {
            get
            {
                var _ = this.slotIndex;
                return slotIndexHasVal;
            }
        }

        /// <summary>
        /// Required field 3, set and reported independently of the other two.
        /// </summary>
        private bool curDiamondIdHasVal;
        public int _curDiamondId;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public int curDiamondId
        {
            get { return _curDiamondId; }
            set { _curDiamondId = value; curDiamondIdHasVal = true; }
        }

        public bool curDiamondIdSpecified
        {
            get
            {
                var _ = this.curDiamondId;
                return curDiamondIdHasVal;
            }
        }
    }

    /// <summary>
    /// 宝石升级反馈
    /// </summary>
    [global::MessageAttribute(650)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_DiamondLevelUp_Ret
    {

        /// <summary>
        /// The feedback message reuses the request's three fields with the same numbers and names.
        /// </summary>
        private bool equipPointHasVal;
        public int _equipPoint;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int equipPoint
        {
            get { return _equipPoint; }
            set { _equipPoint = value; equipPointHasVal = true; }
        }

        public bool equipPointSpecified
        {
            get
            {
                var _ = this.equipPoint;
                return equipPointHasVal;
            }
        }

        private bool slotIndexHasVal;
        public int _slotIndex;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int slotIndex
        {
            get { return _slotIndex; }
            set { _slotIndex = value; slotIndexHasVal = true; }
        }

        public bool slotIndexSpecified
        {
            get
            {
                var _ = this.slotIndex;
                return slotIndexHasVal;
            }
        }

        private bool curDiamondIdHasVal;
        public int _curDiamondId;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public int curDiamondId
        {
            get { return _curDiamondId; }
            set { _curDiamondId = value; curDiamondIdHasVal = true; }
        }

        public bool curDiamondIdSpecified
        {
            get
            {
                var _ = this.curDiamondId;
                return curDiamondIdHasVal;
            }
        }
    }

    /// <summary>
    /// 打开公会仓库
    /// </summary>
    [global::MessageAttribute(651)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_OpenGuildWarehouse_Ask
    {

        /// <summary>
        /// The warehouse-open request carries only this required int.
        /// </summary>
        private bool GuildIdHasVal;
        public int _GuildId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int GuildId
        {
            get { return _GuildId; }
            set { _GuildId = value; GuildIdHasVal = true; }
        }

        public bool GuildIdSpecified
        {
            get
            {
                var _ = this.GuildId;
                return GuildIdHasVal;
            }
        }
    }

    /// <summary>
    /// 打开公会仓库
    /// </summary>
    [global::MessageAttribute(652)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_OpenGuildWarehouse_Ret
    {

        /// <summary>
        /// RetType is the only required member of this reply. The warehouse, points and size that
        /// follow are all optional.
        /// </summary>
        private bool RetTypeHasVal;
        public int _RetType;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int RetType
        {
            get { return _RetType; }
            set { _RetType = value; RetTypeHasVal = true; }
        }

        public bool RetTypeSpecified
        {
            get
            {
                var _ = this.RetType;
                return RetTypeHasVal;
            }
        }

        /// <summary>
        /// A reference-typed member: its flag is raised even when null is assigned, so the flag
        /// alone does not guarantee an object.
        /// </summary>
        private bool GuildWarehouseHasVal;
        public SMDGuildWarehouse _GuildWarehouse;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public SMDGuildWarehouse GuildWarehouse
        {
            get { return _GuildWarehouse; }
            // Setting null through here still marks the member as assigned.
            // GuildWarehouseSpecified compensates with its own null test.
            set { _GuildWarehouse = value; GuildWarehouseHasVal = true; }
        }

        public bool GuildWarehouseSpecified
        {
            // Unlike the value-type members, this also demands a non-null object. Assigning null
            // yields false, and so does assigning an object without the setter.
            get { return this.GuildWarehouse != null && GuildWarehouseHasVal; }
        }

        /// <summary>
        /// Optional long field 3. Zero assigned through the setter is reported as present, so an
        /// explicit zero is distinct from an absent value.
        /// </summary>
        private bool DonationIntegralHasVal;
        public long _DonationIntegral;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false)]
        public long DonationIntegral
        {
            get { return _DonationIntegral; }
            set { _DonationIntegral = value; DonationIntegralHasVal = true; }
        }

        public bool DonationIntegralSpecified
        {
            get
            {
                var _ = this.DonationIntegral;
                return DonationIntegralHasVal;
            }
        }

        /// <summary>
        /// Optional int field 4, flagged independently of the warehouse object.
        /// </summary>
        private bool GuildWarehouseSizeHasVal;
        public int _GuildWarehouseSize;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false)]
        public int GuildWarehouseSize
        {
            get { return _GuildWarehouseSize; }
            set { _GuildWarehouseSize = value; GuildWarehouseSizeHasVal = true; }
        }

        public bool GuildWarehouseSizeSpecified
        {
            get
            {
                var _ = this.GuildWarehouseSize;
                return GuildWarehouseSizeHasVal;
            }
        }
    }

    /// <summary>
    /// 捐献物品到公会仓库
    /// </summary>
    [global::MessageAttribute(653)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_DonationToGuildWarehouse_Ask
    {

        /// <summary>
        /// Required long field 1, the only member of the donation request.
        /// </summary>
        private bool ItemGuidHasVal;
        public long _ItemGuid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public long ItemGuid
        {
            get { return _ItemGuid; }
            set { _ItemGuid = value; ItemGuidHasVal = true; }
        }

        public bool ItemGuidSpecified
        {
            get
            {
                var _ = this.ItemGuid;
                return ItemGuidHasVal;
            }
        }
    }

    /// <summary>
    /// 捐献物品到公会仓库
    /// </summary>
    [global::MessageAttribute(654)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_DonationToGuildWarehouse_Ret
    {

        private bool RetTypeHasVal;
        public int _RetType;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int RetType
        {
            get { return _RetType; }
            set { _RetType = value; RetTypeHasVal = true; }
        }

        public bool RetTypeSpecified
        {
            get
            {
                var _ = this.RetType;
                return RetTypeHasVal;
            }
        }

        /// <summary>
        /// Same null-aware pattern as the open reply: both the flag and a non-null object are
        /// needed for GuildWarehouseSpecified to be true.
        /// </summary>
        private bool GuildWarehouseHasVal;
        public SMDGuildWarehouse _GuildWarehouse;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public SMDGuildWarehouse GuildWarehouse
        {
            get { return _GuildWarehouse; }
            set { _GuildWarehouse = value; GuildWarehouseHasVal = true; }
        }

        public bool GuildWarehouseSpecified
        {
            // Returns false while the warehouse is null, whatever the flag says.
            get { return this.GuildWarehouse != null && GuildWarehouseHasVal; }
        }

        /// <summary>
        /// Optional field 3 of the donation reply, the same long layout as in the open reply.
        /// </summary>
        private bool DonationIntegralHasVal;
        public long _DonationIntegral;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false)]
        public long DonationIntegral
        {
            get { return _DonationIntegral; }
            set { _DonationIntegral = value; DonationIntegralHasVal = true; }
        }

        public bool DonationIntegralSpecified
        {
            get
            {
                var _ = this.DonationIntegral;
                return DonationIntegralHasVal;
            }
        }
    }

    /// <summary>
    /// 请求快速清理
    /// </summary>
    [global::MessageAttribute(655)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_CleanUpGuildWarehouse_Ask
    {

        /// <summary>
        /// Repeated long field 1, created empty. Its contents are not checked for duplicates or
        /// count here.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, TypeName = "Shark.long")]
        public List<long> ItemList = new List<long>();
        /// <summary>
        /// Optional field 2. Leaving it unset keeps AutoCleanCountSpecified false even though the
        /// getter returns 0.
        /// </summary>
        private bool AutoCleanCountHasVal;
        public int _AutoCleanCount;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public int AutoCleanCount
        {
            get { return _AutoCleanCount; }
            set { _AutoCleanCount = value; AutoCleanCountHasVal = true; }
        }

        public bool AutoCleanCountSpecified
        {
            get
            {
                var _ = this.AutoCleanCount;
                return AutoCleanCountHasVal;
            }
        }
    }

    /// <summary>
    /// 请求快速清理
    /// </summary>
    [global::MessageAttribute(656)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_CleanUpGuildWarehouse_Ret
    {

        /// <summary>
        /// The cleanup reply is just RetType plus the optional warehouse. It has no points field.
        /// </summary>
        private bool RetTypeHasVal;
        public int _RetType;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int RetType
        {
            get { return _RetType; }
            set { _RetType = value; RetTypeHasVal = true; }
        }

        public bool RetTypeSpecified
        {
            get
            {
                var _ = this.RetType;
                return RetTypeHasVal;
            }
        }

        /// <summary>
        /// Reference-typed optional field 2, reported present only when assigned and non-null.
        /// </summary>
        private bool GuildWarehouseHasVal;
        public SMDGuildWarehouse _GuildWarehouse;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public SMDGuildWarehouse GuildWarehouse
        {
            get { return _GuildWarehouse; }
            set { _GuildWarehouse = value; GuildWarehouseHasVal = true; }
        }

        public bool GuildWarehouseSpecified
        {
            // The null check comes before the flag, so a warehouse written directly into
            // _GuildWarehouse still reports false.
            get { return this.GuildWarehouse != null && GuildWarehouseHasVal; }
        }
    }

    /// <summary>
    /// 请求兑换公会仓库中的物品
    /// </summary>
    [global::MessageAttribute(657)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_ExchangeItemFromGuildWarehouse_Ask
    {

        /// <summary>
        /// Required long field 1, paired with an optional count in field 2.
        /// </summary>
        private bool EquipItemIdHasVal;
        public long _EquipItemId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public long EquipItemId
        {
            get { return _EquipItemId; }
            set { _EquipItemId = value; EquipItemIdHasVal = true; }
        }

        public bool EquipItemIdSpecified
        {
            get
            {
                var _ = this.EquipItemId;
                return EquipItemIdHasVal;
            }
        }

        /// <summary>
        /// Optional count. When ItemNum is never set, the getter returns 0 and ItemNumSpecified is
        /// false.
        /// </summary>
        private bool ItemNumHasVal;
        public int _ItemNum;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public int ItemNum
        {
            get { return _ItemNum; }
            set { _ItemNum = value; ItemNumHasVal = true; }
        }

        public bool ItemNumSpecified
        {
            get
            {
                var _ = this.ItemNum;
                return ItemNumHasVal;
            }
        }
    }

    /// <summary>
    /// 请求兑换公会仓库中的物品返回
    /// </summary>
    [global::MessageAttribute(658)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_ExchangeItemFromGuildWarehouse_Ret
    {

        /// <summary>
        /// The exchange reply mirrors the donation reply's three fields and numbers.
        /// </summary>
        private bool RetTypeHasVal;
        public int _RetType;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int RetType
        {
            get { return _RetType; }
            set { _RetType = value; RetTypeHasVal = true; }
        }

        public bool RetTypeSpecified
        {
            get
            {
                var _ = this.RetType;
                return RetTypeHasVal;
            }
        }

        /// <summary>
        /// Same rule as the other warehouse members: the flag alone is not enough, the object must
        /// also be non-null.
        /// </summary>
        private bool GuildWarehouseHasVal;
        public SMDGuildWarehouse _GuildWarehouse;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public SMDGuildWarehouse GuildWarehouse
        {
            get { return _GuildWarehouse; }
            set { _GuildWarehouse = value; GuildWarehouseHasVal = true; }
        }

        public bool GuildWarehouseSpecified
        {
            get { return this.GuildWarehouse != null && GuildWarehouseHasVal; }
        }

        /// <summary>
        /// Optional long field 3, flagged on every setter call, including one that sets zero.
        /// </summary>
        private bool DonationIntegralHasVal;
        public long _DonationIntegral;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false)]
        public long DonationIntegral
        {
            get { return _DonationIntegral; }
            set { _DonationIntegral = value; DonationIntegralHasVal = true; }
        }

        public bool DonationIntegralSpecified
        {
            get
            {
                var _ = this.DonationIntegral;
                return DonationIntegralHasVal;
            }
        }
    }

    /// <summary>
    /// 营燕任务超时
    /// </summary>
    [global::MessageAttribute(659)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_YingYanTimeOut
    {
    }

    /// <summary>
    /// 许愿系统，由公告通报玩家
    /// </summary>
    [global::MessageAttribute(660)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_SynWishData
    {
    }

    /// <summary>
    /// 请求转盘中奖
    /// </summary>
    [global::MessageAttribute(661)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_Wish_Ask
    {

        /// <summary>
        /// The wish request carries a single required int in field 1, under the member name
        /// RetType.
        /// </summary>
        private bool RetTypeHasVal;
        public int _RetType;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int RetType
        {
            get { return _RetType; }
            set { _RetType = value; RetTypeHasVal = true; }
        }

        public bool RetTypeSpecified
        {
            get
            {
                var _ = this.RetType;
                return RetTypeHasVal;
            }
        }
    }

    /// <summary>
    /// 返回转盘中奖结果
    /// </summary>
    [global::MessageAttribute(662)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_wish_ret
    {

        /// <summary>
        /// Required bool field 1. An explicit false is still reported as specified.
        /// </summary>
        private bool IsSuccessHasVal;
        public bool _IsSuccess;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public bool IsSuccess
        {
            get { return _IsSuccess; }
            set { _IsSuccess = value; IsSuccessHasVal = true; }
        }

        public bool IsSuccessSpecified
        {
            get
            {
                var _ = this.IsSuccess;
                return IsSuccessHasVal;
            }
        }

        /// <summary>
        /// Required long field 2, which holds a tick value.
        /// </summary>
        private bool NextWishTickHasVal;
        public long _NextWishTick;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public long NextWishTick
        {
            get { return _NextWishTick; }
            set { _NextWishTick = value; NextWishTickHasVal = true; }
        }

        public bool NextWishTickSpecified
        {
            get
            {
                var _ = this.NextWishTick;
                return NextWishTickHasVal;
            }
        }

        /// <summary>
        /// Optional long field 3, tracked apart from NextWishTick, so either can be present without
        /// the other.
        /// </summary>
        private bool NextxhWishTickHasVal;
        public long _NextxhWishTick;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false)]
        public long NextxhWishTick
        {
            get { return _NextxhWishTick; }
            set { _NextxhWishTick = value; NextxhWishTickHasVal = true; }
        }

        public bool NextxhWishTickSpecified
        {
            get
            {
                var _ = this.NextxhWishTick;
                return NextxhWishTickHasVal;
            }
        }

        /// <summary>
        /// GetWishCount1 and GetWishCount2 are optional ints in fields 4 and 5, each with its own
        /// flag.
        /// </summary>
        private bool GetWishCount1HasVal;
        public int _GetWishCount1;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false)]
        public int GetWishCount1
        {
            get { return _GetWishCount1; }
            set { _GetWishCount1 = value; GetWishCount1HasVal = true; }
        }

        public bool GetWishCount1Specified
        {
            get
            {
                var _ = this.GetWishCount1;
                return GetWishCount1HasVal;
            }
        }

        /// <summary>
        /// Field 5 is independent of field 4. Setting one count leaves the other unspecified.
        /// </summary>
        private bool GetWishCount2HasVal;
        public int _GetWishCount2;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false)]
        public int GetWishCount2
        {
            get { return _GetWishCount2; }
            set { _GetWishCount2 = value; GetWishCount2HasVal = true; }
        }

        public bool GetWishCount2Specified
        {
            get
            {
                var _ = this.GetWishCount2;
                return GetWishCount2HasVal;
            }
        }

        /// <summary>
        /// GetWishAddition1 and GetWishAddition2 are optional ints in fields 6 and 7, flagged
        /// separately like the counts.
        /// </summary>
        private bool GetWishAddition1HasVal;
        public int _GetWishAddition1;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false)]
        public int GetWishAddition1
        {
            get { return _GetWishAddition1; }
            set { _GetWishAddition1 = value; GetWishAddition1HasVal = true; }
        }

        public bool GetWishAddition1Specified
        {
            get
            {
                var _ = this.GetWishAddition1;
                return GetWishAddition1HasVal;
            }
        }

        /// <summary>
        /// Field 7, reported absent until the setter runs, even though the getter returns 0 before
        /// then.
        /// </summary>
        private bool GetWishAddition2HasVal;
        public int _GetWishAddition2;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false)]
        public int GetWishAddition2
        {
            get { return _GetWishAddition2; }
            set { _GetWishAddition2 = value; GetWishAddition2HasVal = true; }
        }

        public bool GetWishAddition2Specified
        {
            get
            {
                var _ = this.GetWishAddition2;
                return GetWishAddition2HasVal;
            }
        }

        /// <summary>
        /// Optional field 8, the last member of the wish reply.
        /// </summary>
        private bool WishTypeHasVal;
        public int _WishType;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false)]
        public int WishType
        {
            get { return _WishType; }
            set { _WishType = value; WishTypeHasVal = true; }
        }

        public bool WishTypeSpecified
        {
            get
            {
                var _ = this.WishType;
                return WishTypeHasVal;
            }
        }
    }


    /// <summary>
    /// 添加新的被动技能
    /// </summary>
    [global::MessageAttribute(663)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_AddNewPassiveSkill
    {

        /// <summary>
        /// The only member of message 663, a required int in field 1 set through the SkillId
        /// setter.
        /// </summary>
        private bool SkillIdHasVal;
        public int _SkillId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int SkillId
        {
            get { return _SkillId; }
            set { _SkillId = value; SkillIdHasVal = true; }
        }

        public bool SkillIdSpecified
        {
            get
            {
                var _ = this.SkillId;
                return SkillIdHasVal;
            }
        }
    }
}

/*
 * Defines the message classes for message numbers 883 through 908. Each is marked with
 * protobuf-net's ProtoContract so instances can be turned into protocol buffer bytes and back.
 * Every scalar field follows one pattern: a public backing field, a private HasVal flag that only
 * the property setter turns on, and a public XxxSpecified property that protobuf-net reads to
 * decide whether the field is present. Repeated fields are public lists, created empty with each
 * instance, and have no presence flag. The classes hold data only; nothing here sends, checks or
 * orders messages.
 */
namespace Shark
{
    /// <summary>
    /// Message 883. Tags 1 to 7 are IsRequired, so protobuf-net writes them even when they hold
    /// their type's default value; IsXinRui at tag 8 is the only optional one. The ProtoMember
    /// numbers, not the member names, identify fields on the wire. Renaming a property therefore
    /// changes nothing in the encoding, but renumbering or reusing a tag breaks decoding by any
    /// peer built with the old numbers.
    /// </summary>
    [
		global::MessageAttribute((ushort)883), global::ProtoBuf.ProtoContract()]
		public class GL_UpdatePlayerLadder1v1Score 
		{
				/// <summary>
				/// Starts false and becomes true only inside the Guid setter. No member of the
				/// class clears it, so once Guid has been assigned, whether by code or by
				/// protobuf-net while deserializing through the property, it stays marked as
				/// present.
				/// </summary>
				private bool GuidHasVal; 
				/// <summary>
				/// This backing field is public. Assigning _Guid directly skips the setter, so
				/// GuidHasVal stays false and GuidSpecified reports the field as absent even though
				/// it holds a number.
				/// </summary>
				public long _Guid; 
				[global::ProtoBuf.ProtoMember(1, IsRequired = true)] 
				public long Guid 
				{ 
						 get { return _Guid; }
						 set { _Guid = value;GuidHasVal = true;} 
				} 
                /// <summary>
                /// protobuf-net reads a public bool named after a member plus "Specified" to decide
                /// whether that member is present. For a value type this returns the flag alone. An
                /// explicit Guid = 0 therefore gives true, while a fresh instance holding the same
                /// 0 gives false.
                /// </summary>
                public bool GuidSpecified { 
                     // The value read into the discard is not used; the result depends only on
                     // GuidHasVal.
                     get{ var _ = Guid;return GuidHasVal; } 
                } 
				private bool ScoreHasVal; 
				public int _Score; 
				[global::ProtoBuf.ProtoMember(2, IsRequired = true)] 
				public int Score 
				{ 
						 get { return _Score; }
						 set { _Score = value;ScoreHasVal = true;} 
				} 
                public bool ScoreSpecified { 
                     get{ var _ = Score;return ScoreHasVal; } 
                } 
				private bool ServerNameHasVal; 
				public string _ServerName; 
				[global::ProtoBuf.ProtoMember(3, IsRequired = true)] 
				public string ServerName 
				{ 
						 get { return _ServerName; }
						 set { _ServerName = value;ServerNameHasVal = true;} 
				} 
                public bool ServerNameSpecified { 
                     // String fields add a null test. Setting ServerName = null turns
                     // ServerNameHasVal on, yet ServerNameSpecified stays false, so a null string
                     // always counts as absent.
                     get{ return ServerName != null && ServerNameHasVal; } 
                } 
				private bool PlatformNameHasVal; 
				public string _PlatformName; 
				[global::ProtoBuf.ProtoMember(4, IsRequired = true)] 
				public string PlatformName 
				{ 
						 get { return _PlatformName; }
						 set { _PlatformName = value;PlatformNameHasVal = true;} 
				} 
                public bool PlatformNameSpecified { 
                     get{ return PlatformName != null && PlatformNameHasVal; } 
                } 
				private bool CombatPowerHasVal; 
				public long _CombatPower; 
				[global::ProtoBuf.ProtoMember(5, IsRequired = true)] 
				public long CombatPower 
				{ 
						 get { return _CombatPower; }
						 set { _CombatPower = value;CombatPowerHasVal = true;} 
				} 
                public bool CombatPowerSpecified { 
                     get{ var _ = this.CombatPower;return CombatPowerHasVal; } 
                } 
				private bool FullUserDataHasVal; 
				/// <summary>
				/// Nested message object. Like the strings, its Specified test is false for null
				/// even after the setter has run.
				/// </summary>
				public SMDFullUserData _FullUserData; 
				[global::ProtoBuf.ProtoMember(6, IsRequired = true)] 
				public SMDFullUserData FullUserData 
				{ 
						 get { return _FullUserData; }
						 set { _FullUserData = value;FullUserDataHasVal = true;} 
				} 
                public bool FullUserDataSpecified { 
                     get{ return FullUserData != null && FullUserDataHasVal; } 
                } 
				private bool ResultHasVal; 
				public int _Result; 
				[global::ProtoBuf.ProtoMember(7, IsRequired = true)] 
				public int Result 
				{ 
						 get { return _Result; }
						 set { _Result = value;ResultHasVal = true;} 
				} 
                public bool ResultSpecified { 
                     get{ var _ = this.Result;return ResultHasVal; } 
                } 
				private bool IsXinRuiHasVal; 
				/// <summary>
				/// Optional tag 8. A false assigned through the setter still counts as specified,
				/// which is how an explicit false is told apart from a value that was never set.
				/// </summary>
				public bool _IsXinRui; 
				[global::ProtoBuf.ProtoMember(8, IsRequired = false)] 
				public bool IsXinRui 
				{ 
						 get { return _IsXinRui; }
						 set { _IsXinRui = value;IsXinRuiHasVal = true;} 
				} 
                public bool IsXinRuiSpecified { 
                     get{ var _ = IsXinRui;return IsXinRuiHasVal; } 
                } 
		} 

    /// <summary>
    /// Message 884. HostIp and port are required and HostSession is optional. CG_SwitchServer (885)
    /// also has a HostSession, but at tag 2 rather than 3. Tags are counted per class, so the same
    /// name under different numbers is not a conflict.
    /// </summary>
    [
		global::MessageAttribute((ushort)884), global::ProtoBuf.ProtoContract()]
		public class GC_SwitchServer 
		{
				private bool HostIpHasVal; 
				public string _HostIp; 
				[global::ProtoBuf.ProtoMember(1, IsRequired = true)] 
				public string HostIp 
				{ 
						 get { return _HostIp; }
						 set { _HostIp = value;HostIpHasVal = true;} 
				} 
                public bool HostIpSpecified { 
                     get{ return HostIp != null && HostIpHasVal; } 
                } 
				/// <summary>
				/// The lower-case name carries into portSpecified. protobuf-net matches the
				/// Specified property by the exact member name, so renaming port means renaming
				/// portSpecified with it, or the presence test is lost.
				/// </summary>
				private bool portHasVal; 
				public int _port; 
				[global::ProtoBuf.ProtoMember(2, IsRequired = true)] 
				public int port 
				{ 
						 get { return _port; }
						 set { _port = value;portHasVal = true;} 
				} 
                public bool portSpecified { 
                     get{ var _ = port;return portHasVal; } 
                } 
				private bool HostSessionHasVal; 
				public string _HostSession; 
				[global::ProtoBuf.ProtoMember(3, IsRequired = false)] 
				public string HostSession 
				{ 
						 get { return _HostSession; }
						 set { _HostSession = value;HostSessionHasVal = true;} 
				} 
                public bool HostSessionSpecified { 
                     get{ return HostSession != null && HostSessionHasVal; } 
                } 
		} 

    /// <summary>
    /// Message 885 carries two required strings. Both Specified tests are false for null, so each
    /// must be given a non-null value to count as present.
    /// </summary>
    [
		global::MessageAttribute((ushort)885), global::ProtoBuf.ProtoContract()]
		public class CG_SwitchServer 
		{
				private bool GuestSessionHasVal; 
				public string _GuestSession; 
				[global::ProtoBuf.ProtoMember(1, IsRequired = true)] 
				public string GuestSession 
				{ 
						 get { return _GuestSession; }
						 set { _GuestSession = value;GuestSessionHasVal = true;} 
				} 
                public bool GuestSessionSpecified { 
                     get{ return GuestSession != null && GuestSessionHasVal; } 
                } 
				private bool HostSessionHasVal; 
				public string _HostSession; 
				[global::ProtoBuf.ProtoMember(2, IsRequired = true)] 
				public string HostSession 
				{ 
						 get { return _HostSession; }
						 set { _HostSession = value;HostSessionHasVal = true;} 
				} 
                public bool HostSessionSpecified { 
                     get{ return HostSession != null && HostSessionHasVal; } 
                } 
		} 

    /// <summary>
    /// Message 886 carries a single required string, Session, at tag 1.
    /// </summary>
    [
		global::MessageAttribute((ushort)886), global::ProtoBuf.ProtoContract()]
		public class LGC_LadderMatchTimeOut 
		{
				private bool SessionHasVal; 
				public string _Session; 
				[global::ProtoBuf.ProtoMember(1, IsRequired = true)] 
				public string Session 
				{ 
						 get { return _Session; }
						 set { _Session = value;SessionHasVal = true;} 
				} 
                public bool SessionSpecified { 
                     get{ return Session != null && SessionHasVal; } 
                } 
		} 

    /// <summary>
    /// Message 887, the largest class here, uses tags 1 to 12. Tags 1 to 9 and 12 are required.
    /// TargetCombatPower (10) and TargetHeadPeiShiId (11) are optional, so after decoding their
    /// Specified flags, not a value of 0, tell whether they were sent.
    /// </summary>
    [
		global::MessageAttribute((ushort)887), global::ProtoBuf.ProtoContract()]
		public class LGC_LadderMatchComplete 
		{
				private bool TargetGuidHasVal; 
				public long _TargetGuid; 
				[global::ProtoBuf.ProtoMember(1, IsRequired = true)] 
				public long TargetGuid 
				{ 
						 get { return _TargetGuid; }
						 set { _TargetGuid = value;TargetGuidHasVal = true;} 
				} 
                public bool TargetGuidSpecified { 
                     get{ var _ = TargetGuid;return TargetGuidHasVal; } 
                } 
				/// <summary>
				/// TargerServerid is a string, unlike the long TargetGuid and MyGuid. Its Specified
				/// test follows the string rule and is false for null.
				/// </summary>
				private bool TargerServeridHasVal; 
				public string _TargerServerid; 
				[global::ProtoBuf.ProtoMember(2, IsRequired = true)] 
				public string TargerServerid 
				{ 
						 get { return _TargerServerid; }
						 set { _TargerServerid = value;TargerServeridHasVal = true;} 
				} 
                public bool TargerServeridSpecified { 
                     get{ return TargerServerid != null && TargerServeridHasVal; } 
                } 
				private bool TargetServerNameHasVal; 
				public string _TargetServerName; 
				[global::ProtoBuf.ProtoMember(3, IsRequired = true)] 
				public string TargetServerName 
				{ 
						 get { return _TargetServerName; }
						 set { _TargetServerName = value;TargetServerNameHasVal = true;} 
				} 
                public bool TargetServerNameSpecified { 
                     get{ return TargetServerName != null && TargetServerNameHasVal; } 
                } 
				private bool TargetNameHasVal; 
				public string _TargetName; 
				[global::ProtoBuf.ProtoMember(4, IsRequired = true)] 
				public string TargetName 
				{ 
						 get { return _TargetName; }
						 set { _TargetName = value;TargetNameHasVal = true;} 
				} 
                public bool TargetNameSpecified { 
                     get{ return TargetName != null && TargetNameHasVal; } 
                } 
				private bool TargetProfessionHasVal; 
				public int _TargetProfession; 
				[global::ProtoBuf.ProtoMember(5, IsRequired = true)] 
				public int TargetProfession 
				{ 
						 get { return _TargetProfession; }
						 set { _TargetProfession = value;TargetProfessionHasVal = true;} 
				} 
                public bool TargetProfessionSpecified { 
                     get{ var _ = TargetProfession;return TargetProfessionHasVal; } 
                } 
				private bool TargetHpHasVal; 
				public long _TargetHp; 
				[global::ProtoBuf.ProtoMember(6, IsRequired = true)] 
				public long TargetHp 
				{ 
						 get { return _TargetHp; }
						 set { _TargetHp = value;TargetHpHasVal = true;} 
				} 
                public bool TargetHpSpecified { 
                     get{ var _ = TargetHp;return TargetHpHasVal; } 
                } 
				private bool TargetPlatformNameHasVal; 
				public string _TargetPlatformName; 
				[global::ProtoBuf.ProtoMember(7, IsRequired = true)] 
				public string TargetPlatformName 
				{ 
						 get { return _TargetPlatformName; }
						 set { _TargetPlatformName = value;TargetPlatformNameHasVal = true;} 
				} 
                public bool TargetPlatformNameSpecified { 
                     get{ return TargetPlatformName != null && TargetPlatformNameHasVal; } 
                } 
				/// <summary>
				/// MyGuid sits at tag 8 among the Target fields. Tags follow no grouping, so a new
				/// field must take an unused number such as 13, not a slot chosen by position.
				/// </summary>
				private bool MyGuidHasVal; 
				public long _MyGuid; 
				[global::ProtoBuf.ProtoMember(8, IsRequired = true)] 
				public long MyGuid 
				{ 
						 get { return _MyGuid; }
						 set { _MyGuid = value;MyGuidHasVal = true;} 
				} 
                public bool MyGuidSpecified { 
                     get{ var _ = MyGuid;return MyGuidHasVal; } 
                } 
				private bool TargetLvlHasVal; 
				public int _TargetLvl; 
				[global::ProtoBuf.ProtoMember(9, IsRequired = true)] 
				public int TargetLvl 
				{ 
						 get { return _TargetLvl; }
						 set { _TargetLvl = value;TargetLvlHasVal = true;} 
				} 
                public bool TargetLvlSpecified { 
                     get{ var _ = TargetLvl;return TargetLvlHasVal; } 
                } 
				private bool TargetCombatPowerHasVal; 
				public long _TargetCombatPower; 
				/// <summary>
				/// Optional, unlike its neighbours. A peer that leaves it out gives a decoded
				/// instance where TargetCombatPowerSpecified is false and the value is 0.
				/// </summary>
				[global::ProtoBuf.ProtoMember(10, IsRequired = false)] 
				public long TargetCombatPower 
				{ 
						 get { return _TargetCombatPower; }
						 set { _TargetCombatPower = value;TargetCombatPowerHasVal = true;} 
				} 
                public bool TargetCombatPowerSpecified { 
                     get{ var _ = TargetCombatPower;return TargetCombatPowerHasVal; } 
                } 
				private bool TargetHeadPeiShiIdHasVal; 
				public int _TargetHeadPeiShiId; 
				[global::ProtoBuf.ProtoMember(11, IsRequired = false)] 
				public int TargetHeadPeiShiId 
				{ 
						 get { return _TargetHeadPeiShiId; }
						 set { _TargetHeadPeiShiId = value;TargetHeadPeiShiIdHasVal = true;} 
				} 
                public bool TargetHeadPeiShiIdSpecified { 
                     get{ var _ = TargetHeadPeiShiId;return TargetHeadPeiShiIdHasVal; } 
                } 
				private bool TargetSexHasVal; 
				public int _TargetSex; 
				/// <summary>
				/// Tag 12 is required even though it comes after the two optional tags; the
				/// IsRequired setting is per member and does not depend on order.
				/// </summary>
				[global::ProtoBuf.ProtoMember(12, IsRequired = true)] 
				public int TargetSex 
				{ 
						 get { return _TargetSex; }
						 set { _TargetSex = value;TargetSexHasVal = true;} 
				} 
                public bool TargetSexSpecified { 
                     get{ var _ = TargetSex;return TargetSexHasVal; } 
                } 
		} 

    /// <summary>
    /// Message 888 holds one required long, ServerTime. The code here fixes no unit or epoch for
    /// it.
    /// </summary>
    [
		global::MessageAttribute((ushort)888), global::ProtoBuf.ProtoContract()]
		public class GC_EnterLadder 
		{
				private bool ServerTimeHasVal; 
				public long _ServerTime; 
				[global::ProtoBuf.ProtoMember(1, IsRequired = true)] 
				public long ServerTime 
				{ 
						 get { return _ServerTime; }
						 set { _ServerTime = value;ServerTimeHasVal = true;} 
				} 
                public bool ServerTimeSpecified { 
                     get{ var _ = ServerTime;return ServerTimeHasVal; } 
                } 
		} 

    /// <summary>
    /// Message 889. result is required while score and honor are optional, so a message may carry
    /// result alone.
    /// </summary>
    [
		global::MessageAttribute((ushort)889), global::ProtoBuf.ProtoContract()]
		public class GC_Ladder_Round_Result 
		{
				/// <summary>
				/// Lower-case member name. The matching resultSpecified must keep the same spelling
				/// for protobuf-net to pair them.
				/// </summary>
				private bool resultHasVal; 
				public int _result; 
				[global::ProtoBuf.ProtoMember(1, IsRequired = true)] 
				public int result 
				{ 
						 get { return _result; }
						 set { _result = value;resultHasVal = true;} 
				} 
                public bool resultSpecified { 
                     get{ var _ = result;return resultHasVal; } 
                } 
				private bool scoreHasVal; 
				public int _score; 
				[global::ProtoBuf.ProtoMember(2, IsRequired = false)] 
				public int score 
				{ 
						 get { return _score; }
						 set { _score = value;scoreHasVal = true;} 
				} 
                public bool scoreSpecified { 
                     get{ var _ = score;return scoreHasVal; } 
                } 
				private bool honorHasVal; 
				public int _honor; 
				[global::ProtoBuf.ProtoMember(3, IsRequired = false)] 
				public int honor 
				{ 
						 get { return _honor; }
						 set { _honor = value;honorHasVal = true;} 
				} 
                public bool honorSpecified { 
                     get{ var _ = honor;return honorHasVal; } 
                } 
		} 

    /// <summary>
    /// Message 890. ShopId is required and ShopCount is optional. If ShopCount is omitted, the
    /// decoded value is 0, the same as an explicit 0, so only ShopCountSpecified tells the two
    /// apart.
    /// </summary>
    [
		global::MessageAttribute((ushort)890), global::ProtoBuf.ProtoContract()]
		public class CG_BuyOffLineCard 
		{
				private bool ShopIdHasVal; 
				public int _ShopId; 
				[global::ProtoBuf.ProtoMember(1, IsRequired = true)] 
				public int ShopId 
				{ 
						 get { return _ShopId; }
						 set { _ShopId = value;ShopIdHasVal = true;} 
				} 
                public bool ShopIdSpecified { 
                     get{ var _ = ShopId;return ShopIdHasVal; } 
                } 
				private bool ShopCountHasVal; 
				public int _ShopCount; 
				[global::ProtoBuf.ProtoMember(2, IsRequired = false)] 
				public int ShopCount 
				{ 
						 get { return _ShopCount; }
						 set { _ShopCount = value;ShopCountHasVal = true;} 
				} 
                public bool ShopCountSpecified { 
                     get{ var _ = ShopCount;return ShopCountHasVal; } 
                } 
		} 

    /// <summary>
    /// Message 891. ProductId, OrderId and PlatformId are required and ReceiptData at tag 3 is
    /// optional. GC_PaymentVerify_Ret (892) repeats ProductId and OrderId, at tags 2 and 3, so a
    /// reply carries the same strings as the request it answers.
    /// </summary>
    [
		global::MessageAttribute((ushort)891), global::ProtoBuf.ProtoContract()]
		public class CG_PaymentVerify_Ask 
		{
				private bool ProductIdHasVal; 
				public string _ProductId; 
				[global::ProtoBuf.ProtoMember(1, IsRequired = true)] 
				public string ProductId 
				{ 
						 get { return _ProductId; }
						 set { _ProductId = value;ProductIdHasVal = true;} 
				} 
                public bool ProductIdSpecified { 
                     get{ return ProductId != null && ProductIdHasVal; } 
                } 
				private bool OrderIdHasVal; 
				public string _OrderId; 
				[global::ProtoBuf.ProtoMember(2, IsRequired = true)] 
				public string OrderId 
				{ 
						 get { return _OrderId; }
						 set { _OrderId = value;OrderIdHasVal = true;} 
				} 
                public bool OrderIdSpecified { 
                     get{ return OrderId != null && OrderIdHasVal; } 
                } 
				/// <summary>
				/// Optional and null-sensitive: leaving it unset or setting it to null both make
				/// ReceiptDataSpecified false.
				/// </summary>
				private bool ReceiptDataHasVal; 
				public string _ReceiptData; 
				[global::ProtoBuf.ProtoMember(3, IsRequired = false)] 
				public string ReceiptData 
				{ 
						 get { return _ReceiptData; }
						 set { _ReceiptData = value;ReceiptDataHasVal = true;} 
				} 
                public bool ReceiptDataSpecified { 
                     get{ return ReceiptData != null && ReceiptDataHasVal; } 
                } 
				private bool PlatformIdHasVal; 
				public int _PlatformId; 
				[global::ProtoBuf.ProtoMember(4, IsRequired = true)] 
				public int PlatformId 
				{ 
						 get { return _PlatformId; }
						 set { _PlatformId = value;PlatformIdHasVal = true;} 
				} 
                public bool PlatformIdSpecified { 
                     get{ var _ = PlatformId;return PlatformIdHasVal; } 
                } 
		} 

    /// <summary>
    /// Message 892. All three fields are required: Result at tag 1, then the two strings. The code
    /// gives Result no fixed set of values.
    /// </summary>
    [
		global::MessageAttribute((ushort)892), global::ProtoBuf.ProtoContract()]
		public class GC_PaymentVerify_Ret 
		{
				private bool ResultHasVal; 
				public int _Result; 
				[global::ProtoBuf.ProtoMember(1, IsRequired = true)] 
				public int Result 
				{ 
						 get { return _Result; }
						 set { _Result = value;ResultHasVal = true;} 
				} 
                public bool ResultSpecified { 
                     get{ var _ = this.Result;return ResultHasVal; } 
                } 
				private bool ProductIdHasVal; 
				public string _ProductId; 
				[global::ProtoBuf.ProtoMember(2, IsRequired = true)] 
				public string ProductId 
				{ 
						 get { return _ProductId; }
						 set { _ProductId = value;ProductIdHasVal = true;} 
				} 
                public bool ProductIdSpecified { 
                     get{ return ProductId != null && ProductIdHasVal; } 
                } 
				private bool OrderIdHasVal; 
				public string _OrderId; 
				[global::ProtoBuf.ProtoMember(3, IsRequired = true)] 
				public string OrderId 
				{ 
						 get { return _OrderId; }
						 set { _OrderId = value;OrderIdHasVal = true;} 
				} 
                public bool OrderIdSpecified { 
                     get{ return OrderId != null && OrderIdHasVal; } 
                } 
		} 

    /// <summary>
    /// Message 893 carries two required ints, BaseId and RewardId.
    /// </summary>
    [
		global::MessageAttribute((ushort)893), global::ProtoBuf.ProtoContract()]
		public class CG_RechargeAndConsumeActivity_Ask 
		{
				private bool BaseIdHasVal; 
				public int _BaseId; 
				[global::ProtoBuf.ProtoMember(1, IsRequired = true)] 
				public int BaseId 
				{ 
						 get { return _BaseId; }
						 set { _BaseId = value;BaseIdHasVal = true;} 
				} 
                public bool BaseIdSpecified { 
                     get{ var _ = BaseId;return BaseIdHasVal; } 
                } 
				private bool RewardIdHasVal; 
				public int _RewardId; 
				[global::ProtoBuf.ProtoMember(2, IsRequired = true)] 
				public int RewardId 
				{ 
						 get { return _RewardId; }
						 set { _RewardId = value;RewardIdHasVal = true;} 
				} 
                public bool RewardIdSpecified { 
                     get{ var _ = RewardId;return RewardIdHasVal; } 
                } 
		} 

    /// <summary>
    /// Message 894 carries one required int, Type.
    /// </summary>
    [
		global::MessageAttribute((ushort)894), global::ProtoBuf.ProtoContract()]
		public class GC_RechargeAndConsumeActivity_Ret 
		{
				private bool TypeHasVal; 
				public int _Type; 
				[global::ProtoBuf.ProtoMember(1, IsRequired = true)] 
				public int Type 
				{ 
						 get { return _Type; }
						 set { _Type = value;TypeHasVal = true;} 
				} 
                public bool TypeSpecified { 
                     get{ var _ = Type;return TypeHasVal; } 
                } 
		} 

    /// <summary>
    /// Message 895 carries one required int, ExchangeIndex.
    /// </summary>
    [
		global::MessageAttribute((ushort)895), global::ProtoBuf.ProtoContract()]
		public class CG_ExchangeTreasure_Ask 
		{
				private bool ExchangeIndexHasVal; 
				public int _ExchangeIndex; 
				[global::ProtoBuf.ProtoMember(1, IsRequired = true)] 
				public int ExchangeIndex 
				{ 
						 get { return _ExchangeIndex; }
						 set { _ExchangeIndex = value;ExchangeIndexHasVal = true;} 
				} 
                public bool ExchangeIndexSpecified { 
                     get{ var _ = ExchangeIndex;return ExchangeIndexHasVal; } 
                } 
		} 

    /// <summary>
    /// Message 896 has no members, so protobuf-net encodes it with an empty body. Any meaning it
    /// has comes from its message number alone.
    /// </summary>
    [
		global::MessageAttribute((ushort)896), global::ProtoBuf.ProtoContract()]
		public class GC_ExchangeTreasure_Ret 
		{
		} 

    /// <summary>
    /// Message 897 is also empty and differs from 896 and 898 only by its number.
    /// </summary>
    [
		global::MessageAttribute((ushort)897), global::ProtoBuf.ProtoContract()]
		public class CG_DoubleTreasure_Ask 
		{
		} 

    /// <summary>
    /// Message 898 is empty as well.
    /// </summary>
    [
		global::MessageAttribute((ushort)898), global::ProtoBuf.ProtoContract()]
		public class GC_DoubleTreasure_Ret 
		{
		} 

    /// <summary>
    /// Message 899 carries one required long, GuidId.
    /// </summary>
    [
		global::MessageAttribute((ushort)899), global::ProtoBuf.ProtoContract()]
		public class GC_CheckConsumptionItem 
		{
				private bool GuidIdHasVal; 
				public long _GuidId; 
				[global::ProtoBuf.ProtoMember(1, IsRequired = true)] 
				public long GuidId 
				{ 
						 get { return _GuidId; }
						 set { _GuidId = value;GuidIdHasVal = true;} 
				} 
                public bool GuidIdSpecified { 
                     get{ var _ = GuidId;return GuidIdHasVal; } 
                } 
		} 

    /// <summary>
    /// Message 900. EffectIds is a repeated field with no HasVal or Specified pair, so presence is
    /// just whether the list has entries. The list is created empty with each instance, so senders
    /// add to it. An empty list puts nothing on the wire.
    /// </summary>
    [
		global::MessageAttribute((ushort)900), global::ProtoBuf.ProtoContract()]
		public class GC_ShowScencGuidEffect 
		{
				[global::ProtoBuf.ProtoMember(1, TypeName = "Shark.int")]
				public global::System.Collections.Generic.List<int> EffectIds = new global::System.Collections.Generic.List<int>();
		} 

    /// <summary>
    /// Message 901 has the same shape as 900; only the message number separates the two.
    /// </summary>
    [
		global::MessageAttribute((ushort)901), global::ProtoBuf.ProtoContract()]
		public class GC_RemoveScencGuidEffect 
		{
				[global::ProtoBuf.ProtoMember(1, TypeName = "Shark.int")]
				public global::System.Collections.Generic.List<int> EffectIds = new global::System.Collections.Generic.List<int>();
		} 

    [
		global::MessageAttribute((ushort)902), global::ProtoBuf.ProtoContract()]
		public class CG_PrintBehaviorLog 
		{
				private bool LogIdHasVal; 
				public int _LogId; 
				[global::ProtoBuf.ProtoMember(1, IsRequired = true)] 
				public int LogId 
				{ 
						 get { return _LogId; }
						 set { _LogId = value;LogIdHasVal = true;} 
				} 
                public bool LogIdSpecified { 
                     get{ var _ = LogId;return LogIdHasVal; } 
                } 
				private bool ParamHasVal; 
				public int _Param; 
				[global::ProtoBuf.ProtoMember(2, IsRequired = false)] 
				public int Param 
				{ 
						 get { return _Param; }
						 set { _Param = value;ParamHasVal = true;} 
				} 
                public bool ParamSpecified { 
                     get{ var _ = Param;return ParamHasVal; } 
                } 
		} 

    /// <summary>
    /// Message 903. Index is required and is followed by two repeated int lists. The ask for this
    /// pair is numbered 904, after this reply, so message numbers here do not follow ask-then-reply
    /// order.
    /// </summary>
    [
		global::MessageAttribute((ushort)903), global::ProtoBuf.ProtoContract()]
		public class GC_XianShiQiangGou_Ret 
		{
				private bool IndexHasVal; 
				public int _Index; 
				[global::ProtoBuf.ProtoMember(1, IsRequired = true)] 
				public int Index 
				{ 
						 get { return _Index; }
						 set { _Index = value;IndexHasVal = true;} 
				} 
                public bool IndexSpecified { 
                     get{ var _ = this.Index;return IndexHasVal; } 
                } 
				/// <summary>
				/// ItemIdList and ItemCountList are independent repeated fields. Nothing in this
				/// class keeps them the same length, so code that pairs them by index has to bound
				/// its loop by the shorter list.
				/// </summary>
				[global::ProtoBuf.ProtoMember(2, TypeName = "Shark.int")]
				public global::System.Collections.Generic.List<int> ItemIdList = new global::System.Collections.Generic.List<int>();
				[global::ProtoBuf.ProtoMember(3, TypeName = "Shark.int")]
				public global::System.Collections.Generic.List<int> ItemCountList = new global::System.Collections.Generic.List<int>();
		} 

    /// <summary>
    /// Message 904 carries one required int, Index, at the same tag 1 as in 903.
    /// </summary>
    [
		global::MessageAttribute((ushort)904), global::ProtoBuf.ProtoContract()]
		public class CG_XianShiQiangGou_Ask 
		{
				private bool IndexHasVal; 
				public int _Index; 
				[global::ProtoBuf.ProtoMember(1, IsRequired = true)] 
				public int Index 
				{ 
						 get { return _Index; }
						 set { _Index = value;IndexHasVal = true;} 
				} 
                public bool IndexSpecified { 
                     get{ var _ = this.Index;return IndexHasVal; } 
                } 
		} 
    /// <summary>
    /// Message 905. TimeLimitActivityId is required. SelectIndex, BuyNum and ReqType are optional,
    /// so each must be checked through its Specified flag after decoding.
    /// </summary>
    [
		global::MessageAttribute((ushort)905), global::ProtoBuf.ProtoContract()]
		public class CG_TimeLimitActivity_Ask 
		{
				private bool TimeLimitActivityIdHasVal; 
				public int _TimeLimitActivityId; 
				[global::ProtoBuf.ProtoMember(1, IsRequired = true)] 
				public int TimeLimitActivityId 
				{ 
						 get { return _TimeLimitActivityId; }
						 set { _TimeLimitActivityId = value;TimeLimitActivityIdHasVal = true;} 
				} 
                public bool TimeLimitActivityIdSpecified { 
                     get{ var _ = TimeLimitActivityId;return TimeLimitActivityIdHasVal; } 
                } 
				private bool SelectIndexHasVal; 
				public int _SelectIndex; 
				[global::ProtoBuf.ProtoMember(2, IsRequired = false)] 
				public int SelectIndex 
				{ 
						 get { return _SelectIndex; }
						 set { _SelectIndex = value;SelectIndexHasVal = true;} 
				} 
                public bool SelectIndexSpecified { 
                     get{ var _ = SelectIndex;return SelectIndexHasVal; } 
                } 
				private bool BuyNumHasVal; 
				public int _BuyNum; 
				[global::ProtoBuf.ProtoMember(3, IsRequired = false)] 
				public int BuyNum 
				{ 
						 get { return _BuyNum; }
						 set { _BuyNum = value;BuyNumHasVal = true;} 
				} 
                public bool BuyNumSpecified { 
                     get{ var _ = BuyNum;return BuyNumHasVal; } 
                } 
				private bool ReqTypeHasVal; 
				public int _ReqType; 
				[global::ProtoBuf.ProtoMember(4, IsRequired = false)] 
				public int ReqType 
				{ 
						 get { return _ReqType; }
						 set { _ReqType = value;ReqTypeHasVal = true;} 
				} 
                public bool ReqTypeSpecified { 
                     get{ var _ = ReqType;return ReqTypeHasVal; } 
                } 
		} 

    /// <summary>
    /// Message 906. Every scalar here is optional, RetType included, so an instance with nothing
    /// set and all lists empty is still a valid message. Tags 1 and 2 are scalars, 3 to 8 are lists
    /// and 9 is a scalar again.
    /// </summary>
    [
		global::MessageAttribute((ushort)906), global::ProtoBuf.ProtoContract()]
		public class GC_TimeLimitActivity_Ret 
		{
				private bool RetTypeHasVal; 
				public int _RetType; 
				[global::ProtoBuf.ProtoMember(1, IsRequired = false)] 
				public int RetType 
				{ 
						 get { return _RetType; }
						 set { _RetType = value;RetTypeHasVal = true;} 
				} 
                public bool RetTypeSpecified { 
                     get{ var _ = RetType;return RetTypeHasVal; } 
                } 
				private bool SubTypeHasVal; 
				public int _SubType; 
				[global::ProtoBuf.ProtoMember(2, IsRequired = false)] 
				public int SubType 
				{ 
						 get { return _SubType; }
						 set { _SubType = value;SubTypeHasVal = true;} 
				} 
                public bool SubTypeSpecified { 
                     get{ var _ = SubType;return SubTypeHasVal; } 
                } 
				[global::ProtoBuf.ProtoMember(3, TypeName = "Shark.SMDRankActPlayerData")]
				public global::System.Collections.Generic.List<SMDRankActPlayerData> m_RankActData = new global::System.Collections.Generic.List<SMDRankActPlayerData>();
				/// <summary>
				/// Tags 4, 5 and 6 all hold SMDRandomShopData and differ only by tag number.
				/// Swapping two of these tags would move data between the lists without any decode
				/// error.
				/// </summary>
				[global::ProtoBuf.ProtoMember(4, TypeName = "Shark.SMDRandomShopData")]
				public global::System.Collections.Generic.List<SMDRandomShopData> m_ShopInfo = new global::System.Collections.Generic.List<SMDRandomShopData>();
				[global::ProtoBuf.ProtoMember(5, TypeName = "Shark.SMDRandomShopData")]
				public global::System.Collections.Generic.List<SMDRandomShopData> m_PurInfo = new global::System.Collections.Generic.List<SMDRandomShopData>();
				[global::ProtoBuf.ProtoMember(6, TypeName = "Shark.SMDRandomShopData")]
				public global::System.Collections.Generic.List<SMDRandomShopData> m_LimitItem = new global::System.Collections.Generic.List<SMDRandomShopData>();
				/// <summary>
				/// Repeated ints at tag 7, kept separate from the m_LimitItem list at tag 6. No
				/// code here ties their lengths together.
				/// </summary>
				[global::ProtoBuf.ProtoMember(7, TypeName = "Shark.int")]
				public global::System.Collections.Generic.List<int> m_CurLimit = new global::System.Collections.Generic.List<int>();
				[global::ProtoBuf.ProtoMember(8, TypeName = "Shark.LuckyRollItem")]
				public global::System.Collections.Generic.List<LuckyRollItem> m_RollItem = new global::System.Collections.Generic.List<LuckyRollItem>();
				/// <summary>
				/// ActType comes after the lists at tag 9. Readers match fields by tag, not by
				/// declaration order, so moving this declaration in the class does not change
				/// decoding.
				/// </summary>
				private bool ActTypeHasVal; 
				public int _ActType; 
				[global::ProtoBuf.ProtoMember(9, IsRequired = false)] 
				public int ActType 
				{ 
						 get { return _ActType; }
						 set { _ActType = value;ActTypeHasVal = true;} 
				} 
                public bool ActTypeSpecified { 
                     get{ var _ = ActType;return ActTypeHasVal; } 
                } 
		} 

    /// <summary>
    /// Message 907. Type is required and ModelId is optional.
    /// </summary>
    [
		global::MessageAttribute((ushort)907), global::ProtoBuf.ProtoContract()]
		public class CG_ActivityAvatar_Ask 
		{
				private bool TypeHasVal; 
				public int _Type; 
				[global::ProtoBuf.ProtoMember(1, IsRequired = true)] 
				public int Type 
				{ 
						 get { return _Type; }
						 set { _Type = value;TypeHasVal = true;} 
				} 
                public bool TypeSpecified { 
                     get{ var _ = Type;return TypeHasVal; } 
                } 
				private bool ModelIdHasVal; 
				public int _ModelId; 
				[global::ProtoBuf.ProtoMember(2, IsRequired = false)] 
				public int ModelId 
				{ 
						 get { return _ModelId; }
						 set { _ModelId = value;ModelIdHasVal = true;} 
				} 
                public bool ModelIdSpecified { 
                     get{ var _ = ModelId;return ModelIdHasVal; } 
                } 
		} 

    /// <summary>
    /// Message 908. Type is required. Level, Exp and CurActiveAvatarID are optional, so a reply may
    /// carry Type alone, and the others then decode as 0 with their Specified flags false.
    /// </summary>
    [
		global::MessageAttribute((ushort)908), global::ProtoBuf.ProtoContract()]
		public class GC_ActivityAvatar_Ret 
		{
				private bool TypeHasVal; 
				public int _Type; 
				[global::ProtoBuf.ProtoMember(1, IsRequired = true)] 
				public int Type 
				{ 
						 get { return _Type; }
						 set { _Type = value;TypeHasVal = true;} 
				} 
                public bool TypeSpecified { 
                     get{ var _ = Type;return TypeHasVal; } 
                } 
				private bool LevelHasVal; 
				public int _Level; 
				[global::ProtoBuf.ProtoMember(2, IsRequired = false)] 
				public int Level 
				{ 
						 get { return _Level; }
						 set { _Level = value;LevelHasVal = true;} 
				} 
                public bool LevelSpecified { 
                     get{ var _ = Level;return LevelHasVal; } 
                } 
				private bool ExpHasVal; 
				public int _Exp; 
				[global::ProtoBuf.ProtoMember(3, IsRequired = false)] 
				public int Exp 
				{ 
						 get { return _Exp; }
						 set { _Exp = value;ExpHasVal = true;} 
				} 
                public bool ExpSpecified { 
                     get{ var _ = Exp;return ExpHasVal; } 
                } 
				private bool CurActiveAvatarIDHasVal; 
				public int _CurActiveAvatarID; 
				[global::ProtoBuf.ProtoMember(4, IsRequired = false)] 
				public int CurActiveAvatarID 
				{ 
						 get { return _CurActiveAvatarID; }
						 set { _CurActiveAvatarID = value;CurActiveAvatarIDHasVal = true;} 
				} 
                public bool CurActiveAvatarIDSpecified { 
                     get{ var _ = CurActiveAvatarID;return CurActiveAvatarIDHasVal; } 
                } 
		} 
}

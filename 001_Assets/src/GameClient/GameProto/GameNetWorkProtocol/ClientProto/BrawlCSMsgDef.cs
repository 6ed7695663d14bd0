/*
 * Declares protobuf-net message contracts for a brawl copy scene and a few nearby features. They
 * cover a score and stage sync, a UI message with an optional leave time, enter and reward
 * requests with int results, GuaJi setting and operation requests, a job-change message and a shop
 * exchange with a success flag. Each class is a flat set of tagged fields with no behaviour of its
 * own. The only logic is the presence flag that each property setter raises and each Specified
 * member reports.
 */
using System;
using ProtoBuf;

namespace Shark
{
    [Message(GameOpcode.GC_SyncBrawlCSData)]
    [ProtoContract]
    public class GC_SyncBrawlCSData
    {
        /// <summary>
        /// A fresh instance reports the field unset even though the int already holds 0; this flag
        /// is what tells a sent 0 apart from an absent value.
        /// </summary>
        private bool PlayerKillScoreHasVal;
        /// <summary>
        /// Writing this public field skips the flag, so an outgoing message built this way still
        /// reports PlayerKillScoreSpecified as false.
        /// </summary>
        public int _PlayerKillScore;
        /// <summary>
        /// All seven sync fields are marked IsRequired = true, and tags 1 to 7 must stay in step
        /// with the peer's definition of this message.
        /// </summary>
        [ProtoMember(1, IsRequired = true)]
        public int PlayerKillScore
        {
            get { return _PlayerKillScore; }
            set { _PlayerKillScore = value; PlayerKillScoreHasVal = true; }
        }
        public bool PlayerKillScoreSpecified => PlayerKillScoreHasVal;
        private bool MosnterKillScoreHasVal;
        public int _MosnterKillScore;
        /// <summary>
        /// Renaming the property leaves the wire format unchanged, since only tag 2 identifies it,
        /// but the Specified member must be renamed with it to keep the pairing.
        /// </summary>
        [ProtoMember(2, IsRequired = true)]
        public int MosnterKillScore
        {
            get { return _MosnterKillScore; }
            set { _MosnterKillScore = value; MosnterKillScoreHasVal = true; }
        }
        public bool MosnterKillScoreSpecified => MosnterKillScoreHasVal;
        private bool CurStageHasVal;
        /// <summary>
        /// Current and total values come in pairs (tags 3 to 6); this class sets no bound between
        /// them, so any limit rests with the code that fills or reads the message.
        /// </summary>
        public int _CurStage;
        [ProtoMember(3, IsRequired = true)]
        public int CurStage
        {
            get { return _CurStage; }
            set { _CurStage = value; CurStageHasVal = true; }
        }
        public bool CurStageSpecified => CurStageHasVal;
        private bool TotalStageHasVal;
        public int _TotalStage;
        [ProtoMember(4, IsRequired = true)]
        public int TotalStage
        {
            get { return _TotalStage; }
            set { _TotalStage = value; TotalStageHasVal = true; }
        }
        public bool TotalStageSpecified => TotalStageHasVal;
        private bool CurScoreHasVal;
        public int _CurScore;
        [ProtoMember(5, IsRequired = true)]
        public int CurScore
        {
            get { return _CurScore; }
            set { _CurScore = value; CurScoreHasVal = true; }
        }
        public bool CurScoreSpecified => CurScoreHasVal;
        private bool TotalScoreHasVal;
        public int _TotalScore;
        [ProtoMember(6, IsRequired = true)]
        public int TotalScore
        {
            get { return _TotalScore; }
            set { _TotalScore = value; TotalScoreHasVal = true; }
        }
        public bool TotalScoreSpecified => TotalScoreHasVal;
        private bool ExpHasVal;
        /// <summary>
        /// A long, unlike the int scores, so experience values beyond the int range survive the
        /// round trip.
        /// </summary>
        public long _Exp;
        [ProtoMember(7, IsRequired = true)]
        public long Exp
        {
            get { return _Exp; }
            set { _Exp = value; ExpHasVal = true; }
        }
        public bool ExpSpecified => ExpHasVal;
    }
    [Message(GameOpcode.GC_BrawlCSUI)]
    [ProtoContract]
    public class GC_BrawlCSUI
    {
        private bool OpHasVal;
        /// <summary>
        /// Op is required while LeaveTime is optional. A receiver should check LeaveTimeSpecified,
        /// because an unsent leave time reads 0.
        /// </summary>
        public bool _Op;
        [ProtoMember(1, IsRequired = true)]
        public bool Op
        {
            get { return _Op; }
            set { _Op = value; OpHasVal = true; }
        }
        public bool OpSpecified => OpHasVal;
        private bool LeaveTimeHasVal;
        public long _LeaveTime;
        [ProtoMember(2, IsRequired = false)]
        public long LeaveTime
        {
            get { return _LeaveTime; }
            set { _LeaveTime = value; LeaveTimeHasVal = true; }
        }
        public bool LeaveTimeSpecified => LeaveTimeHasVal;
    }
    [Message(GameOpcode.CG_EnterBrawlCS)]
    [ProtoContract]
    public class CG_EnterBrawlCS
    {
        private bool Param1HasVal;
        /// <summary>
        /// CG_EnterBrawlCS and CG_GetBrawlReward have the same single-field layout. They stay
        /// separate classes because each Message attribute binds its class to its own opcode.
        /// </summary>
        public int _Param1;
        [ProtoMember(1, IsRequired = true)]
        public int Param1
        {
            get { return _Param1; }
            set { _Param1 = value; Param1HasVal = true; }
        }
        public bool Param1Specified => Param1HasVal;
    }
    [Message(GameOpcode.GC_EnterBrawlCS_Ret)]
    [ProtoContract]
    public class GC_EnterBrawlCS_Ret
    {
        private bool ResultHasVal;
        /// <summary>
        /// Carried as a raw int; this class gives its values no meaning, and an unset Result reads
        /// 0 with ResultSpecified false.
        /// </summary>
        public int _Result;
        [ProtoMember(1, IsRequired = true)]
        public int Result
        {
            get { return _Result; }
            set { _Result = value; ResultHasVal = true; }
        }
        public bool ResultSpecified => ResultHasVal;
    }
    [Message(GameOpcode.CG_GetBrawlReward)]
    [ProtoContract]
    public class CG_GetBrawlReward
    {
        private bool Param1HasVal;
        public int _Param1;
        [ProtoMember(1, IsRequired = true)]
        public int Param1
        {
            get { return _Param1; }
            set { _Param1 = value; Param1HasVal = true; }
        }
        public bool Param1Specified => Param1HasVal;
    }
    [Message(GameOpcode.GC_GetBrawlReward_Ret)]
    [ProtoContract]
    public class GC_GetBrawlReward_Ret
    {
        private bool ResultHasVal;
        public int _Result;
        [ProtoMember(1, IsRequired = true)]
        public int Result
        {
            get { return _Result; }
            set { _Result = value; ResultHasVal = true; }
        }
        public bool ResultSpecified => ResultHasVal;
    }
    [Message(GameOpcode.CG_GuaJiSet_Ask)]
    [ProtoContract]
    public class CG_GuaJiSet_Ask
    {
        private bool TypeHasVal;
        public int _Type;
        [ProtoMember(1, IsRequired = true)]
        public int Type
        {
            get { return _Type; }
            set { _Type = value; TypeHasVal = true; }
        }
        public bool TypeSpecified => TypeHasVal;
        private bool GuaJiSetHasVal;
        /// <summary>
        /// The request sends a bool under tag 2, while GC_GuaJiSet_Ret sends an int GuajiSetValue
        /// under the same tag. The two sides of the exchange do not share a field type.
        /// </summary>
        public bool _GuaJiSet;
        [ProtoMember(2, IsRequired = true)]
        public bool GuaJiSet
        {
            get { return _GuaJiSet; }
            set { _GuaJiSet = value; GuaJiSetHasVal = true; }
        }
        public bool GuaJiSetSpecified => GuaJiSetHasVal;
    }
    [Message(GameOpcode.GC_GuaJiSet_Ret)]
    [ProtoContract]
    public class GC_GuaJiSet_Ret
    {
        private bool TypeHasVal;
        public int _Type;
        [ProtoMember(1, IsRequired = true)]
        public int Type
        {
            get { return _Type; }
            set { _Type = value; TypeHasVal = true; }
        }
        public bool TypeSpecified => TypeHasVal;
        private bool GuajiSetValueHasVal;
        public int _GuajiSetValue;
        [ProtoMember(2, IsRequired = true)]
        public int GuajiSetValue
        {
            get { return _GuajiSetValue; }
            set { _GuajiSetValue = value; GuajiSetValueHasVal = true; }
        }
        public bool GuajiSetValueSpecified => GuajiSetValueHasVal;
    }
    [Message(GameOpcode.GC_ActiveChangeJob)]
    [ProtoContract]
    public class GC_ActiveChangeJob
    {
        private bool ProcessingLevelHasVal;
        /// <summary>
        /// Both fields of this message are optional, so either may arrive alone; the Specified
        /// members show which ones were sent.
        /// </summary>
        public int _ProcessingLevel;
        [ProtoMember(1, IsRequired = false)]
        public int ProcessingLevel
        {
            get { return _ProcessingLevel; }
            set { _ProcessingLevel = value; ProcessingLevelHasVal = true; }
        }
        public bool ProcessingLevelSpecified => ProcessingLevelHasVal;
        private bool ProcessingStageHasVal;
        public int _ProcessingStage;
        [ProtoMember(2, IsRequired = false)]
        public int ProcessingStage
        {
            get { return _ProcessingStage; }
            set { _ProcessingStage = value; ProcessingStageHasVal = true; }
        }
        public bool ProcessingStageSpecified => ProcessingStageHasVal;
    }
    [Message(GameOpcode.CG_GuaJiOperation_Ask)]
    [ProtoContract]
    public class CG_GuaJiOperation_Ask
    {
        private bool TypeHasVal;
        public int _Type;
        [ProtoMember(1, IsRequired = true)]
        public int Type
        {
            get { return _Type; }
            set { _Type = value; TypeHasVal = true; }
        }
        public bool TypeSpecified => TypeHasVal;
        private bool EquipGuidHasVal;
        /// <summary>
        /// Only Type is required, so the request may go out without a guid. EquipGuidSpecified
        /// stays false unless EquipGuid is assigned.
        /// </summary>
        public long _EquipGuid;
        [ProtoMember(2, IsRequired = false)]
        public long EquipGuid
        {
            get { return _EquipGuid; }
            set { _EquipGuid = value; EquipGuidHasVal = true; }
        }
        public bool EquipGuidSpecified => EquipGuidHasVal;
    }
    [Message(GameOpcode.CG_CSShopExchange_Ask)]
    [ProtoContract]
    public class CG_CSShopExchange_Ask
    {
        private bool IndexHasVal;
        /// <summary>
        /// A bare int index with no range check here; any bounds apply where the receiver uses it.
        /// </summary>
        public int _Index;
        [ProtoMember(1, IsRequired = true)]
        public int Index
        {
            get { return _Index; }
            set { _Index = value; IndexHasVal = true; }
        }
        public bool IndexSpecified => IndexHasVal;
    }
    [Message(GameOpcode.GC_CSShopExchange_Ret)]
    [ProtoContract]
    public class GC_CSShopExchange_Ret
    {
        private bool IsSucceedHasVal;
        /// <summary>
        /// An absent IsSucceed reads false, the same as an explicit failure; only
        /// IsSucceedSpecified tells the two apart.
        /// </summary>
        public bool _IsSucceed;
        [ProtoMember(1, IsRequired = true)]
        public bool IsSucceed
        {
            get { return _IsSucceed; }
            set { _IsSucceed = value; IsSucceedHasVal = true; }
        }
        public bool IsSucceedSpecified => IsSucceedHasVal;
    }
}

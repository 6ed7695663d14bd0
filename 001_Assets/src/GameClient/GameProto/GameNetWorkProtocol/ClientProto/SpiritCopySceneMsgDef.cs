/*
 * Declares protobuf-net contracts for an experience copy scene. A large state message carries
 * stage, kills, experience, buff, timers and per-stage values. Request and reply pairs cover
 * encouragement, potions and a ShouHu item, and a UI message holds current and best records.
 * Requests carry a Type and, for items, a guid. Replies return an int Result and either echo Type
 * or return updated potion values. Each scalar field is wrapped with a presence flag that only its
 * property setter raises and that a Specified member reports.
 */
using System;
using ProtoBuf;

namespace Shark
{
    [Message(GameOpcode.GC_SyncExpCSData)]
    [ProtoContract]
    public class GC_SyncExpCSData
    {
        /// <summary>
        /// Like every flag in these classes, it is private, raised only by its setter, and never
        /// reset to false once raised.
        /// </summary>
        private bool StageHasVal;
        public int _Stage;
        [ProtoMember(1, IsRequired = true)]
        public int Stage
        {
            get { return _Stage; }
            set { _Stage = value; StageHasVal = true; }
        }
        public bool StageSpecified => StageHasVal;
        private bool MonsterKillNumHasVal;
        public int _MonsterKillNum;
        [ProtoMember(2, IsRequired = true)]
        public int MonsterKillNum
        {
            get { return _MonsterKillNum; }
            set { _MonsterKillNum = value; MonsterKillNumHasVal = true; }
        }
        public bool MonsterKillNumSpecified => MonsterKillNumHasVal;
        private bool ExpHasVal;
        /// <summary>
        /// Experience values are long here, while kill counts and the Buff value stay int.
        /// </summary>
        public long _Exp;
        [ProtoMember(3, IsRequired = true)]
        public long Exp
        {
            get { return _Exp; }
            set { _Exp = value; ExpHasVal = true; }
        }
        public bool ExpSpecified => ExpHasVal;
        private bool BuffHasVal;
        public int _Buff;
        [ProtoMember(4, IsRequired = true)]
        public int Buff
        {
            get { return _Buff; }
            set { _Buff = value; BuffHasVal = true; }
        }
        public bool BuffSpecified => BuffHasVal;
        private bool ExpPotionHasVal;
        public int _ExpPotion;
        [ProtoMember(5, IsRequired = true)]
        public int ExpPotion
        {
            get { return _ExpPotion; }
            set { _ExpPotion = value; ExpPotionHasVal = true; }
        }
        public bool ExpPotionSpecified => ExpPotionHasVal;
        private bool ExpTeamHasVal;
        public int _ExpTeam;
        [ProtoMember(6, IsRequired = true)]
        public int ExpTeam
        {
            get { return _ExpTeam; }
            set { _ExpTeam = value; ExpTeamHasVal = true; }
        }
        public bool ExpTeamSpecified => ExpTeamHasVal;
        private bool StageTimeHasVal;
        /// <summary>
        /// StageTime is an int and StartTime a long. This class never combines them, so any shared
        /// unit is settled by the code that reads them.
        /// </summary>
        public int _StageTime;
        [ProtoMember(7, IsRequired = true)]
        public int StageTime
        {
            get { return _StageTime; }
            set { _StageTime = value; StageTimeHasVal = true; }
        }
        public bool StageTimeSpecified => StageTimeHasVal;
        private bool StartTimeHasVal;
        public long _StartTime;
        [ProtoMember(8, IsRequired = true)]
        public long StartTime
        {
            get { return _StartTime; }
            set { _StartTime = value; StartTimeHasVal = true; }
        }
        public bool StartTimeSpecified => StartTimeHasVal;
        private bool StartHasVal;
        public bool _Start;
        /// <summary>
        /// Start is a required bool whose default is also false, so StartSpecified is what shows
        /// whether the sender set it.
        /// </summary>
        [ProtoMember(9, IsRequired = true)]
        public bool Start
        {
            get { return _Start; }
            set { _Start = value; StartHasVal = true; }
        }
        public bool StartSpecified => StartHasVal;
        private bool ExpLostHasVal;
        /// <summary>
        /// ExpLost is a long like Exp; it is the last of the ten required fields (tags 1 to 10).
        /// </summary>
        public long _ExpLost;
        [ProtoMember(10, IsRequired = true)]
        public long ExpLost
        {
            get { return _ExpLost; }
            set { _ExpLost = value; ExpLostHasVal = true; }
        }
        public bool ExpLostSpecified => ExpLostHasVal;
        private bool StageOneStrHasVal;
        /// <summary>
        /// From tag 11 on, every field is optional. An absent one reads 0 and reports Specified
        /// false, so callers should check the flag before using the value.
        /// </summary>
        public int _StageOneStr;
        [ProtoMember(11, IsRequired = false)]
        public int StageOneStr
        {
            get { return _StageOneStr; }
            set { _StageOneStr = value; StageOneStrHasVal = true; }
        }
        public bool StageOneStrSpecified => StageOneStrHasVal;
        private bool StagetwoTopHasVal;
        public int _StagetwoTop;
        [ProtoMember(12, IsRequired = false)]
        public int StagetwoTop
        {
            get { return _StagetwoTop; }
            set { _StagetwoTop = value; StagetwoTopHasVal = true; }
        }
        public bool StagetwoTopSpecified => StagetwoTopHasVal;
        private bool StagetwoBottomHasVal;
        /// <summary>
        /// StagetwoTop and StagetwoBottom are separate optional ints (tags 12 and 13); either may
        /// be sent without the other.
        /// </summary>
        public int _StagetwoBottom;
        [ProtoMember(13, IsRequired = false)]
        public int StagetwoBottom
        {
            get { return _StagetwoBottom; }
            set { _StagetwoBottom = value; StagetwoBottomHasVal = true; }
        }
        public bool StagetwoBottomSpecified => StagetwoBottomHasVal;
        private bool YuanShenExpHasVal;
        public long _YuanShenExp;
        [ProtoMember(14, IsRequired = false)]
        public long YuanShenExp
        {
            get { return _YuanShenExp; }
            set { _YuanShenExp = value; YuanShenExpHasVal = true; }
        }
        public bool YuanShenExpSpecified => YuanShenExpHasVal;
        private bool YuanShenExpPotionHasVal;
        /// <summary>
        /// The same kind of value travels as optional tag 15 here and as required tag 3 in
        /// GC_ExpPotion_Ret. Tag numbers belong to each message, so the two need not agree.
        /// </summary>
        public long _YuanShenExpPotion;
        [ProtoMember(15, IsRequired = false)]
        public long YuanShenExpPotion
        {
            get { return _YuanShenExpPotion; }
            set { _YuanShenExpPotion = value; YuanShenExpPotionHasVal = true; }
        }
        public bool YuanShenExpPotionSpecified => YuanShenExpPotionHasVal;
    }
    [Message(GameOpcode.CG_ExpEncourage_Ask)]
    [ProtoContract]
    public class CG_ExpEncourage_Ask
    {
        private bool TypeHasVal;
        /// <summary>
        /// A one-field request. The reply GC_ExpEncourage_Ret returns this Type at tag 2 after its
        /// Result.
        /// </summary>
        public int _Type;
        [ProtoMember(1, IsRequired = true)]
        public int Type
        {
            get { return _Type; }
            set { _Type = value; TypeHasVal = true; }
        }
        public bool TypeSpecified => TypeHasVal;
    }
    [Message(GameOpcode.GC_ExpEncourage_Ret)]
    [ProtoContract]
    public class GC_ExpEncourage_Ret
    {
        private bool ResultHasVal;
        /// <summary>
        /// Result takes tag 1 and the echoed Type tag 2, the reverse of the request, where Type is
        /// tag 1.
        /// </summary>
        public int _Result;
        [ProtoMember(1, IsRequired = true)]
        public int Result
        {
            get { return _Result; }
            set { _Result = value; ResultHasVal = true; }
        }
        public bool ResultSpecified => ResultHasVal;
        private bool TypeHasVal;
        public int _Type;
        [ProtoMember(2, IsRequired = true)]
        public int Type
        {
            get { return _Type; }
            set { _Type = value; TypeHasVal = true; }
        }
        public bool TypeSpecified => TypeHasVal;
    }
    [Message(GameOpcode.CG_ExpPotion_Ask)]
    [ProtoContract]
    public class CG_ExpPotion_Ask
    {
        private bool ItemGuidHasVal;
        /// <summary>
        /// The item is named by a long guid, and both fields are required.
        /// </summary>
        public long _ItemGuid;
        [ProtoMember(1, IsRequired = true)]
        public long ItemGuid
        {
            get { return _ItemGuid; }
            set { _ItemGuid = value; ItemGuidHasVal = true; }
        }
        public bool ItemGuidSpecified => ItemGuidHasVal;
        private bool TypeHasVal;
        public int _Type;
        [ProtoMember(2, IsRequired = true)]
        public int Type
        {
            get { return _Type; }
            set { _Type = value; TypeHasVal = true; }
        }
        public bool TypeSpecified => TypeHasVal;
    }
    [Message(GameOpcode.GC_ExpPotion_Ret)]
    [ProtoContract]
    public class GC_ExpPotion_Ret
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
        private bool ExpPotionHasVal;
        /// <summary>
        /// ExpPotion is int and YuanShenExpPotion long, the same types as in GC_SyncExpCSData, so a
        /// value read from one message fits the matching field of the other.
        /// </summary>
        public int _ExpPotion;
        [ProtoMember(2, IsRequired = true)]
        public int ExpPotion
        {
            get { return _ExpPotion; }
            set { _ExpPotion = value; ExpPotionHasVal = true; }
        }
        public bool ExpPotionSpecified => ExpPotionHasVal;
        private bool YuanShenExpPotionHasVal;
        public long _YuanShenExpPotion;
        [ProtoMember(3, IsRequired = true)]
        public long YuanShenExpPotion
        {
            get { return _YuanShenExpPotion; }
            set { _YuanShenExpPotion = value; YuanShenExpPotionHasVal = true; }
        }
        public bool YuanShenExpPotionSpecified => YuanShenExpPotionHasVal;
    }
    [Message(GameOpcode.CG_ExpShouHu_Ask)]
    [ProtoContract]
    public class CG_ExpShouHu_Ask
    {
        /// <summary>
        /// Same two-field layout and tags as CG_ExpPotion_Ask; the opcode in the Message attribute
        /// is what tells the two requests apart.
        /// </summary>
        private bool ItemGuidHasVal;
        public long _ItemGuid;
        [ProtoMember(1, IsRequired = true)]
        public long ItemGuid
        {
            get { return _ItemGuid; }
            set { _ItemGuid = value; ItemGuidHasVal = true; }
        }
        public bool ItemGuidSpecified => ItemGuidHasVal;
        private bool TypeHasVal;
        public int _Type;
        [ProtoMember(2, IsRequired = true)]
        public int Type
        {
            get { return _Type; }
            set { _Type = value; TypeHasVal = true; }
        }
        public bool TypeSpecified => TypeHasVal;
    }
    [Message(GameOpcode.GC_ExpShouHu_Ret)]
    [ProtoContract]
    public class GC_ExpShouHu_Ret
    {
        private bool ResultHasVal;
        /// <summary>
        /// Like GC_ExpEncourage_Ret, this reply carries only Result and the echoed Type, with no
        /// updated counts.
        /// </summary>
        public int _Result;
        [ProtoMember(1, IsRequired = true)]
        public int Result
        {
            get { return _Result; }
            set { _Result = value; ResultHasVal = true; }
        }
        public bool ResultSpecified => ResultHasVal;
        private bool TypeHasVal;
        public int _Type;
        [ProtoMember(2, IsRequired = true)]
        public int Type
        {
            get { return _Type; }
            set { _Type = value; TypeHasVal = true; }
        }
        public bool TypeSpecified => TypeHasVal;
    }
    [Message(GameOpcode.GC_ExpCSUI)]
    [ProtoContract]
    public class GC_ExpCSUI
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
        private bool OpHasVal;
        /// <summary>
        /// Type and Op are required, while the two records and YuanShenExp are optional and may be
        /// left out.
        /// </summary>
        public bool _Op;
        [ProtoMember(2, IsRequired = true)]
        public bool Op
        {
            get { return _Op; }
            set { _Op = value; OpHasVal = true; }
        }
        public bool OpSpecified => OpHasVal;
        private bool CurRecordHasVal;
        public long _CurRecord;
        [ProtoMember(3, IsRequired = false)]
        public long CurRecord
        {
            get { return _CurRecord; }
            set { _CurRecord = value; CurRecordHasVal = true; }
        }
        public bool CurRecordSpecified => CurRecordHasVal;
        private bool BestRecordHasVal;
        /// <summary>
        /// BestRecord is a separate optional long; an unsent value reads 0, which is
        /// indistinguishable from a real zero record except through BestRecordSpecified.
        /// </summary>
        public long _BestRecord;
        [ProtoMember(4, IsRequired = false)]
        public long BestRecord
        {
            get { return _BestRecord; }
            set { _BestRecord = value; BestRecordHasVal = true; }
        }
        public bool BestRecordSpecified => BestRecordHasVal;
        private bool YuanShenExpHasVal;
        /// <summary>
        /// Tag 5 here, against tag 14 in GC_SyncExpCSData: the tag is fixed per message and must
        /// match the peer's definition of this one.
        /// </summary>
        public long _YuanShenExp;
        [ProtoMember(5, IsRequired = false)]
        public long YuanShenExp
        {
            get { return _YuanShenExp; }
            set { _YuanShenExp = value; YuanShenExpHasVal = true; }
        }
        public bool YuanShenExpSpecified => YuanShenExpHasVal;
    }
}

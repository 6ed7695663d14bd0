/*
 * Holds protobuf-net contracts for messages 779 to 784. They are a byte-array sync, a progress
 * sync with two required flags, two member-less messages, and an evaluation sync with seven
 * members, three of them required. Scalars and the array follow the setter-plus-flag pattern, and
 * each Specified getter reports the flag; for the array it also requires a non-null value.
 */
namespace Shark
{
    using System;
    using ProtoBuf;

    [global::MessageAttribute(779)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_Sync_MissionSectionReward
    {
        public GC_Sync_MissionSectionReward()
        {
        }

        private bool MissionSectionRewardHasVal;
        /// <summary>
        /// The setter stores the caller's array itself, not a copy, so later writes to that array
        /// show through MissionSectionReward.
        /// </summary>
        public byte[] _MissionSectionReward;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public byte[] MissionSectionReward
        {
            get { return _MissionSectionReward; }
            set
            {
                _MissionSectionReward = value;
                MissionSectionRewardHasVal = true;
            }
        }

        public bool MissionSectionRewardSpecified
        {
            // An empty array is non-null, so MissionSectionReward = new byte[0] reports true.
            // Assigning null reports false even though the flag is raised.
            get { return MissionSectionReward != null && MissionSectionRewardHasVal; }
        }
    }

    [global::MessageAttribute(780)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_Sync_MissionSectionProc
    {
        public GC_Sync_MissionSectionProc()
        {
        }

        private bool MissionSectionProcHasVal;
        public int _MissionSectionProc;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int MissionSectionProc
        {
            get { return _MissionSectionProc; }
            set
            {
                _MissionSectionProc = value;
                MissionSectionProcHasVal = true;
            }
        }

        public bool MissionSectionProcSpecified
        {
            // Depends on the flag alone, so a progress of 0 set through the setter counts as
            // specified.
            get { int val = MissionSectionProc; return MissionSectionProcHasVal; }
        }

        private bool IsMissionCompleteHasVal;
        public bool _IsMissionComplete;
        /// <summary>
        /// Required, as are tags 1 and 3; this contract has no optional member.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public bool IsMissionComplete
        {
            get { return _IsMissionComplete; }
            set
            {
                _IsMissionComplete = value;
                IsMissionCompleteHasVal = true;
            }
        }

        public bool IsMissionCompleteSpecified
        {
            get { bool val = IsMissionComplete; return IsMissionCompleteHasVal; }
        }

        private bool IsInitHasVal;
        public bool _IsInit;
        /// <summary>
        /// The three flags are independent: setting MissionSectionProc does not mark
        /// IsMissionComplete or IsInit, and each needs its own setter call.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public bool IsInit
        {
            get { return _IsInit; }
            set
            {
                _IsInit = value;
                IsInitHasVal = true;
            }
        }

        public bool IsInitSpecified
        {
            get { bool val = IsInit; return IsInitHasVal; }
        }
    }

    /// <summary>
    /// CG_ReceiveMissionSectionReward_Ask, CG_Sync_SJCopySceneStart and GC_ShowBloodTips declare no
    /// members, so an instance carries only its type and message number.
    /// </summary>
    [global::MessageAttribute(781)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_ReceiveMissionSectionReward_Ask
    {
        public CG_ReceiveMissionSectionReward_Ask()
        {
        }
    }

    [global::MessageAttribute(782)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_Sync_SJCopySceneStart
    {
        public CG_Sync_SJCopySceneStart()
        {
        }
    }

    [global::MessageAttribute(783)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_ShowBloodTips
    {
        public GC_ShowBloodTips()
        {
        }
    }

    [global::MessageAttribute(784)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_Sync_CSEvaluation
    {
        public GC_Sync_CSEvaluation()
        {
        }

        private bool EvaluationHasVal;
        public int _Evaluation;
        /// <summary>
        /// Tags 1, 2 and 6 are required, and tags 3, 4, 5 and 7 are optional. Each has its own
        /// flag, so any subset of the optional members can be marked.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int Evaluation
        {
            get { return _Evaluation; }
            set
            {
                _Evaluation = value;
                EvaluationHasVal = true;
            }
        }

        public bool EvaluationSpecified
        {
            get { int val = Evaluation; return EvaluationHasVal; }
        }

        private bool LeftMillSecsHasVal;
        public int _LeftMillSecs;
        /// <summary>
        /// Held as an int, so the largest value it can carry is 2,147,483,647, and negative values
        /// can also be stored.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int LeftMillSecs
        {
            get { return _LeftMillSecs; }
            set
            {
                _LeftMillSecs = value;
                LeftMillSecsHasVal = true;
            }
        }

        public bool LeftMillSecsSpecified
        {
            get { int val = LeftMillSecs; return LeftMillSecsHasVal; }
        }

        private bool IsEndCopyHasVal;
        public bool _IsEndCopy;
        /// <summary>
        /// Optional: when this setter is never called, IsEndCopySpecified is false and IsEndCopy
        /// reads as false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false)]
        public bool IsEndCopy
        {
            get { return _IsEndCopy; }
            set
            {
                _IsEndCopy = value;
                IsEndCopyHasVal = true;
            }
        }

        public bool IsEndCopySpecified
        {
            get { bool val = IsEndCopy; return IsEndCopyHasVal; }
        }

        private bool IsChangeStageHasVal;
        public bool _IsChangeStage;
        /// <summary>
        /// IsChangeStage and IsUpdateCopySceneStage, at tags 4 and 5, are separate optional
        /// booleans; setting one leaves the other's flag down.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false)]
        public bool IsChangeStage
        {
            get { return _IsChangeStage; }
            set
            {
                _IsChangeStage = value;
                IsChangeStageHasVal = true;
            }
        }

        public bool IsChangeStageSpecified
        {
            get { bool val = IsChangeStage; return IsChangeStageHasVal; }
        }

        private bool IsUpdateCopySceneStageHasVal;
        public bool _IsUpdateCopySceneStage;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false)]
        public bool IsUpdateCopySceneStage
        {
            get { return _IsUpdateCopySceneStage; }
            set
            {
                _IsUpdateCopySceneStage = value;
                IsUpdateCopySceneStageHasVal = true;
            }
        }

        public bool IsUpdateCopySceneStageSpecified
        {
            get { bool val = IsUpdateCopySceneStage; return IsUpdateCopySceneStageHasVal; }
        }

        private bool TypeHasVal;
        public int _Type;
        /// <summary>
        /// Required even though it follows the optional tags 3 to 5, because requiredness is set
        /// per member, independent of tag order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = true)]
        public int Type
        {
            get { return _Type; }
            set
            {
                _Type = value;
                TypeHasVal = true;
            }
        }

        public bool TypeSpecified
        {
            get { int val = Type; return TypeHasVal; }
        }

        private bool IsBoxRewardTimeHasVal;
        public int _IsBoxRewardTime;
        /// <summary>
        /// Typed int, so it carries any 32-bit value rather than only true or false. Its Specified
        /// getter follows the same flag rule as the other ints.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false)]
        public int IsBoxRewardTime
        {
            get { return _IsBoxRewardTime; }
            set
            {
                _IsBoxRewardTime = value;
                IsBoxRewardTimeHasVal = true;
            }
        }

        public bool IsBoxRewardTimeSpecified
        {
            get { int val = IsBoxRewardTime; return IsBoxRewardTimeHasVal; }
        }
    }
}

/*
 * Holds protobuf-net contracts for messages 774 to 778: a state sync, two end-of-run results, and
 * a request and response pair in which the request has no members. Scalars use the
 * setter-plus-flag pattern. Lists are created empty with each instance, and the single byte array
 * is specified only when it is non-null.
 */
namespace Shark
{
    using System.Collections.Generic;
    using ProtoBuf;

    [global::MessageAttribute(774)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_MoNengFeiXuState
    {
        public GC_MoNengFeiXuState()
        {
        }

        private bool StateHasVal;
        public int _State;
        /// <summary>
        /// The single member is a required int. State = 0 assigned through the setter is reported
        /// as specified, but a fresh instance is not.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int State
        {
            get { return _State; }
            set
            {
                _State = value;
                StateHasVal = true;
            }
        }

        public bool StateSpecified
        {
            get { int val = State; return StateHasVal; }
        }
    }

    [global::MessageAttribute(775)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_MoNengFeiXuEnd
    {
        public GC_MoNengFeiXuEnd()
        {
        }

        private bool IsSuccessHasVal;
        public bool _IsSuccess;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public bool IsSuccess
        {
            get { return _IsSuccess; }
            set
            {
                _IsSuccess = value;
                // protobuf-net assigns through this setter when tag 1 is read, so a received
                // IsSuccess raises the flag just as a local assignment does.
                IsSuccessHasVal = true;
            }
        }

        public bool IsSuccessSpecified
        {
            get { bool val = IsSuccess; return IsSuccessHasVal; }
        }

        /// <summary>
        /// RewardItemId and RewardItemCount are separate repeated fields at tags 2 and 3. The class
        /// keeps no link between them, so any pairing by index is left to whoever reads them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, TypeName = "Shark.int")]
        public System.Collections.Generic.List<int> RewardItemId = new System.Collections.Generic.List<int>();

        [global::ProtoBuf.ProtoMember(3, TypeName = "Shark.int")]
        public System.Collections.Generic.List<int> RewardItemCount = new System.Collections.Generic.List<int>();

        private bool TimeHasVal;
        public int _Time;
        /// <summary>
        /// Required tag 4, declared after the two lists; protobuf-net writes fields in tag order,
        /// not declaration order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true)]
        public int Time
        {
            get { return _Time; }
            set
            {
                _Time = value;
                TimeHasVal = true;
            }
        }

        public bool TimeSpecified
        {
            get { int val = Time; return TimeHasVal; }
        }

        private bool PassIndexHasVal;
        public byte[] _PassIndex;
        /// <summary>
        /// Optional byte array at tag 5. The setter keeps the caller's array rather than a copy.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false)]
        public byte[] PassIndex
        {
            get { return _PassIndex; }
            set
            {
                _PassIndex = value;
                PassIndexHasVal = true;
            }
        }

        public bool PassIndexSpecified
        {
            get { return PassIndex != null && PassIndexHasVal; }
        }
    }

    /// <summary>
    /// Shares IsSuccess at tag 1 with GC_MoNengFeiXuEnd, but Time sits at tag 2 here and tag 4
    /// there, so the two are not interchangeable on the wire.
    /// </summary>
    [global::MessageAttribute(776)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_ChangeJobCopyEnd
    {
        public GC_ChangeJobCopyEnd()
        {
        }

        private bool IsSuccessHasVal;
        public bool _IsSuccess;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public bool IsSuccess
        {
            get { return _IsSuccess; }
            set
            {
                _IsSuccess = value;
                IsSuccessHasVal = true;
            }
        }

        public bool IsSuccessSpecified
        {
            get { bool val = IsSuccess; return IsSuccessHasVal; }
        }

        private bool TimeHasVal;
        public int _Time;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int Time
        {
            get { return _Time; }
            set
            {
                _Time = value;
                TimeHasVal = true;
            }
        }

        public bool TimeSpecified
        {
            get { int val = Time; return TimeHasVal; }
        }
    }

    /// <summary>
    /// One required int at tag 1, while CG_GetFreeOCTime_Ask below declares no members at all.
    /// </summary>
    [global::MessageAttribute(777)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_GetFreeOCTime_Ret
    {
        public GC_GetFreeOCTime_Ret()
        {
        }

        private bool RetTypeHasVal;
        public int _RetType;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int RetType
        {
            get { return _RetType; }
            set
            {
                _RetType = value;
                RetTypeHasVal = true;
            }
        }

        public bool RetTypeSpecified
        {
            get { int val = RetType; return RetTypeHasVal; }
        }
    }

    /// <summary>
    /// An instance serializes with no fields; message number 778 alone identifies it.
    /// </summary>
    [global::MessageAttribute(778)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_GetFreeOCTime_Ask
    {
        public CG_GetFreeOCTime_Ask()
        {
        }
    }
}

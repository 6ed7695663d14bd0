/*
 * Holds five required scalars, PlayerNum, MatchTime, IsOverTime, IsMatchSuccess and MaxNum, as
 * protobuf fields 1 to 5 under MessageAttribute 1376. Each property setter stores into its public
 * backing field and raises a private flag, which the matching Specified property reports.
 */
using ProtoBuf;

namespace Shark
{
    // 子鸡吃虫状态广播同步
    // 1376_子鸡吃虫状态广播同步
    [global::MessageAttribute(1376)]
    [ProtoContract()]
    public class GC_ChickLittleSynchronization
    {
        #region duang
        private bool PlayerNumHasVal;
        public int _PlayerNum;
        private bool MatchTimeHasVal;
        /// <summary>
        /// MatchTime is a long and takes TwosComplement like the ints, while the two bools below
        /// use DataFormat Default.
        /// </summary>
        public long _MatchTime;
        private bool IsOverTimeHasVal;
        /// <summary>
        /// A bool defaults to false, so an IsOverTime that was never set looks the same as false by
        /// value alone. IsOverTimeSpecified tells the two apart.
        /// </summary>
        public bool _IsOverTime;
        private bool IsMatchSuccessHasVal;
        public bool _IsMatchSuccess;
        private bool MaxNumHasVal;
        public int _MaxNum;
        #endregion

        // properties
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"PlayerNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int PlayerNum
        {
            get { return _PlayerNum; }
            set
            {
                _PlayerNum = value;
                PlayerNumHasVal = true;
            }
        }
        public bool PlayerNumSpecified => (PlayerNum != null) && PlayerNumHasVal;

        // properties
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"MatchTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long MatchTime
        {
            get { return _MatchTime; }
            set
            {
                _MatchTime = value;
                MatchTimeHasVal = true;
            }
        }
        public bool MatchTimeSpecified => (MatchTime != null) && MatchTimeHasVal;

        // properties
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"IsOverTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool IsOverTime
        {
            get { return _IsOverTime; }
            set
            {
                _IsOverTime = value;
                IsOverTimeHasVal = true;
            }
        }
        /// <summary>
        /// A bool compared with null is always true, so this is IsOverTimeHasVal.
        /// </summary>
        public bool IsOverTimeSpecified => (IsOverTime != null) && IsOverTimeHasVal;

        // properties
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"IsMatchSuccess", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool IsMatchSuccess
        {
            get { return _IsMatchSuccess; }
            set
            {
                _IsMatchSuccess = value;
                IsMatchSuccessHasVal = true;
            }
        }
        public bool IsMatchSuccessSpecified => (IsMatchSuccess != null) && IsMatchSuccessHasVal;

        // properties
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"MaxNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int MaxNum
        {
            get { return _MaxNum; }
            set
            {
                _MaxNum = value;
                MaxNumHasVal = true;
            }
        }
        /// <summary>
        /// MaxNum is required, so protobuf-net does not skip it for holding 0. A MaxNum of 0 is
        /// kept on the wire like any other value.
        /// </summary>
        public bool MaxNumSpecified => (MaxNum != null) && MaxNumHasVal;
    }
}

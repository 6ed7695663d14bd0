/*
 * Defines two protobuf-net message contracts that hold a user's reward state for two pairs of
 * reward tracks: int status lists, date strings and, in the second class, two int indexes. Each
 * scalar member follows one pattern: a public backing field, a private has-value flag that the
 * property setter raises, and a read-only ...Specified property that reports presence. ProtoMember
 * sits on the properties, so deserialization assigns through the setters and raises the flags.
 * Members never assigned stay unspecified.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Shark
{
    /// <summary>
    /// Field numbers 1 to 7 fix the wire layout of this message. Renumbering a member or reusing a
    /// number stops data written with the old numbers from decoding into the right members.
    /// </summary>
    [global::MessageAttribute(2123)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDChengZhangLibaoData
    {
        /// <summary>
        /// Starts as an empty list rather than null, so callers can read or append without a null
        /// check, and a message without field 1 leaves it empty.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, TypeName = "Shark.int")]
        public List<int> rewardStatusChengZhang = new List<int>();

        /// <summary>
        /// Kept apart from field 1, so the two status lists can differ in length and contents.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, TypeName = "Shark.int")]
        public List<int> rewardStatusZhanDou = new List<int>();

        /// <summary>
        /// Only the property setter sets this flag and nothing clears it, so once assigned the
        /// member stays marked as assigned even if it is later set to null.
        /// </summary>
        private bool rewardAddTakeDateHasVal;
        /// <summary>
        /// Public backing field: writing it directly skips the setter, so the flag stays false and
        /// rewardAddTakeDateSpecified keeps reporting the member as absent.
        /// </summary>
        public string _rewardAddTakeDate;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public string rewardAddTakeDate
        {
            get { return _rewardAddTakeDate; }
            set { _rewardAddTakeDate = value; rewardAddTakeDateHasVal = true; }
        }
        /// <summary>
        /// Needs both a non-null value and an assignment through the setter. A new instance gives
        /// false; rewardAddTakeDate = "x" gives true; assigning null afterwards gives false again,
        /// although the flag stays set.
        /// </summary>
        public bool rewardAddTakeDateSpecified
        {
            get { return rewardAddTakeDate != null && rewardAddTakeDateHasVal; }
        }

        /// <summary>
        /// Same presence pattern as the date above, with its own flag, so each buy and take date
        /// can be present or absent independently.
        /// </summary>
        private bool rewardChengZhangBuyDateHasVal;
        public string _rewardChengZhangBuyDate;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true)]
        public string rewardChengZhangBuyDate
        {
            get { return _rewardChengZhangBuyDate; }
            set { _rewardChengZhangBuyDate = value; rewardChengZhangBuyDateHasVal = true; }
        }
        public bool rewardChengZhangBuyDateSpecified
        {
            get { return rewardChengZhangBuyDate != null && rewardChengZhangBuyDateHasVal; }
        }

        private bool rewardZhandouBuyDateHasVal;
        public string _rewardZhandouBuyDate;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true)]
        public string rewardZhandouBuyDate
        {
            get { return _rewardZhandouBuyDate; }
            set { _rewardZhandouBuyDate = value; rewardZhandouBuyDateHasVal = true; }
        }
        public bool rewardZhandouBuyDateSpecified
        {
            get { return rewardZhandouBuyDate != null && rewardZhandouBuyDateHasVal; }
        }

        private bool rewardChengZhangTakeDateHasVal;
        public string _rewardChengZhangTakeDate;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true)]
        public string rewardChengZhangTakeDate
        {
            get { return _rewardChengZhangTakeDate; }
            set { _rewardChengZhangTakeDate = value; rewardChengZhangTakeDateHasVal = true; }
        }
        /// <summary>
        /// Like rewardAddTakeDateSpecified, this reads false for a null value even after the setter
        /// has run.
        /// </summary>
        public bool rewardChengZhangTakeDateSpecified
        {
            get { return rewardChengZhangTakeDate != null && rewardChengZhangTakeDateHasVal; }
        }

        private bool rewardZhandouTakeDateHasVal;
        public string _rewardZhandouTakeDate;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true)]
        public string rewardZhandouTakeDate
        {
            get { return _rewardZhandouTakeDate; }
            set { _rewardZhandouTakeDate = value; rewardZhandouTakeDateHasVal = true; }
        }
        public bool rewardZhandouTakeDateSpecified
        {
            get { return rewardZhandouTakeDate != null && rewardZhandouTakeDateHasVal; }
        }
    }
    
    /// <summary>
    /// Wire layout for the second pair of tracks: two status lists in fields 1 and 2, six date
    /// strings in fields 3 to 8 and two int indexes in fields 9 and 10.
    /// </summary>
    [global::MessageAttribute(2124)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDWuShuangZhanLingData
    {
        [global::ProtoBuf.ProtoMember(1, TypeName = "Shark.int")]
        public List<int> rewardStatusWuShuang = new List<int>();

        [global::ProtoBuf.ProtoMember(2, TypeName = "Shark.int")]
        public List<int> rewardStatusShenWang = new List<int>();

        private bool rewardWuShuangBuyDateHasVal;
        public string _rewardWuShuangBuyDate;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public string rewardWuShuangBuyDate
        {
            get { return _rewardWuShuangBuyDate; }
            set { _rewardWuShuangBuyDate = value; rewardWuShuangBuyDateHasVal = true; }
        }
        public bool rewardWuShuangBuyDateSpecified
        {
            get { return rewardWuShuangBuyDate != null && rewardWuShuangBuyDateHasVal; }
        }

        private bool rewardShenWangBuyDateHasVal;
        public string _rewardShenWangBuyDate;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true)]
        public string rewardShenWangBuyDate
        {
            get { return _rewardShenWangBuyDate; }
            set { _rewardShenWangBuyDate = value; rewardShenWangBuyDateHasVal = true; }
        }
        public bool rewardShenWangBuyDateSpecified
        {
            get { return rewardShenWangBuyDate != null && rewardShenWangBuyDateHasVal; }
        }

        private bool rewardWuShuangTakeDateHasVal;
        public string _rewardWuShuangTakeDate;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true)]
        public string rewardWuShuangTakeDate
        {
            get { return _rewardWuShuangTakeDate; }
            set { _rewardWuShuangTakeDate = value; rewardWuShuangTakeDateHasVal = true; }
        }
        public bool rewardWuShuangTakeDateSpecified
        {
            get { return rewardWuShuangTakeDate != null && rewardWuShuangTakeDateHasVal; }
        }

        private bool rewardShenWangTakeDateHasVal;
        public string _rewardShenWangTakeDate;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true)]
        public string rewardShenWangTakeDate
        {
            get { return _rewardShenWangTakeDate; }
            set { _rewardShenWangTakeDate = value; rewardShenWangTakeDateHasVal = true; }
        }
        public bool rewardShenWangTakeDateSpecified
        {
            get { return rewardShenWangTakeDate != null && rewardShenWangTakeDateHasVal; }
        }

        /// <summary>
        /// The additional take dates follow the same pattern as the buy and take dates above.
        /// Setting one leaves the other five dates unspecified.
        /// </summary>
        private bool rewardWuShuangAddTakeDateHasVal;
        public string _rewardWuShuangAddTakeDate;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true)]
        public string rewardWuShuangAddTakeDate
        {
            get { return _rewardWuShuangAddTakeDate; }
            set { _rewardWuShuangAddTakeDate = value; rewardWuShuangAddTakeDateHasVal = true; }
        }
        public bool rewardWuShuangAddTakeDateSpecified
        {
            get { return rewardWuShuangAddTakeDate != null && rewardWuShuangAddTakeDateHasVal; }
        }

        private bool rewardShenWangAddTakeDateHasVal;
        public string _rewardShenWangAddTakeDate;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true)]
        public string rewardShenWangAddTakeDate
        {
            get { return _rewardShenWangAddTakeDate; }
            set { _rewardShenWangAddTakeDate = value; rewardShenWangAddTakeDateHasVal = true; }
        }
        public bool rewardShenWangAddTakeDateSpecified
        {
            get { return rewardShenWangAddTakeDate != null && rewardShenWangAddTakeDateHasVal; }
        }

        private bool indexDataWuShuangHasVal;
        public int _indexDataWuShuang;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true)]
        public int indexDataWuShuang
        {
            get { return _indexDataWuShuang; }
            set { _indexDataWuShuang = value; indexDataWuShuangHasVal = true; }
        }
        /// <summary>
        /// For int members presence ignores the value. A new instance reports false, but
        /// indexDataWuShuang = 0 makes it true, which is how an explicit zero is told apart from a
        /// member never set.
        /// </summary>
        public bool indexDataWuShuangSpecified
        {
            get { return indexDataWuShuangHasVal; }
        }

        private bool indexDataShenWangHasVal;
        public int _indexDataShenWang;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true)]
        public int indexDataShenWang
        {
            get { return _indexDataShenWang; }
            set { _indexDataShenWang = value; indexDataShenWangHasVal = true; }
        }
        /// <summary>
        /// Tracked separately from indexDataWuShuangSpecified, so setting one index leaves the
        /// other unspecified.
        /// </summary>
        public bool indexDataShenWangSpecified
        {
            get { return indexDataShenWangHasVal; }
        }
    }
}

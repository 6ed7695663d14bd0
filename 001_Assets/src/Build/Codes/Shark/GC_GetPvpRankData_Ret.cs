/*
 * Returns the server's PVP rank data as message 327. It carries six required scalar or nested
 * members, Result, PvpRankData, Time, PvpType, IsPvpMatch, FirstWinGift and FiveBattleGift, plus
 * two repeated lists, PvpTopPlayers and PvpWinningStreak. Scalar members report presence only
 * after their setters run. The nested PvpRankData also needs a non-null value, and the lists carry
 * no flags at all.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Shark
{
    //该类修改时应保证每次更改Message类型时增量添加数据，而非修改以前数据。
    //服务器向客户端发送的Pvp排行榜排行信息消息
    [global::MessageAttribute(327)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_GetPvpRankData_Ret
    {
        /// <summary>
        /// Raised by the Result setter and never cleared, so ResultSpecified stays true for the
        /// life of the instance.
        /// </summary>
        private bool ResultHasVal;
        public int _Result;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public int Result
        {
            get { return this._Result; }
            set { this._Result = value; ResultHasVal = true; }
        }
        public bool ResultSpecified
        {
            get { var discard = this.Result; return ResultHasVal; }
        }

        private bool PvpRankDataHasVal;
        public SMDPvpRankData _PvpRankData;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"PvpRankData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public SMDPvpRankData PvpRankData
        {
            get { return this._PvpRankData; }
            set { this._PvpRankData = value; PvpRankDataHasVal = true; }
        }
        public bool PvpRankDataSpecified
        {
            // False when PvpRankData is null, whatever the flag says.
            get { return PvpRankData != null && PvpRankDataHasVal; }
        }

        /// <summary>
        /// Member 3 starts empty and is never null unless reassigned. Each SMDPvpTopPlayer added
        /// becomes one repeated entry.
        /// </summary>
        [ProtoBuf.ProtoMember(3, Name = @"PvpTopPlayers", DataFormat = ProtoBuf.DataFormat.Default, TypeName = "Shark.SMDPvpTopPlayer")]
        public System.Collections.Generic.List<SMDPvpTopPlayer> PvpTopPlayers = new System.Collections.Generic.List<SMDPvpTopPlayer>();

        /// <summary>
        /// Member 4 is a separate repeated list with no presence flag; an empty list writes no
        /// entries.
        /// </summary>
        [ProtoBuf.ProtoMember(4, Name = @"PvpWinningStreak", DataFormat = ProtoBuf.DataFormat.Default, TypeName = "Shark.SMDPvpWinningStreak")]
        public System.Collections.Generic.List<SMDPvpWinningStreak> PvpWinningStreak = new System.Collections.Generic.List<SMDPvpWinningStreak>();

        /// <summary>
        /// Time resumes the numbered members at 5, after the two list members 3 and 4.
        /// </summary>
        private bool TimeHasVal;
        public int _Time;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"Time", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public int Time
        {
            get { return this._Time; }
            set { this._Time = value; TimeHasVal = true; }
        }
        public bool TimeSpecified
        {
            get { var discard = this.Time; return TimeHasVal; }
        }

        private bool PvpTypeHasVal;
        public int _PvpType;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"PvpType", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public int PvpType
        {
            get { return this._PvpType; }
            set { this._PvpType = value; PvpTypeHasVal = true; }
        }
        public bool PvpTypeSpecified
        {
            get { var discard = this.PvpType; return PvpTypeHasVal; }
        }

        /// <summary>
        /// For a bool member, the flag separates an explicitly assigned false from one that was
        /// never set; IsPvpMatch = false still reports as specified.
        /// </summary>
        private bool IsPvpMatchHasVal; 
        public bool _IsPvpMatch;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"IsPvpMatch", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool IsPvpMatch
        {
            get { return this._IsPvpMatch; }
            set { this._IsPvpMatch = value; IsPvpMatchHasVal = true; }
        }
        public bool IsPvpMatchSpecified
        {
            get { var discard = this.IsPvpMatch; return IsPvpMatchHasVal; }
        }

        /// <summary>
        /// Members 8 and 9 are required ints tracked by independent flags, so setting one leaves
        /// the other unspecified.
        /// </summary>
        private bool FirstWinGiftHasVal;
        public int _FirstWinGift;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"FirstWinGift", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public int FirstWinGift
        {
            get { return this._FirstWinGift; }
            set { this._FirstWinGift = value; FirstWinGiftHasVal = true; }
        }
        public bool FirstWinGiftSpecified
        {
            get { var discard = this.FirstWinGift; return FirstWinGiftHasVal; }
        }

        private bool FiveBattleGiftHasVal;
        public int _FiveBattleGift;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"FiveBattleGift", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public int FiveBattleGift
        {
            get { return this._FiveBattleGift; }
            set { this._FiveBattleGift = value; FiveBattleGiftHasVal = true; }
        }
        public bool FiveBattleGiftSpecified
        {
            // Returns the flag after a discarded read; FiveBattleGift = 0 assigned through the
            // property counts as present.
            get { var discard = this.FiveBattleGift; return FiveBattleGiftHasVal; }
        }
    }
}

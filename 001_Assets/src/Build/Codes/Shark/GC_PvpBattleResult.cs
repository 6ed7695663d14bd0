/*
 * Reports a finished PVP battle as message 328. It holds required Win, WinningStreak, Exp,
 * ExtraExp, Score and ExtraScore, followed by two repeated int lists of reward items. The scalars
 * are flagged present by their setters, while the lists have no flags and start empty. Nothing in
 * the class ties the lengths of the two reward lists together.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Shark
{
    //该类修改时应保证每次更改Message类型时增量添加数据，而非修改以前数据。
    //服务器向客户端发送的Pvp匹配的战斗结果信息消息
    [global::MessageAttribute(328)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_PvpBattleResult
    {
        /// <summary>
        /// For this bool, Win = false still raises the flag, so a loss that has been assigned
        /// differs from Win never being set.
        /// </summary>
        private bool WinHasVal;
        public bool _Win;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Win", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool Win
        {
            get { return this._Win; }
            set { this._Win = value; WinHasVal = true; }
        }
        public bool WinSpecified
        {
            get { var discard = this.Win; return WinHasVal; }
        }

        private bool WinningStreakHasVal;
        public int _WinningStreak;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"WinningStreak", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public int WinningStreak
        {
            get { return this._WinningStreak; }
            set { this._WinningStreak = value; WinningStreakHasVal = true; }
        }
        public bool WinningStreakSpecified
        {
            get { var discard = this.WinningStreak; return WinningStreakHasVal; }
        }

        /// <summary>
        /// Exp and ExtraExp are longs, while Score and ExtraScore are ints.
        /// </summary>
        private bool ExpHasVal;
        public long _Exp;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"Exp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public long Exp
        {
            get { return this._Exp; }
            set { this._Exp = value; ExpHasVal = true; }
        }
        public bool ExpSpecified
        {
            get { var discard = this.Exp; return ExpHasVal; }
        }

        /// <summary>
        /// Tracked apart from Exp's flag, so ExtraExpSpecified stays false unless ExtraExp itself
        /// is assigned.
        /// </summary>
        private bool ExtraExpHasVal;
        public long _ExtraExp;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"ExtraExp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public long ExtraExp
        {
            get { return this._ExtraExp; }
            set { this._ExtraExp = value; ExtraExpHasVal = true; }
        }
        public bool ExtraExpSpecified
        {
            get { var discard = this.ExtraExp; return ExtraExpHasVal; }
        }

        /// <summary>
        /// Member 5 is flagged by the Score setter only, and a value of 0 set through it counts as
        /// present.
        /// </summary>
        private bool ScoreHasVal;
        public int _Score;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"Score", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public int Score
        {
            get { return this._Score; }
            set { this._Score = value; ScoreHasVal = true; }
        }
        public bool ScoreSpecified
        {
            get { var discard = this.Score; return ScoreHasVal; }
        }

        private bool ExtraScoreHasVal;
        public int _ExtraScore;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"ExtraScore", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public int ExtraScore
        {
            get { return this._ExtraScore; }
            set { this._ExtraScore = value; ExtraScoreHasVal = true; }
        }
        public bool ExtraScoreSpecified
        {
            // Returns the ExtraScore flag after a discarded read.
            get { var discard = this.ExtraScore; return ExtraScoreHasVal; }
        }
       
        /// <summary>
        /// Member 7 starts empty. Each int added becomes one repeated entry, and an empty list
        /// writes no entries.
        /// </summary>
        [ProtoBuf.ProtoMember(7, Name = @"RewardItemId", DataFormat = ProtoBuf.DataFormat.Default, TypeName = "Shark.int")]
        public System.Collections.Generic.List<int> RewardItemId = new System.Collections.Generic.List<int>();

        /// <summary>
        /// Member 8 is a separate list; its length is not checked against RewardItemId anywhere in
        /// this class.
        /// </summary>
        [ProtoBuf.ProtoMember(8, Name = @"RewardItemCount", DataFormat = ProtoBuf.DataFormat.Default, TypeName = "Shark.int")]
        public System.Collections.Generic.List<int> RewardItemCount = new System.Collections.Generic.List<int>();
    }
}

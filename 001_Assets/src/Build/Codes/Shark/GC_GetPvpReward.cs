/*
 * Returns the result of claiming the PVP reward as message 330. It has three required ints,
 * FirstWinReward, FiveBattleReward and Result, and each is flagged present by its own setter.
 */
using ProtoBuf;

namespace Shark
{
    //该类修改时应保证每次更改Message类型时增量添加数据，而非修改以前数据。
    //服务器向客户端返回点击进入Pvp界面时领取奖励的消息
    [global::MessageAttribute(330)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_GetPvpReward
    {
        /// <summary>
        /// Raised only by the FirstWinReward setter. A new instance reports FirstWinRewardSpecified
        /// as false even though the field already holds 0.
        /// </summary>
        private bool FirstWinRewardHasVal;
        public int _FirstWinReward;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"FirstWinReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public int FirstWinReward
        {
            get { return this._FirstWinReward; }
            set { this._FirstWinReward = value; FirstWinRewardHasVal = true; }
        }
        public bool FirstWinRewardSpecified
        {
            get { var discard = this.FirstWinReward; return FirstWinRewardHasVal; }
        }

        /// <summary>
        /// Independent of FirstWinReward's flag, so each reward member must be assigned separately
        /// to count as present.
        /// </summary>
        private bool FiveBattleRewardHasVal;
        public int _FiveBattleReward;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"FiveBattleReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public int FiveBattleReward
        {
            get { return this._FiveBattleReward; }
            set { this._FiveBattleReward = value; FiveBattleRewardHasVal = true; }
        }
        public bool FiveBattleRewardSpecified
        {
            get { var discard = this.FiveBattleReward; return FiveBattleRewardHasVal; }
        }

        /// <summary>
        /// Result is numbered 3 here, unlike the replies where Result is member 1.
        /// </summary>
        private bool ResultHasVal;
        public int _Result;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"Result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public int Result
        {
            get { return this._Result; }
            set { this._Result = value; ResultHasVal = true; }
        }
        public bool ResultSpecified
        {
            get { var discard = this.Result; return ResultHasVal; }
        }        
    }
}

/*
 * Sends the client's PVP reward claim as message 329, with one required int member,
 * ClickRewardType, which is flagged present by its setter.
 */
using ProtoBuf;

namespace Shark
{
    //该类修改时应保证每次更改Message类型时增量添加数据，而非修改以前数据。
    //客户端向服务器发送的点击进入Pvp界面时领取奖励的消息
    [global::MessageAttribute(329)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_GetPvpReward
    {
        private bool ClickRewardTypeHasVal;
        public int _ClickRewardType;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ClickRewardType", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public int ClickRewardType
        {
            get { return this._ClickRewardType; }
            set { this._ClickRewardType = value; ClickRewardTypeHasVal = true; }
        }
        public bool ClickRewardTypeSpecified
        {
            // Reports the flag alone, so a default of 0 counts as present only after it has been
            // assigned.
            get { var discard = this.ClickRewardType; return ClickRewardTypeHasVal; }
        }
    }
}

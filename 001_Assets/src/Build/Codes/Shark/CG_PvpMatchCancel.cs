/*
 * Sends the client's PVP match cancellation as message 323. It carries one required nested
 * SMDPvpMatchData member.
 */
using ProtoBuf;

namespace Shark
{
    //该类修改时应保证每次更改Message类型时增量添加数据，而非修改以前数据。
    //客户端向服务器发送的取消Pvp匹配的消息
    [global::MessageAttribute(323)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_PvpMatchCancel
    {
        private bool PvpMatchDataHasVal;
        public SMDPvpMatchData _PvpMatchData;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"PvpMatchData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public SMDPvpMatchData PvpMatchData
        {
            get { return this._PvpMatchData; }
            set { this._PvpMatchData = value; PvpMatchDataHasVal = true; }
        }
        public bool PvpMatchDataSpecified
        {
            // Needs both the flag and a non-null object. Assigning PvpMatchData = null raises the
            // flag but still returns false.
            get { return PvpMatchData != null &&PvpMatchDataHasVal; }
        }
    }
}

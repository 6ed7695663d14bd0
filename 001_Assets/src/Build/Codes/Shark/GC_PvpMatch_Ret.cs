/*
 * Returns a PVP match result as message 322. It has a required int Result and, for each side, a
 * required nested SMDPvpMatchData followed by repeated model-id ints and name strings. Self
 * members take numbers 2 to 4 and opponent members 5 to 7. The nested members need a non-null
 * value to count as specified, and the lists have no flags.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Shark
{
    //该类修改时应保证每次更改Message类型时增量添加数据，而非修改以前数据。
    //服务器返回给客户端的Pvp匹配结果的消息
    [global::MessageAttribute(322)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_PvpMatch_Ret
    {
        private bool ResultHasVal;
        public int _Result;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public int Result
        {
            get { return this._Result; }
            set { this._Result = value; ResultHasVal = true; }
        }
        public bool ResultSpecified
        {
            // The value read is discarded; the result is the flag, which stays true once any
            // Result has been set.
            get { var discard = this.Result; return ResultHasVal; }
        }

        private bool SelfPvpMatchDataHasVal;
        public SMDPvpMatchData _SelfPvpMatchData;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"SelfPvpMatchData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public SMDPvpMatchData SelfPvpMatchData
        {
            get { return this._SelfPvpMatchData; }
            set { this._SelfPvpMatchData = value; SelfPvpMatchDataHasVal = true; }
        }
        public bool SelfPvpMatchDataSpecified
        {
            // False while SelfPvpMatchData is null, even after the setter has been called.
            get { return SelfPvpMatchData != null && SelfPvpMatchDataHasVal; }
        }

        /// <summary>
        /// Member 3 starts empty; each int added becomes one repeated entry.
        /// </summary>
        [ProtoBuf.ProtoMember(3, Name = @"SelfModelId", DataFormat = ProtoBuf.DataFormat.Default, TypeName = "Shark.int")]
        public System.Collections.Generic.List<int> SelfModelId = new System.Collections.Generic.List<int>();

        /// <summary>
        /// Member 4 is a separate list of strings, and nothing here ties its length to SelfModelId.
        /// </summary>
        [ProtoBuf.ProtoMember(4, Name = @"SelfName", DataFormat = ProtoBuf.DataFormat.Default, TypeName = "Shark.string")]
        public System.Collections.Generic.List<string> SelfName = new System.Collections.Generic.List<string>();

        private bool OpponentPvpMatchDataHasVal;
        public SMDPvpMatchData _OpponentPvpMatchData;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"OpponentPvpMatchData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public SMDPvpMatchData OpponentPvpMatchData
        {
            get { return this._OpponentPvpMatchData; }
            set { this._OpponentPvpMatchData = value; OpponentPvpMatchDataHasVal = true; }
        }
        public bool OpponentPvpMatchDataSpecified
        {
            // The opponent's nested data follows the same rule: both the flag and a non-null value
            // are needed.
            get { return OpponentPvpMatchData != null && OpponentPvpMatchDataHasVal; }
        }

        /// <summary>
        /// Members 6 and 7 mirror members 3 and 4 for the opponent side, and both start as empty
        /// lists.
        /// </summary>
        [ProtoBuf.ProtoMember(6, Name = @"OpponentModelId", DataFormat = ProtoBuf.DataFormat.Default, TypeName = "Shark.int")]
        public System.Collections.Generic.List<int> OpponentModelId = new System.Collections.Generic.List<int>();

        [ProtoBuf.ProtoMember(7, Name = @"OpponentName", DataFormat = ProtoBuf.DataFormat.Default, TypeName = "Shark.string")]
        public System.Collections.Generic.List<string> OpponentName = new System.Collections.Generic.List<string>();
    }
}

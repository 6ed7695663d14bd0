/*
 * Holds one required int, ChickenMatchStatus, as protobuf field 9 and eight repeated lists of
 * per-player values as fields 1 to 8, under MessageAttribute 1378. Only the scalar has a presence
 * flag. The lists are public fields that start empty, so readers need no null check, and an empty
 * list writes no entries. Nothing here keeps the eight lists the same length, so code reading
 * PlayerName[i] next to PlayerGuid[i] must check the counts itself.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
    // 所有玩家数据
    // 1378_所有玩家数据
    [global::MessageAttribute(1378)]
    [ProtoContract()]
    public class GC_ChickenLittlePlayerList
    {
        #region duang
        private bool ChickenMatchStatusHasVal;
        /// <summary>
        /// Declared first but numbered 9; the field number, not its position in the source,
        /// identifies it on the wire.
        /// </summary>
        public int _ChickenMatchStatus;
        #endregion

        // properties
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"ChickenMatchStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ChickenMatchStatus
        {
            get { return _ChickenMatchStatus; }
            set
            {
                _ChickenMatchStatus = value;
                ChickenMatchStatusHasVal = true;
            }
        }
        /// <summary>
        /// Reduces to ChickenMatchStatusHasVal, because an int compared with null is always true.
        /// </summary>
        public bool ChickenMatchStatusSpecified => (ChickenMatchStatus != null) && ChickenMatchStatusHasVal;

        // properties
        [global::ProtoBuf.ProtoMember(1, Name = @"PlayerGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, TypeName = "Shark.long")]
        public List<long> PlayerGuid = new List<long>();

        // properties
        [global::ProtoBuf.ProtoMember(2, Name = @"PlayerName", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.string")]
        public List<string> PlayerName = new List<string>();

        // properties
        [global::ProtoBuf.ProtoMember(3, Name = @"PlayerKillNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, TypeName = "Shark.int")]
        public List<int> PlayerKillNum = new List<int>();

        // properties
        [global::ProtoBuf.ProtoMember(4, Name = @"PlayerIsDie", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.bool")]
        public List<bool> PlayerIsDie = new List<bool>();

        // properties
        [global::ProtoBuf.ProtoMember(5, Name = @"PlayerLiveTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, TypeName = "Shark.long")]
        public List<long> PlayerLiveTime = new List<long>();

        // properties
        [global::ProtoBuf.ProtoMember(6, Name = @"PlayerIntegral", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, TypeName = "Shark.int")]
        public List<int> PlayerIntegral = new List<int>();

        // properties
        [global::ProtoBuf.ProtoMember(7, Name = @"PlayerIdentity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, TypeName = "Shark.int")]
        public List<int> PlayerIdentity = new List<int>();

        // properties
        [global::ProtoBuf.ProtoMember(8, Name = @"Playerhurt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, TypeName = "Shark.long")]
        public List<long> Playerhurt = new List<long>();
    }
}

using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
    // 观战同步id
    // 1382_观战同步id
    [global::MessageAttribute(1382)]
    [ProtoContract()]
    public class GC_ChickenLittleWatchWar
    {
        #region duang
        #endregion

        // properties
        [global::ProtoBuf.ProtoMember(1, Name = @"PlayerGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, TypeName = "Shark.long")]
        public List<long> PlayerGuid = new List<long>();
    }
}

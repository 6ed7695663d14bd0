/*
 * Message 576 holding one repeated list of SMDRankUnit entries, which stays empty until it is
 * filled or decoded.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
    /// <summary>
    /// 排行榜信息
    /// </summary>
    [global::Message(576)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_GetCSRank
    {
        public GC_GetCSRank() 
        {
        }

        /// <summary>
        /// Repeated field 1. An empty list writes no bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"RankData", TypeName = @"Shark.SMDRankUnit")]
        public List<SMDRankUnit> RankData = new List<SMDRankUnit>();

    }
}

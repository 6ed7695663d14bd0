/*
 * Carries a rank list plus the caller's own rank. MyRank follows the set-flag pattern, so
 * MyRankSpecified stays false until MyRank is assigned, even if it is assigned 0.
 */
using System.Collections.Generic;

namespace Shark
{
    //开服排行榜排名数据
    [Message(1957)]
    [ProtoBuf.ProtoContract]
    public class SMDKaiFuPaiHangRankData
    {
        [ProtoBuf.ProtoMember(1, TypeName = "Shark.SMDRankUnit")]
        public List<SMDRankUnit> RankList = new List<SMDRankUnit>();

        [ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int MyRank
        {
            get { return this._MyRank; }
            set { this._MyRank = value; MyRankHasVal = true; }
        }
        private bool MyRankHasVal;
        public bool MyRankSpecified { get { _ = MyRank; return this.MyRankHasVal; } }
        public int _MyRank;
    }


}

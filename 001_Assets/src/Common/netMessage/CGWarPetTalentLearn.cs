/*
 * Client request to learn a talent on the war pet named by Guid, with TalentId as an optional int
 * and TalentLockList as a repeated int field. Guid and TalentId carry setter-driven presence
 * flags; the list has none.
 */
using System;
using Lidgren.Network;
using System.Collections.Generic;
using ProtoBuf;
namespace Shark
{
    //CG端战宠习得天赋
    [global::MessageAttribute((ushort)1459)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_WarPetTalentLearn
    {
        private bool GuidHasVal = false;
        public long _Guid = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        public long Guid
        {
            get { return _Guid; }
            set { _Guid = value; GuidHasVal = true; }
        }
        public bool GuidSpecified
        {
            get { var val = Guid; return GuidHasVal; }
        }
        private bool TalentIdHasVal = false;
        public int _TalentId = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public int TalentId
        {
            get { return _TalentId; }
            set { _TalentId = value; TalentIdHasVal = true; }
        }
        public bool TalentIdSpecified
        {
            get { var val = TalentId; return TalentIdHasVal; }
        }
        /// <summary>
        /// Starts as an empty list rather than null, so callers can Add without creating it; an
        /// empty list adds no entries to field 3.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, TypeName = @"Shark.int")]
        public List<int> TalentLockList = new List<int>();
    }
}

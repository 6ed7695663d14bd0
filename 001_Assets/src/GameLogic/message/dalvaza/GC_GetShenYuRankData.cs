/*
 * Protobuf contract tagged as message 1645. It holds two required integers, Camp and
 * ShenYuRankClass; two repeated lists of SMDShenYuUserRankUnit and SMDShenYuServerRankUnit
 * entries; and two optional single entries of the same types. Field tags, not declaration order,
 * fix the layout, so ShenYuRankClass is tag 2 even though it is declared after the lists at tags 3
 * and 4. The single entries count as specified only when assigned and non-null, while both lists
 * start empty rather than null.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute(1645)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_GetShenYuRankData
    {

        private bool CampHasVal = false;
        public int _Camp;

        private bool ShenYuRankClassHasVal = false;
        public int _ShenYuRankClass;
        private bool MyUserRankDataHasVal = false;
        public SMDShenYuUserRankUnit _MyUserRankData;
        private bool MyServerRankDataHasVal = false;
        public SMDShenYuServerRankUnit _MyServerRankData;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Camp
        {
            get { return _Camp; }
            set { CampHasVal = true; _Camp = value; }
        }
        public bool CampSpecified { get { int val = Camp; return CampHasVal; } }
        /// <summary>
        /// protobuf-net adds decoded entries to the existing list instead of replacing it, so
        /// merging into an instance that already holds rows keeps the old rows ahead of the new
        /// ones.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name = @"UserRankData", TypeName = "Shark.SMDShenYuUserRankUnit", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<SMDShenYuUserRankUnit> UserRankData = new List<SMDShenYuUserRankUnit>();
        [global::ProtoBuf.ProtoMember(4, Name = @"ServerRankData", TypeName = "Shark.SMDShenYuServerRankUnit", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<SMDShenYuServerRankUnit> ServerRankData = new List<SMDShenYuServerRankUnit>();
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"ShenYuRankClass", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ShenYuRankClass
        {
            get { return _ShenYuRankClass; }
            set { ShenYuRankClassHasVal = true; _ShenYuRankClass = value; }
        }
        public bool ShenYuRankClassSpecified { get { int val = ShenYuRankClass; return ShenYuRankClassHasVal; } }
        /// <summary>
        /// Marked IsRequired = false, unlike the integer fields. MyUserRankDataSpecified stays
        /// false while the reference is null, even right after assigning null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"MyUserRankData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public SMDShenYuUserRankUnit MyUserRankData
        {
            get { return _MyUserRankData; }
            set { MyUserRankDataHasVal = true; _MyUserRankData = value; }
        }
        public bool MyUserRankDataSpecified { get { return MyUserRankData != null && MyUserRankDataHasVal; } }
        /// <summary>
        /// Same rule as MyUserRankData: present only when assigned and non-null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"MyServerRankData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public SMDShenYuServerRankUnit MyServerRankData
        {
            get { return _MyServerRankData; }
            set { MyServerRankDataHasVal = true; _MyServerRankData = value; }
        }
        public bool MyServerRankDataSpecified { get { return MyServerRankData != null && MyServerRankDataHasVal; } }
    }

}

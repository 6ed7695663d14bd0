/*
 * Server-to-client message with the same fields and tags as CG_AttentionWorldBoss_Ask: BossId as
 * an int at tag 1 and Add as a bool at tag 2. Because the deserializer assigns through the
 * properties, each Specified property reads true only for fields that were actually decoded.
 */
namespace Shark
{
    using System;
    using ProtoBuf;

    // 关注世界BOsS
    [MessageAttribute((UInt16)675)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_AttentionWorldBoss_Ret
    {
        public GC_AttentionWorldBoss_Ret() {}
        
        /// <summary>
        /// Raised by the BossId setter, whether the value comes from the deserializer or from local
        /// code.
        /// </summary>
        private bool BossIdHasVal = false;
        public int _BossId = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int BossId
        {
            get { return _BossId; }
            set {
                  _BossId = value;
                  BossIdHasVal = true;
            }
        }
        
        public bool BossIdSpecified
        {
            get { var dummy = BossId; return BossIdHasVal; }
        }
        /// <summary>
        /// Add defaults to false, so check AddSpecified before treating false as a value that was
        /// received.
        /// </summary>
        private bool AddHasVal = false;
        public bool _Add = default(bool);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public bool Add
        {
            get { return _Add; }
            set {
                  _Add = value;
                  AddHasVal = true;
            }
        }
        
        public bool AddSpecified
        {
            get { var dummy = Add; return AddHasVal; }
        }
    }
}

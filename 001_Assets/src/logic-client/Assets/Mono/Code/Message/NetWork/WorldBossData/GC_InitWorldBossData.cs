/*
 * Server-to-client message with a list of SMDBossData at tag 1, required long RefreshTime and
 * LifeTime at tags 2 and 3, a long list ShenShiTuTengTime at tag 4 and an int list ShenShiBossTime
 * at tag 5. GC_WanMoDaoBossRefresh uses the same member names, but there the two time lists swap
 * tags 4 and 5, ShenShiBossTime is a long list, and RefreshTime and LifeTime are optional.
 */
namespace Shark
{
    using System;
    using System.Collections.Generic;
    using ProtoBuf;

    // 登录时下发BOss数据
    [MessageAttribute((UInt16)676)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_InitWorldBossData
    {
        public GC_InitWorldBossData() {}
        
        /// <summary>
        /// Starts empty and non-null, so iterating it is safe even when no boss entries were
        /// decoded.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, TypeName = "Shark.SMDBossData")]
        public List<SMDBossData> List = new List<SMDBossData>();
        
        /// <summary>
        /// Raised only by the RefreshTime setter; writing _RefreshTime directly leaves
        /// RefreshTimeSpecified false.
        /// </summary>
        private bool RefreshTimeHasVal = false;
        public long _RefreshTime = default(long);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public long RefreshTime
        {
            get { return _RefreshTime; }
            set {
                  _RefreshTime = value;
                  RefreshTimeHasVal = true;
            }
        }
        
        public bool RefreshTimeSpecified
        {
            get { var dummy = RefreshTime; return RefreshTimeHasVal; }
        }
        
        /// <summary>
        /// Same setter-raised flag rule as RefreshTime, at tag 3.
        /// </summary>
        private bool LifeTimeHasVal = false;
        public long _LifeTime = default(long);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public long LifeTime
        {
            get { return _LifeTime; }
            set {
                  _LifeTime = value;
                  LifeTimeHasVal = true;
            }
        }
        
        public bool LifeTimeSpecified
        {
            get { var dummy = LifeTime; return LifeTimeHasVal; }
        }
        /// <summary>
        /// Both time lists start empty; an empty list adds nothing to the encoding.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, TypeName = "Shark.long")]
        public List<long> ShenShiTuTengTime = new List<long>();
        
        /// <summary>
        /// Holds ints here, while the same-named list in GC_WanMoDaoBossRefresh holds longs.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, TypeName = "Shark.int")]
        public List<int> ShenShiBossTime = new List<int>();
    }
}

/*
 * Server-to-client message with a required int WorldBossId at tag 1 and a list of
 * WorldBossDamageUnit entries at tag 2. The id has a setter-raised flag that WorldBossIdSpecified
 * returns.
 */
namespace Shark
{
    using System;
    using System.Collections.Generic;
    using ProtoBuf;

    /// <summary>
    /// 世界Boss，自己的伤害排名
    /// </summary>
    [MessageAttribute((UInt16)677)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_WorldBossDamageList
    {
        public GC_WorldBossDamageList() {}
        
        /// <summary>
        /// Raised only by the WorldBossId setter; writing _WorldBossId directly leaves it false.
        /// </summary>
        private bool WorldBossIdHasVal = false;
        public int _WorldBossId = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int WorldBossId
        {
            get { return _WorldBossId; }
            set {
                  _WorldBossId = value;
                  WorldBossIdHasVal = true;
            }
        }
        
        public bool WorldBossIdSpecified
        {
            get { var dummy = WorldBossId; return WorldBossIdHasVal; }
        }
        /// <summary>
        /// Starts empty and non-null; its entries are decoded in the order they appear in the data.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, TypeName = "Shark.WorldBossDamageUnit")]
        public List<WorldBossDamageUnit> List = new List<WorldBossDamageUnit>();
    }
}

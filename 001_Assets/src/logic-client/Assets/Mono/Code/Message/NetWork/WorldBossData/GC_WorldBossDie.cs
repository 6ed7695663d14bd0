/*
 * Server-to-client message with a required SMDBossData BossData at tag 1 and a required bool
 * IsFirstKill at tag 2. Each property's setter raises a private flag. BossDataSpecified also
 * requires a non-null value, while IsFirstKillSpecified returns its flag alone.
 */
namespace Shark
{
    using System;
    using ProtoBuf;

    [MessageAttribute((UInt16)668)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_WorldBossDie
    {
        public GC_WorldBossDie() {}
        
        private bool BossDataHasVal = false;
        /// <summary>
        /// This field has no initializer, so _BossData starts as null.
        /// </summary>
        public SMDBossData _BossData;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public SMDBossData BossData
        {
            get { return _BossData; }
            set {
                  _BossData = value;
                  BossDataHasVal = true;
            }
        }
        
        public bool BossDataSpecified
        {
            // False both before any assignment and after null is assigned through BossData.
            get { return BossData != null && BossDataHasVal; }
        }
        /// <summary>
        /// IsFirstKill defaults to false, so check IsFirstKillSpecified to tell a received false
        /// from an unset field.
        /// </summary>
        private bool IsFirstKillHasVal = false;
        public bool _IsFirstKill = default(bool);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public bool IsFirstKill
        {
            get { return _IsFirstKill; }
            set {
                  _IsFirstKill = value;
                  IsFirstKillHasVal = true;
            }
        }
        
        public bool IsFirstKillSpecified
        {
            get { var dummy = IsFirstKill; return IsFirstKillHasVal; }
        }
    }
}

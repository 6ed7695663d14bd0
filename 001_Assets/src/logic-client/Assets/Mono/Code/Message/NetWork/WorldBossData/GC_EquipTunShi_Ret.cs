/*
 * Server-to-client message with two required values: StarSoulLevel as an int at tag 1 and
 * StarSoulCurExp as a long at tag 2. Each property stores its value in the public backing field
 * and raises a private flag that the matching Specified property returns.
 */
namespace Shark
{
    using System;
    using ProtoBuf;

    /// <summary>
    /// 装备吞噬返回
    /// </summary>
    [MessageAttribute((UInt16)687)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_EquipTunShi_Ret
    {
        public GC_EquipTunShi_Ret() {}
        
        /// <summary>
        /// Stays false until the StarSoulLevel setter runs; writing _StarSoulLevel directly does
        /// not raise it.
        /// </summary>
        private bool StarSoulLevelHasVal = false;
        public int _StarSoulLevel = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int StarSoulLevel
        {
            get { return _StarSoulLevel; }
            set {
                  _StarSoulLevel = value;
                  StarSoulLevelHasVal = true;
            }
        }
        
        public bool StarSoulLevelSpecified
        {
            get { var dummy = StarSoulLevel; return StarSoulLevelHasVal; }
        }
        /// <summary>
        /// The experience value is a long, unlike the int level, so keep the type when copying it
        /// into other fields.
        /// </summary>
        private bool StarSoulCurExpHasVal = false;
        public long _StarSoulCurExp = default(long);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public long StarSoulCurExp
        {
            get { return _StarSoulCurExp; }
            set {
                  _StarSoulCurExp = value;
                  StarSoulCurExpHasVal = true;
            }
        }
        
        public bool StarSoulCurExpSpecified
        {
            get { var dummy = StarSoulCurExp; return StarSoulCurExpHasVal; }
        }
    }
}

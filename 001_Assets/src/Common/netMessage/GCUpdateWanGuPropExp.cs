/*
 * Server message on the WanGu prop experience: CurExp and Level as required ints, CriticalCount as
 * a repeated int field, then an optional int MoneyCost and an optional bool IsQuick. The
 * single-value fields use setter-raised presence flags; the list has no flag and is sent as its
 * entries.
 */
using Lidgren.Network;
using System.Collections.Generic;
using ProtoBuf;
namespace Shark
{
    //GC端炼星支线归属任务数据
    [global::MessageAttribute((ushort)1471)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_UpdateWanGuPropExp
    {
        /// <summary>
        /// CurExp and Level are the two members marked required in this contract; both are ints
        /// that stay 0 until set.
        /// </summary>
        private bool CurExpHasVal = false;
        public int _CurExp = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int CurExp
        {
            get { return _CurExp; }
            set { _CurExp = value; CurExpHasVal = true; }
        }
        public bool CurExpSpecified
        {
            get { var val = CurExp; return CurExpHasVal; }
        }
        private bool LevelHasVal = false;
        public int _Level = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int Level
        {
            get { return _Level; }
            set { _Level = value; LevelHasVal = true; }
        }
        public bool LevelSpecified
        {
            get { var val = Level; return LevelHasVal; }
        }
        /// <summary>
        /// Created empty, so it is not null on a new instance; an empty list contributes no values
        /// to field 3.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, TypeName = @"Shark.int")]
        public List<int> CriticalCount = new List<int>();
        
        private bool MoneyCostHasVal = false;
        public int _MoneyCost = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false)]
        public int MoneyCost
        {
            get { return _MoneyCost; }
            set { _MoneyCost = value; MoneyCostHasVal = true; }
        }
        public bool MoneyCostSpecified
        {
            get { var val = MoneyCost; return MoneyCostHasVal; }
        }

        /// <summary>
        /// Setting IsQuick to false still sets IsQuickHasVal, so IsQuickSpecified separates an
        /// explicit false from an unset field.
        /// </summary>
        private bool IsQuickHasVal = false;
        public bool _IsQuick = default(bool);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false)]
        public bool IsQuick
        {
            get { return _IsQuick; }
            set { _IsQuick = value; IsQuickHasVal = true; }
        }
        public bool IsQuickSpecified
        {
            get { var val = IsQuick; return IsQuickHasVal; }
        }
    }
}

/*
 * Returns the pet-feeding outcome as message 346. It has required ints CurExp and Level, a
 * repeated int list CriticalCount, and optional members MoneyCost and IsQuick. Scalars are flagged
 * present by their setters, while the list has no flag and starts empty.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Shark
{
    //该类修改时应保证每次更改Message类型时增量添加数据，而非修改以前数据。
    //服务器返回客户端的宠物喂食返回
    [global::MessageAttribute(346)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_PetAddExp_Ret
    {
        /// <summary>
        /// Raised by the CurExp setter. Until then CurExpSpecified is false even though _CurExp
        /// holds 0.
        /// </summary>
        private bool CurExpHasVal;
        public int _CurExp;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"CurExp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public int CurExp
        {
            get { return this._CurExp; }
            set { this._CurExp = value; CurExpHasVal = true; }
        }
        public bool CurExpSpecified
        {
            get { var discard = this.CurExp; return CurExpHasVal; }
        }

        private bool LevelHasVal;
        public int _Level;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Level", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public int Level
        {
            get { return this._Level; }
            set { this._Level = value; LevelHasVal = true; }
        }
        public bool LevelSpecified
        {
            get { var discard = this.Level; return LevelHasVal; }
        }

        /// <summary>
        /// Member 3 starts as an empty list; each int added becomes one repeated entry, and an
        /// empty list writes none.
        /// </summary>
        [ProtoBuf.ProtoMember(3, Name = @"CriticalCount", DataFormat = ProtoBuf.DataFormat.Default, TypeName = "Shark.int")]
        public System.Collections.Generic.List<int> CriticalCount = new System.Collections.Generic.List<int>();

        private bool MoneyCostHasVal;
        public int _MoneyCost;
        /// <summary>
        /// Members 4 and 5 are optional, unlike the required CurExp and Level.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"MoneyCost", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public int MoneyCost
        {
            get { return this._MoneyCost; }
            set { this._MoneyCost = value; MoneyCostHasVal = true; }
        }
        public bool MoneyCostSpecified
        {
            get { var discard = this.MoneyCost; return MoneyCostHasVal; }
        }

        /// <summary>
        /// For this bool, IsQuick = false still marks the member as set, so an explicit false
        /// differs from one never assigned.
        /// </summary>
        private bool IsQuickHasVal;
        public bool _IsQuick;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"IsQuick", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool IsQuick
        {
            get { return this._IsQuick; }
            set { this._IsQuick = value; IsQuickHasVal = true; }
        }
        public bool IsQuickSpecified
        {
            // Returns the flag alone after a discarded read.
            get { var discard = this.IsQuick; return IsQuickHasVal; }
        }
    }
}

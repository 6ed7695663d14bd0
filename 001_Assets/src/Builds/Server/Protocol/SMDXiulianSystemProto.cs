/*
 * Carries a point total, an unused-point count and a list of SMDTianFuUnit entries, each an id and
 * a level. The scalars use a setter that stores into a public backing field and raises a private
 * flag returned by the Specified property, while the list starts empty and carries no flag.
 */
using System.Collections.Generic;

namespace Shark
{
    //天赋数据
    [Message(1955)]
    [ProtoBuf.ProtoContract]
    public class SMDTianFuData
    {
        /// <summary>
        /// TotlePoint and UnUsePoint are stored independently; nothing here checks that UnUsePoint
        /// stays at or below TotlePoint.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int TotlePoint
        {
            get { return this._TotlePoint; }
            set { this._TotlePoint = value; TotlePointHasVal = true; }
        }
        private bool TotlePointHasVal;
        public bool TotlePointSpecified { get { _ = TotlePoint; return this.TotlePointHasVal; } }
        public int _TotlePoint;

        [ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int UnUsePoint
        {
            get { return this._UnUsePoint; }
            set { this._UnUsePoint = value; UnUsePointHasVal = true; }
        }
        private bool UnUsePointHasVal;
        public bool UnUsePointSpecified { get { _ = UnUsePoint; return this.UnUsePointHasVal; } }
        public int _UnUsePoint;

        /// <summary>
        /// One field 3 entry is written per unit, in list order.
        /// </summary>
        [ProtoBuf.ProtoMember(3, TypeName = "Shark.SMDTianFuUnit")]
        public List<SMDTianFuUnit> TianFuUnitList = new List<SMDTianFuUnit>();

    }

    //天赋单元
    [Message(1956)]
    [ProtoBuf.ProtoContract]
    public class SMDTianFuUnit
    {
        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int Id
        {
            get { return this._Id; }
            set { this._Id = value; IdHasVal = true; }
        }
        private bool IdHasVal;
        public bool IdSpecified { get { _ = Id; return this.IdHasVal; } }
        /// <summary>
        /// Writing _Id directly leaves IdSpecified false even when the value is non-zero.
        /// </summary>
        public int _Id;

        [ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int Level
        {
            get { return this._Level; }
            set { this._Level = value; LevelHasVal = true; }
        }
        private bool LevelHasVal;
        public bool LevelSpecified { get { _ = Level; return this.LevelHasVal; } }
        public int _Level;


    }

}

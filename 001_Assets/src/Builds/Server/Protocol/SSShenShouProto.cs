/*
 * Carries a bag list of SMDShenShouItem entries, a list of SMDShenShouUnit entries that each group
 * an int Id with its own SMDShenShouItem list, a MaxSelectCount, a list of selected ints and a
 * long ShenShouGuid. The lists start empty and have no flag, while the two scalars use the
 * set-flag pattern with Specified properties.
 */
using System.Collections.Generic;

namespace Shark
{
    //神兽数据
    [Message(1960)]
    [ProtoBuf.ProtoContract]
    public class SMDShenShouData
    {
        [ProtoBuf.ProtoMember(1, TypeName = "Shark.SMDShenShouItem")]
        public List<SMDShenShouItem> BagList = new List<SMDShenShouItem>();

        [ProtoBuf.ProtoMember(2, TypeName = "Shark.SMDShenShouUnit")]
        public List<SMDShenShouUnit> EquipedList = new List<SMDShenShouUnit>();

        /// <summary>
        /// MaxSelectCount is not checked against SelectList.Count, so a longer list is kept as it
        /// is.
        /// </summary>
        [ProtoBuf.ProtoMember(3, IsRequired = true)]
        public int MaxSelectCount
        {
            get { return this._MaxSelectCount; }
            set { this._MaxSelectCount = value; MaxSelectCountHasVal = true; }
        }
        private bool MaxSelectCountHasVal;
        public bool MaxSelectCountSpecified { get { _ = MaxSelectCount; return this.MaxSelectCountHasVal; } }
        public int _MaxSelectCount;

        [ProtoBuf.ProtoMember(4, TypeName = "Shark.int")]
        public List<int> SelectList = new List<int>();

        /// <summary>
        /// ShenShouGuid is a long; assigning 0 still turns ShenShouGuidSpecified on.
        /// </summary>
        [ProtoBuf.ProtoMember(5, IsRequired = true)]
        public long ShenShouGuid
        {
            get { return this._ShenShouGuid; }
            set { this._ShenShouGuid = value; ShenShouGuidHasVal = true; }
        }
        private bool ShenShouGuidHasVal;
        public bool ShenShouGuidSpecified { get { _ = ShenShouGuid; return this.ShenShouGuidHasVal; } }
        public long _ShenShouGuid;
    }

    //神兽装备信息
    [Message(1961)]
    [ProtoBuf.ProtoContract]
    public class SMDShenShouUnit
    {
        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int Id
        {
            get { return this._Id; }
            set { this._Id = value; IdHasVal = true; }
        }
        private bool IdHasVal;
        public bool IdSpecified { get { _ = Id; return this.IdHasVal; } }
        public int _Id;

        /// <summary>
        /// Equipment reuses SMDShenShouItem, the same type as BagList, nested one level deeper
        /// inside each unit.
        /// </summary>
        [ProtoBuf.ProtoMember(2, TypeName = "Shark.SMDShenShouItem")]
        public List<SMDShenShouItem> Equipment = new List<SMDShenShouItem>();

    }

}

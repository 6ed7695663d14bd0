/*
 * Holds one required int Index and one nested SMDOldGodDiamondUnit, each with a has-value flag
 * raised by its setter; it fills SMDOldGodInlayUnit.IndexList.
 */
using ProtoBuf;
using System;
namespace Shark
{
[global::MessageAttribute((ushort)2142)]
[global::ProtoBuf.ProtoContract()]
    public partial class SMDOldGodIndexUnit
    {
        private bool IndexHasVal = default(bool);
        
        public int _Index;
        /// <summary>
        /// Tag 1 is the wire key for Index; renumbering it breaks decoding of messages encoded with
        /// the old tag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int Index
        {
            get { return _Index; }
            set
            {
                _Index = value;
                IndexHasVal = true;
            }
        }
        
        public bool IndexSpecified
        {
            get { var o = this.Index; return IndexHasVal; }
        }

        private bool DiamondHasVal = default(bool);
        
        public global::Shark.SMDOldGodDiamondUnit _Diamond;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::Shark.SMDOldGodDiamondUnit Diamond
        {
            get { return _Diamond; }
            set
            {
                _Diamond = value;
                DiamondHasVal = true;
            }
        }
        
        public bool DiamondSpecified
        {
            // Needs both a non-null Diamond and a prior assignment: assigning null still raises
            // DiamondHasVal but leaves this false.
            get { return Diamond != null && DiamondHasVal; }
        }

    }
}

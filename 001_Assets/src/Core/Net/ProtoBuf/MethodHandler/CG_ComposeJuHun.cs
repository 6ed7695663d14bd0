/*
 * Declares two protobuf-net message contracts registered under MessageAttribute numbers 758 and
 * 759. One returns a nested unit with two lists of long ids, and the other sends a single long.
 * Each non-list member pairs a public backing field with a private flag that only the property
 * setter raises, and its Specified getter reports that flag.
 */
namespace Shark
{
    using System;
    using System.Collections.Generic;
    using ProtoBuf;

    [global::MessageAttribute(758)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_ComposeJuHun_Ret
    {
        public GC_ComposeJuHun_Ret()
        {
        }

        private bool UnitHasVal;
        public SMDJuHunDataUnit _Unit;
        /// <summary>
        /// Tag 3 is declared before tags 1 and 2, but protobuf-net orders fields by tag number, not
        /// by declaration order. Assigning _Unit directly leaves UnitHasVal false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public SMDJuHunDataUnit Unit
        {
            get { return _Unit; }
            set
            {
                _Unit = value;
                UnitHasVal = true;
            }
        }

        public bool UnitSpecified
        {
            // Reports false for a null Unit even after the setter has run.
            get { return Unit != null && UnitHasVal; }
        }

        [global::ProtoBuf.ProtoMember(1, TypeName = "Shark.long")]
        public System.Collections.Generic.List<long> DeleteList = new System.Collections.Generic.List<long>();

        [global::ProtoBuf.ProtoMember(2, TypeName = "Shark.long")]
        public System.Collections.Generic.List<long> EquipedDeleteList = new System.Collections.Generic.List<long>();
    }

    [global::MessageAttribute(759)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_SplitJuHun
    {
        public CG_SplitJuHun()
        {
        }

        private bool GuidHasVal;
        public long _Guid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public long Guid
        {
            get { return _Guid; }
            set
            {
                _Guid = value;
                GuidHasVal = true;
            }
        }

        public bool GuidSpecified
        {
            get { long val = Guid; return GuidHasVal; }
        }
    }
}

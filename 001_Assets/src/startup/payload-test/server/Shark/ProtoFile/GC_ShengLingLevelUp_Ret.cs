/*
 * A protobuf-net message tagged 1086 carrying a required SMDShengLingUnit as field 1 and a
 * required int Type as field 2, each with a flag raised by its setter.
 */
using System;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((ushort)1086)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_ShengLingLevelUp_Ret
    {
        private bool UnitHasVal;
        public SMDShengLingUnit _Unit =default(SMDShengLingUnit);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public SMDShengLingUnit Unit
        {
      get { return _Unit; }
      set {
        _Unit = value;
        UnitHasVal=true;
      }
        }
        /// <summary>
        /// Because Unit is a reference, this adds a null check. Unit = null raises UnitHasVal yet
        /// this still returns false, while a non-null Unit returns true.
        /// </summary>
        public bool UnitSpecified
        {
            get
            {
                SMDShengLingUnit Unit= this.Unit;
                return Unit == null? false : this.UnitHasVal;
            }
        }
        private bool TypeHasVal;
        public int _Type =default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int Type
        {
      get { return _Type; }
      set {
        _Type = value;
        TypeHasVal=true;
      }
        }
        public bool TypeSpecified
        {
            get
            {
                int Type= this.Type;
                return this.TypeHasVal;
            }
        }
    }
}

/*
 * A protobuf-net message with a required long Guid (tag 1) and a required int Type (tag 2). Each
 * has a private flag that only its property setter raises, and the flag is exposed through the
 * matching Specified property.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)732)]
  [ProtoContract]
  public class CG_EquipSpecialRune_Ask 
  {
        private bool GuidHasVal = false;
        [ProtoMember(1, IsRequired = true)]
        public long Guid
        { 
            get{ return _Guid; }
            set{   _Guid = value;
                GuidHasVal = true; 
            } 
        }
        public bool GuidSpecified { get { _ = Guid; return GuidHasVal; } }
        public long _Guid;

        /// <summary>
        /// Type is tracked separately from Guid, so each field's Specified value depends only on
        /// whether its own setter has run.
        /// </summary>
        private bool TypeHasVal = false;
        [ProtoMember(2, IsRequired = true)]
        public int Type
        { 
            get{ return _Type; }
            set{   _Type = value;
                TypeHasVal = true; 
            } 
        }
        public bool TypeSpecified { get { _ = Type; return TypeHasVal; } }
        public int _Type;
  }
}

/*
 * A protobuf-net message with a required int Type (tag 1) and a required long GuidId (tag 2). Each
 * property's setter raises its own private flag, and the matching Specified property returns that
 * flag.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)721)]
  [ProtoContract]
  public class CG_OutTreasureWarehouse_Ask 
  {
        private bool TypeHasVal = false;
        [ProtoMember(1, IsRequired = true)]
        public int Type
        { 
            get{ return _Type; }
            set{   _Type = value;
                TypeHasVal = true; 
            } 
        }
        public bool TypeSpecified { get { _ = Type; return TypeHasVal; } }
        public int _Type;

        /// <summary>
        /// GuidId keeps its own flag, so assigning only Type leaves GuidIdSpecified false.
        /// </summary>
        private bool GuidIdHasVal = false;
        [ProtoMember(2, IsRequired = true)]
        public long GuidId
        { 
            get{ return _GuidId; }
            set{   _GuidId = value;
                GuidIdHasVal = true; 
            } 
        }
        public bool GuidIdSpecified { get { _ = GuidId; return GuidIdHasVal; } }
        public long _GuidId;
  }
}

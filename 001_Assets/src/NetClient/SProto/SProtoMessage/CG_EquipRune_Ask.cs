/*
 * A protobuf-net message with two required fields: a long Guid (tag 1) and an int Pos (tag 2).
 * Each property has its own private flag, set only by its setter, and a matching Specified
 * property that reports that flag.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)730)]
  [ProtoContract]
  public class CG_EquipRune_Ask 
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
        /// Pos keeps its own flag, so assigning Guid alone leaves PosSpecified false even when Pos
        /// is zero.
        /// </summary>
        private bool PosHasVal = false;
        [ProtoMember(2, IsRequired = true)]
        public int Pos
        { 
            get{ return _Pos; }
            set{   _Pos = value;
                PosHasVal = true; 
            } 
        }
        public bool PosSpecified { get { _ = Pos; return PosHasVal; } }
        public int _Pos;
  }
}

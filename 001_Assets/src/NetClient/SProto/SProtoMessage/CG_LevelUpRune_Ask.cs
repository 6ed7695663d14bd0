/*
 * A protobuf-net message with a single required int, Index. Its setter marks IndexHasVal, and
 * IndexSpecified returns that mark, so an explicit zero still counts as set.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)740)]
  [ProtoContract]
  public class CG_LevelUpRune_Ask 
  {
        private bool IndexHasVal = false;
        [ProtoMember(1, IsRequired = true)]
        public int Index
        { 
            get{ return _Index; }
            set{   _Index = value;
                IndexHasVal = true; 
            } 
        }
        public bool IndexSpecified { get { _ = this.Index; return IndexHasVal; } }
        public int _Index;
  }
}

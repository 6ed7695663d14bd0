/*
 * A protobuf-net message with a required int Index (tag 1), a required int Jie (tag 2), and a
 * repeated long DelRuneList (tag 3). Each scalar's setter raises its own flag, which the matching
 * Specified property returns.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Shark
{
  [global::MessageAttribute((ushort)743)]
  [ProtoContract]
  public class GC_JieUpRune_Ret 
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

        private bool JieHasVal = false;
        [ProtoMember(2, IsRequired = true)]
        public int Jie
        { 
            get{ return _Jie; }
            set{   _Jie = value;
                JieHasVal = true; 
            } 
        }
        public bool JieSpecified { get { _ = Jie; return JieHasVal; } }
        public int _Jie;

    /// <summary>
    /// DelRuneList starts empty, and protobuf-net writes no entries for it while it stays empty.
    /// </summary>
    [ProtoMember(3, TypeName = "Shark.long")]
    public List<long> DelRuneList = new List<long>();

  }
}

/*
 * A protobuf-net message with a repeated long RuneList (tag 1) and a required int Exp (tag 2).
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Shark
{
  [global::MessageAttribute((ushort)739)]
  [ProtoContract]
  public class GC_DecomposeRune_Ret 
  {
    [ProtoMember(1, TypeName = "Shark.long")]
    public List<long> RuneList = new List<long>();

        /// <summary>
        /// ExpSpecified tracks assignment through the setter, so an explicit Exp of zero still
        /// counts as set.
        /// </summary>
        private bool ExpHasVal = false;
        [ProtoMember(2, IsRequired = true)]
        public int Exp
        { 
            get{ return _Exp; }
            set{   _Exp = value;
                ExpHasVal = true; 
            } 
        }
        public bool ExpSpecified { get { _ = Exp; return ExpHasVal; } }
        public int _Exp;
  }
}

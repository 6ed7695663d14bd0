/*
 * A protobuf-net message with a required SMDRuneDataUnit RuneUnit (tag 1), a repeated long
 * RemoveList (tag 2), and a required int Exp (tag 3). Each scalar property tracks assignment with
 * a private flag that its Specified property reports.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Shark
{
  [global::MessageAttribute((ushort)746)]
  [ProtoContract]
  public class GC_ComposeRune 
  {
        private bool RuneUnitHasVal = false;
        [ProtoMember(1, IsRequired = true)]
        public SMDRuneDataUnit RuneUnit
        { 
            get{ return _RuneUnit; }
            set{   _RuneUnit = value;
                RuneUnitHasVal = true; 
            } 
        }
        /// <summary>
        /// Unlike the int fields, this check also requires a non-null value, so assigning null
        /// raises the flag but still leaves RuneUnitSpecified false.
        /// </summary>
        public bool RuneUnitSpecified { get { return RuneUnit != null && RuneUnitHasVal; } }
        public SMDRuneDataUnit _RuneUnit;
    [ProtoMember(2, TypeName = "Shark.long")]
    public List<long> RemoveList = new List<long>();

        private bool ExpHasVal = false;
        [ProtoMember(3, IsRequired = true)]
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

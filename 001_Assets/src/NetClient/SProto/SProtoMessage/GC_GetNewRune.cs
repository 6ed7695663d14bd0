/*
 * A protobuf-net message with two repeated SMDRuneDataUnit lists, List and AllList, plus a
 * required bool IsNoTip. Both lists start empty, never null.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Shark
{
  [global::MessageAttribute((ushort)744)]
  [ProtoContract]
  public class GC_GetNewRune 
  {
    [ProtoMember(1, TypeName = "Shark.SMDRuneDataUnit")]
    public List<SMDRuneDataUnit> List = new List<SMDRuneDataUnit>();

    [ProtoMember(2, TypeName = "Shark.SMDRuneDataUnit")]
    public List<SMDRuneDataUnit> AllList = new List<SMDRuneDataUnit>();

        /// <summary>
        /// IsNoTipSpecified separates a bool that was never assigned from one explicitly set to
        /// false.
        /// </summary>
        private bool IsNoTipHasVal = false;
        [ProtoMember(3, IsRequired = true)]
        public bool IsNoTip
        { 
            get{ return _IsNoTip; }
            set{   _IsNoTip = value;
                IsNoTipHasVal = true; 
            } 
        }
        public bool IsNoTipSpecified { get { _ = IsNoTip; return IsNoTipHasVal; } }
        public bool _IsNoTip;
  }
}

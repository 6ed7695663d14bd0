/*
 * A protobuf-net message tagged 1085 carrying a required int TypeId as field 1 and a list of ints,
 * BossList, as field 2.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((ushort)1085)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_ShengLingCopyScen
    {
        private bool TypeIdHasVal;
        public int _TypeId =default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int TypeId
        {
      get { return _TypeId; }
      set {
        _TypeId = value;
        TypeIdHasVal=true;
      }
        }
        public bool TypeIdSpecified
        {
            get
            {
                int TypeId= this.TypeId;
                return this.TypeIdHasVal;
            }
        }
        /// <summary>
        /// BossList has no Specified flag. It starts as an empty list, and an empty list adds no
        /// elements to the message.
        /// </summary>
        [ProtoBuf.ProtoMember(2, TypeName = "Shark.int")]
        public List<int> BossList = new List<int>();
    }
}

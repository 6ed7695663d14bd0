/*
 * Reply message with an optional int type and a list of longs in DecomposeList, the same shape as
 * CG_JiLingDecompose.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
    [Message(1581)]
    [ProtoContract]
    public class GC_JiLingDecompose
    {
        private bool typeHasVal = false;
        public int _type;
        [ProtoMember(1, IsRequired = false)]
        public int type
        {
            get { return _type; }
            set { typeHasVal=true; _type = value; }
        }
        public bool typeSpecified
        {
            get { int obj_type = type; return typeHasVal; }
        }
        /// <summary>
        /// Starts empty and non-null; zero elements write no bytes for member 2.
        /// </summary>
        [ProtoMember(2, TypeName = "Shark.long")]
        public List<long> DecomposeList = new List<long>();
    }
}

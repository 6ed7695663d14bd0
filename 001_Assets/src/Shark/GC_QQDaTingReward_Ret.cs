/*
 * Reply message 1793 carrying one required integer, Id, as protobuf field 1.
 */
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((ushort)1793)]
    [global::ProtoBuf.ProtoContract]
    public class GC_QQDaTingReward_Ret  {
    
        private bool IdHasVal;
        public int _Id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int Id
        {
            get { return _Id; }
            set { _Id = value;IdHasVal = true;}
        }
        /// <summary>
        /// False until the Id setter runs, so an unassigned 0 differs from an assigned 0.
        /// </summary>
        public bool IdSpecified
        {
            get
            {
                var _obj = Id;
                return IdHasVal;
            }
        }
    }
}

/*
 * Request message 1800 with a single required integer, flagId, sent as protobuf field 1.
 */
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((ushort)1800)]
    [global::ProtoBuf.ProtoContract]
    public class CG_FetchQQGameMailReward_Ask  {
    
        private bool flagIdHasVal;
        public int _flagId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int flagId
        {
            get { return _flagId; }
            set { _flagId = value;flagIdHasVal = true;}
        }
        /// <summary>
        /// True only after the flagId setter runs; writing _flagId directly leaves it false.
        /// </summary>
        public bool flagIdSpecified
        {
            get
            {
                var _obj = flagId;
                return flagIdHasVal;
            }
        }

    }
}

/*
 * Protobuf contract tagged as message 1653, carrying one required integer, Id, at tag 1.
 */
using ProtoBuf;

namespace Shark
{
    //请求领取神域峰号称号奖励1653

    [global::MessageAttribute(1653)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_RequestShenYuFengHaoReward
    {

        private bool IdHasVal = false;
        public int _Id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Id
        {
            get { return _Id; }
            set { IdHasVal = true; _Id = value; }
        }
        /// <summary>
        /// IdSpecified becomes true on the first assignment through Id, and nothing in the class
        /// sets it back.
        /// </summary>
        public bool IdSpecified { get { int val = Id; return IdHasVal; } }
    }

}

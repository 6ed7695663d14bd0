/*
 * Protobuf-net contract for message 119 with a required Type and an optional ShopId, both
 * integers.
 */
using System;
using Common;

namespace Shark
{
    [Message(119)]
    [ProtoBuf.ProtoContract]
    public class CG_RandomShop_Req
    {
        private bool TypeHasVal = false;
        public int _Type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int Type
        {
            get { return _Type; }
            set { _Type = value; TypeHasVal = true; }
        }
        public bool TypeSpecified
        {
            get { var r = Type; return TypeHasVal; }
        }

        /// <summary>
        /// ShopId is marked IsRequired = false. ShopIdSpecified stays false until the setter runs,
        /// so an instance can carry Type alone.
        /// </summary>
        private bool ShopIdHasVal = false;
        public int _ShopId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public int ShopId
        {
            get { return _ShopId; }
            set { _ShopId = value; ShopIdHasVal = true; }
        }
        public bool ShopIdSpecified
        {
            get { var r = ShopId; return ShopIdHasVal; }
        }
    }
}

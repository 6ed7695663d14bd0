/*
 * Carries a two-field protobuf-net message, required ints ShopItemId and Available, each backed by
 * a public field and a flag the setter raises.
 */
using ProtoBuf;
namespace Shark
{
[global::MessageAttribute((ushort)2145)]
[global::ProtoBuf.ProtoContract()]
    public partial class SMDFreeGiftUnit
    {
        private bool ShopItemIdHasVal = default(bool);
        
        public int _ShopItemId;
        /// <summary>
        /// IsRequired = true tells protobuf-net to write the member even when it holds the default
        /// 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int ShopItemId
        {
            get { return _ShopItemId; }
            set
            {
                _ShopItemId = value;
                ShopItemIdHasVal = true;
            }
        }
        
        public bool ShopItemIdSpecified
        {
            get { var o = this.ShopItemId; return ShopItemIdHasVal; }
        }

        private bool AvailableHasVal = default(bool);
        
        /// <summary>
        /// Plain int with no range check, so negative values are stored and sent as given.
        /// </summary>
        public int _Available;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int Available
        {
            get { return _Available; }
            set
            {
                _Available = value;
                AvailableHasVal = true;
            }
        }
        
        public bool AvailableSpecified
        {
            get { var o = this.Available; return AvailableHasVal; }
        }

    }
}

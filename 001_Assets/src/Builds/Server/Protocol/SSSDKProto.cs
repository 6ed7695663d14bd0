/*
 * Carries one record in a protobuf-net contract of twelve numbered members: a long Charguid and an
 * int Price marked required, followed by ten optional members. Each setter writes its public
 * backing field and raises a private flag. For the numeric and bool members, Specified returns
 * that flag; for the four strings, it also requires a non-null value. Members left unassigned
 * therefore report unspecified, which protobuf-net's Specified convention uses to decide what to
 * write.
 */
namespace Shark
{
    //充值任务
    [Message(1959)]
    [ProtoBuf.ProtoContract]
    public class SMDRechargeTask
    {
        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public long Charguid
        {
            get { return this._Charguid; }
            set { this._Charguid = value; CharguidHasVal = true; }
        }
        private bool CharguidHasVal;
        public bool CharguidSpecified { get { _ = Charguid; return this.CharguidHasVal; } }
        public long _Charguid;

        /// <summary>
        /// Price is an int. Setting it to 0 still marks PriceSpecified true, so a zero price
        /// differs from one that was never set.
        /// </summary>
        [ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int Price
        {
            get { return this._Price; }
            set { this._Price = value; PriceHasVal = true; }
        }
        private bool PriceHasVal;
        public bool PriceSpecified { get { _ = Price; return this.PriceHasVal; } }
        public int _Price;

        /// <summary>
        /// Account is an optional string: after Account = null, AccountHasVal is true but
        /// AccountSpecified is false.
        /// </summary>
        [ProtoBuf.ProtoMember(3, IsRequired = false)]
        public string Account
        {
            get { return this._Account; }
            set { this._Account = value; AccountHasVal = true; }
        }
        private bool AccountHasVal;
        public bool AccountSpecified { get { return this.Account != null && this.AccountHasVal; } }
        /// <summary>
        /// Assigning _Account directly skips the flag entirely, so AccountSpecified stays false.
        /// </summary>
        public string _Account;

        [ProtoBuf.ProtoMember(4, IsRequired = false)]
        public string ChannelId
        {
            get { return this._ChannelId; }
            set { this._ChannelId = value; ChannelIdHasVal = true; }
        }
        private bool ChannelIdHasVal;
        public bool ChannelIdSpecified { get { return this.ChannelId != null && this.ChannelIdHasVal; } }
        public string _ChannelId;

        /// <summary>
        /// BingoOrderId and ChannelOrderId are separate fields 5 and 6; nothing here links or
        /// compares them.
        /// </summary>
        [ProtoBuf.ProtoMember(5, IsRequired = false)]
        public string BingoOrderId
        {
            get { return this._BingoOrderId; }
            set { this._BingoOrderId = value; BingoOrderIdHasVal = true; }
        }
        private bool BingoOrderIdHasVal;
        public bool BingoOrderIdSpecified { get { return this.BingoOrderId != null && this.BingoOrderIdHasVal; } }
        public string _BingoOrderId;

        [ProtoBuf.ProtoMember(6, IsRequired = false)]
        public string ChannelOrderId
        {
            get { return this._ChannelOrderId; }
            set { this._ChannelOrderId = value; ChannelOrderIdHasVal = true; }
        }
        private bool ChannelOrderIdHasVal;
        public bool ChannelOrderIdSpecified { get { return this.ChannelOrderId != null && this.ChannelOrderIdHasVal; } }
        public string _ChannelOrderId;

        /// <summary>
        /// The flag matters most for a bool: after IsYuanBao = false, IsYuanBaoSpecified is true,
        /// while a new object holds the same false value but reports false.
        /// </summary>
        [ProtoBuf.ProtoMember(7, IsRequired = false)]
        public bool IsYuanBao
        {
            get { return this._IsYuanBao; }
            set { this._IsYuanBao = value; IsYuanBaoHasVal = true; }
        }
        private bool IsYuanBaoHasVal;
        public bool IsYuanBaoSpecified { get { _ = IsYuanBao; return this.IsYuanBaoHasVal; } }
        public bool _IsYuanBao;

        /// <summary>
        /// nCoin and nExtraCoin are stored separately, each with its own flag.
        /// </summary>
        [ProtoBuf.ProtoMember(8, IsRequired = false)]
        public int nCoin
        {
            get { return this._nCoin; }
            set { this._nCoin = value; nCoinHasVal = true; }
        }
        private bool nCoinHasVal;
        public bool nCoinSpecified { get { _ = nCoin; return this.nCoinHasVal; } }
        public int _nCoin;

        [ProtoBuf.ProtoMember(9, IsRequired = false)]
        public int nExtraCoin
        {
            get { return this._nExtraCoin; }
            set { this._nExtraCoin = value; nExtraCoinHasVal = true; }
        }
        private bool nExtraCoinHasVal;
        public bool nExtraCoinSpecified { get { _ = nExtraCoin; return this.nExtraCoinHasVal; } }
        public int _nExtraCoin;

        /// <summary>
        /// RmbId, VouchNum and ItemId are optional ints that start at 0 and report unspecified
        /// until they are assigned.
        /// </summary>
        [ProtoBuf.ProtoMember(10, IsRequired = false)]
        public int RmbId
        {
            get { return this._RmbId; }
            set { this._RmbId = value; RmbIdHasVal = true; }
        }
        private bool RmbIdHasVal;
        public bool RmbIdSpecified { get { _ = RmbId; return this.RmbIdHasVal; } }
        public int _RmbId;

        [ProtoBuf.ProtoMember(11, IsRequired = false)]
        public int VouchNum
        {
            get { return this._VouchNum; }
            set { this._VouchNum = value; VouchNumHasVal = true; }
        }
        private bool VouchNumHasVal;
        public bool VouchNumSpecified { get { _ = VouchNum; return this.VouchNumHasVal; } }
        public int _VouchNum;

        [ProtoBuf.ProtoMember(12, IsRequired = false)]
        public int ItemId
        {
            get { return this._ItemId; }
            set { this._ItemId = value; ItemIdHasVal = true; }
        }
        private bool ItemIdHasVal;
        public bool ItemIdSpecified { get { _ = ItemId; return this.ItemIdHasVal; } }
        public int _ItemId;

    }

}

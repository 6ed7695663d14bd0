/*
 * Sends the client's pet-feeding request as message 345. All three members are optional:
 * UseMoneyType is an int, and IsAutoAddExp and IsUseMoney are bools. Each one is marked present
 * only through its setter, so a member that is never assigned reports false from its XSpecified
 * property.
 */
using ProtoBuf;

namespace Shark
{
    //该类修改时应保证每次更改Message类型时增量添加数据，而非修改以前数据。
    //客户端向服务器发送的宠物喂食请求
    [global::MessageAttribute(345)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_PetAddExp_Ask
    {
        /// <summary>
        /// Member 1 is optional, so a new instance with no setter call leaves UseMoneyTypeSpecified
        /// false.
        /// </summary>
        private bool UseMoneyTypeHasVal;
        public int _UseMoneyType;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"UseMoneyType", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public int UseMoneyType
        {
            get { return this._UseMoneyType; }
            set { this._UseMoneyType = value; UseMoneyTypeHasVal = true; }
        }
        public bool UseMoneyTypeSpecified
        {
            get { var discard = this.UseMoneyType; return UseMoneyTypeHasVal; }
        }

        /// <summary>
        /// For a bool, the flag tells an explicitly assigned false apart from one that was never
        /// set. IsAutoAddExp = false still makes IsAutoAddExpSpecified true.
        /// </summary>
        private bool IsAutoAddExpHasVal;
        public bool _IsAutoAddExp;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"IsAutoAddExp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool IsAutoAddExp
        {
            get { return this._IsAutoAddExp; }
            set { this._IsAutoAddExp = value; IsAutoAddExpHasVal = true; }
        }
        public bool IsAutoAddExpSpecified
        {
            get { var discard = this.IsAutoAddExp; return IsAutoAddExpHasVal; }
        }

        private bool IsUseMoneyHasVal;
        public bool _IsUseMoney;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"IsUseMoney", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool IsUseMoney
        {
            get { return this._IsUseMoney; }
            set { this._IsUseMoney = value; IsUseMoneyHasVal = true; }
        }
        public bool IsUseMoneySpecified
        {
            // Same rule as IsAutoAddExpSpecified: true after any assignment, whether the value is
            // true or false.
            get { var discard = this.IsUseMoney; return IsUseMoneyHasVal; }
        }
    }
}

/*
 * Client request about the WanGu prop experience, with an optional bool IsQuick and an optional
 * int UseMoneyType. Each field is flagged present only when its property setter runs.
 */
using Lidgren.Network;
using ProtoBuf;
namespace Shark
{
    //CG端炼星支线归属任务数据
    [global::MessageAttribute((ushort)1472)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_UpdateWanGuPropExp
    {
        /// <summary>
        /// Setting IsQuick to false still marks it present, so IsQuickSpecified separates an
        /// explicit false from an unset field, although both read false through IsQuick.
        /// </summary>
        private bool IsQuickHasVal = false;
        public bool _IsQuick = default(bool);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        public bool IsQuick
        {
            get { return _IsQuick; }
            set { _IsQuick = value; IsQuickHasVal = true; }
        }
        public bool IsQuickSpecified
        {
            get { var val = IsQuick; return IsQuickHasVal; }
        }
        private bool UseMoneyTypeHasVal = false;
        public int _UseMoneyType = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public int UseMoneyType
        {
            get { return _UseMoneyType; }
            set { _UseMoneyType = value; UseMoneyTypeHasVal = true; }
        }
        public bool UseMoneyTypeSpecified
        {
            get { var val = UseMoneyType; return UseMoneyTypeHasVal; }
        }
    }
}

/*
 * Server message deleting ZhanJia practice data, carrying a single optional int Nun whose presence
 * flag is set only by its property setter, not by writing _Nun.
 */
using Lidgren.Network;
using ProtoBuf;
namespace Shark
{
    //GC端删除战甲试炼数据
    [global::MessageAttribute((ushort)1442)]
    [global::ProtoBuf.ProtoContract]
    public class GC_DelPracticeItem
    {
        private bool NunHasVal = false;
        public int _Nun = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        public int Nun
        {
            get { return _Nun; }
            set { _Nun = value; NunHasVal = true; }
        }
        public bool NunSpecified
        {
            get { var val = Nun; return NunHasVal; }
        }
    }
}

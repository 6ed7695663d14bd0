/*
 * Returns the item-make outcome as message 335. It has one required int member, vitality, which is
 * flagged present by its setter.
 */
using ProtoBuf;

namespace Shark
{
    //该类修改时应保证每次更改Message类型时增量添加数据，而非修改以前数据。
    //服务器返回客户端的制作物品的返回信息
    [global::MessageAttribute(335)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_LifeSkillMake_Ret
    {
        private bool vitalityHasVal;
        public int _vitality;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"vitality", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public int vitality
        {
            get { return this._vitality; }
            set { this._vitality = value; vitalityHasVal = true; }
        }
        public bool vitalitySpecified
        {
            // True only after vitality has been assigned through its property, including 0.
            get { var discard = this.vitality; return vitalityHasVal; }
        }
    }
}

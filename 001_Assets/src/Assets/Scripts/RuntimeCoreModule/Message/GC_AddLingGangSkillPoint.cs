/*
 * Holds one required int Point as protobuf field 1; the Point setter stores the value and raises
 * the flag that PointSpecified returns.
 */
namespace Shark
{
    using ProtoBuf;

    [global::MessageAttribute((ushort) 0x4ba)]
    [ProtoContract]
    public class GC_AddLingGangSkillPoint
    {
        private bool PointHasVal;
        public int _Point;

        [ProtoMember(1, IsRequired=true)]
        public int Point
        {
            get => 
                this._Point;
            set
            {
                this._Point = value;
                this.PointHasVal = true;
            }
        }

        public bool PointSpecified =>
            this.PointHasVal;
    }
}

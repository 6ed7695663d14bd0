/*
 * Protobuf-net reply that pairs a required SMDLingGangSkillData object (field 1) with a required
 * int Point (field 2), both tracked by flags their setters raise.
 */
namespace Shark
{
    using ProtoBuf;

    [global::MessageAttribute((ushort) 0x4b9)]
    [ProtoContract]
    public class GC_LingGangSkillLevelUp_Ret
    {
        private bool SkillDataHasVal;
        public SMDLingGangSkillData _SkillData;
        private bool PointHasVal;
        public int _Point;

        [ProtoMember(1, IsRequired=true)]
        public SMDLingGangSkillData SkillData
        {
            get => 
                this._SkillData;
            set
            {
                this._SkillData = value;
                this.SkillDataHasVal = true;
            }
        }

        /// <summary>
        /// Also requires a non-null object, so after SkillData = null the flag is true but this is
        /// false; PointSpecified has no such check because an int cannot be null.
        /// </summary>
        public bool SkillDataSpecified =>
            ((this.SkillData != null) && this.SkillDataHasVal);

        [ProtoMember(2, IsRequired=true)]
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

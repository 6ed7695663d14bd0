/*
 * Client request to level up one skill of a war pet: Guid names the pet, SkillId the skill, and
 * Component is a third int sent as field 3. The three presence flags are independent, and each
 * turns true only through its own setter.
 */
using System;
using Lidgren.Network;
using ProtoBuf;
namespace Shark
{
    //CG端战宠技能升级
    [global::MessageAttribute((ushort)1455)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_WarPetSkillLevelUp
    {
        private bool GuidHasVal = false;
        public long _Guid = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        public long Guid
        {
            get { return _Guid; }
            set { _Guid = value; GuidHasVal = true; }
        }
        public bool GuidSpecified
        {
            get { var val = Guid; return GuidHasVal; }
        }
        private bool SkillIdHasVal = false;
        public int _SkillId = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public int SkillId
        {
            get { return _SkillId; }
            set { _SkillId = value; SkillIdHasVal = true; }
        }
        public bool SkillIdSpecified
        {
            get { var val = SkillId; return SkillIdHasVal; }
        }
        /// <summary>
        /// Component holds the default 0 with ComponentSpecified false until it is assigned;
        /// setting it to 0 gives the same value but reports it as present.
        /// </summary>
        private bool ComponentHasVal = false;
        public int _Component = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false)]
        public int Component
        {
            get { return _Component; }
            set { _Component = value; ComponentHasVal = true; }
        }
        public bool ComponentSpecified
        {
            get { var val = Component; return ComponentHasVal; }
        }
    }
}

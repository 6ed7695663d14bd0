/*
 * Server reply to a war pet skill level-up, carrying the pet Guid and one SMDWarPetSkillData.
 */
using System;
using Lidgren.Network;
using ProtoBuf;
namespace Shark
{
    //GC端战宠技能升级
    [global::MessageAttribute((ushort)1456)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_WarPetSkillLevelUp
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
        /// <summary>
        /// WarPetSkillDataSpecified also checks for null, unlike the Guid flag: assigning null
        /// gives WarPetSkillDataHasVal true but WarPetSkillDataSpecified false.
        /// </summary>
        private bool WarPetSkillDataHasVal = false;
        public SMDWarPetSkillData _WarPetSkillData;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public SMDWarPetSkillData WarPetSkillData
        {
            get { return _WarPetSkillData; }
            set { _WarPetSkillData = value; WarPetSkillDataHasVal = true; }
        }
        public bool WarPetSkillDataSpecified
        {
            get { return WarPetSkillData != null && WarPetSkillDataHasVal; }
        }
    }
}

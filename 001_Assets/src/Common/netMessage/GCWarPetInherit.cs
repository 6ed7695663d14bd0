/*
 * Server reply to war pet inheritance, naming both pets by OwnGuid and OtherGuid and returning
 * their talent and skill data in four lists. The two Guids carry setter-raised presence flags; the
 * lists have none and start empty.
 */
using Lidgren.Network;
using System.Collections.Generic;
using ProtoBuf;
namespace Shark
{
    //GC端战宠继承
    [global::MessageAttribute((ushort)1462)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_WarPetInherit
    {
        private bool OwnGuidHasVal = false;
        public long _OwnGuid = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        public long OwnGuid
        {
            get { return _OwnGuid; }
            set { _OwnGuid = value; OwnGuidHasVal = true; }
        }
        public bool OwnGuidSpecified
        {
            get { var val = OwnGuid; return OwnGuidHasVal; }
        }
        private bool OtherGuidHasVal = false;
        public long _OtherGuid = default(long);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public long OtherGuid
        {
            get { return _OtherGuid; }
            set { _OtherGuid = value; OtherGuidHasVal = true; }
        }
        public bool OtherGuidSpecified
        {
            get { var val = OtherGuid; return OtherGuidHasVal; }
        }
        /// <summary>
        /// Fields 3 and 4 hold talent data for the own pet and the other pet, and fields 5 and 6
        /// hold skill data the same way, so the Own and Other lists must not be swapped when
        /// filling or reading them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, TypeName = @"Shark.SMDWarPetTalentData")]
        public List<SMDWarPetTalentData> OwnWarPetTalentData = new List<SMDWarPetTalentData>();

        [global::ProtoBuf.ProtoMember(4, TypeName = @"Shark.SMDWarPetTalentData")]
        public List<SMDWarPetTalentData> OtherWarPetTalentData = new List<SMDWarPetTalentData>();

        /// <summary>
        /// Like the talent lists, both skill lists start empty, so a reply with no skill data sends
        /// no entries.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, TypeName = @"Shark.SMDWarPetSkillData")]
        public List<SMDWarPetSkillData> OwnWarPetSkillData = new List<SMDWarPetSkillData>();

        [global::ProtoBuf.ProtoMember(6, TypeName = @"Shark.SMDWarPetSkillData")]
        public List<SMDWarPetSkillData> OtherWarPetSkillData = new List<SMDWarPetSkillData>();
    }
}

/*
 * Server reply to learning a war pet talent: the pet Guid and an int Index with presence flags,
 * plus lists of talent data and skill data as repeated fields 3 and 4.
 */
using System;
using Lidgren.Network;
using System.Collections.Generic;
using ProtoBuf;
namespace Shark
{
    //GC端战宠习得天赋
    [global::MessageAttribute((ushort)1460)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_WarPetTalentLearn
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
        /// Index is an int field of its own, set and flagged through its property like Guid.
        /// </summary>
        private bool IndexHasVal = false;
        public int _Index = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public int Index
        {
            get { return _Index; }
            set { _Index = value; IndexHasVal = true; }
        }
        public bool IndexSpecified
        {
            get { var val = this.Index; return IndexHasVal; }
        }
        /// <summary>
        /// Both lists start empty and carry no presence flag; an empty list adds no entries to its
        /// field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, TypeName = @"Shark.SMDWarPetTalentData")]
        public List<SMDWarPetTalentData> WarPetTalentData = new List<SMDWarPetTalentData>();

        [global::ProtoBuf.ProtoMember(4, TypeName = @"Shark.SMDWarPetSkillData")]
        public List<SMDWarPetSkillData> WarPetSkillData = new List<SMDWarPetSkillData>();
    }
}

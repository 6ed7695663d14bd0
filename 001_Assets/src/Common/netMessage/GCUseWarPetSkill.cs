/*
 * Server reply to using a war pet skill, carrying SkillCdEndTime as an optional long.
 * SkillCdEndTimeSpecified reports whether the setter ran, so an end time of 0 can be told apart
 * from no value.
 */
using Lidgren.Network;
using ProtoBuf;
namespace Shark
{
    //GC端使用战宠技能
    [global::MessageAttribute((ushort)1464)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_UseWarPetSkill
    {
        private bool SkillCdEndTimeHasVal = false;
        public long _SkillCdEndTime = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        public long SkillCdEndTime
        {
            get { return _SkillCdEndTime; }
            set { _SkillCdEndTime = value; SkillCdEndTimeHasVal = true; }
        }
        public bool SkillCdEndTimeSpecified
        {
            get { var val = SkillCdEndTime; return SkillCdEndTimeHasVal; }
        }
    }
}

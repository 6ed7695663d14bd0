/*
 * Client request to make a war pet forget skills, naming the pet by Guid and the skill by SkillId,
 * with two bool options, IsBindYuanBao and IsForgetAllSkill. Every field has a private flag raised
 * by its setter and read back by its Specified property, so only assigned fields count as present.
 */
using System;
using Lidgren.Network;
using ProtoBuf;
namespace Shark
{
    //CG端战宠技能遗忘
    [global::MessageAttribute((ushort)1457)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_WarPetSkillForget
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
        /// SkillId is a separate field from IsForgetAllSkill; a request may set both, and this
        /// class does not check them against each other.
        /// </summary>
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
        /// As with the other bool field, assigning false here still makes IsBindYuanBaoSpecified
        /// true, which differs from never assigning it.
        /// </summary>
        private bool IsBindYuanBaoHasVal = false;
        public bool _IsBindYuanBao = default(bool);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false)]
        public bool IsBindYuanBao
        {
            get { return _IsBindYuanBao; }
            set { _IsBindYuanBao = value; IsBindYuanBaoHasVal = true; }
        }
        public bool IsBindYuanBaoSpecified
        {
            get { var val = IsBindYuanBao; return IsBindYuanBaoHasVal; }
        }
        private bool IsForgetAllSkillHasVal = false;
        public bool _IsForgetAllSkill = default(bool);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false)]
        public bool IsForgetAllSkill
        {
            get { return _IsForgetAllSkill; }
            set { _IsForgetAllSkill = value; IsForgetAllSkillHasVal = true; }
        }
        public bool IsForgetAllSkillSpecified
        {
            get { var val = IsForgetAllSkill; return IsForgetAllSkillHasVal; }
        }
    }
}

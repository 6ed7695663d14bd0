/*
 * A protobuf-net contract tagged with MessageAttribute 12 that carries an integer IdBianShen, a
 * list of SMDSkill entries and two required flags, isUseSkillList and isUpdateLevelupSkill. The
 * scalar fields use a HasVal flag that the property setter raises and a Specified property
 * exposes. OwnSkills is a plain list field with no presence tracking.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((ushort)12)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_BianShenStatus
    {
        private bool IdBianShenHasVal;
        public  int _IdBianShen;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public  int IdBianShen
        {
            get { return _IdBianShen; }
            set { _IdBianShen = value; IdBianShenHasVal = true; }
        }
        public bool IdBianShenSpecified { get { var ___hasVal = IdBianShen; return IdBianShenHasVal; } }

        /// <summary>
        /// The list is created up front, so it is never null after construction. protobuf-net adds
        /// decoded items to the existing list, so deserializing into a reused instance appends to
        /// the entries already there.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, TypeName = "Shark.SMDSkill")]
        public  global::System.Collections.Generic.List<SMDSkill> OwnSkills = new global::System.Collections.Generic.List<SMDSkill>();

        private bool isUseSkillListHasVal;
        public  bool _isUseSkillList;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public  bool isUseSkillList
        {
            get { return _isUseSkillList; }
            set { _isUseSkillList = value; isUseSkillListHasVal = true; }
        }
        public bool isUseSkillListSpecified { get { bool ___hasVal = isUseSkillList; return isUseSkillListHasVal; } }

        private bool isUpdateLevelupSkillHasVal;
        public  bool _isUpdateLevelupSkill;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true)]
        public  bool isUpdateLevelupSkill
        {
            get { return _isUpdateLevelupSkill; }
            set { _isUpdateLevelupSkill = value; isUpdateLevelupSkillHasVal = true; }
        }
        public bool isUpdateLevelupSkillSpecified { get { bool ___hasVal = isUpdateLevelupSkill; return isUpdateLevelupSkillHasVal; } }
    }
}

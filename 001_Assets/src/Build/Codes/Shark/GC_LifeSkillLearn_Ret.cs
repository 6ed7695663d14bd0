/*
 * Returns the skill-learn outcome as message 333. It repeats skillType and skillId as members 1
 * and 2, numbered as in the request, and adds a required int, curGuildContribute, as member 3.
 */
using ProtoBuf;

namespace Shark
{
    //该类修改时应保证每次更改Message类型时增量添加数据，而非修改以前数据。
    //服务器返回客户端的学习技能的返回信息
    [global::MessageAttribute(333)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_LifeSkillLearn_Ret
    {
        /// <summary>
        /// Set by the skillType setter only. Writing _skillType directly leaves skillTypeSpecified
        /// false.
        /// </summary>
        private bool skillTypeHasVal;
        public int _skillType;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"skillType", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public int skillType
        {
            get { return this._skillType; }
            set { this._skillType = value; skillTypeHasVal = true; }
        }
        public bool skillTypeSpecified
        {
            get { var discard = this.skillType; return skillTypeHasVal; }
        }

        private bool skillIdHasVal;
        public int _skillId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"skillId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public int skillId
        {
            get { return this._skillId; }
            set { this._skillId = value; skillIdHasVal = true; }
        }
        public bool skillIdSpecified
        {
            get { var discard = this.skillId; return skillIdHasVal; }
        }

        /// <summary>
        /// Member 3 has its own flag, so the reply reports it as present only when this setter has
        /// been called, even with 0.
        /// </summary>
        private bool curGuildContributeHasVal;
        public int _curGuildContribute;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"curGuildContribute", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public int curGuildContribute
        {
            get { return this._curGuildContribute; }
            set { this._curGuildContribute = value; curGuildContributeHasVal = true; }
        }
        public bool curGuildContributeSpecified
        {
            // The value read is discarded, and the result is the curGuildContribute flag alone.
            get { var discard = this.curGuildContribute; return curGuildContributeHasVal; }
        }
    }
}

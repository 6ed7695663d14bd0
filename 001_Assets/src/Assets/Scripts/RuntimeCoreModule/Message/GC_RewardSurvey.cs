/*
 * Protobuf-net message with four optional ints, Type, CcurAnswerId, RewardStatu and AnswerNum, as
 * fields 1 to 4. Each is paired with a private flag that its setter raises.
 */
namespace Shark
{
    using System;
    using ProtoBuf;

    [global::MessageAttribute((ushort) 1199)]
    [ProtoContract]
    public class GC_RewardSurvey
    {
        private bool TypeHasVal;
        public int _Type;
        private bool CcurAnswerIdHasVal;
        public int _CcurAnswerId;
        private bool RewardStatuHasVal;
        public int _RewardStatu;
        private bool AnswerNumHasVal;
        public int _AnswerNum;

        /// <summary>
        /// Every field here is IsRequired=false, so a received message may carry any subset of
        /// them; each Specified property reports which ones arrived or were assigned.
        /// </summary>
        [ProtoMember(1, IsRequired=false)]
        public int Type
        {
            get => 
                this._Type;
            set
            {
                this._Type = value;
                this.TypeHasVal = true;
            }
        }

        public bool TypeSpecified =>
            this.TypeHasVal;

        [ProtoMember(2, IsRequired=false)]
        public int CcurAnswerId
        {
            get => 
                this._CcurAnswerId;
            set
            {
                this._CcurAnswerId = value;
                this.CcurAnswerIdHasVal = true;
            }
        }

        public bool CcurAnswerIdSpecified =>
            this.CcurAnswerIdHasVal;

        [ProtoMember(3, IsRequired=false)]
        public int RewardStatu
        {
            get => 
                this._RewardStatu;
            set
            {
                this._RewardStatu = value;
                this.RewardStatuHasVal = true;
            }
        }

        public bool RewardStatuSpecified =>
            this.RewardStatuHasVal;

        [ProtoMember(4, IsRequired=false)]
        public int AnswerNum
        {
            get => 
                this._AnswerNum;
            set
            {
                this._AnswerNum = value;
                this.AnswerNumHasVal = true;
            }
        }

        /// <summary>
        /// When AnswerNum is absent the property reads 0 and this returns false, so check this
        /// before treating 0 as a value that was sent.
        /// </summary>
        public bool AnswerNumSpecified =>
            this.AnswerNumHasVal;
    }
}

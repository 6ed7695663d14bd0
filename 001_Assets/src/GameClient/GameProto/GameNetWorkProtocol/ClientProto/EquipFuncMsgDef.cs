/*
 * Defines a request and its reply for levelling up an item chosen by index. The request carries
 * Index and Quality. The reply returns a Ret code with Index again, plus the resulting Exp and
 * Lvl. Both classes use the presence-flag pattern, and every field is marked required.
 */
using System;
using ProtoBuf;

namespace Shark
{
    [Message(GameOpcode.GC_LevelUpGodEnginery_Ret)]
    [ProtoContract]
    public class GC_LevelUpGodEnginery_Ret
    {
        private bool RetHasVal;
        /// <summary>
        /// Ret takes tag 1 and Index tag 2 in the reply, while the request puts Index at tag 1;
        /// tags are per message, so they need not match.
        /// </summary>
        public int _Ret;
        [ProtoMember(1, IsRequired = true)]
        public int Ret
        {
            get { return _Ret; }
            set { _Ret = value; RetHasVal = true; }
        }
        public bool RetSpecified => RetHasVal;
        private bool IndexHasVal;
        public int _Index;
        [ProtoMember(2, IsRequired = true)]
        public int Index
        {
            get { return _Index; }
            set { _Index = value; IndexHasVal = true; }
        }
        public bool IndexSpecified => IndexHasVal;
        private bool ExpHasVal;
        /// <summary>
        /// An int here, unlike the long Exp in other messages of this namespace; changing it to
        /// long changes the property type for every reader.
        /// </summary>
        public int _Exp;
        [ProtoMember(3, IsRequired = true)]
        public int Exp
        {
            get { return _Exp; }
            set { _Exp = value; ExpHasVal = true; }
        }
        public bool ExpSpecified => ExpHasVal;
        private bool LvlHasVal;
        public int _Lvl;
        [ProtoMember(4, IsRequired = true)]
        public int Lvl
        {
            get { return _Lvl; }
            set { _Lvl = value; LvlHasVal = true; }
        }
        public bool LvlSpecified => LvlHasVal;
    }
    [Message(GameOpcode.CG_LevelUpGodEnginery_Ask)]
    [ProtoContract]
    public class CG_LevelUpGodEnginery_Ask
    {
        private bool IndexHasVal;
        public int _Index;
        [ProtoMember(1, IsRequired = true)]
        public int Index
        {
            get { return _Index; }
            set { _Index = value; IndexHasVal = true; }
        }
        public bool IndexSpecified => IndexHasVal;
        private bool QualityHasVal;
        /// <summary>
        /// Quality travels with Index in the request but is not echoed in the reply.
        /// </summary>
        public int _Quality;
        [ProtoMember(2, IsRequired = true)]
        public int Quality
        {
            get { return _Quality; }
            set { _Quality = value; QualityHasVal = true; }
        }
        public bool QualitySpecified => QualityHasVal;
    }
}

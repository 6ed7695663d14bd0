/*
 * A protobuf-net message tagged 1066 with four required fields: two ints, plus two floats, m_posx
 * and m_posz, as fields 3 and 4. Each setter raises a private flag that its Specified property
 * returns, and no flag is ever cleared.
 */
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((ushort)1066)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_FireWork_Ret
    {
        private bool targetIdHasVal;
        public int _targetId =default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int targetId
        {
      get { return _targetId; }
      set {
        _targetId = value;
        targetIdHasVal=true;
      }
        }
        public bool targetIdSpecified
        {
            get
            {
                int targetId= this.targetId;
                return this.targetIdHasVal;
            }
        }
        private bool FireworkIdHasVal;
        public int _FireworkId =default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int FireworkId
        {
      get { return _FireworkId; }
      set {
        _FireworkId = value;
        FireworkIdHasVal=true;
      }
        }
        public bool FireworkIdSpecified
        {
            get
            {
                int FireworkId= this.FireworkId;
                return this.FireworkIdHasVal;
            }
        }
        /// <summary>
        /// This flag is needed because 0f is both the default and an assignable value; only the
        /// flag tells them apart.
        /// </summary>
        private bool m_posxHasVal;
        /// <summary>
        /// The float has no range limit here. NaN or infinity assigned through m_posx is stored and
        /// flagged like any other value.
        /// </summary>
        public float _m_posx =default(float);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public float m_posx
        {
      get { return _m_posx; }
      set {
        _m_posx = value;
        m_posxHasVal=true;
      }
        }
        public bool m_posxSpecified
        {
            get
            {
                float m_posx= this.m_posx;
                return this.m_posxHasVal;
            }
        }
        private bool m_poszHasVal;
        public float _m_posz =default(float);
        [global::ProtoBuf.ProtoMember(4, IsRequired = true)]
        public float m_posz
        {
      get { return _m_posz; }
      set {
        _m_posz = value;
        m_poszHasVal=true;
      }
        }
        /// <summary>
        /// Each coordinate has its own flag, so setting m_posx alone leaves m_poszSpecified false.
        /// </summary>
        public bool m_poszSpecified
        {
            get
            {
                float m_posz= this.m_posz;
                return this.m_poszHasVal;
            }
        }
    }
}

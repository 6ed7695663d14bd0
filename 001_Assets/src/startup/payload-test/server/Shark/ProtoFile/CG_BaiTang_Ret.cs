/*
 * A protobuf-net message tagged 1058, holding one required bool, BaiTang_Ret.
 */
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((ushort)1058)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_BaiTang_Ret
    {
        /// <summary>
        /// Only the BaiTang_Ret setter sets this, and nothing clears it, so BaiTang_RetSpecified
        /// turns true on the first assignment, even of false.
        /// </summary>
        private bool BaiTang_RetHasVal;
        public bool _BaiTang_Ret =default(bool);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public bool BaiTang_Ret
        {
      get { return _BaiTang_Ret; }
      set {
        _BaiTang_Ret = value;
        BaiTang_RetHasVal=true;
      }
        }
        public bool BaiTang_RetSpecified
        {
            get
            {
                bool BaiTang_Ret= this.BaiTang_Ret;
                return this.BaiTang_RetHasVal;
            }
        }
    }
}

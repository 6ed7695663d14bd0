/*
 * A protobuf-net message tagged 1050, carrying one required int, Ret_Type.
 */
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((ushort)1050)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_CreateMarryWuNv_Ret
    {
        private bool Ret_TypeHasVal;
        public int _Ret_Type =default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int Ret_Type
        {
      get { return _Ret_Type; }
      set {
        _Ret_Type = value;
        Ret_TypeHasVal=true;
      }
        }
        /// <summary>
        /// True once Ret_Type has been assigned, including to 0, so a 0 result can be told apart
        /// from one never set.
        /// </summary>
        public bool Ret_TypeSpecified
        {
            get
            {
                int Ret_Type= this.Ret_Type;
                return this.Ret_TypeHasVal;
            }
        }
    }
}

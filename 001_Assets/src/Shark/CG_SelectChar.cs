/*
 * A protobuf-net contract tagged with MessageAttribute 11 that carries one required long,
 * SelectCharGuid. Its Specified property reports whether the value was assigned through the setter
 * rather than through the public field.
 */
using UnityEngine;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((ushort)11)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_SelectChar
    {
        private bool SelectCharGuidHasVal;
        public  long _SelectCharGuid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public  long SelectCharGuid
        {
            get { return _SelectCharGuid; }
            set { _SelectCharGuid = value; SelectCharGuidHasVal = true; }
        }
        public bool SelectCharGuidSpecified { get { var ___hasVal = SelectCharGuid; return SelectCharGuidHasVal; } }
    }
}

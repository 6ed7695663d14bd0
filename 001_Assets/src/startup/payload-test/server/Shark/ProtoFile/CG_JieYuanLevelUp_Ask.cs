/*
 * A protobuf-net message tagged 1078 carrying one required int, Component, backed by the public
 * _Component field and a private flag.
 */
using System.ComponentModel;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((ushort)1078)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_JieYuanLevelUp_Ask
    {
        private bool ComponentHasVal;
        public int _Component =default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int Component
        {
      get { return _Component; }
      set {
        _Component = value;
        ComponentHasVal=true;
      }
        }
        /// <summary>
        /// Reports the flag only, so a Component that was never assigned reads 0 and counts as not
        /// specified.
        /// </summary>
        public bool ComponentSpecified
        {
            get
            {
                int Component= this.Component;
                return this.ComponentHasVal;
            }
        }
    }
}

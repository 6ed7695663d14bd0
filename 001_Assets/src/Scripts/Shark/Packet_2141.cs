/*
 * Describes a protobuf-net message with a required int Component, a repeated list of
 * SMDOldGodIndexUnit children and a repeated int list DiamondLevel; it is the element type of
 * SMDOldGodUnit.InlayList.
 */
using ProtoBuf;
using System.Collections.Generic;
namespace Shark
{
[global::MessageAttribute((ushort)2141)]
[global::ProtoBuf.ProtoContract()]
    public partial class SMDOldGodInlayUnit
    {
        private bool ComponentHasVal = default(bool);
        
        public int _Component;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int Component
        {
            get { return _Component; }
            set
            {
                _Component = value;
                ComponentHasVal = true;
            }
        }
        
        public bool ComponentSpecified
        {
            get { var o = this.Component; return ComponentHasVal; }
        }

        
        /// <summary>
        /// Initialised empty so callers can Add without a null check; an empty list puts no entries
        /// on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, DataFormat = global::ProtoBuf.DataFormat.Default, TypeName="Shark.SMDOldGodIndexUnit")]
        public List<global::Shark.SMDOldGodIndexUnit> IndexList = new List<global::Shark.SMDOldGodIndexUnit>();

        [global::ProtoBuf.ProtoMember(3, DataFormat = global::ProtoBuf.DataFormat.Default, TypeName="Shark.int")]
        public List<int> DiamondLevel = new List<int>();

    }
}

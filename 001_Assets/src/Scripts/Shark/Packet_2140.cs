/*
 * Defines a protobuf-net contract holding a required int Id and four repeated members: lists of
 * SMDOldGodItemUnit and SMDOldGodInlayUnit entries and two int lists. Id pairs its public backing
 * field with a private flag that only the property setter raises.
 */
using ProtoBuf;
using System.Collections.Generic;
namespace Shark
{
[global::MessageAttribute((ushort)2140)]
[global::ProtoBuf.ProtoContract()]
    public partial class SMDOldGodUnit
    {
        /// <summary>
        /// Starts false and turns true on any assignment through Id, even of 0, so it separates an
        /// explicit zero from a field never set; writing _Id directly skips it.
        /// </summary>
        private bool IdHasVal = default(bool);
        
        public int _Id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int Id
        {
            get { return _Id; }
            set
            {
                _Id = value;
                IdHasVal = true;
            }
        }
        
        public bool IdSpecified
        {
            get { var o = this.Id; return IdHasVal; }
        }

        
        [global::ProtoBuf.ProtoMember(2, DataFormat = global::ProtoBuf.DataFormat.Default, TypeName="Shark.SMDOldGodItemUnit")]
        public List<global::Shark.SMDOldGodItemUnit> EquipList = new List<global::Shark.SMDOldGodItemUnit>();

        [global::ProtoBuf.ProtoMember(3, DataFormat = global::ProtoBuf.DataFormat.Default, TypeName="Shark.SMDOldGodInlayUnit")]
        public List<global::Shark.SMDOldGodInlayUnit> InlayList = new List<global::Shark.SMDOldGodInlayUnit>();

        /// <summary>
        /// StrengthenLevel and StrengthenExp are independent lists, and nothing here keeps their
        /// lengths equal.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, DataFormat = global::ProtoBuf.DataFormat.Default, TypeName="Shark.int")]
        public List<int> StrengthenLevel = new List<int>();

        [global::ProtoBuf.ProtoMember(5, DataFormat = global::ProtoBuf.DataFormat.Default, TypeName="Shark.int")]
        public List<int> StrengthenExp = new List<int>();

    }
}

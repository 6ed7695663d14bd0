/*
 * Defines the element type of SMDOldGodUnit.EquipList: required int Id, 64-bit Guid and int
 * StarCount, plus a repeated int list AttrAndValue. Each scalar uses the same scheme of public
 * backing field, setter-raised flag and a Specified getter that returns that flag.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;
namespace Shark
{
[global::MessageAttribute((ushort)2143)]
[global::ProtoBuf.ProtoContract()]
    public partial class SMDOldGodItemUnit
    {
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

        /// <summary>
        /// Assigning Guid = 0 still sets this to true, so GuidSpecified reports true for an
        /// explicit zero; only an untouched instance reports false.
        /// </summary>
        private bool GuidHasVal = default(bool);
        
        public long _Guid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public long Guid
        {
            get { return _Guid; }
            set
            {
                _Guid = value;
                GuidHasVal = true;
            }
        }
        
        public bool GuidSpecified
        {
            get { var o = this.Guid; return GuidHasVal; }
        }

        private bool StarCountHasVal = default(bool);
        
        public int _StarCount;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public int StarCount
        {
            get { return _StarCount; }
            set
            {
                _StarCount = value;
                StarCountHasVal = true;
            }
        }
        
        public bool StarCountSpecified
        {
            get { var o = this.StarCount; return StarCountHasVal; }
        }

        
        /// <summary>
        /// A flat int list; this class sets no length or ordering rule on it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, DataFormat = global::ProtoBuf.DataFormat.Default, TypeName="Shark.int")]
        public List<int> AttrAndValue = new List<int>();

    }
}

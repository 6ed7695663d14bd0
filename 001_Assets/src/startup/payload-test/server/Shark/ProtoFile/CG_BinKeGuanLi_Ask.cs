/*
 * A protobuf-net message tagged 1053 with two required fields, an int Type and a long Guid,
 * written as members 1 and 2. Each setter raises a private flag that the matching Specified
 * property reports.
 */
using System;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((ushort)1053)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_BinKeGuanLi_Ask
    {
        private bool TypeHasVal;
        public int _Type =default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int Type
        {
      get { return _Type; }
      set {
        _Type = value;
        TypeHasVal=true;
      }
        }
        public bool TypeSpecified
        {
            get
            {
                int Type= this.Type;
                return this.TypeHasVal;
            }
        }
        private bool GuidHasVal;
        /// <summary>
        /// This field is public, so code can write _Guid without going through the setter. In that
        /// case GuidHasVal stays false and GuidSpecified reports false.
        /// </summary>
        public long _Guid =default(long);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public long Guid
        {
      get { return _Guid; }
      set {
        _Guid = value;
        GuidHasVal=true;
      }
        }
        public bool GuidSpecified
        {
            get
            {
                long Guid= this.Guid;
                return this.GuidHasVal;
            }
        }
    }
}

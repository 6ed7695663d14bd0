/*
 * Describes the SMDOldGodDiamondUnit nested inside SMDOldGodIndexUnit.Diamond: required int Id,
 * long Guid and bool IsBind. Every member follows one pattern in which the property setter stores
 * the value and raises a private flag that the matching Specified getter returns.
 */
using ProtoBuf;
using System;
namespace Shark
{
[global::MessageAttribute((ushort)2144)]
[global::ProtoBuf.ProtoContract()]
    public partial class SMDOldGodDiamondUnit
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

        /// <summary>
        /// Separates an assigned IsBind = false from a fresh instance: both read false, but only
        /// the assigned one reports IsBindSpecified true.
        /// </summary>
        private bool IsBindHasVal = default(bool);
        
        public bool _IsBind;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public bool IsBind
        {
            get { return _IsBind; }
            set
            {
                _IsBind = value;
                IsBindHasVal = true;
            }
        }
        
        public bool IsBindSpecified
        {
            get { var o = this.IsBind; return IsBindHasVal; }
        }

    }
}

/*
 * Describes one entry of SMDPrayRecordData.RecordList: a required long UserGuid, ints ItemId and
 * ItemNum, and a required string UserName. Each member stores into a public backing field and
 * raises a private has-value flag that its Specified getter reads.
 */
using ProtoBuf;
namespace Shark
{
[global::MessageAttribute((ushort)2157)]
[global::ProtoBuf.ProtoContract()]
    public partial class SMDPrayRecordUnit
    {
        private bool UserGuidHasVal = default(bool);
        
        /// <summary>
        /// Writing _UserGuid directly bypasses the setter, so UserGuidSpecified can stay false
        /// while the field holds a non-zero value.
        /// </summary>
        public long _UserGuid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public long UserGuid
        {
            get { return _UserGuid; }
            set
            {
                _UserGuid = value;
                UserGuidHasVal = true;
            }
        }
        
        public bool UserGuidSpecified
        {
            get { var o = this.UserGuid; return UserGuidHasVal; }
        }

        /// <summary>
        /// ItemId and ItemNum are separate ints with no range check, so ItemNum can hold 0 or a
        /// negative count.
        /// </summary>
        private bool ItemIdHasVal = default(bool);
        
        public int _ItemId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int ItemId
        {
            get { return _ItemId; }
            set
            {
                _ItemId = value;
                ItemIdHasVal = true;
            }
        }
        
        public bool ItemIdSpecified
        {
            get { var o = this.ItemId; return ItemIdHasVal; }
        }

        private bool ItemNumHasVal = default(bool);
        
        public int _ItemNum;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public int ItemNum
        {
            get { return _ItemNum; }
            set
            {
                _ItemNum = value;
                ItemNumHasVal = true;
            }
        }
        
        public bool ItemNumSpecified
        {
            get { var o = this.ItemNum; return ItemNumHasVal; }
        }

        private bool UserNameHasVal = default(bool);
        
        public string _UserName;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true)]
        public string UserName
        {
            get { return _UserName; }
            set
            {
                _UserName = value;
                UserNameHasVal = true;
            }
        }
        
        public bool UserNameSpecified
        {
            // Unlike the numeric getters this also demands a non-null UserName: after UserName =
            // null it returns false although UserNameHasVal is true.
            get { return UserName != null && UserNameHasVal; }
        }

    }
}

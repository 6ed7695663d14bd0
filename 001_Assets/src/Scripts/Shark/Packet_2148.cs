/*
 * Models a protobuf-net record of items for one player: a required long PlayerId, a required
 * string PlayerName, and two repeated int lists ItemIdList and ItemCountList.
 */
using ProtoBuf;
using System.Collections.Generic;
namespace Shark
{
[global::MessageAttribute((ushort)2148)]
[global::ProtoBuf.ProtoContract()]
    public partial class SMDRewardDrop
    {
        private bool PlayerIdHasVal = default(bool);
        
        public long _PlayerId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public long PlayerId
        {
            get { return _PlayerId; }
            set
            {
                _PlayerId = value;
                PlayerIdHasVal = true;
            }
        }
        
        public bool PlayerIdSpecified
        {
            get { var o = this.PlayerId; return PlayerIdHasVal; }
        }

        private bool PlayerNameHasVal = default(bool);
        
        public string _PlayerName;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public string PlayerName
        {
            get { return _PlayerName; }
            set
            {
                _PlayerName = value;
                PlayerNameHasVal = true;
            }
        }
        
        /// <summary>
        /// Stricter than the int Specified getters: PlayerName = null raises PlayerNameHasVal yet
        /// this returns false, so a null name reads as unspecified.
        /// </summary>
        public bool PlayerNameSpecified
        {
            get { return PlayerName != null && PlayerNameHasVal; }
        }

        
        /// <summary>
        /// ItemIdList and ItemCountList are separate lists; no code here checks that they hold the
        /// same number of entries.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, DataFormat = global::ProtoBuf.DataFormat.Default, TypeName="Shark.int")]
        public List<int> ItemIdList = new List<int>();

        [global::ProtoBuf.ProtoMember(4, DataFormat = global::ProtoBuf.DataFormat.Default, TypeName="Shark.int")]
        public List<int> ItemCountList = new List<int>();

    }
}

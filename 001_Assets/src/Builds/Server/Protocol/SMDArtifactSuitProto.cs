/*
 * Carries a suit as a list of stones, each stone an item id and a level whose setters raise flags
 * that the Specified properties return to protobuf-net.
 */
using System.Collections.Generic;

namespace Shark
{
    //灵具套组数据
    [Message(1946)]
    [ProtoBuf.ProtoContract]
    public class SMDSuitData
    {
        /// <summary>
        /// The list starts empty, so callers can add without a null check. An empty list writes no
        /// field 1 entries, so a receiver cannot tell an empty list from an absent one.
        /// </summary>
        [ProtoBuf.ProtoMember(1, TypeName = "Shark.SMDSuitStone")]
        public List<SMDSuitStone> SuitStoneList = new List<SMDSuitStone>();

    }

    //套装灵石
    [Message(1947)]
    [ProtoBuf.ProtoContract]
    public class SMDSuitStone
    {
        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int ItemId
        {
            get { return this._ItemId; }
            set { this._ItemId = value; ItemIdHasVal = true; }
        }
        private bool ItemIdHasVal;
        public bool ItemIdSpecified { get { _ = ItemId; return this.ItemIdHasVal; } }
        public int _ItemId;

        [ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int Level
        {
            get { return this._Level; }
            set { this._Level = value; LevelHasVal = true; }
        }
        private bool LevelHasVal;
        public bool LevelSpecified { get { _ = Level; return this.LevelHasVal; } }
        public int _Level;


    }

}

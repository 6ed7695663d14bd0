/*
 * Protobuf-net contract, marked with MessageAttribute 54, made of nine repeated lists at tags 1 to
 * 9. The SMDComItem lists are at tags 1, 4 and 6, the SMDEquipItem lists at tags 2, 3, 5 and 7,
 * and the SMDEquipFavUnit lists at tags 8 and 9. Every list starts empty and no member has a
 * Specified flag, so an empty list is how absence shows.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute(54)]
    [ProtoBuf.ProtoContract()]
    public class GC_ItemList {
        [ProtoBuf.ProtoMember(1, TypeName = "Shark.SMDComItem")]
        public List<SMDComItem> m_lstComItemInBag = new List<SMDComItem>();
        [ProtoBuf.ProtoMember(2, TypeName = "Shark.SMDEquipItem")]
        public List<SMDEquipItem> m_lstEquipItemInBag = new List<SMDEquipItem>();
        [ProtoBuf.ProtoMember(3, TypeName = "Shark.SMDEquipItem")]
        public List<SMDEquipItem> m_lstEquipItemEquiped = new List<SMDEquipItem>();
        [ProtoBuf.ProtoMember(4, TypeName = "Shark.SMDComItem")]
        public List<SMDComItem> m_lstComItemInTmpBag = new List<SMDComItem>();
        [ProtoBuf.ProtoMember(5, TypeName = "Shark.SMDEquipItem")]
        public List<SMDEquipItem> m_lstEquipItemInTmpBag = new List<SMDEquipItem>();
        [ProtoBuf.ProtoMember(6, TypeName = "Shark.SMDComItem")]
        public List<SMDComItem> m_lstWarehouseComItem = new List<SMDComItem>();
        [ProtoBuf.ProtoMember(7, TypeName = "Shark.SMDEquipItem")]
        public List<SMDEquipItem> m_lstWarehouseEquip = new List<SMDEquipItem>();
        /// <summary>
        /// Tags 8 and 9 share the SMDEquipFavUnit type, so only the tag number tells the two lists
        /// apart on the wire.
        /// </summary>
        [ProtoBuf.ProtoMember(8, TypeName = "Shark.SMDEquipFavUnit")]
        public List<SMDEquipFavUnit> m_lstEquipItemFaved = new List<SMDEquipFavUnit>();
        [ProtoBuf.ProtoMember(9, TypeName = "Shark.SMDEquipFavUnit")]
        public List<SMDEquipFavUnit> m_lstEquipItemWithIndex = new List<SMDEquipFavUnit>();
    }
}

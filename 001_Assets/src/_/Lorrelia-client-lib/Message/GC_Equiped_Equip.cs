/*
 * Protobuf-net contract, marked with MessageAttribute 60, holding only a repeated SMDEquipItem
 * list at tag 1, initialised empty.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute(60)]
    [ProtoBuf.ProtoContract()]
    public class GC_Equiped_Equip {
        [ProtoBuf.ProtoMember(1, TypeName = "Shark.SMDEquipItem")]
        public List<SMDEquipItem> m_lstEquip = new List<SMDEquipItem>();
    }
}

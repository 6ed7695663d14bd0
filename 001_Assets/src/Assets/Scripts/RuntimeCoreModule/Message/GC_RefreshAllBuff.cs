/*
 * Protobuf-net message whose only field is a repeated list of GC_Buff_Add objects, starting empty.
 */
namespace Shark
{
    using ProtoBuf;
    using System.Collections.Generic;

    [global::MessageAttribute((ushort) 0x4c3)]
    [ProtoContract]
    public class GC_RefreshAllBuff
    {
        [ProtoMember(1, DataFormat=DataFormat.Default, TypeName="Shark.GC_Buff_Add")]
        public List<GC_Buff_Add> BuffList = new List<GC_Buff_Add>();
    }
}

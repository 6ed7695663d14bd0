/*
 * Protobuf-net reply with one repeated field, GlobalList of MondayLuckDrawNotice entries, which
 * starts empty so it is non-null on a new instance.
 */
namespace Shark
{
    using ProtoBuf;
    using System.Collections.Generic;

    [global::MessageAttribute((ushort) 0x4cb)]
    [ProtoContract]
    public class GC_MondayLuckDrawNotice_Ret
    {
        [ProtoMember(1, DataFormat=DataFormat.Default, TypeName="Shark.MondayLuckDrawNotice")]
        public List<MondayLuckDrawNotice> GlobalList = new List<MondayLuckDrawNotice>();
    }
}

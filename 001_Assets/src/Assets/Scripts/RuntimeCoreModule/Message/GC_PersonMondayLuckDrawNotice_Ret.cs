/*
 * Protobuf-net reply whose one repeated field, PersonList, holds MondayLuckDrawNotice entries and
 * starts as an empty, non-null list.
 */
namespace Shark
{
    using ProtoBuf;
    using System.Collections.Generic;

    [global::MessageAttribute((ushort) 0x4cd)]
    [ProtoContract]
    public class GC_PersonMondayLuckDrawNotice_Ret
    {
        [ProtoMember(1, DataFormat=DataFormat.Default, TypeName="Shark.MondayLuckDrawNotice")]
        public List<MondayLuckDrawNotice> PersonList = new List<MondayLuckDrawNotice>();
    }
}

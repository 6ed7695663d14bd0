/*
 * A message tagged 1074 holding a list of SMDJieYuanItemUnit entries, created empty so it is never
 * null at construction.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((ushort)1074)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_AddJieYuanItem
    {
        [ProtoBuf.ProtoMember(1, TypeName = "Shark.SMDJieYuanItemUnit")]
        public List<SMDJieYuanItemUnit> ItemList = new List<SMDJieYuanItemUnit>();
    }
}

/*
 * Reply message returning a list of int item ids; the list starts empty.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
    [Message(1586)]
    [ProtoContract]
    public class GC_ChangeAutoBindData_Ret
    {
        [ProtoMember(1, TypeName = "Shark.int")]
        public List<int> ItemIds = new List<int>();
    }
}

/*
 * Message body holding a list of int item ids, which starts empty and is never null on a new
 * instance.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
    [Message(1585)]
    [ProtoContract]
    public class CG_ChangeAutoBindData_Ask
    {
        [ProtoMember(1, TypeName = "Shark.int")]
        public List<int> ItemIds = new List<int>();
    }
}

/*
 * Reply message carrying a list of int TabId values, which is empty on creation.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
    [Message(1584)]
    [ProtoContract]
    public class GC_PlayEffect
    {
        [ProtoMember(1, TypeName = "Shark.int")]
        public List<int> TabId = new List<int>();
    }
}

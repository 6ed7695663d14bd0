/*
 * Request message carrying a list of int TabId values, which is empty when new.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
    [Message(1583)]
    [ProtoContract]
    public class CG_PlayEffect
    {
        [ProtoMember(1, TypeName = "Shark.int")]
        public List<int> TabId = new List<int>();
    }
}

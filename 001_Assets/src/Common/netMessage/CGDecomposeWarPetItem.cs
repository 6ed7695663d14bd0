/*
 * Client request to decompose war pet items, sending the longs in DecomposeList as repeated field
 * 1; the list starts empty rather than null.
 */
using Lidgren.Network;
using System.Collections.Generic;
using ProtoBuf;
namespace Shark
{
    //CG端分解战宠物品
    [global::MessageAttribute((ushort)1447)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_DecomposeWarPetItem
    {
        [global::ProtoBuf.ProtoMember(1, TypeName = @"Shark.long")]
        public List<long> DecomposeList = new List<long>();
    }
}

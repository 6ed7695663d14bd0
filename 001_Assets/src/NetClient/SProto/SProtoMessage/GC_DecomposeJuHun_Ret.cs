/*
 * A protobuf-net message holding only a repeated long List, which starts empty.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Shark
{
  [global::MessageAttribute((ushort)756)]
  [ProtoContract]
  public class GC_DecomposeJuHun_Ret 
  {
    [ProtoMember(1, TypeName = "Shark.long")]
    public List<long> List = new List<long>();

  }
}

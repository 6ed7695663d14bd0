/*
 * A protobuf-net message holding only a repeated list of longs, which starts out empty.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Shark
{
  [global::MessageAttribute((ushort)755)]
  [ProtoContract]
  public class CG_DecomposeJuHun_Ask 
  {
    [ProtoMember(1, TypeName = "Shark.long")]
    public List<long> List = new List<long>();

  }
}

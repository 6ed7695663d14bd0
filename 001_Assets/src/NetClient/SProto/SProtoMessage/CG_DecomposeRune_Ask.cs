/*
 * A protobuf-net message whose only member is RuneList, a repeated long list that starts empty.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Shark
{
  [global::MessageAttribute((ushort)738)]
  [ProtoContract]
  public class CG_DecomposeRune_Ask 
  {
    [ProtoMember(1, TypeName = "Shark.long")]
    public List<long> RuneList = new List<long>();

  }
}

/*
 * A protobuf-net message holding a repeated list of SMDJuHunDataUnit entries, which starts empty.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Shark
{
  [global::MessageAttribute((ushort)747)]
  [ProtoContract]
  public class GC_AddNewJuHun 
  {
    [ProtoMember(1, TypeName = "Shark.SMDJuHunDataUnit")]
    public List<SMDJuHunDataUnit> List = new List<SMDJuHunDataUnit>();

  }
}

/*
 * A protobuf-net message with two repeated lists, Item of SMDTreasureWarehouse (tag 1) and Record
 * of SMDTreasureRecord (tag 2). Both start empty.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Shark
{
  [global::MessageAttribute((ushort)720)]
  [ProtoContract]
  public class GC_OpenTreasureWarehouse_Ret 
  {
    [ProtoMember(1, TypeName = "Shark.SMDTreasureWarehouse")]
    public List<SMDTreasureWarehouse> Item = new List<SMDTreasureWarehouse>();

    [ProtoMember(2, TypeName = "Shark.SMDTreasureRecord")]
    public List<SMDTreasureRecord> Record = new List<SMDTreasureRecord>();

  }
}

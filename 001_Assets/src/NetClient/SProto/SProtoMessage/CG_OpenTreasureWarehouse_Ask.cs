/*
 * A protobuf-net message contract with no members, so it carries no field data.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)719)]
  [ProtoContract]
  public class CG_OpenTreasureWarehouse_Ask 
  {
  }
}

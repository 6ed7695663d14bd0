/*
 * An empty protobuf-net message contract that declares no fields to serialize.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)724)]
  [ProtoContract]
  public class CG_OpenTreasureShopPanel_Ask 
  {
  }
}

/*
 * An empty protobuf-net message contract that declares no fields.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)745)]
  [ProtoContract]
  public class GC_UnLockRuneHole 
  {
  }
}

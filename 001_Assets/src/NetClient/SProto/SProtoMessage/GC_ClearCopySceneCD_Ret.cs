/*
 * An empty protobuf-net message contract that declares no fields.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)729)]
  [ProtoContract]
  public class GC_ClearCopySceneCD_Ret 
  {
  }
}

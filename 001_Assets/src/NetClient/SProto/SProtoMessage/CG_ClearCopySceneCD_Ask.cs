/*
 * Defines a protobuf-net message with one required int field, CopySceneId. The property setter
 * records that a value was assigned, so CopySceneIdSpecified can report whether it was set.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)728)]
  [ProtoContract]
  public class CG_ClearCopySceneCD_Ask 
  {
        private bool CopySceneIdHasVal = false;
        [ProtoMember(1, IsRequired = true)]
        public int CopySceneId
        { 
            get{ return _CopySceneId; }
            set{   _CopySceneId = value;
                CopySceneIdHasVal = true; 
            } 
        }
        public bool CopySceneIdSpecified { get { _ = CopySceneId; return CopySceneIdHasVal; } }
        public int _CopySceneId;
  }
}

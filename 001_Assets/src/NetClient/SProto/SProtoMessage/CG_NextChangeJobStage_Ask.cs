/*
 * A protobuf-net message with one required int, MissionId. Its setter raises MissionIdHasVal, and
 * MissionIdSpecified returns that flag, so an assigned zero still reads as specified.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)727)]
  [ProtoContract]
  public class CG_NextChangeJobStage_Ask 
  {
        private bool MissionIdHasVal = false;
        [ProtoMember(1, IsRequired = true)]
        public int MissionId
        { 
            get{ return _MissionId; }
            set{   _MissionId = value;
                MissionIdHasVal = true; 
            } 
        }
        public bool MissionIdSpecified { get { _ = MissionId; return MissionIdHasVal; } }
        public int _MissionId;
  }
}

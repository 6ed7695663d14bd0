/*
 * A protobuf-net message with one required int, ChangeJobLevel. Only the property setter raises
 * ChangeJobLevelHasVal, which is what ChangeJobLevelSpecified reports back.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)726)]
  [ProtoContract]
  public class CG_SkipChangeJob_Ask 
  {
        private bool ChangeJobLevelHasVal = false;
        [ProtoMember(1, IsRequired = true)]
        public int ChangeJobLevel
        { 
            get{ return _ChangeJobLevel; }
            set{   _ChangeJobLevel = value;
                ChangeJobLevelHasVal = true; 
            } 
        }
        public bool ChangeJobLevelSpecified { get { _ = ChangeJobLevel; return ChangeJobLevelHasVal; } }
        public int _ChangeJobLevel;
  }
}

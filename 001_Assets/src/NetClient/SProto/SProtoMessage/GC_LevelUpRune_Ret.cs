/*
 * A protobuf-net message with a required int Index (tag 1) and a required int Level (tag 2). Each
 * property's setter raises its own private flag, and that flag is what the matching Specified
 * property returns.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)741)]
  [ProtoContract]
  public class GC_LevelUpRune_Ret 
  {
        private bool IndexHasVal = false;
        [ProtoMember(1, IsRequired = true)]
        public int Index
        { 
            get{ return _Index; }
            set{   _Index = value;
                IndexHasVal = true; 
            } 
        }
        public bool IndexSpecified { get { _ = this.Index; return IndexHasVal; } }
        public int _Index;

        /// <summary>
        /// Level has an independent flag, so assigning only Index leaves LevelSpecified false.
        /// </summary>
        private bool LevelHasVal = false;
        [ProtoMember(2, IsRequired = true)]
        public int Level
        { 
            get{ return _Level; }
            set{   _Level = value;
                LevelHasVal = true; 
            } 
        }
        public bool LevelSpecified { get { _ = Level; return LevelHasVal; } }
        public int _Level;
  }
}

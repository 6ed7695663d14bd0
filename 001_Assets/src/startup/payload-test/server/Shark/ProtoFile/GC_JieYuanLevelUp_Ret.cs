/*
 * A protobuf-net message tagged 1079 with four required int fields numbered 1 to 4. Each
 * property's setter raises a private flag, and the matching Specified property returns it. A field
 * assigned 0 therefore reads the same as an untouched one except through Specified.
 */
using System.ComponentModel;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((ushort)1079)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_JieYuanLevelUp_Ret
    {
        private bool ResultHasVal;
        public int _Result =default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int Result
        {
      get { return _Result; }
      set {
        _Result = value;
        ResultHasVal=true;
      }
        }
        public bool ResultSpecified
        {
            get
            {
                int Result= this.Result;
                return this.ResultHasVal;
            }
        }
        /// <summary>
        /// This field is public, like every backing field in this class, so a direct write skips
        /// the flag and leaves ComponentSpecified false.
        /// </summary>
        private bool ComponentHasVal;
        public int _Component =default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int Component
        {
      get { return _Component; }
      set {
        _Component = value;
        ComponentHasVal=true;
      }
        }
        public bool ComponentSpecified
        {
            get
            {
                int Component= this.Component;
                return this.ComponentHasVal;
            }
        }
        /// <summary>
        /// Assigning EquipLevel = 0 and leaving it untouched both read 0; EquipLevelSpecified is
        /// true only in the first case.
        /// </summary>
        private bool EquipLevelHasVal;
        public int _EquipLevel =default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public int EquipLevel
        {
      get { return _EquipLevel; }
      set {
        _EquipLevel = value;
        EquipLevelHasVal=true;
      }
        }
        public bool EquipLevelSpecified
        {
            get
            {
                int EquipLevel= this.EquipLevel;
                return this.EquipLevelHasVal;
            }
        }
        /// <summary>
        /// EquipExp is an int, so it cannot hold values above 2147483647. The setter stores
        /// whatever it receives without a check.
        /// </summary>
        private bool EquipExpHasVal;
        public int _EquipExp =default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = true)]
        public int EquipExp
        {
      get { return _EquipExp; }
      set {
        _EquipExp = value;
        EquipExpHasVal=true;
      }
        }
        public bool EquipExpSpecified
        {
            get
            {
                int EquipExp= this.EquipExp;
                return this.EquipExpHasVal;
            }
        }
    }
}

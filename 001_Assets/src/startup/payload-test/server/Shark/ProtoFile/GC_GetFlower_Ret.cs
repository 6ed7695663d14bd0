/*
 * A protobuf-net message tagged 1063 with five required fields numbered 1 to 5: a string, a bool,
 * two ints and a long. Each setter raises its own private flag, and each Specified property
 * returns that flag. The string's property also requires a non-null value.
 */
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((ushort)1063)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_GetFlower_Ret
    {
        private bool SendplayerNameHasVal;
        public string _SendplayerName =default(string);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public string SendplayerName
        {
      get { return _SendplayerName; }
      set {
        _SendplayerName = value;
        SendplayerNameHasVal=true;
      }
        }
        /// <summary>
        /// For example, after SendplayerName = null the flag is true, yet this returns false.
        /// Assigning any non-null string makes it true.
        /// </summary>
        public bool SendplayerNameSpecified
        {
            get
            {
                string SendplayerName= this.SendplayerName;
                return SendplayerName == null? false : this.SendplayerNameHasVal;
            }
        }
        /// <summary>
        /// This flag is raised on any assignment, so isAnonymous = false is still reported as
        /// specified.
        /// </summary>
        private bool isAnonymousHasVal;
        public bool _isAnonymous =default(bool);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public bool isAnonymous
        {
      get { return _isAnonymous; }
      set {
        _isAnonymous = value;
        isAnonymousHasVal=true;
      }
        }
        public bool isAnonymousSpecified
        {
            get
            {
                bool isAnonymous= this.isAnonymous;
                return this.isAnonymousHasVal;
            }
        }
        private bool FlowerIdHasVal;
        public int _FlowerId =default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public int FlowerId
        {
      get { return _FlowerId; }
      set {
        _FlowerId = value;
        FlowerIdHasVal=true;
      }
        }
        public bool FlowerIdSpecified
        {
            get
            {
                int FlowerId= this.FlowerId;
                return this.FlowerIdHasVal;
            }
        }
        /// <summary>
        /// There is no range check on FlowerCount. Zero or a negative count is stored and flagged
        /// like any other value.
        /// </summary>
        private bool FlowerCountHasVal;
        public int _FlowerCount =default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = true)]
        public int FlowerCount
        {
      get { return _FlowerCount; }
      set {
        _FlowerCount = value;
        FlowerCountHasVal=true;
      }
        }
        public bool FlowerCountSpecified
        {
            get
            {
                int FlowerCount= this.FlowerCount;
                return this.FlowerCountHasVal;
            }
        }
        /// <summary>
        /// SendplayerId and SendplayerName each have their own flag, so either can be set without
        /// the other and reported separately.
        /// </summary>
        private bool SendplayerIdHasVal;
        public long _SendplayerId =default(long);
        [global::ProtoBuf.ProtoMember(5, IsRequired = true)]
        public long SendplayerId
        {
      get { return _SendplayerId; }
      set {
        _SendplayerId = value;
        SendplayerIdHasVal=true;
      }
        }
        public bool SendplayerIdSpecified
        {
            get
            {
                long SendplayerId= this.SendplayerId;
                return this.SendplayerIdHasVal;
            }
        }
    }
}

/*
 * A protobuf-net message tagged 1061 with six required fields numbered 1 to 6: two ints, a long, a
 * bool and two strings. Each field has a public backing field, a private HasVal flag raised by its
 * setter, and a Specified property that reports the flag. The two string properties add a null
 * check, so they return false whenever their string is null, whatever the flag says. Once raised,
 * a flag is never reset.
 */
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((ushort)1061)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_SendFlower_Ask
    {
        private bool FlowerIdHasVal;
        public int _FlowerId =default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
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
        /// OtherPlayerId has its own flag, independent of FlowerId, so either can be assigned
        /// without the other.
        /// </summary>
        private bool OtherPlayerIdHasVal;
        public long _OtherPlayerId =default(long);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public long OtherPlayerId
        {
      get { return _OtherPlayerId; }
      set {
        _OtherPlayerId = value;
        OtherPlayerIdHasVal=true;
      }
        }
        public bool OtherPlayerIdSpecified
        {
            get
            {
                long OtherPlayerId= this.OtherPlayerId;
                return this.OtherPlayerIdHasVal;
            }
        }
        private bool MainPlayerNameHasVal;
        public string _MainPlayerName =default(string);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public string MainPlayerName
        {
      get { return _MainPlayerName; }
      set {
        _MainPlayerName = value;
        MainPlayerNameHasVal=true;
      }
        }
        /// <summary>
        /// Null overrides the flag here. After MainPlayerName = "x" and then MainPlayerName = null,
        /// the flag is true but this returns false.
        /// </summary>
        public bool MainPlayerNameSpecified
        {
            get
            {
                string MainPlayerName= this.MainPlayerName;
                return MainPlayerName == null? false : this.MainPlayerNameHasVal;
            }
        }
        /// <summary>
        /// There is no range check on FlowerCount. Zero and negative counts are stored and flagged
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
        /// isAnonymousHasVal turns true on any assignment, so isAnonymous = false still makes
        /// isAnonymousSpecified true.
        /// </summary>
        private bool isAnonymousHasVal;
        public bool _isAnonymous =default(bool);
        [global::ProtoBuf.ProtoMember(5, IsRequired = true)]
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
        private bool OtherPlayerNameHasVal;
        public string _OtherPlayerName =default(string);
        [global::ProtoBuf.ProtoMember(6, IsRequired = true)]
        public string OtherPlayerName
        {
      get { return _OtherPlayerName; }
      set {
        _OtherPlayerName = value;
        OtherPlayerNameHasVal=true;
      }
        }
        /// <summary>
        /// The same null rule as MainPlayerNameSpecified applies: a null OtherPlayerName is never
        /// reported as specified.
        /// </summary>
        public bool OtherPlayerNameSpecified
        {
            get
            {
                string OtherPlayerName= this.OtherPlayerName;
                return OtherPlayerName == null? false : this.OtherPlayerNameHasVal;
            }
        }
    }
}

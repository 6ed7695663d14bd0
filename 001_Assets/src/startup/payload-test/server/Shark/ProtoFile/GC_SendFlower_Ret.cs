/*
 * A protobuf-net message tagged 1062 with five required fields numbered 1 to 5: three ints, a
 * string and a long. Each setter raises a private flag returned by its Specified property. The
 * string's property also returns false while the string is null.
 */
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((ushort)1062)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_SendFlower_Ret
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
        /// <summary>
        /// True once Result is assigned, even to 0, and never reset afterwards.
        /// </summary>
        public bool ResultSpecified
        {
            get
            {
                int Result= this.Result;
                return this.ResultHasVal;
            }
        }
        /// <summary>
        /// FlowerCount takes any int, 0 and negatives included, and the setter raises the flag for
        /// each.
        /// </summary>
        private bool FlowerCountHasVal;
        public int _FlowerCount =default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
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
        /// OtherName follows the null rule: OtherName = null raises OtherNameHasVal, yet
        /// OtherNameSpecified still returns false.
        /// </summary>
        private bool OtherNameHasVal;
        public string _OtherName =default(string);
        [global::ProtoBuf.ProtoMember(4, IsRequired = true)]
        public string OtherName
        {
      get { return _OtherName; }
      set {
        _OtherName = value;
        OtherNameHasVal=true;
      }
        }
        public bool OtherNameSpecified
        {
            get
            {
                string OtherName= this.OtherName;
                return OtherName == null? false : this.OtherNameHasVal;
            }
        }
        /// <summary>
        /// OtherId has its own flag, so OtherId can be set without OtherName or the other way
        /// round. The two Specified properties are checked separately.
        /// </summary>
        private bool OtherIdHasVal;
        public long _OtherId =default(long);
        [global::ProtoBuf.ProtoMember(5, IsRequired = true)]
        public long OtherId
        {
      get { return _OtherId; }
      set {
        _OtherId = value;
        OtherIdHasVal=true;
      }
        }
        public bool OtherIdSpecified
        {
            get
            {
                long OtherId= this.OtherId;
                return this.OtherIdHasVal;
            }
        }
    }
}

/*
 * Reply message 1798 carrying four optional values as protobuf fields 1 to 4: the integers Score,
 * Level and Discount and the boolean Binding. Each property setter also sets a private flag, and
 * the matching Specified property returns it. This lets a receiver tell a field that was assigned
 * from one left at its default.
 */
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((ushort)1798)]
    [global::ProtoBuf.ProtoContract]
    public class GC_SendQQGameUserInfo_Ret  {
    
        private bool ScoreHasVal;
        /// <summary>
        /// Public field; assigning _Score directly bypasses the flag, so ScoreSpecified stays
        /// false.
        /// </summary>
        public int _Score;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        public int Score
        {
            get { return _Score; }
            set { _Score = value;ScoreHasVal = true;}
        }
        public bool ScoreSpecified
        {
            get
            {
                var _obj = Score;
                return ScoreHasVal;
            }
        }

        private bool LevelHasVal;
        public int _Level;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public int Level
        {
            get { return _Level; }
            set { _Level = value;LevelHasVal = true;}
        }
        public bool LevelSpecified
        {
            get
            {
                var _obj = Level;
                return LevelHasVal;
            }
        }

        private bool BindingHasVal;
        public bool _Binding;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false)]
        public bool Binding
        {
            get { return _Binding; }
            set { _Binding = value;BindingHasVal = true;}
        }
        /// <summary>
        /// Binding defaults to false, so this flag is what separates an explicit false from a value
        /// never set. The zero defaults of the integer fields work the same way.
        /// </summary>
        public bool BindingSpecified
        {
            get
            {
                var _obj = Binding;
                return BindingHasVal;
            }
        }

        private bool DiscountHasVal;
        public int _Discount;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false)]
        public int Discount
        {
            get { return _Discount; }
            set { _Discount = value;DiscountHasVal = true;}
        }
        public bool DiscountSpecified
        {
            get
            {
                var _obj = Discount;
                return DiscountHasVal;
            }
        }
    }
}

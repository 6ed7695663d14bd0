/*
 * Client-to-server message with two required ints, Type at tag 1 and BossId at tag 2. Each
 * property's setter stores the value and raises a private flag, and the matching Specified
 * property returns that flag.
 */
namespace Shark
{
    using System;
    using ProtoBuf;

    // C->S
    [MessageAttribute((UInt16)673)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_GoToWanMoDao
    {
        public CG_GoToWanMoDao() {}
        
        /// <summary>
        /// False on a new instance; only the Type setter raises it, and writing _Type directly
        /// leaves it false.
        /// </summary>
        private bool TypeHasVal = false;
        public int _Type = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int Type
        {
            get { return _Type; }
            set {
                  _Type = value;
                  TypeHasVal = true;
            }
        }
        
        public bool TypeSpecified
        {
            // Reading into dummy does not change the result; TypeHasVal alone decides it.
            get { var dummy = Type; return TypeHasVal; }
        }
        private bool BossIdHasVal = false;
        public int _BossId = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int BossId
        {
            get { return _BossId; }
            set {
                  _BossId = value;
                  BossIdHasVal = true;
            }
        }
        
        public bool BossIdSpecified
        {
            get { var dummy = BossId; return BossIdHasVal; }
        }
    }
}

/*
 * Holds one required int, Type, as protobuf field 1 under MessageAttribute 1394. The setter also
 * marks it present.
 */
using ProtoBuf;

namespace Shark
{
    // 返回游戏内容
    // 1394_返回游戏内容
    [global::MessageAttribute(1394)]
    [ProtoContract()]
    public class CG_StarWish_Ask
    {
        #region duang
        private bool TypeHasVal;
        public int _Type;
        #endregion

        // properties
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Type
        {
            get { return _Type; }
            set
            {
                _Type = value;
                TypeHasVal = true;
            }
        }
        /// <summary>
        /// Equal to TypeHasVal, because an int compared with null is always true.
        /// </summary>
        public bool TypeSpecified => (Type != null) && TypeHasVal;
    }
}

/*
 * Request message 570 carrying one 3D position as three required floats. Each setter raises its
 * private HasVal flag, and the Specified properties return those flags.
 */
using ProtoBuf;

namespace Shark
{
    /// <summary>
    /// 申请碰撞检测飞行中是否有障碍
    /// </summary>
    [global::Message(570)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_FlyCollision_Ask
    {
        public float _posX;
        /// <summary>
        /// FixedSize writes each float as a four-byte value under its field number.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"posX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float posX
        {
            get { return _posX; }
            set 
            {
                _posX = value;
                posXHasVal = true;
            }
        }
        public bool posXSpecified
        {
            get { var value = posX; return posXHasVal; }
        }

        bool posXHasVal;
        /// <summary>
        /// Assigning _posZ directly leaves posZSpecified false.
        /// </summary>
        public float _posZ;
        /// <summary>
        /// The field numbers run X, Z, Y: posZ is 2 and posY is 3. Peers decode by these numbers,
        /// not by declaration order or name.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"posZ", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float posZ
        {
            get { return _posZ; }
            set 
            {
                _posZ = value;
                posZHasVal = true;
            }
        }
        public bool posZSpecified
        {
            get { var value = posZ; return posZHasVal; }
        }

        bool posZHasVal;
        public float _posY;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"posY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float posY
        {
            get { return _posY; }
            set 
            {
                _posY = value;
                posYHasVal = true;
            }
        }
        public bool posYSpecified
        {
            get { var value = posY; return posYHasVal; }
        }

        bool posYHasVal;

    }
}

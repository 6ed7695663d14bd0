/*
 * Protobuf-net contract for message 123 with eight required members: the integers ObjId, Speed,
 * Delay and Time, then the float pairs CurPosX/CurPosZ and TarPosX/TarPosZ. Members 1 to 8 follow
 * declaration order. Each member has a public backing field, a property whose setter raises a
 * private flag, and a read-only Specified property that returns that flag.
 */
using Common;

namespace Shark
{
    [Message(123)]
    [ProtoBuf.ProtoContract]
    public class GC_JiFei
    {
        private bool ObjIdHasVal = false;
        public int _ObjId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int ObjId
        {
            get { return _ObjId; }
            set { _ObjId = value; ObjIdHasVal = true; }
        }
        public bool ObjIdSpecified
        {
            get { var r = ObjId; return ObjIdHasVal; }
        }

        /// <summary>
        /// Speed, Delay and Time are plain ints. The class attaches no unit or range to them and
        /// accepts negative values.
        /// </summary>
        private bool SpeedHasVal = false;
        public int _Speed;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int Speed
        {
            get { return _Speed; }
            set { _Speed = value; SpeedHasVal = true; }
        }
        public bool SpeedSpecified
        {
            get { var r = Speed; return SpeedHasVal; }
        }

        private bool DelayHasVal = false;
        public int _Delay;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public int Delay
        {
            get { return _Delay; }
            set { _Delay = value; DelayHasVal = true; }
        }
        public bool DelaySpecified
        {
            get { var r = Delay; return DelayHasVal; }
        }

        private bool TimeHasVal = false;
        public int _Time;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true)]
        public int Time
        {
            get { return _Time; }
            set { _Time = value; TimeHasVal = true; }
        }
        public bool TimeSpecified
        {
            get { var r = Time; return TimeHasVal; }
        }

        /// <summary>
        /// The current position is sent as X and Z only, members 5 and 6; the class has no member
        /// for a third axis.
        /// </summary>
        private bool CurPosXHasVal = false;
        public float _CurPosX;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true)]
        public float CurPosX
        {
            get { return _CurPosX; }
            set { _CurPosX = value; CurPosXHasVal = true; }
        }
        public bool CurPosXSpecified
        {
            get { var r = CurPosX; return CurPosXHasVal; }
        }

        private bool CurPosZHasVal = false;
        public float _CurPosZ;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true)]
        public float CurPosZ
        {
            get { return _CurPosZ; }
            set { _CurPosZ = value; CurPosZHasVal = true; }
        }
        public bool CurPosZSpecified
        {
            get { var r = CurPosZ; return CurPosZHasVal; }
        }

        /// <summary>
        /// The target position mirrors the current one as members 7 and 8, so one message carries
        /// both pairs of coordinates.
        /// </summary>
        private bool TarPosXHasVal = false;
        public float _TarPosX;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true)]
        public float TarPosX
        {
            get { return _TarPosX; }
            set { _TarPosX = value; TarPosXHasVal = true; }
        }
        public bool TarPosXSpecified
        {
            get { var r = TarPosX; return TarPosXHasVal; }
        }

        /// <summary>
        /// A float set through the setter counts as specified even at 0.0, so a target at the
        /// origin differs from an unset one.
        /// </summary>
        private bool TarPosZHasVal = false;
        public float _TarPosZ;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true)]
        public float TarPosZ
        {
            get { return _TarPosZ; }
            set { _TarPosZ = value; TarPosZHasVal = true; }
        }
        public bool TarPosZSpecified
        {
            get { var r = TarPosZ; return TarPosZHasVal; }
        }
    }
}

/*
 * Server-to-client message about opening the ZhanJia, carrying an optional int Type and an
 * optional int SeasonId, each with a presence flag set by its setter.
 */
using System;
using Lidgren.Network;
using ProtoBuf;
namespace Shark
{
    //GC端开启战甲
    [global::MessageAttribute((ushort)1440)]
    [global::ProtoBuf.ProtoContract]
    public class GC_ActivationBeforeZhanJia
    {
        private bool TypeHasVal = false;
        public int _Type = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        public int Type
        {
            get { return _Type; }
            set { _Type = value; TypeHasVal = true; }
        }
        public bool TypeSpecified
        {
            get { var val = Type; return TypeHasVal; }
        }
        /// <summary>
        /// A receiver can tell an omitted SeasonId from a SeasonId of 0 only through
        /// SeasonIdSpecified, since both read 0.
        /// </summary>
        private bool SeasonIdHasVal = false;
        public int _SeasonId = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public int SeasonId
        {
            get { return _SeasonId; }
            set { _SeasonId = value; SeasonIdHasVal = true; }
        }
        public bool SeasonIdSpecified
        {
            get { var val = SeasonId; return SeasonIdHasVal; }
        }
    }
}

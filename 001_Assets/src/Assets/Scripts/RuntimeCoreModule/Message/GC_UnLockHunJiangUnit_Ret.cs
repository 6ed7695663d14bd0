/*
 * Protobuf-net reply holding one required SMDStarSoulDataUnit object as field 1, with a flag that
 * the setter raises.
 */
namespace Shark
{
    using ProtoBuf;

    [global::MessageAttribute((ushort) 0x4d2)]
    [ProtoContract]
    public class GC_UnLockHunJiangUnit_Ret
    {
        private bool StarSoulDataUnitHasVal;
        public SMDStarSoulDataUnit _StarSoulDataUnit;

        [ProtoMember(1, IsRequired=true)]
        public SMDStarSoulDataUnit StarSoulDataUnit
        {
            get => 
                this._StarSoulDataUnit;
            set
            {
                this._StarSoulDataUnit = value;
                this.StarSoulDataUnitHasVal = true;
            }
        }

        /// <summary>
        /// Returns true only for a non-null object that was assigned through the setter; assigning
        /// null raises the flag, but this still returns false.
        /// </summary>
        public bool StarSoulDataUnitSpecified =>
            ((this.StarSoulDataUnit != null) && this.StarSoulDataUnitHasVal);
    }
}

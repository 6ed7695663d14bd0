/*
 * Protobuf-net reply with the same layout as the set-reward request: required ints specialItemId,
 * firstItemId1 and firstItemId2 as fields 1 to 3, each with a flag raised by its setter.
 */
namespace Shark
{
    using ProtoBuf;

    [global::MessageAttribute((ushort) 0x4c7)]
    [ProtoContract]
    public class GC_MondayLuckDrawSetReward_Ret
    {
        /// <summary>
        /// The flags are private and change only in the setters, so after deserialization each
        /// Specified property tells which of the three values were actually assigned.
        /// </summary>
        private bool specialItemIdHasVal;
        public int _specialItemId;
        private bool firstItemId1HasVal;
        public int _firstItemId1;
        private bool firstItemId2HasVal;
        public int _firstItemId2;

        [ProtoMember(1, IsRequired=true)]
        public int specialItemId
        {
            get => 
                this._specialItemId;
            set
            {
                this._specialItemId = value;
                this.specialItemIdHasVal = true;
            }
        }

        public bool specialItemIdSpecified =>
            this.specialItemIdHasVal;

        [ProtoMember(2, IsRequired=true)]
        public int firstItemId1
        {
            get => 
                this._firstItemId1;
            set
            {
                this._firstItemId1 = value;
                this.firstItemId1HasVal = true;
            }
        }

        public bool firstItemId1Specified =>
            this.firstItemId1HasVal;

        /// <summary>
        /// Assigning firstItemId2 = 0 still makes firstItemId2Specified true, which is the only way
        /// to tell that zero from an untouched field.
        /// </summary>
        [ProtoMember(3, IsRequired=true)]
        public int firstItemId2
        {
            get => 
                this._firstItemId2;
            set
            {
                this._firstItemId2 = value;
                this.firstItemId2HasVal = true;
            }
        }

        public bool firstItemId2Specified =>
            this.firstItemId2HasVal;
    }
}

/*
 * Protobuf-net request with two required strings, FullPath as field 1 and ScreenPos as field 2,
 * each with a flag raised by its setter and a Specified check.
 */
namespace Shark
{
    using ProtoBuf;

    [global::MessageAttribute((ushort) 0x4d0)]
    [ProtoContract]
    public class CG_LogClick_Ask
    {
        private bool FullPathHasVal;
        public string _FullPath;
        private bool ScreenPosHasVal;
        public string _ScreenPos;

        [ProtoMember(1, IsRequired=true)]
        public string FullPath
        {
            get => 
                this._FullPath;
            set
            {
                this._FullPath = value;
                this.FullPathHasVal = true;
            }
        }

        /// <summary>
        /// Needs both a non-null value and an earlier setter call: after FullPath = null the flag
        /// is true, yet this still returns false.
        /// </summary>
        public bool FullPathSpecified =>
            ((this.FullPath != null) && this.FullPathHasVal);

        [ProtoMember(2, IsRequired=true)]
        public string ScreenPos
        {
            get => 
                this._ScreenPos;
            set
            {
                this._ScreenPos = value;
                this.ScreenPosHasVal = true;
            }
        }

        public bool ScreenPosSpecified =>
            ((this.ScreenPos != null) && this.ScreenPosHasVal);
    }
}

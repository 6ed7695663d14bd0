/*
 * Protobuf-net request that pairs a required int SceneId (field 1) with a required string UIName
 * (field 2), both tracked by flags their setters raise.
 */
namespace Shark
{
    using ProtoBuf;

    [global::MessageAttribute((ushort) 0x4cf)]
    [ProtoContract]
    public class CG_LogOpenUI_Ask
    {
        private bool SceneIdHasVal;
        public int _SceneId;
        private bool UINameHasVal;
        public string _UIName;

        [ProtoMember(1, IsRequired=true)]
        public int SceneId
        {
            get => 
                this._SceneId;
            set
            {
                this._SceneId = value;
                this.SceneIdHasVal = true;
            }
        }

        public bool SceneIdSpecified =>
            this.SceneIdHasVal;

        [ProtoMember(2, IsRequired=true)]
        public string UIName
        {
            get => 
                this._UIName;
            set
            {
                this._UIName = value;
                this.UINameHasVal = true;
            }
        }

        /// <summary>
        /// Unlike SceneIdSpecified, this also checks for null, so a null UIName counts as
        /// unspecified even after it was assigned.
        /// </summary>
        public bool UINameSpecified =>
            ((this.UIName != null) && this.UINameHasVal);
    }
}

/*
 * Protobuf-net request with one required int Id as field 1, whose setter also sets the flag that
 * IdSpecified returns.
 */
namespace Shark
{
    using ProtoBuf;

    [global::MessageAttribute((ushort) 0x4b8)]
    [ProtoContract]
    public class CG_LingGangSkillLevelUp_Ask
    {
        private bool IdHasVal;
        public int _Id;

        [ProtoMember(1, IsRequired=true)]
        public int Id
        {
            get => 
                this._Id;
            set
            {
                this._Id = value;
                this.IdHasVal = true;
            }
        }

        public bool IdSpecified =>
            this.IdHasVal;
    }
}

/*
 * Holds one unit's values as a protobuf-net contract with five numbered fields. Each property
 * setter stores the value in its public backing field and raises a private flag, and the matching
 * Specified property returns that flag, which protobuf-net's Specified convention uses when
 * deciding whether to write the field.
 */
namespace Shark
{
    //灵具单元
    [Message(1945)]
    [ProtoBuf.ProtoContract]
    public class SMDArtifactUnit
    {
        /// <summary>
        /// Setting Id to 0 still marks it as set: a new unit has Id 0 and IdSpecified false, and
        /// after Id = 0 IdSpecified is true.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int Id
        {
            get { return this._Id; }
            set { this._Id = value; IdHasVal = true; }
        }
        private bool IdHasVal;
        /// <summary>
        /// The discard only runs the getter, so the result comes from IdHasVal alone.
        /// </summary>
        public bool IdSpecified { get { _ = Id; return this.IdHasVal; } }
        /// <summary>
        /// Writing _Id directly skips the flag, so IdSpecified stays false.
        /// </summary>
        public int _Id;

        [ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int Level
        {
            get { return this._Level; }
            set { this._Level = value; LevelHasVal = true; }
        }
        private bool LevelHasVal;
        public bool LevelSpecified { get { _ = Level; return this.LevelHasVal; } }
        public int _Level;

        [ProtoBuf.ProtoMember(3, IsRequired = false)]
        public int Score
        {
            get { return this._Score; }
            set { this._Score = value; ScoreHasVal = true; }
        }
        private bool ScoreHasVal;
        public bool ScoreSpecified { get { _ = Score; return this.ScoreHasVal; } }
        public int _Score;

        [ProtoBuf.ProtoMember(4, IsRequired = false)]
        public int Rank
        {
            get { return this._Rank; }
            set { this._Rank = value; RankHasVal = true; }
        }
        private bool RankHasVal;
        public bool RankSpecified { get { _ = Rank; return this.RankHasVal; } }
        public int _Rank;

        [ProtoBuf.ProtoMember(5, IsRequired = false)]
        public long Exp
        {
            get { return this._Exp; }
            set { this._Exp = value; ExpHasVal = true; }
        }
        private bool ExpHasVal;
        public bool ExpSpecified { get { _ = Exp; return this.ExpHasVal; } }
        public long _Exp;


    }
}

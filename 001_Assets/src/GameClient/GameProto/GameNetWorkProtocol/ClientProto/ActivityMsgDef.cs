/*
 * Declares three protobuf-net contracts for an artifact copy scene. A request carries an artifact
 * id, a start message returns an id, and an end message carries outcome, duration, experience and
 * two item lists. Every scalar field uses one pattern: a private presence flag, a public backing
 * field, and a property whose setter raises the flag. A Specified member reports the flag.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
    [Message(GameOpcode.CG_RequestArtifactCopyScene)]
    [ProtoContract]
    public class CG_RequestArtifactCopyScene
    {
        /// <summary>
        /// Stays false until the ArtifactId setter runs, whether calling code or the deserializer
        /// assigns the value.
        /// </summary>
        private bool ArtifactIdHasVal;
        /// <summary>
        /// Writing this public field directly changes the value but leaves ArtifactIdHasVal false,
        /// so assign through the property.
        /// </summary>
        public int _ArtifactId;
        [ProtoMember(1, IsRequired = true)]
        public int ArtifactId
        {
            get { return _ArtifactId; }
            set { _ArtifactId = value; ArtifactIdHasVal = true; }
        }
        /// <summary>
        /// The name keeps the property's name plus the Specified suffix, which is the pattern
        /// protobuf-net uses to pair it with ArtifactId.
        /// </summary>
        public bool ArtifactIdSpecified => ArtifactIdHasVal;
    }
    [Message(GameOpcode.GC_StartArtifactCopyScene)]
    [ProtoContract]
    public class GC_StartArtifactCopyScene
    {
        private bool ArtifactIdHasVal;
        public int _ArtifactId;
        /// <summary>
        /// Tag 2, not 1 as in the request: only the tag number identifies the field on the wire, so
        /// it must match the peer's definition of this message.
        /// </summary>
        [ProtoMember(2, IsRequired = true)]
        public int ArtifactId
        {
            get { return _ArtifactId; }
            set { _ArtifactId = value; ArtifactIdHasVal = true; }
        }
        public bool ArtifactIdSpecified => ArtifactIdHasVal;
    }
    [Message(GameOpcode.GC_ArtifactCopySceneEnd)]
    [ProtoContract]
    public class GC_ArtifactCopySceneEnd
    {
        private bool WinHasVal;
        public bool _Win;
        /// <summary>
        /// Every field of the end message is optional, so check the Specified members before
        /// trusting a value; an absent Win reads false, just like a loss.
        /// </summary>
        [ProtoMember(1, IsRequired = false)]
        public bool Win
        {
            get { return _Win; }
            set { _Win = value; WinHasVal = true; }
        }
        public bool WinSpecified => WinHasVal;
        private bool ArtifactIdHasVal;
        public int _ArtifactId;
        [ProtoMember(2, IsRequired = false)]
        public int ArtifactId
        {
            get { return _ArtifactId; }
            set { _ArtifactId = value; ArtifactIdHasVal = true; }
        }
        public bool ArtifactIdSpecified => ArtifactIdHasVal;
        private bool DurationHasVal;
        public int _Duration;
        [ProtoMember(3, IsRequired = false)]
        public int Duration
        {
            get { return _Duration; }
            set { _Duration = value; DurationHasVal = true; }
        }
        public bool DurationSpecified => DurationHasVal;
        private bool ExpHasVal;
        public long _Exp;
        [ProtoMember(4, IsRequired = false)]
        public long Exp
        {
            get { return _Exp; }
            set { _Exp = value; ExpHasVal = true; }
        }
        public bool ExpSpecified => ExpHasVal;
        [ProtoMember(5, TypeName = "Shark.int")]
        public List< int> ItemId = new List< int>();
        [ProtoMember(6, TypeName = "Shark.int")]
        public List< int> ItemCount = new List< int>();
    }
}

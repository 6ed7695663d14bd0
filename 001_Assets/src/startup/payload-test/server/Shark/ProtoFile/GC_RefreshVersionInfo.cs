/*
 * A protobuf-net message tagged 1067, carrying one required string, Version.
 */
using System;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((ushort)1067)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_RefreshVersionInfo
    {
        private bool VersionHasVal;
        public string _Version =default(string);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public string Version
        {
      get { return _Version; }
      set {
        _Version = value;
        VersionHasVal=true;
      }
        }
        /// <summary>
        /// Reports false whenever Version is null, even after Version = null was assigned. Any
        /// non-null assignment makes it true.
        /// </summary>
        public bool VersionSpecified
        {
            get
            {
                string Version= this.Version;
                return Version == null? false : this.VersionHasVal;
            }
        }
    }
}

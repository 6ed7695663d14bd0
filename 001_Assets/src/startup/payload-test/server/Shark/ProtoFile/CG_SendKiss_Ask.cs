/*
 * A protobuf-net message tagged 1064 carrying a required string MainPlayerName as field 1 and a
 * required long OtherPlayerId as field 2. Each has a flag raised by its setter and a Specified
 * property.
 */
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((ushort)1064)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_SendKiss_Ask
    {
        private bool MainPlayerNameHasVal;
        public string _MainPlayerName =default(string);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public string MainPlayerName
        {
      get { return _MainPlayerName; }
      set {
        _MainPlayerName = value;
        MainPlayerNameHasVal=true;
      }
        }
        /// <summary>
        /// Returns false while MainPlayerName is null, even if null was assigned explicitly. Any
        /// non-null assignment makes it true.
        /// </summary>
        public bool MainPlayerNameSpecified
        {
            get
            {
                string MainPlayerName= this.MainPlayerName;
                return MainPlayerName == null? false : this.MainPlayerNameHasVal;
            }
        }
        private bool OtherPlayerIdHasVal;
        public long _OtherPlayerId =default(long);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public long OtherPlayerId
        {
      get { return _OtherPlayerId; }
      set {
        _OtherPlayerId = value;
        OtherPlayerIdHasVal=true;
      }
        }
        public bool OtherPlayerIdSpecified
        {
            get
            {
                long OtherPlayerId= this.OtherPlayerId;
                return this.OtherPlayerIdHasVal;
            }
        }
    }
}

/*
 * Defines message 1001, a report of a world boss death. It has six required members (Id,
 * RespawnTime, KillName, KillTime, Data, WorldServerType) and two optional ones (KillWorld, Camp).
 * Each member keeps a private flag that only its property setter raises. The Specified properties
 * return that flag, and for the two strings they also require a non-null value.
 */
using ProtoBuf;

namespace Shark
{
    /// <summary>
    /// The message id here is written as an int literal, without the explicit ushort cast used in
    /// the other message files.
    /// </summary>
    [MessageAttribute(1001)]
    [ProtoContract()]
    public class SS_WorldBossDie
    {
        private bool IdHasVal = false;
        public int _Id;
        [ProtoMember(1, IsRequired = true)]
        public int Id
        {
            get { return _Id; }
            set
            {
                _Id = value;
                IdHasVal = true;
            }
        }
        public bool IdSpecified
        {
            get { var tmp = Id; return IdHasVal; }
        }
        private bool RespawnTimeHasVal = false;
        /// <summary>
        /// RespawnTime is a long while KillTime is an int, so the two time members use different
        /// widths.
        /// </summary>
        public long _RespawnTime;
        [ProtoMember(2, IsRequired = true)]
        public long RespawnTime
        {
            get { return _RespawnTime; }
            set
            {
                _RespawnTime = value;
                RespawnTimeHasVal = true;
            }
        }
        public bool RespawnTimeSpecified
        {
            get { var tmp = RespawnTime; return RespawnTimeHasVal; }
        }
        private bool KillNameHasVal = false;
        public string _KillName;
        [ProtoMember(3, IsRequired = true)]
        public string KillName
        {
            get { return _KillName; }
            set
            {
                _KillName = value;
                KillNameHasVal = true;
            }
        }
        public bool KillNameSpecified
        {
            // KillName must be non-null and assigned through the setter to count as specified.
            get { return KillName != null && KillNameHasVal; }
        }
        private bool KillTimeHasVal = false;
        public int _KillTime;
        [ProtoMember(4, IsRequired = true)]
        public int KillTime
        {
            get { return _KillTime; }
            set
            {
                _KillTime = value;
                KillTimeHasVal = true;
            }
        }
        public bool KillTimeSpecified
        {
            get { var tmp = KillTime; return KillTimeHasVal; }
        }
        private bool DataHasVal = false;
        public int _Data;
        /// <summary>
        /// Data is a plain int; the code gives it no meaning beyond its member number 5.
        /// </summary>
        [ProtoMember(5, IsRequired = true)]
        public int Data
        {
            get { return _Data; }
            set
            {
                _Data = value;
                DataHasVal = true;
            }
        }
        public bool DataSpecified
        {
            get { var tmp = Data; return DataHasVal; }
        }
        private bool WorldServerTypeHasVal = false;
        public int _WorldServerType;
        [ProtoMember(6, IsRequired = true)]
        public int WorldServerType
        {
            get { return _WorldServerType; }
            set
            {
                _WorldServerType = value;
                WorldServerTypeHasVal = true;
            }
        }
        public bool WorldServerTypeSpecified
        {
            get { var tmp = WorldServerType; return WorldServerTypeHasVal; }
        }
        private bool KillWorldHasVal = false;
        public string _KillWorld;
        /// <summary>
        /// KillWorld and Camp are the only members of this message with IsRequired = false.
        /// </summary>
        [ProtoMember(7, IsRequired = false)]
        public string KillWorld
        {
            get { return _KillWorld; }
            set
            {
                _KillWorld = value;
                KillWorldHasVal = true;
            }
        }
        public bool KillWorldSpecified
        {
            // A null KillWorld reports false, so an absent kill world reads the same as one that
            // was never set.
            get { return KillWorld != null && KillWorldHasVal; }
        }
        private bool CampHasVal = false;
        public int _Camp;
        [ProtoMember(8, IsRequired = false)]
        public int Camp
        {
            get { return _Camp; }
            set
            {
                _Camp = value;
                CampHasVal = true;
            }
        }
        public bool CampSpecified
        {
            // Camp is an int, so the flag alone decides the result. An explicit Camp = 0 reports
            // true, while a never-assigned Camp reports false.
            get { var tmp = Camp; return CampHasVal; }
        }

    }
}

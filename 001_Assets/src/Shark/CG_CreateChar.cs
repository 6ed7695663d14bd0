/*
 * A protobuf-net contract tagged with MessageAttribute 8 that gathers the data for creating a
 * character: a numeric CreateId, CharName, platform, channel and device identifiers with their
 * names, a MAC address, an optional SMDKneadFaceFinalData, Juhesdkuserid and armType. Each field
 * keeps a private HasVal flag that only the property setter raises. The matching Specified
 * property reports that flag to protobuf-net, which uses this naming convention to decide whether
 * to write the member. Values read back by the serializer pass through the same setters, so
 * Specified also tells which fields arrived.
 */
using UnityEngine;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((ushort)8)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_CreateChar
    {
        /// <summary>
        /// The ProtoMember tag numbers must stay unchanged, because the peer decodes fields by
        /// number, not by name.
        /// </summary>
        private bool CreateIdHasVal;
        /// <summary>
        /// Assigning _CreateId directly leaves CreateIdSpecified false. An explicit CreateId of 0
        /// can be told apart from an unset one only when it was set through the property.
        /// </summary>
        public  int _CreateId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public  int CreateId
        {
            get { return _CreateId; }
            set { _CreateId = value; CreateIdHasVal = true; }
        }
        public bool CreateIdSpecified { get { var ___hasVal = CreateId; return CreateIdHasVal; } }
        private bool CharNameHasVal;
        /// <summary>
        /// Strings start as null, so every string Specified property here is false until its setter
        /// runs.
        /// </summary>
        public  string _CharName = default(string);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public  string CharName
        {
            get { return _CharName; }
            set { _CharName = value; CharNameHasVal = true; }
        }
        /// <summary>
        /// For reference fields, Specified also requires a non-null value. Setting CharName = null
        /// raises the flag, but the property still reports false, so the field counts as absent.
        /// </summary>
        public bool CharNameSpecified { get { return CharName != null && CharNameHasVal; } }
        private bool platformIdHasVal;
        public  string _platformId = default(string);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public  string platformId
        {
            get { return _platformId; }
            set { _platformId = value; platformIdHasVal = true; }
        }
        /// <summary>
        /// Each string field repeats this non-null and flag check, so assigning null to any of them
        /// removes it from the specified set.
        /// </summary>
        public bool platformIdSpecified { get { return platformId != null && platformIdHasVal; } }
        private bool platformNameHasVal;
        public  string _platformName = default(string);
        [global::ProtoBuf.ProtoMember(4, IsRequired = true)]
        public  string platformName
        {
            get { return _platformName; }
            set { _platformName = value; platformNameHasVal = true; }
        }
        public bool platformNameSpecified { get { return platformName != null && platformNameHasVal; } }
        private bool channelIdHasVal;
        public  string _channelId = default(string);
        [global::ProtoBuf.ProtoMember(5, IsRequired = true)]
        public  string channelId
        {
            get { return _channelId; }
            set { _channelId = value; channelIdHasVal = true; }
        }
        public bool channelIdSpecified { get { return channelId != null && channelIdHasVal; } }
        private bool channelNameHasVal;
        public  string _channelName = default(string);
        [global::ProtoBuf.ProtoMember(6, IsRequired = true)]
        public  string channelName
        {
            get { return _channelName; }
            set { _channelName = value; channelNameHasVal = true; }
        }
        public bool channelNameSpecified { get { return channelName != null && channelNameHasVal; } }
        private bool deviceIdHasVal;
        public  string _deviceId = default(string);
        [global::ProtoBuf.ProtoMember(7, IsRequired = true)]
        public  string deviceId
        {
            get { return _deviceId; }
            set { _deviceId = value; deviceIdHasVal = true; }
        }
        public bool deviceIdSpecified { get { return deviceId != null && deviceIdHasVal; } }
        private bool deviceNameHasVal;
        public  string _deviceName = default(string);
        [global::ProtoBuf.ProtoMember(8, IsRequired = true)]
        public  string deviceName
        {
            get { return _deviceName; }
            set { _deviceName = value; deviceNameHasVal = true; }
        }
        public bool deviceNameSpecified { get { return deviceName != null && deviceNameHasVal; } }
        private bool MacAddressHasVal;
        public  string _MacAddress = default(string);
        [global::ProtoBuf.ProtoMember(9, IsRequired = true)]
        public  string MacAddress
        {
            get { return _MacAddress; }
            set { _MacAddress = value; MacAddressHasVal = true; }
        }
        public bool MacAddressSpecified { get { return MacAddress != null && MacAddressHasVal; } }
        /// <summary>
        /// This is the only optional member of the message. It stays null and unspecified unless a
        /// face payload is assigned.
        /// </summary>
        private bool KneadFaceFinalDataHasVal;
        public  SMDKneadFaceFinalData _KneadFaceFinalData = default(SMDKneadFaceFinalData);
        [global::ProtoBuf.ProtoMember(10, IsRequired = false)]
        public  SMDKneadFaceFinalData KneadFaceFinalData
        {
            get { return _KneadFaceFinalData; }
            set { _KneadFaceFinalData = value; KneadFaceFinalDataHasVal = true; }
        }
        /// <summary>
        /// True only when a non-null SMDKneadFaceFinalData was assigned through the property, the
        /// same rule the string fields follow.
        /// </summary>
        public bool KneadFaceFinalDataSpecified { get { return KneadFaceFinalData != null && KneadFaceFinalDataHasVal; } }
        private bool JuhesdkuseridHasVal;
        public  string _Juhesdkuserid = default(string);
        [global::ProtoBuf.ProtoMember(11, IsRequired = true)]
        public  string Juhesdkuserid
        {
            get { return _Juhesdkuserid; }
            set { _Juhesdkuserid = value; JuhesdkuseridHasVal = true; }
        }
        public bool JuhesdkuseridSpecified { get { return Juhesdkuserid != null && JuhesdkuseridHasVal; } }
        private bool armTypeHasVal;
        public  string _armType = default(string);
        [global::ProtoBuf.ProtoMember(12, IsRequired = true)]
        public  string armType
        {
            get { return _armType; }
            set { _armType = value; armTypeHasVal = true; }
        }
        public bool armTypeSpecified { get { return armType != null && armTypeHasVal; } }
    }
}

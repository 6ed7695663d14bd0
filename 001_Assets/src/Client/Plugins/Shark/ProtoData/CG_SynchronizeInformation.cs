/*
 * Message id 1359 with three required strings: ClientVersion, ModelInformation and
 * DeviceInformation. Each setter marks its HasVal flag. The matching Specified property also
 * requires a non-null value, so protobuf-net skips any string that was never set or was set to
 * null.
 */
namespace Shark
{
	[global::MessageAttribute((ushort)1359)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_SynchronizeInformation
	{
		private bool ClientVersionHasVal;
		public string _ClientVersion;
		private bool ModelInformationHasVal;
		public string _ModelInformation;
		private bool DeviceInformationHasVal;
		public string _DeviceInformation;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public string ClientVersion
		{
			get { return _ClientVersion;}
			set { _ClientVersion=value;ClientVersionHasVal=true;}
		}
		/// <summary>
		/// Example: ClientVersion = null sets the flag, but this still returns false. Assigning
		/// _ClientVersion directly leaves the flag false.
		/// </summary>
		public bool ClientVersionSpecified
		{
			get { return ClientVersion != null && ClientVersionHasVal; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public string ModelInformation
		{
			get { return _ModelInformation;}
			set { _ModelInformation=value;ModelInformationHasVal=true;}
		}
		public bool ModelInformationSpecified
		{
			get { return ModelInformation != null && ModelInformationHasVal; }
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public string DeviceInformation
		{
			get { return _DeviceInformation;}
			set { _DeviceInformation=value;DeviceInformationHasVal=true;}
		}
		public bool DeviceInformationSpecified
		{
			get { return DeviceInformation != null && DeviceInformationHasVal; }
		}
	}

}

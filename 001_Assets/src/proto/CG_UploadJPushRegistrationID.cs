/*
 * Protobuf-net contract with one required RegistrationID string. RegistrationIDSpecified is true
 * only when the setter has run and the value is non-null.
 */
using ProtoBuf;
namespace Shark
{
	[global::MessageAttribute(531)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_UploadJPushRegistrationID
	{
		public string _RegistrationID;
		private bool RegistrationIDHasVal = false;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public string RegistrationID
		{
			get { return _RegistrationID; } 
			set { _RegistrationID = value; RegistrationIDHasVal = true; } 
		}
		public bool RegistrationIDSpecified { get { var value = RegistrationID; return RegistrationID != null && RegistrationIDHasVal; } }
	}
}

/*
 * Message body returning a required nested SMDFullUserData, CharData, with an optional long
 * MyCharGuid.
 */
using ProtoBuf;


namespace Shark
{
	[Message(1492)]
	[ProtoContract]
	public class LGC_RetZhanJiaCharDetail
	{
		private bool CharDataHasVal = false;
		public SMDFullUserData _CharData;
		[ProtoMember(1, IsRequired = true)]
		public SMDFullUserData CharData
		{
			get { return _CharData; }
			set { _CharData = value;CharDataHasVal = true; }
		}
		/// <summary>
		/// CharData counts as present only if it was assigned through the setter and is not null.
		/// </summary>
		public bool CharDataSpecified { get { return CharData != null && CharDataHasVal;} }
		private bool MyCharGuidHasVal = false;
		/// <summary>
		/// MyCharGuid is optional, so a receiver should test MyCharGuidSpecified before relying on
		/// it.
		/// </summary>
		public long _MyCharGuid;
		[ProtoMember(2, IsRequired = false)]
		public long MyCharGuid
		{
			get { return _MyCharGuid; }
			set { _MyCharGuid = value;MyCharGuidHasVal = true; }
		}
		public bool MyCharGuidSpecified { get { long __dummy = this.MyCharGuid;return MyCharGuidHasVal; } }
	}
}

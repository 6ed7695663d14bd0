/*
 * Message body with a required bool IsFreeChallenge and a required int ChallengeId.
 */
using ProtoBuf;


namespace Shark
{
	[Message(1477)]
	[ProtoContract]
	public class CG_RequestZhanJiaChallenge
	{
		/// <summary>
		/// Tracks whether IsFreeChallenge was assigned, because false on its own cannot show this:
		/// false is also the field's default.
		/// </summary>
		private bool IsFreeChallengeHasVal = false;
		public bool _IsFreeChallenge;
		[ProtoMember(1, IsRequired = true)]
		public bool IsFreeChallenge
		{
			get { return _IsFreeChallenge; }
			set { _IsFreeChallenge = value;IsFreeChallengeHasVal = true; }
		}
		/// <summary>
		/// The read into __dummy is discarded; only the flag is returned.
		/// </summary>
		public bool IsFreeChallengeSpecified { get { bool __dummy = this.IsFreeChallenge;return IsFreeChallengeHasVal; } }
		private bool ChallengeIdHasVal = false;
		public int _ChallengeId;
		[ProtoMember(2, IsRequired = true)]
		public int ChallengeId
		{
			get { return _ChallengeId; }
			set { _ChallengeId = value;ChallengeIdHasVal = true; }
		}
		public bool ChallengeIdSpecified { get { int __dummy = this.ChallengeId;return ChallengeIdHasVal; } }
	}
}

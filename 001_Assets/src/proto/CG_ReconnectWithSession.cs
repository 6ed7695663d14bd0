/*
 * Protobuf-net contract with one required Session string.
 */
using ProtoBuf;
namespace Shark
{
	[global::MessageAttribute(527)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_ReconnectWithSession
	{
		public string _Session;
		private bool SessionHasVal = false;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public string Session
		{
			get { return _Session; } 
			set { _Session = value; SessionHasVal = true; } 
		}
		/// <summary>
		/// Assigning null still raises the flag, yet this returns false because the null check also
		/// runs.
		/// </summary>
		public bool SessionSpecified { get { var value = Session; return Session != null && SessionHasVal; } }
	}
}

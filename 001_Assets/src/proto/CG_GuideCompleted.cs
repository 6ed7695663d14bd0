/*
 * Protobuf-net contract with one required int, nGuideId, stored in a public field whose
 * assigned-flag is raised only by the property setter.
 */
using ProtoBuf;
namespace Shark
{
	[global::MessageAttribute(510)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_GuideCompleted
	{
		public int _nGuideId;
		private bool nGuideIdHasVal = false;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int nGuideId
		{
			get { return _nGuideId; } 
			set { _nGuideId = value; nGuideIdHasVal = true; } 
		}
		public bool nGuideIdSpecified { get { var value = nGuideId; return nGuideIdHasVal; } }
	}
}

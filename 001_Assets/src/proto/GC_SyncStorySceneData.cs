/*
 * Protobuf-net message with two optional fields, an int CurStorySceneId and a long CopyScenedPass.
 * Each has a flag raised by its setter and read by its Specified property.
 */
using ProtoBuf;
namespace Shark
{
	[global::MessageAttribute(529)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_SyncStorySceneData
	{
		public int _CurStorySceneId;
		private bool CurStorySceneIdHasVal = false;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false)]
		public int CurStorySceneId
		{
			get { return _CurStorySceneId; } 
			set { _CurStorySceneId = value; CurStorySceneIdHasVal = true; } 
		}
		public bool CurStorySceneIdSpecified { get { var value = CurStorySceneId; return CurStorySceneIdHasVal; } }
		/// <summary>
		/// Both fields are optional, so a message may set neither one; check the Specified flags
		/// before using a 0.
		/// </summary>
		public long _CopyScenedPass;
		private bool CopyScenedPassHasVal = false;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false)]
		public long CopyScenedPass
		{
			get { return _CopyScenedPass; } 
			set { _CopyScenedPass = value; CopyScenedPassHasVal = true; } 
		}
		public bool CopyScenedPassSpecified { get { var value = CopyScenedPass; return CopyScenedPassHasVal; } }
	}
}

/*
 * Protobuf-net message with id 66 holding a single required int, isOK, at tag 1. isOKSpecified is
 * true only after the setter has run.
 */
using ProtoBuf;
using Common;
using Common.Message;
namespace Shark
{
	[global::MessageAttribute((ushort)66)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_ENTER_SCENE_OK
	{
		
		bool isOKHasVal;
		public int _isOK;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"isOK", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int isOK
		{
			get { return _isOK; }
			set { _isOK = value; isOKHasVal = true; }
		}
		public bool isOKSpecified { get { var isOK = this.isOK; return isOKHasVal; } }
	}
}

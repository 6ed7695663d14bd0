/*
 * Protobuf-net contract with a required PkModelId and an optional IsNoTips flag. Each is backed by
 * a public field plus a private assigned-flag.
 */
using ProtoBuf;
namespace Shark
{
	[global::MessageAttribute(522)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_ChangePkModel
	{
		public int _PkModelId;
		private bool PkModelIdHasVal = false;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int PkModelId
		{
			get { return _PkModelId; } 
			set { _PkModelId = value; PkModelIdHasVal = true; } 
		}
		public bool PkModelIdSpecified { get { var value = PkModelId; return PkModelIdHasVal; } }
		public bool _IsNoTips;
		private bool IsNoTipsHasVal = false;
		/// <summary>
		/// When IsNoTips is never set, it reads false and IsNoTipsSpecified also stays false, which
		/// tells it apart from an explicit false.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false)]
		public bool IsNoTips
		{
			get { return _IsNoTips; } 
			set { _IsNoTips = value; IsNoTipsHasVal = true; } 
		}
		public bool IsNoTipsSpecified { get { var value = IsNoTips; return IsNoTipsHasVal; } }
	}
}

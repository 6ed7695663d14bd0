/*
 * Protobuf-net message with required Result and PkModelId ints and an optional IsNoTips bool.
 * PkModelId and IsNoTips mirror CG_ChangePkModel's fields, with their numbers shifted up by one.
 */
using ProtoBuf;
namespace Shark
{
	[global::MessageAttribute(523)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_ChangePkModel
	{
		public int _Result;
		private bool ResultHasVal = false;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int Result
		{
			get { return _Result; } 
			set { _Result = value; ResultHasVal = true; } 
		}
		/// <summary>
		/// Reads through this.Result but, like the other Specified properties, returns only the
		/// setter flag.
		/// </summary>
		public bool ResultSpecified { get { var value = this.Result; return ResultHasVal; } }
		public int _PkModelId;
		private bool PkModelIdHasVal = false;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int PkModelId
		{
			get { return _PkModelId; } 
			set { _PkModelId = value; PkModelIdHasVal = true; } 
		}
		public bool PkModelIdSpecified { get { var value = PkModelId; return PkModelIdHasVal; } }
		public bool _IsNoTips;
		private bool IsNoTipsHasVal = false;
		/// <summary>
		/// IsNoTips is field 3 here but field 2 in CG_ChangePkModel, so match the two types by
		/// name, not by number.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false)]
		public bool IsNoTips
		{
			get { return _IsNoTips; } 
			set { _IsNoTips = value; IsNoTipsHasVal = true; } 
		}
		public bool IsNoTipsSpecified { get { var value = IsNoTips; return IsNoTipsHasVal; } }
	}
}

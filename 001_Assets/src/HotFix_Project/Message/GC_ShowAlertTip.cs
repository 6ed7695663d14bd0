/*
 * Message number 818 with a required string content in tag 1 and an optional int object id in tag
 * 2.
 */
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute((ushort)818)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_ShowAlertTip
	{
		private bool contentHasVal;
		public string _content;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public string content
		{
			get {return _content;}
			set {_content = value;
			contentHasVal = true;}
		}
		/// <summary>
		/// Needs both a non-null content and a setter call, so a new instance returns false here.
		/// </summary>
		public bool contentSpecified { get {return content != null && contentHasVal;} }

		private bool attackerObjIdHasVal;
		public int _attackerObjId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false)]
		public int attackerObjId
		{
			get {return _attackerObjId;}
			set {_attackerObjId = value;
			attackerObjIdHasVal = true;}
		}
		public bool attackerObjIdSpecified { get {_ = attackerObjId; return attackerObjIdHasVal;} }

	}

}

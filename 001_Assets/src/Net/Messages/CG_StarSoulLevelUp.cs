/*
 * Level-up request for the star soul with this Id; IdSpecified tracks whether the Id setter has
 * run.
 */
using ProtoBuf;

namespace Shark
{
	// 星魂升级
	[global::MessageAttribute((ushort)2291)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_StarSoulLevelUp
	{
		private bool IdHasVal;
		public int _Id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int Id
		{
			get {return _Id;}
			set {_Id = value;
			IdHasVal = true;}
		}
		public bool IdSpecified { get {_ = Id; return IdHasVal;} }
	}
}

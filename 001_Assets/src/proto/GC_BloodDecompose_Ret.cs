/*
 * Protobuf-net message with two required ints, Level and Exp. Each is stored in a public field
 * with a private flag that only its property setter raises.
 */
using ProtoBuf;
namespace Shark
{
	[global::MessageAttribute(517)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_BloodDecompose_Ret
	{
		public int _Level;
		private bool LevelHasVal = false;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int Level
		{
			get { return _Level; } 
			set { _Level = value; LevelHasVal = true; } 
		}
		public bool LevelSpecified { get { var value = Level; return LevelHasVal; } }
		/// <summary>
		/// Exp is an int, so it cannot hold values above int.MaxValue.
		/// </summary>
		public int _Exp;
		private bool ExpHasVal = false;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int Exp
		{
			get { return _Exp; } 
			set { _Exp = value; ExpHasVal = true; } 
		}
		public bool ExpSpecified { get { var value = Exp; return ExpHasVal; } }
	}
}

/*
 * Request message with a required int OptType and an optional int Param. Each is tracked by a flag
 * that its setter raises and its Specified property reads back.
 */
using ProtoBuf;

namespace Shark
{
	[Message(963)]
	[ProtoContract]
	public class CG_EquipGhost_Ask
	{
		private bool OptTypeHasVal = false;
		
		public int _OptType;
		
		[ProtoMember(1, IsRequired = true)]
		public int OptType
		{
			get { return this._OptType; }
			set
			{
				this._OptType = value;
				this.OptTypeHasVal = true;
			}
		}
		
		public bool OptTypeSpecified
		{
			get { int a = this.OptType; return (this.OptTypeHasVal); }
		}
		
		private bool ParamHasVal = false;
		
		public int _Param;
		
		/// <summary>
		/// Marked not required, unlike OptType; ParamSpecified stays false until Param is set.
		/// </summary>
		[ProtoMember(2, IsRequired = false)]
		public int Param
		{
			get { return this._Param; }
			set
			{
				this._Param = value;
				this.ParamHasVal = true;
			}
		}
		
		public bool ParamSpecified
		{
			get { int a = this.Param; return (this.ParamHasVal); }
		}
		
	}
	
}

/*
 * Protobuf message 967 carrying one required integer State, and whether State has been assigned
 * through its setter.
 */
using ProtoBuf;

namespace Shark
{
	[Message(967)]
	[ProtoContract]
	public class GC_HuanTianShengDianStage
	{
		private bool StateHasVal = false;
		
		/// <summary>
		/// Writing this field directly leaves StateHasVal unchanged, so StateSpecified stays false.
		/// </summary>
		public int _State;
		
		[ProtoMember(1, IsRequired = true)]
		public int State
		{
			get { return this._State; }
			set
			{
				this._State = value;
				this.StateHasVal = true;
			}
		}
		
		public bool StateSpecified
		{
			get { int a = this.State; return (this.StateHasVal); }
		}
		
	}
	
}

/*
 * Message 584 with one optional bool, NeedOpenUI. The setter raises NeedOpenUIHasVal, and
 * NeedOpenUISpecified returns it.
 */
using ProtoBuf;

namespace Shark
{
	[global::Message(584)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_GuildGasRefiningState
	{
		public bool _NeedOpenUI;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"NeedOpenUI", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool NeedOpenUI
		{
			get { return _NeedOpenUI; }
			set 
			{
				_NeedOpenUI = value;
				NeedOpenUIHasVal = true;
			}
		}
		public bool NeedOpenUISpecified
		{
			get { var value = NeedOpenUI; return NeedOpenUIHasVal; }
		}
		/// <summary>
		/// Stays false when the field is absent, so a false NeedOpenUI alone does not show whether
		/// it was sent.
		/// </summary>
		internal bool NeedOpenUIHasVal;
	}
}

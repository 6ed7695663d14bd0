/*
 * Defines protobuf message 853, carrying one required long value and a private flag recording
 * whether it was assigned through its property.
 */
namespace Shark
{
	using ProtoBuf;

	[global::MessageAttribute((ushort)853)]
	[ProtoContract]
	public class GC_SyncReducePkValueTime
	{
		[ProtoMember(1, IsRequired = true)]
		public long LastReducePkValueTime
		{
			get
			{
				return this._LastReducePkValueTime;
			}
			set
			{
				this._LastReducePkValueTime = value;
				// Only the setter raises the flag, so writing the public field directly leaves
				// LastReducePkValueTimeSpecified false.
				this.LastReducePkValueTimeHasVal = true;
			}
		}

		public bool LastReducePkValueTimeSpecified
		{
			get
			{
				long lastReducePkValueTime = this.LastReducePkValueTime;
				return this.LastReducePkValueTimeHasVal;
			}
		}

		private bool LastReducePkValueTimeHasVal;

		public long _LastReducePkValueTime;
	}
}

/*
 * Message 592 with one required TowerId int. The setter raises TowerIdHasVal, and TowerIdSpecified
 * reports it.
 */
using ProtoBuf;

namespace Shark
{
	[global::Message(592)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_TowerFirstTimeReward_Ask
	{
		public int _TowerId;
		/// <summary>
		/// With TwosComplement, a negative id costs ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"TowerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int TowerId
		{
			get { return _TowerId; }
			set 
			{
				_TowerId = value;
				TowerIdHasVal = true;
			}
		}
		public bool TowerIdSpecified
		{
			get { var value = TowerId; return TowerIdHasVal; }
		}
		internal bool TowerIdHasVal;
	}
}

/*
 * Protobuf message for one entry: a long Guid plus int Id and Level, every member required and
 * tracked by a set-flag in its setter.
 */
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute(1943)]
	[ProtoContract()]
	public class SMDJuHunDataUnit
	{
		[ProtoMember(1, IsRequired = true)]
		public long Guid
		{
			get
			{
				return _Guid;
			}
			set
			{
				_Guid = value;
				GuidHasVal = true;
			}
		}
		public bool GuidSpecified
		{
			get
			{
				var _ = Guid;
				return GuidHasVal;
			}
		}
		private bool GuidHasVal;
		public long _Guid;
		[ProtoMember(2, IsRequired = true)]
		public int Id
		{
			get
			{
				return _Id;
			}
			set
			{
				_Id = value;
				IdHasVal = true;
			}
		}
		public bool IdSpecified
		{
			get
			{
				var _ = Id;
				return IdHasVal;
			}
		}
		private bool IdHasVal;
		public int _Id;
		/// <summary>
		/// Level uses tag 3; LevelSpecified turns true on any assignment, including Level = 0, and
		/// stays false if only _Level is written.
		/// </summary>
		[ProtoMember(3, IsRequired = true)]
		public int Level
		{
			get
			{
				return _Level;
			}
			set
			{
				_Level = value;
				LevelHasVal = true;
			}
		}
		public bool LevelSpecified
		{
			get
			{
				var _ = Level;
				return LevelHasVal;
			}
		}
		private bool LevelHasVal;
		public int _Level;
	}
}

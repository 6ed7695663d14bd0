/*
 * Protobuf message for one kill record: an int KillTime, a KillerName, and the optional
 * KillerWorld and Camp members. Setters mark each member as assigned, and the Specified properties
 * expose those marks.
 */
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute(1937)]
	[ProtoContract()]
	public class SMDBossKillInfo
	{
		[ProtoMember(1, IsRequired = true)]
		public int KillTime
		{
			get
			{
				return _KillTime;
			}
			set
			{
				_KillTime = value;
				KillTimeHasVal = true;
			}
		}
		public bool KillTimeSpecified
		{
			get
			{
				var _ = KillTime;
				return KillTimeHasVal;
			}
		}
		private bool KillTimeHasVal;
		public int _KillTime;
		[ProtoMember(2, IsRequired = true)]
		public string KillerName
		{
			get
			{
				return _KillerName;
			}
			set
			{
				_KillerName = value;
				KillerNameHasVal = true;
			}
		}
		public bool KillerNameSpecified
		{
			get
			{
				return KillerName != null && KillerNameHasVal;
			}
		}
		private bool KillerNameHasVal;
		public string _KillerName;
		/// <summary>
		/// Declared with IsRequired = false, unlike tags 1 and 2; KillerWorldSpecified stays false
		/// while the value is null or has never been set.
		/// </summary>
		[ProtoMember(3, IsRequired = false)]
		public string KillerWorld
		{
			get
			{
				return _KillerWorld;
			}
			set
			{
				_KillerWorld = value;
				KillerWorldHasVal = true;
			}
		}
		public bool KillerWorldSpecified
		{
			get
			{
				return KillerWorld != null && KillerWorldHasVal;
			}
		}
		private bool KillerWorldHasVal;
		public string _KillerWorld;
		/// <summary>
		/// Optional int; CampSpecified separates an explicit Camp = 0 from a Camp that was never
		/// assigned.
		/// </summary>
		[ProtoMember(4, IsRequired = false)]
		public int Camp
		{
			get
			{
				return _Camp;
			}
			set
			{
				_Camp = value;
				CampHasVal = true;
			}
		}
		public bool CampSpecified
		{
			get
			{
				var _ = Camp;
				return CampHasVal;
			}
		}
		private bool CampHasVal;
		public int _Camp;
	}
}

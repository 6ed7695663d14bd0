using System.Collections.Generic;
using Shark;

namespace Games.ImpactModle
{
	/// <summary>
	/// A buff (impact) on a player as the client keeps it: filled from GC_Buff_Add / GC_RefreshAllBuff / GC_Buff_UpdateAttr
	/// (PlayerData.ClientImpactInfo) or from another player's SMDImpactData; the buff panels show its time left,
	/// overlay count and attributes. Times are server milliseconds; a negative duration never runs out.
	/// </summary>
	public class ClientImpactInfo
	{
		/// <summary>The impacts of the server level seal, which the client makes itself (GC_LevelSeal, level up).</summary>
		public const int ServerLevelImpactId = 11101;
		public const int ServerLevelExpImpactId = 11100;

		public int ImpactId { get; set; } = -1;
		public int ImpactLogicId { get; set; } = -1;
		public long StartTime { get; set; }
		public long Duration { get; set; }
		public int OverLayCount { get; set; }
		public List<int> Attrs { get; set; }

		public ClientImpactInfo()
		{
		}

		public ClientImpactInfo(int impactId, int logicId, long startTime, long duration, int overLayCount, List<int> attrs = null)
		{
			ImpactId = impactId;
			ImpactLogicId = logicId;
			StartTime = startTime;
			Duration = duration;
			OverLayCount = overLayCount;
			Attrs = attrs;
		}

		public ClientImpactInfo(SMDImpactData data)
		{
			ResetImpactInfo(data);
		}

		public void ResetImpactInfo(SMDImpactData data)
		{
			if (data == null)
			{
				return;
			}
			ImpactId = data.ImpactId;
			StartTime = data.StartTime;
			Duration = data.Duration;
			OverLayCount = data.OverLayCount;
		}

		/// <summary>The buff of the server level (seal): its text is made from the server level, not from the table.</summary>
		public bool IsServerLevel
		{
			get { return ImpactId == ServerLevelImpactId || ImpactId == ServerLevelExpImpactId; }
		}

		public bool IsVaild()
		{
			return ImpactId > 0 && !IsTimeOut();
		}

		/// <summary>Milliseconds left; a buff without end (negative duration) has its duration.</summary>
		public long GetLeftTime()
		{
			if (Duration < 0)
			{
				return Duration;
			}
			long left = StartTime + Duration - ServerTimeHelper.CurServerTime;
			return left > 0 ? left : 0;
		}

		public bool IsTimeOut()
		{
			return Duration >= 0 && GetLeftTime() <= 0;
		}
	}
}

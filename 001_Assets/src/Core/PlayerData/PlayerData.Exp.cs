/*
 * Works out experience bonuses for the main player from the gap between the server level and a
 * given level. It also answers the blessing-experience and buff checks. GetExtraExpRate and
 * GetYuanShenExtraExpRate both go through GetExpRateByLevelGap, which clamps the gap and looks up
 * the add-rate table.
 */
using Shark;

/// <summary>
/// 经验：祝福经验（等级封印时存下的经验）、经验倍率、世界等级的额外经验、角色创建时间、身上的经验类 buff。
/// </summary>
public partial class PlayerData
{
	// 世界等级加成从这个等级起才有
	private const int ExtraExpMinLevel = 110;
	// 等级差在加成表里最多查到这一档
	private const int ExtraExpMaxGap = 70;
	// 天道 buff 的效果 id
	private const int TianDorveraImpactId = 9998;

	// 存下的祝福经验与当前祝福经验（GC_LevelSealExp）
	public long BlessingExp = 0;
	public long curBlessingExp = 0;
	// 找回/福利大厅经验的倍率，1 表示没有加成
	public float ExpRate = 1f;
	// 角色创建时间（Ticks）
	public long CreateTime = 0;

	// 有存下的祝福经验可领、祝福等级还没到顶（本级在祝福表里）时显示红点
	public bool IsShowExpBlessingRedPoint()
	{
		return BlessingExp > 0 && FB_LevelSealAttrProvider.Instance.GetDataById(BlessingLevel) != null;
	}

	// 世界等级的额外经验（万分比）：主角等级低于服务器等级时，按等级差查加成表；有加成时返回 true
	public bool GetExtraExpRate(int nLevel, ref int nRate)
	{
		nRate = 0;
		// Below level 110 no bonus applies, and nRate stays 0.
		if (nLevel < ExtraExpMinLevel)
		{
			return false;
		}
		// With ServerLevel 150 and level 120 the gap is 30, so table row 30 is used.
		nRate = GetExpRateByLevelGap(ServerLevel - nLevel);
		return nRate > 0;
	}

	// 元神等级的额外经验（万分比）：同样按与服务器等级的差
	public bool GetYuanShenExtraExpRate(int nYuanShenLevel, ref int nRate)
	{
		nRate = GetExpRateByLevelGap(ServerLevel - nYuanShenLevel);
		return nRate > 0;
	}

	private static int GetExpRateByLevelGap(int nGap)
	{
		if (nGap <= 0)
		{
			return 0;
		}
		// Gaps above 70 are clamped, so a gap of 90 reads row 70. A gap of 0 or below has already
		// returned 0.
		FB_LevelSealAddExpRate rate = FB_LevelSealAddExpRateProvider.Instance.GetDataById(nGap < ExtraExpMaxGap ? nGap : ExtraExpMaxGap);
		if (rate == null)
		{
			return 0;
		}
		// The table value is scaled by 100, so a value of 15 becomes 1500.
		return rate.EpxAttr * 100;
	}

	// 身上有天道 buff
	public bool IsHaveTianDorveraBuff()
	{
		for (int i = 0; i < ClientImpactInfo.Count; i++)
		{
			if (ClientImpactInfo[i].ImpactId == TianDorveraImpactId)
			{
				return true;
			}
		}
		return false;
	}
}

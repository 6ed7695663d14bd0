using System.Collections.Generic;
using Shark;

/// <summary>
/// The blood line (xue mai) of the main player: its level and exp (FB_BloodBase, raised by decomposing blood potions,
/// GC_BloodDecompose_Ret) and the blood mixes unlocked (FB_BloodMix, GC_BloodMis_Ret).
/// </summary>
public class BloodData
{
	/// <summary>The blood potions the level-up panel decomposes for exp.</summary>
	public static readonly int[] ExpItemIds = new int[] { 103000600, 103000601, 103000602 };

	private readonly Dictionary<int, SMDBloodMixUnit> m_BloodMixDict = new Dictionary<int, SMDBloodMixUnit>();

	public int Level { get; private set; }
	public int Exp { get; private set; }

	public void SetBloodLevelAndExp(int level, int exp)
	{
		Level = level;
		Exp = exp;
	}

	public void AddNewBloodMix(int id)
	{
		if (m_BloodMixDict.ContainsKey(id))
		{
			return;
		}
		SMDBloodMixUnit unit = new SMDBloodMixUnit();
		unit.Id = id;
		unit.Level = 1;
		m_BloodMixDict[id] = unit;
	}

	/// <summary>The mix if it is unlocked, else null.</summary>
	public SMDBloodMixUnit GetBloodMixById(int id)
	{
		SMDBloodMixUnit unit;
		return m_BloodMixDict.TryGetValue(id, out unit) ? unit : null;
	}

	/// <summary>A next level exists and a blood potion is in the bag to decompose.</summary>
	public bool JudgeLevelUpRedPoint()
	{
		if (FB_BloodBaseProvider.Instance.GetDataById(Level + 1) == null)
		{
			return false;
		}
		for (int i = 0; i < ExpItemIds.Length; i++)
		{
			if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(ExpItemIds[i]) > 0)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>A mix not unlocked yet whose blood level is reached and whose cost is in the bag.</summary>
	public bool JudgeMixRedPoint()
	{
		foreach (FB_BloodMix mix in FB_BloodMixProvider.Instance.ListData)
		{
			if (GetBloodMixById(mix.ID) != null)
			{
				continue;
			}
			int needLevel = mix.LevelUpConditionValueList.Count > 0 ? mix.LevelUpConditionValueList[0] : 0;
			if (Level >= needLevel
				&& GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(mix.CostItemID) >= mix.CostItemCount)
			{
				return true;
			}
		}
		return false;
	}
}

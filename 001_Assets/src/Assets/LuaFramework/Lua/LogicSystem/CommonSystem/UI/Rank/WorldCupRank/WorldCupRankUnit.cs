/*
 * A single row in the World Cup rank list. Awake binds three labels and two item slots from the
 * AttributeList on the same transform. SetWorldCupRankUnit then fills the row from one rank entry
 * and a reward record, hiding both slots before showing only the rewards it fills.
 */
using Games.Item;
using Shark;
using System.Collections.Generic;
using UnityEngine;

public class WorldCupRankUnit : ComponentBase
{
	private UILabel m_PointLabel;

	//排名
	private UILabel m_RankLabel;

	private UILabel m_RoleNameLabel;

	/// <summary>
	/// Two reward slots per row; any reward items past the second are not shown.
	/// </summary>
	private UIItemCtrl[] m_Ctrls = new UIItemCtrl[2];

	public override void Awake()
	{
		this.InitInspector();
	}

	private void InitInspector()
	{
		AttributeList componentInTransform = this.transform.GetComponent<AttributeList>();
		List<GameObject> lstGO = componentInTransform.m_lstGameObj;
		List<UILabel> lstLabel = componentInTransform.m_lstLabel;
		List<UISprite> lstSprite = componentInTransform.m_lstSprite;
		List<UITexture> lstTexture = componentInTransform.m_lstTexture;
		List<UIButton> lstUIButton = componentInTransform.m_lstUIButton;
		// The AttributeList order is fixed: label 0 is points, 1 is rank, 2 is name, and lstGO
		// needs at least two entries for the item slots.
		this.m_PointLabel = lstLabel[0];
		this.m_RankLabel = lstLabel[1];
		this.m_RoleNameLabel = lstLabel[2];
		for (int i = 0; i < this.m_Ctrls.Length; i++)
		{
			this.m_Ctrls[i] = this.CheckAndAddComp<UIItemCtrl>(lstGO[i], true, null);
		}
	}

	public void SetWorldCupRankUnit(int rank, SMDWorldCupRankUnit content, GCWorldCupRankReward reward)
	{
		// Both slots are hidden first so a reused row doesn't keep the previous row's rewards.
		for (int i = 0; i < this.m_Ctrls.Length; i++)
		{
			this.m_Ctrls[i].gameObject.SetActive(false);
		}
		// rank is zero-based, so rank 0 displays as 1 and gets the 30-point rank font and a green
		// name.
		int rankNo = rank + 1;
		// A point value of -1 shows a dictionary string instead of a number.
		if (content.WorldCupPoint == -1)
		{
			this.m_PointLabel.text = StrDictionary.GetClientDictionaryString(1663047, new object[0]);
		}
		else
		{
			this.m_PointLabel.text = content.WorldCupPoint.ToString();
		}
		this.m_RankLabel.text = StrDictionary.GetClientDictionaryString(1663046, new object[]
		{
			rankNo
		});
		this.m_RoleNameLabel.text = content.CharName;
		if (rankNo == 1)
		{
			this.m_RankLabel.fontSize = 30;
			this.m_RoleNameLabel.color = Color.green;
		}
		else
		{
			this.m_RankLabel.fontSize = 20;
			this.m_RoleNameLabel.color = Color.white;
		}
		List<int> rewardItemList = reward.RewardItemList;
		List<int> rewardItemCount = reward.RewardItemCount;
		if (rewardItemList != null && rewardItemList.Count > 0)
		{
			for (int j = 0; j < rewardItemList.Count; j++)
			{
				if (j >= this.m_Ctrls.Length)
				{
					break;
				}
				this.m_Ctrls[j].gameObject.SetActive(true);
				int rewardItemId = rewardItemList[j];
				// A negative item id returns at once, leaving this slot shown with its previous
				// content and later slots hidden.
				if (rewardItemId < 0)
				{
					return;
				}
				CItem citem = new CItem();
				citem.ItemId = rewardItemId;
				citem.ItemShowGetPath = false;
				// Counts are read by the same index as item ids, so RewardItemCount needs at least
				// as many entries as the items shown.
				citem.ItemCount = rewardItemCount[j];
				this.m_Ctrls[j].ChangeItem(citem);
				this.m_Ctrls[j].SetShowGetWay(false);
			}
		}
	}
}

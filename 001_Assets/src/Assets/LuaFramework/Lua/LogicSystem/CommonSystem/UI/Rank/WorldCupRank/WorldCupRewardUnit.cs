/*
 * One row of the reward table. Awake binds three labels and five item slots. SetRewardUnit hides
 * every label and slot, shows a heading chosen by the row index, then fills slots from the
 * reward's item and count lists. Indices 0 and 1 use the two special labels with gradient colours,
 * indices 2 to 4 use the normal label, and any other index shows no heading.
 */
using Games.Item;
using Shark;
using System.Collections.Generic;
using UnityEngine;

public class WorldCupRewardUnit : ComponentBase
{
	/// <summary>
	/// Five slots; rewards past the fifth are dropped by the break in SetRewardUnit.
	/// </summary>
	private UIItemCtrl[] m_RewardList = new UIItemCtrl[5];

	private UILabel m_NormalLabel;

	private UILabel m_SpecialLabel1;

	private UILabel m_SpecialLabel2;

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
		// Label 0 is the normal heading and labels 1 and 2 are the special pair; lstGO needs at
		// least five entries.
		this.m_NormalLabel = lstLabel[0];
		this.m_SpecialLabel1 = lstLabel[1];
		this.m_SpecialLabel2 = lstLabel[2];
		for (int i = 0; i < this.m_RewardList.Length; i++)
		{
			this.m_RewardList[i] = this.CheckAndAddComp<UIItemCtrl>(lstGO[i], true, null);
		}
	}

	public void SetRewardUnit(int idx, GCWorldCupRankReward reward)
	{
		// Resetting first keeps a reused row from showing labels or items left over from an
		// earlier call.
		this.ResetAllLabel();
		this.ResetAllReward();
		// Indices 0 and 1 share the second label's text and differ only in the first label's text
		// and the gradient pair.
		if (idx == 0)
		{
			this.m_SpecialLabel1.text = StrDictionary.GetClientDictionaryString(1663048, new object[0]);
			this.m_SpecialLabel2.text = StrDictionary.GetClientDictionaryString(1663050, new object[0]);
			// Colours are given as hex strings, and the same top and bottom pair is applied to
			// both special labels.
			this.m_SpecialLabel1.gradientTop = Utils.GetColorByString("FBEAD1", false, 1);
			this.m_SpecialLabel1.gradientBottom = Utils.GetColorByString("BE7646", false, 1);
			this.m_SpecialLabel2.gradientTop = Utils.GetColorByString("FBEAD1", false, 1);
			this.m_SpecialLabel2.gradientBottom = Utils.GetColorByString("BE7646", false, 1);
			this.OpenLabel(this.m_SpecialLabel1);
			this.OpenLabel(this.m_SpecialLabel2);
		}
		if (idx == 1)
		{
			this.m_SpecialLabel1.text = StrDictionary.GetClientDictionaryString(1663049, new object[0]);
			this.m_SpecialLabel2.text = StrDictionary.GetClientDictionaryString(1663050, new object[0]);
			this.m_SpecialLabel1.gradientTop = Utils.GetColorByString("E0E1E2", false, 1);
			this.m_SpecialLabel1.gradientBottom = Utils.GetColorByString("7191A9", false, 1);
			this.m_SpecialLabel2.gradientTop = Utils.GetColorByString("E0E1E2", false, 1);
			this.m_SpecialLabel2.gradientBottom = Utils.GetColorByString("7191A9", false, 1);
			this.OpenLabel(this.m_SpecialLabel1);
			this.OpenLabel(this.m_SpecialLabel2);
		}
		// Each of indices 2 to 4 has its own text on the single normal label.
		if (idx == 2)
		{
			this.m_NormalLabel.text = StrDictionary.GetClientDictionaryString(1663051, new object[0]);
			this.OpenLabel(this.m_NormalLabel);
		}
		if (idx == 3)
		{
			this.m_NormalLabel.text = StrDictionary.GetClientDictionaryString(1663052, new object[0]);
			this.OpenLabel(this.m_NormalLabel);
		}
		if (idx == 4)
		{
			this.m_NormalLabel.text = StrDictionary.GetClientDictionaryString(1663053, new object[0]);
			this.OpenLabel(this.m_NormalLabel);
		}
		List<int> rewardItemList = reward.RewardItemList;
		List<int> rewardItemCount = reward.RewardItemCount;
		if (rewardItemList != null && rewardItemList.Count > 0)
		{
			for (int i = 0; i < rewardItemList.Count; i++)
			{
				if (i >= this.m_RewardList.Length)
				{
					break;
				}
				this.m_RewardList[i].gameObject.SetActive(true);
				int itemId = rewardItemList[i];
				// A negative id returns at once, so this slot stays visible without a new item and
				// later slots stay hidden.
				if (itemId < 0)
				{
					return;
				}
				CItem citem = new CItem();
				citem.ItemId = itemId;
				citem.ItemCount = rewardItemCount[i];
				citem.ItemShowGetPath = false;
				// Every reward except item 107320003 gets BindFlag set; that one keeps the default
				// CItem has.
				if (itemId != 107320003)
				{
					citem.BindFlag = true;
				}
				this.m_RewardList[i].ChangeItem(citem);
				this.m_RewardList[i].SetShowGetWay(false);
			}
		}
	}

	private void ResetAllLabel()
	{
		this.m_NormalLabel.gameObject.SetActive(false);
		this.m_SpecialLabel1.gameObject.SetActive(false);
		this.m_SpecialLabel2.gameObject.SetActive(false);
	}

	private void OpenLabel(UILabel label)
	{
		label.gameObject.SetActive(true);
	}

	/// <summary>
	/// All five slots start hidden; SetRewardUnit shows only the ones it fills.
	/// </summary>
	private void ResetAllReward()
	{
		for (int i = 0; i < this.m_RewardList.Length; i++)
		{
			this.m_RewardList[i].gameObject.SetActive(false);
		}
	}
}

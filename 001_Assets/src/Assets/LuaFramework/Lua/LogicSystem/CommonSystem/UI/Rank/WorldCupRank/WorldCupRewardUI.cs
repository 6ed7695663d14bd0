/*
 * A reward panel that builds one row per entry in the player data pool's World Cup reward list and
 * sets two info labels. Awake binds the grid, the row template and the labels, then calls Start
 * directly, and Start runs SetContent.
 */
using Shark;
using System.Collections.Generic;
using UnityEngine;

public class WorldCupRewardUI : ComponentBase
{
	private UIGrid m_Grid;

	private GameObject m_RewardPref;

	private UILabel m_InfoLabel1;

	private UILabel m_InfoLabel2;

	public override void Awake()
	{
		this.InitInspector();
		this.Start();
	}

	private void InitInspector()
	{
		AttributeList componentInTransform = this.transform.GetComponent<AttributeList>();
		List<GameObject> lstGO = componentInTransform.m_lstGameObj;
		List<UILabel> lstLabel = componentInTransform.m_lstLabel;
		List<UISprite> lstSprite = componentInTransform.m_lstSprite;
		List<UITexture> lstTexture = componentInTransform.m_lstTexture;
		List<UIButton> lstUIButton = componentInTransform.m_lstUIButton;
		// lstGO[0] must carry a UIGrid, and lstGO[1] is the row template cloned for each entry.
		this.m_Grid = lstGO[0].GetComponent<UIGrid>();
		this.m_RewardPref = lstGO[1];
		this.m_InfoLabel1 = lstLabel[0];
		this.m_InfoLabel2 = lstLabel[1];
	}

	public void Start()
	{
		this.SetContent();
	}

	public void SetContent()
	{
		List<GCWorldCupRankReward> worldCupItemUseList = GameManager.gameManager.PlayerDataPool.WorldCupItemUseList;
		if (worldCupItemUseList != null && worldCupItemUseList.Count > 0)
		{
			// Null entries are skipped, but i still counts them, so each row gets its list index,
			// which chooses that row's heading in SetRewardUnit.
			for (int i = 0; i < worldCupItemUseList.Count; i++)
			{
				GCWorldCupRankReward gCWorldCupRankReward = worldCupItemUseList[i];
				if (gCWorldCupRankReward != null)
				{
					// Rows are added under the grid and existing children are never removed, so
					// each call to SetContent adds another full set.
					GameObject rewardObj = NGUITools.AddChild(this.m_Grid.gameObject, this.m_RewardPref, false);
					WorldCupRewardUnit worldCupRewardUnit = this.CheckAndAddComp<WorldCupRewardUnit>(rewardObj, true, null);
					if (worldCupRewardUnit != null)
					{
						worldCupRewardUnit.SetRewardUnit(i, gCWorldCupRankReward);
					}
				}
			}
		}
		this.m_InfoLabel1.text = StrDictionary.GetClientDictionaryString(13500, new object[0]);
		this.m_InfoLabel2.text = StrDictionary.GetClientDictionaryString(13501, new object[0]);
	}

	public void OnCloseBtnClick()
	{
		UIManager.CloseUI(364, true, false, null, new object[0]);
	}
}

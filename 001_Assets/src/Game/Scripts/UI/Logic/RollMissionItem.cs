/*
 * Fills one reward row. InitReward stores the award row and its index, writes the description, and
 * lays out the bonus items while reusing grid children. SetLingQu then picks one of three states
 * from two mission values. The claim button sends the stored index to the server as SelectIndex.
 */
using UnityEngine;
using Shark;
using System.Collections.Generic;
using Games.Item;
using Games.GlobeDefine;

/// <summary>
/// 时运摇摇乐Item
/// </summary>
public class RollMissionItem : ComponentBase
{
	#region Prefab绑定
	private UIGrid			m_RewardGrid;		//奖励预制
	private GameObject		m_RewardObj;		//奖励图片
	private GameObject		m_LingQuBtn;		//领取
	private GameObject		m_YiLingQu;			//已领取
	private GameObject		m_NoLingQu;			//未领取
	private GameObject		m_LingQuEff;		//领取按钮光效
	private UILabel			m_Dic;				//描述文本
	#endregion

	/// <summary>
	/// Bit position in the claim record and the SelectIndex sent on claim; it stays -1 until
	/// InitReward sets it.
	/// </summary>
	private int Index = -1;
	public FB_SYHXianYuShengHuiAward vInfo;

	private int m_BitNum;

	public override void Awake()
    {
		m_BitNum = Utils.GetBitNumOfItemShowTypeList(7601);

		InitInspector();
	}

	public bool GetTreasureRecord(int Index)
	{
		int RecordMission = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_GetTreasureRecord);
		// Shift binds tighter than &, so this tests bit Index alone and returns true while that
		// bit is clear. For example, record 5 (binary 101) gives true for Index 1 and false for
		// Index 0 and 2.
		if ((RecordMission & 1 << Index) == 0)
		{
			return true;
		}
		return false;
	}

	private void InitInspector()
	{
		var vAtt = GetAttrList();
		List<GameObject> lstGo = vAtt.m_lstGameObj;
		m_RewardGrid		= lstGo[0].GetComponent<UIGrid>();
		m_RewardObj			= lstGo[1];
		m_LingQuBtn			= lstGo[2];
		m_YiLingQu			= lstGo[3];
		m_NoLingQu			= lstGo[4];
		m_LingQuEff			= lstGo[5];

		List<UILabel> lstLabel = vAtt.m_lstLabel;
		m_Dic				= lstLabel[0];
		
		List<UIButton> lstBtn = vAtt.m_lstUIButton;
		lstBtn[0].onClick.Add(new EventDelegate(OnClickEchange));
	}

	public void OnClickEchange()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
		
		CG_TimeLimitActivity_Ask message = new CG_TimeLimitActivity_Ask();
		message.TimeLimitActivityId = 26;
		message.ReqType = 1;
		message.SelectIndex = Index;
		NetworkSystem.Instance.SendMessage(message);
	}
	#region 设置按钮状态
	public void SetLingQu()
	{
		m_LingQuBtn.SetActive(false);
		m_NoLingQu.SetActive(false);
		m_YiLingQu.SetActive(false);
		int CalTreasureCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_NowGetTreasureCount);
		// The states are checked in this order. A current count below Parm shows the not-yet
		// state. A set record bit shows claimed. Otherwise the claim button appears. The effect is
		// removed in the first two states and created once in the third.
		if (vInfo.Parm > CalTreasureCount)
		{
			m_NoLingQu.SetActive(true);
			ComponentTools.DestroyChildrenComponents(m_LingQuEff.transform, this);
		}
		else if (!GetTreasureRecord(Index))
		{
			m_YiLingQu.SetActive(true);
			ComponentTools.DestroyChildrenComponents(m_LingQuEff.transform, this);
		}
		else
		{
			m_LingQuBtn.SetActive(true);
			if (m_LingQuEff.transform.childCount == 0)
			{
				EffectManager.Instance.CreateEffect("UIEffect/BG_UI_lingqu_huodong_pop_01", m_LingQuEff, 0, "BG_FirstEffect");
			}
		}
	}
	#endregion
	public void InitReward(FB_SYHXianYuShengHuiAward vReward, int AwardIndex)
	{
		// Children are hidden first, so an early return on a null row or a missing bonus leaves
		// the grid empty.
		NGUITools.SetActiveChildren(m_RewardGrid.gameObject, false);
		if (vReward == null)
		{
			return;
		}
		
		vInfo = vReward;
		Index = AwardIndex;
		m_Dic.text = StrDictionary.GetClientDictionaryString(vReward.DicId);

		int RewardId = vReward.AwardIdex;
		FB_SYHBonusByStage tReward = FB_SYHBonusByStageProvider.Instance.GetDataById(RewardId);
		
		if (tReward == null)
		{
			return;
		}
		
		int GenerateNum = 0;
		for (int i = 0; i < tReward.ItemIDListLength; i++)
		{
			if (tReward.GetItemIDList(i) > 0)
			{
				// Existing children are reused by position, and a new one is added only past the
				// current child count, so repeated calls do not grow the grid.
				GameObject tGo = GenerateNum < m_RewardGrid.transform.childCount ? m_RewardGrid.transform.GetChild(GenerateNum).gameObject : NGUITools.AddChild(m_RewardGrid.gameObject, m_RewardObj, false);
				tGo.SetActive(true);
				GenerateNum++;
				UIItemCtrl m_Item = CheckAndAddComp<UIItemCtrl>(tGo);
				CItem item = new CItem();
				item.ItemId = tReward.GetItemIDList(i);
				item.BindFlag = true;
				item.ItemCount = tReward.GetItemNumList(i);
				m_Item.ChangeItem(item, m_BitNum);
				m_Item.SetBtnOnClickNoneBtnAndNoneGetPath();
			}
		}

		Transform mInfoTrans = m_RewardGrid.transform;
		// Children beyond those used for this row are hidden.
		for (int i = GenerateNum; i < mInfoTrans.childCount; i++)
		{
			mInfoTrans.GetChild(i).gameObject.SetActive(false);
		}
		m_RewardGrid.Reposition();
		SetLingQu();
	}

	private List<FB_SYHXianYuShengHuiAward> GetAwardList()
	{
		List<FB_SYHXianYuShengHuiAward> tAwards = new List<FB_SYHXianYuShengHuiAward>();
		// Builds a new list from the provider's dictionary values, in the dictionary's enumeration
		// order.
		Dictionary<int, FB_SYHXianYuShengHuiAward>.Enumerator tDE = FB_SYHXianYuShengHuiAwardProvider.Instance.GetData().GetEnumerator();
		while (tDE.MoveNext())
		{
			FB_SYHXianYuShengHuiAward tAward = tDE.Current.Value;
			tAwards.Add(tAward);
		}
		return tAwards;
	}
}

/*
 * Shows one reward row of a sign-in list. InitReward binds the widgets once through InitAttr, sets
 * the description and adds an item icon for each positive item id in the row's stage reward. It
 * then calls SetLingQu, which reads two mission values to pick one of three state widgets.
 * SetLingQu can be called again later to refresh the state without rebuilding the icons. The claim
 * button sends a time-limited activity request that carries the row's Index.
 */
using System;
using System.Collections.Generic;
using Shark;
using UnityEngine;
using Games.Item;

public class FestivalSignInItemCopy : ComponentBase
{
	/// <summary>
	/// Stays -1 until InitReward assigns it. SetLingQu and OnClickEchange both use it as the
	/// reward's bit position.
	/// </summary>
	private Int32 Index = -1;
	
	private UIGrid m_RewardGrid;          
	private UILabel m_Dic;                
	private GameObject m_RewardObj;

    private GameObject m_LingQuBtn;
    private GameObject m_YiLingQu;
    private GameObject m_NoLingQu;
    private GameObject m_LingQuEff;

    public FB_SYHXianYuShengHuiAward vInfo;

	private AttributeList list;
	
	/// <summary>
	/// Computed on every InitReward call and passed to each icon's ChangeItem.
	/// </summary>
	private int m_BitNum;

	/// <summary>
	/// Returns true when bit Index of the mission value is clear. Example: value 6 (binary 110)
	/// gives true for Index 0 and false for Index 1. C# masks the shift count to its low five bits,
	/// so Index 32 tests bit 0 again.
	/// </summary>
	public bool GetTreasureRecord(int Index)
	{
		int value = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_SYHXianYuShengHui_Bonus_Get);
		if ((value & (1 << Index)) == 0)
		{
			return true;
		}
		else
		{
			return false;
		}
	}

    public void OnClickEchange()
    {
        CG_TimeLimitActivity_Ask ask = new CG_TimeLimitActivity_Ask();
        ask.TimeLimitActivityId = 40;
        ask.SelectIndex = Index;
        NetworkSystem.Instance.SendMessage(ask);
    }

    /// <summary>
    /// Checks in order. A row past the progress value shows the not-reached widget. A row whose bit
    /// is set shows the claimed widget. Otherwise the claim button and its effect show. Example:
    /// with progress 3, row 4 is not reached, and row 2 with bit 2 set is claimed.
    /// </summary>
    public void SetLingQu()
    {
        int index = this.Index;
        int bonusProgress = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_SYHXianYuShengHui_Bonus_Progress2);
        if (index > bonusProgress)
        {
            m_LingQuBtn.SetActive(false);
            m_NoLingQu.SetActive(true);
            m_YiLingQu.SetActive(false);
            m_LingQuEff.SetActive(false);
        }
        else if (!GetTreasureRecord(index))
        {
            m_YiLingQu.SetActive(true);
            m_LingQuBtn.SetActive(false);
            m_NoLingQu.SetActive(false);
            m_LingQuEff.SetActive(false);
        }
        else
        {
            m_LingQuBtn.SetActive(true);
            // The effect is created only while its holder has no children, so repeated refreshes
            // never stack effects.
            if (m_LingQuEff.transform.childCount == 0)
            {
                EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_anniutishi_01_small", m_LingQuEff, 0, "BG_FirstEffect", -1, null, false);
            }
            m_YiLingQu.SetActive(false);
            m_NoLingQu.SetActive(false);
            m_LingQuEff.SetActive(true);
        }
    }

	private void InitAttr()
	{
		// The early return makes InitAttr idempotent, so reinitialising a reused row adds no
		// second click handler.
		if(list != null)
			return;

		// Slots 0 to 6 of m_lstGameObj must follow this order in the prefab's AttributeList.
		list = gameObject.GetComponent<AttributeList>();
		m_RewardGrid		= list.m_lstGameObj[0].GetComponent<UIGrid>();
		m_Dic				= list.m_lstGameObj[1].GetComponent<UILabel>();
		m_RewardObj			= list.m_lstGameObj[2];
		
        m_LingQuBtn = list.m_lstGameObj[3];
        m_YiLingQu = list.m_lstGameObj[4];
        m_NoLingQu = list.m_lstGameObj[5];
        m_LingQuEff = list.m_lstGameObj[6];

        list.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickEchange));
    }

	public void InitReward(FB_SYHXianYuShengHuiAward vReward,int AwardIndex)
	{
		m_BitNum = Utils.GetBitNumOfItemShowTypeList(9002);
		
		InitAttr();
		// With a null reward, Index and vInfo keep their old values and SetLingQu is not called.
		if(vReward == null)
			return;
		vInfo = vReward;
		Index = AwardIndex;
		m_Dic.text = StrDictionary.GetClientDictionaryString(vReward.DicId);
		// 图标
		Int32 tmpId = vReward.AwardIdex;
		FB_SYHBonusByStage vScheduleRewadInfo		= FB_SYHBonusByStageProvider.Instance.GetDataById(tmpId);
		if (vScheduleRewadInfo == null)
			return;

		for (int i = 0; i < vScheduleRewadInfo.ItemIDListLength; i++)
		{
			// Ids of zero or less are skipped. Shown items are bound and have their get-path
			// hidden.
			if (vScheduleRewadInfo.GetItemIDList(i) > 0)
			{
				GameObject rewardItemObj              = NGUITools.AddChild(m_RewardGrid.gameObject, m_RewardObj);
				UIItemCtrl vUIItemCtrl      = CheckAndAddComp<UIItemCtrl>(rewardItemObj, true, null);
				CItem vItem                 = new CItem();
				vItem.ItemShowGetPath		= false;
				vItem.ItemId                = vScheduleRewadInfo.GetItemIDList(i);
				vItem.BindFlag              = true;
				vItem.ItemCount             = vScheduleRewadInfo.GetItemNumList(i);
				vUIItemCtrl.ChangeItem(vItem, m_BitNum);
				vUIItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
			}
			m_RewardGrid.Reposition();
		}
        SetLingQu();
	}

    /// <summary>
    /// Builds a new list that holds the provider's entries in the same order. Changing the returned
    /// list leaves ListData unchanged.
    /// </summary>
    private List<FB_SYHXianYuShengHuiAward> GetAwardList()
	{
		List<FB_SYHXianYuShengHuiAward> mKeyList = new List<FB_SYHXianYuShengHuiAward>();

		List<FB_SYHXianYuShengHuiAward> vInfoList = FB_SYHXianYuShengHuiAwardProvider.Instance.ListData;
		for(int i = 0; i < vInfoList.Count; i++)
		{
			FB_SYHXianYuShengHuiAward info = vInfoList[i];
            mKeyList.Add(info);
		}
		return mKeyList;
	}

}

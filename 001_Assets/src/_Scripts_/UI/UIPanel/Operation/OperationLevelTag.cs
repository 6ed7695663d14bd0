/*
 * Shows one level-gated gift row: its level label, one of four mutually exclusive states (opened,
 * out of stock, locked, can open), the remaining-count text and a grid of reward items. Init fills
 * the row from a table record, its index and the current claim count. The index picks both the
 * claimed bit in mission data and the record that is claimed on click (100 + index). Clicking the
 * open button sends a reward request, and SetDone later re-reads the claimed bit to refresh the
 * state and the count text. Awake must run before Init, because InitAttr binds the widgets that
 * Init writes to.
 */
using UnityEngine;
using Shark;
using System.Collections.Generic;
using Games;
using Games.LogicObj;
using ChanSdkIOS;
using System;
using hotfix.FB;

public class OperationLevelTag : ComponentBase
{
	public GameObject m_CanOpen;
	public GameObject m_NoNum;
	public GameObject m_NoOpen;
	public GameObject m_Opened;
	public UILabel  m_LabelLevel;
	public UIGrid   m_CommonGrid;
	public GameObject m_CommonGiftObj;
	public UILabel m_LabelLimlit;

    public GameObject CanOpenEffect;
    /// <summary>
    /// Empty node created in Awake. It is passed with the grid to NGUITools.HideChildren and
    /// GetChild whenever the gift list is rebuilt.
    /// </summary>
    private GameObject itemRoot01=null;
	private int m_CommonId;
	private int nIndex;
	private FB_OperationActivityGift vData = null;
	public UIScrollView m_ScrollView = null;
    /// <summary>
    /// Claim count passed to Init. SetDone raises it locally when it sees this row become opened.
    /// </summary>
    private int nLimitNum;
	private AttributeList m_AttriList = null;

	public override void Awake()
	{
        if (this.itemRoot01 == null)
        {
            this.itemRoot01 = UIManager.CreateEmptyNode(this.gameObject);
        }
        this.InitAttr();
	}
	void InitAttr()
	{
		// Guarded so the widget bindings and the click handler are set up only once per component.
		// The slot indexes must match the AttributeList layout on the prefab; slot 5 is not read
		// here.
		if (this.m_AttriList == null)
		{
			this.m_AttriList = this.GetAttrList();
			this.m_CanOpen = this.m_AttriList.m_lstGameObj[0];
			this.m_NoNum = this.m_AttriList.m_lstGameObj[1];
			this.m_NoOpen = this.m_AttriList.m_lstGameObj[2];
            this.m_Opened = this.m_AttriList.m_lstGameObj[3];
			this.m_LabelLevel = this.m_AttriList.m_lstLabel[0];
            this.m_CommonGrid = this.m_AttriList.m_lstGameObj[4].GetComponent<UIGrid>();
            this.m_CommonGiftObj = this.m_AttriList.m_lstGameObj[6].gameObject;
            this.m_LabelLimlit = this.m_AttriList.m_lstLabel[1];
            CanOpenEffect = this.m_AttriList.m_lstGameObj[7].gameObject;

            this.CheckAndAddComp<SignGiftItem>(this.m_CommonGiftObj,true);
            UIEventListener.Get(this.m_CanOpen).onClick = this.LevelUpBtnOnClick;
        }
    }

    public void Init(FB_OperationActivityGift Data,int Index ,int LimitNum,UIScrollView nScrollView)
    {
        this.m_ScrollView = nScrollView;
        this.Init(Data,Index,LimitNum);
    }

	public void Init(FB_OperationActivityGift Data,int Index,int LimitNum)
	{
        this.nLimitNum = LimitNum;
		this.vData = Data;
		this.nIndex = Index;

		this.m_LabelLevel.text = this.vData.Param.ToString();

        // Table id of the record this row claims on click. For example, Index 3 gives 103, which
        // is also the id that triggers the SDK call in LevelUpBtnOnClick.
        this.m_CommonId = 100 + Index;

        int level= GameManager.gameManager.PlayerDataPool.AttrData.Level;
        // Bit nIndex of the mission data value marks this row as already claimed; for example,
        // Index 2 tests bit 2.
        bool Getflag = BitOperator.GetBitFlag(GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MDI_SignActiveteProgame), this.nIndex);

		// States are checked in priority order: claimed wins over out of stock, which wins over
		// the level check. So a claimed row stays Opened even when the count is used up.
		if (Getflag)
		{
			this.m_CanOpen.SetActive(false);
			this.m_NoOpen.SetActive(false);
			this.m_NoNum.SetActive(false);
			this.m_Opened.SetActive(true);
        }
        else if (this.vData.NumLimit != -1 && LimitNum >= this.vData.NumLimit)
        {
			this.m_CanOpen.SetActive(false);
			this.m_NoOpen.SetActive(false);
			this.m_NoNum.SetActive(true);
			this.m_Opened.SetActive(false);
		} 
        else if (this.vData.Param > level)
		{
			this.m_CanOpen.SetActive(false);
			this.m_NoOpen.SetActive(true);
			this.m_NoNum.SetActive(false);
			this.m_Opened.SetActive(false);
		}
		else 
		{
            this.m_CanOpen.SetActive(true);
			this.m_NoOpen.SetActive(false);
			this.m_NoNum.SetActive(false);
			this.m_Opened.SetActive(false);
		}

		if(this.vData.NumLimit == -1)
		{
            this.m_LabelLimlit.text = StrDictionary.GetClientDictionaryString(2040606);
		}
		else
		{
			// Remaining count: NumLimit 50 and LimitNum 48 give 2. Zero or below is shown as 0 in
			// one color tag, and a positive value in another.
			int Num = this.vData.NumLimit - LimitNum;
			if (Num <= 0)
			{
                this.m_LabelLimlit.text = StrDictionary.GetClientDictionaryString(2040607,"[FF5D6B]0[-]");
			}
			else
			{
                this.m_LabelLimlit.text = StrDictionary.GetClientDictionaryString(2040607,"[5FFFB9]"+Num+"[-]");
			}
		}

		this.UpdateCommonGiftList(vData);
        // The hint effect is created only when its holder has no children, so calling Init again
        // does not stack effects.
        if(CanOpenEffect.transform.childCount <= 0)
        {
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_anniutishi_01_small", CanOpenEffect, 0, "BG_FirstEffect", -1);
        }
    }

    void LevelUpBtnOnClick(GameObject vObj)
    {
        // Reads the record by m_CommonId rather than using vData, and checks the player level
        // again before sending.
        FB_OperationActivityGift commonData = FB_OperationActivityGiftProvider.Instance.GetDataById(this.m_CommonId);
        if (commonData == null)
        {
            return;
        }
        
        if (GameManager.gameManager.PlayerDataPool.AttrData.Level >= commonData.Param)
		{
			//发协议
			
			if (commonData.ID == 103)
			{
				Obj_MainPlayer MainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
				if (MainPlayer == null)
				{
					LogModule.DebugLog("###  LevelUpBtnOnClick   MainPlayerIs Null.");
					return;
				}
				//调sdk的方法，展示图片
				ChanConnector.SetFiveStarDialogListener(MainPlayer.GUID.ToString(), GameManager.gameManager.LoginInfo.AccData.m_nServerId.ToString());
			}

			// Request type 3 with the row index as its parameter, the same index used for the
			// claimed bit.
			CG_RewardType AskInfo = new CG_RewardType();
			AskInfo.Type = 3;

			AskInfo.nParam1 = this.nIndex;

			NetworkSystem.Instance.SendMessage(AskInfo);
		}
		else 
		{
            MessageTipManager.ShowTips(8703);
		}
        // The click sound plays whether or not the request was sent.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
    }

	public void SetDone(bool bFlage, bool IsUpdateCompleteSprite = false)
    {
		// Remembers whether the row was claimable before the state is recomputed below.
		bool bCanOpen = false;
		if (this.m_CanOpen.activeSelf)
		{
			bCanOpen = true;
		}
        
        bool Getflag = BitOperator.GetBitFlag(GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MDI_SignActiveteProgame), this.nIndex);
		if (Getflag)
		{
			this.m_CanOpen.SetActive(false);
			this.m_NoOpen.SetActive(false);
			this.m_NoNum.SetActive(false);
			this.m_Opened.SetActive(true);
		}
		else if (this.vData.NumLimit != -1 && this.nLimitNum >= this.vData.NumLimit)
        {
			this.m_CanOpen.SetActive(false);
			this.m_NoOpen.SetActive(false);
			this.m_NoNum.SetActive(true);
			this.m_Opened.SetActive(false);
		} 
		else if (this.vData.Param > GameManager.gameManager.PlayerDataPool.AttrData.Level )
		{
			this.m_CanOpen.SetActive(false);
			this.m_NoOpen.SetActive(true);
			this.m_NoNum.SetActive(false);
			this.m_Opened.SetActive(false);
		}
		else 
		{
			this.m_CanOpen.SetActive(true);
			this.m_NoOpen.SetActive(false);
			this.m_NoNum.SetActive(false);
			this.m_Opened.SetActive(false);
		}
        
        //请求数量
		if(this.vData.NumLimit == -1)
		{
            this.m_LabelLimlit.text = StrDictionary.GetClientDictionaryString(2040606);
		}
		else
		{
			int Num = this.vData.NumLimit - this.nLimitNum;
			// A row that went from can-open to opened in this call counts as one more claim. For
			// example, NumLimit 10 and nLimitNum 4 give 6, shown as 5, and nLimitNum becomes 5 so
			// later calls start from the new count. The result is clamped to 0.
			if (bCanOpen && this.m_Opened.activeSelf)
			{
				Num--;
                this.nLimitNum++;
			}
			if (Num < 0)
			{
				Num = 0;
			}
            this.m_LabelLimlit.text = StrDictionary.GetClientDictionaryString(2040607, Num);
		}
    }

	void UpdateCommonGiftList(FB_OperationActivityGift vData)
    {
        // Hides the previous gift items before rebuilding the list.
        NGUITools.HideChildren(this.m_CommonGrid, this.itemRoot01);
        List <int> giftIds= FBTools.GetListInt(vData.GetGiftIDList,vData.GiftIDListLength);
        List <int> giftNums = FBTools.GetListInt(vData.GetGiftNumList, vData.GiftNumListLength);

        // The job gift index is MenPai / 10 - 1, so MenPai 20 reads entry 1. A value of -1 means
        // no job gift; otherwise the job gift is placed first in the grid.
        int jobGiftId = vData.GetGiftJobIDList(GameManager.gameManager.PlayerDataPool.AttrData.MenPai/10 - 1);
        if (jobGiftId != -1)
        {
            GameObject itemObj = NGUITools.GetChild(m_CommonGrid.gameObject, itemRoot01, m_CommonGiftObj);
            itemObj.SetActive(true);
            SignGiftItem SignGiftItem = ComponentFactory.Inst.GetComponent<SignGiftItem>(itemObj);
            if (SignGiftItem == null)
            {
                SignGiftItem = this.CheckAndAddComp<SignGiftItem>(itemObj,true);
            }
            if (this.m_ScrollView != null)
            {
                SignGiftItem.m_MaxScrollView = this.m_ScrollView;
            }
            SignGiftItem.InitItem_Common(vData.GetGiftJobIDList(GameManager.gameManager.PlayerDataPool.AttrData.MenPai/10 - 1), vData.GiftJobNum);
        }
        // giftIds and giftNums are parallel lists read at the same index; entries of -1 are
        // skipped.
        for (int i = 0; i < giftIds.Count; ++i)
        {
            if(giftIds[i] != -1)
            {
                GameObject itemObj = NGUITools.GetChild(m_CommonGrid.gameObject, itemRoot01, m_CommonGiftObj);
                itemObj.SetActive(true);
                SignGiftItem SignGiftItem = ComponentFactory.Inst.GetComponent<SignGiftItem>(itemObj);
                if (SignGiftItem == null)
                {
                    SignGiftItem = this.CheckAndAddComp<SignGiftItem>(itemObj,true);
                }
                if (this.m_ScrollView != null)
                {
                    SignGiftItem.m_MaxScrollView = this.m_ScrollView;
                }
                SignGiftItem.InitItem_Common(giftIds[i], giftNums[i]);
            }
        }

        // Lays out the items that were just activated.
        m_CommonGrid.Reposition();
    }
}

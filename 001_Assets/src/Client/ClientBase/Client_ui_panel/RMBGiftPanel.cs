/*
 * Builds and maintains the list of purchasable gift packs from the FB_RMB table, plus a detail
 * popup for buying one. InitPanel rebuilds the list from rows that pass the static CanShowItem
 * filters. It names each tag object after its row ID so that Update, UpdateTime and OnClickTag can
 * parse the ID back and look the row up again. Update refreshes the limit and off-sale countdown
 * labels once per server second. Clicking a tag opens the popup through UpdateTruePanel, which
 * stores the row ID in CurRMBID for OnClickBuy; purchase limits and sale windows come from mission
 * data, player data and server time.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Engine;
using UnityEngine;
using Shark;
public class RMBGiftPanel : ComponentBase
{
	/// <summary>
	/// Template for one gift tag; InitPanel clones it into m_TagList once per visible row.
	/// </summary>
	private GameObject m_Tag;
	private UILabel m_Label;
	/// <summary>
	/// Grid holding the cloned tags. Its children are the panel's only record of which gifts are
	/// listed, and several methods iterate over them.
	/// </summary>
	private UIGrid m_TagList;
	private UIScrollView m_ScrollView;	

	private UILabel m_TianyuLabel;


	/// <summary>
	/// Detail popup. Its CloseBtn, BuyBtn, BuyBtn/Label and ItemList/Scrollview/Grid children are
	/// found by path, so renaming them in the prefab breaks this class.
	/// </summary>
	GameObject m_SmallPanel;
	/// <summary>
	/// Template cloned by InitItem for each reward item shown in the popup.
	/// </summary>
	GameObject m_SquareItem;
	/// <summary>
	/// Row ID currently shown in the popup, or -1 when none is open. UpdateTruePanel sets it, the
	/// close button clears it, and OnClickBuy reads it.
	/// </summary>
	int CurRMBID;
	int m_BitNum;//item加成率

	public override void Awake () {
		CurRMBID = -1;
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(5605);
		AttributeList uiAttributeList = GetAttrList();
		List<GameObject> lstGo = uiAttributeList.m_lstGameObj;

		// Indices into the attribute list follow the prefab's order: entry 1 must carry a UILabel,
		// entry 2 a UIGrid and entry 5 a UIScrollView.
		this.m_Tag = lstGo[0];
		this.m_Label = lstGo[1].GetComponent<UILabel>();
		this.m_TagList = lstGo[2].GetComponent<UIGrid>();
		this.m_SmallPanel = lstGo[3];
		this.m_SquareItem = lstGo[4];
		this.m_ScrollView = lstGo[5].GetComponent<UIScrollView>();
		this.m_TianyuLabel = uiAttributeList.m_lstLabel [0];
		m_TianyuLabel.gameObject.SetActive(false);

		UIEventListener.Get(this.m_SmallPanel.transform.Find("CloseBtn").gameObject).onClick = this.OnClickCloseSmallPanel;
		UIEventListener.Get(this.m_SmallPanel.transform.Find("BuyBtn").gameObject).onClick = this.OnClickBuy;

		m_Label.text = StrDictionary.GetClientDictionaryString(64012);
		InitPanel();
		// OnEnable is called directly here so that event registration and the Tianyu refresh run
		// after the list has been built.
		OnEnable ();
		// The frame timer drives Update, and Update itself limits its work to once per second.
		CreateUpdateTimer (UpdateTimerType.FRAME);
	}
	//初始化时间
	long lThisOldTime = -1;
	//每帧更新是否更新时间
	public override void Update () {
		// CurServerTime is in milliseconds, so dividing by 1000 compares whole seconds. The body
		// runs only when the second changes, even though Update is called every frame.
		if (lThisOldTime/1000 != ServerTimeHelper.CurServerTime/1000)
		{   
			lThisOldTime = ServerTimeHelper.CurServerTime;
			UpdateTime();
            for (int i = 0; i < m_TagList.transform.childCount; i++)
            {
                GameObject mAllObj = m_TagList.transform.GetChild(i).gameObject;

                GiftPackItem giftItem = mAllObj.CheckAndAddComp<GiftPackItem>();

                FB_RMB frmb = FB_RMBProvider.Instance.GetDataById(int.Parse(mAllObj.name));

                // When the sold-out marker or the new marker is shown, the off-sale label is
                // hidden first; the branches below may show it again for rows that have an
                // off-sale time.
                if (giftItem.m_Sprite.gameObject.activeSelf || giftItem.m_Xin.gameObject.activeSelf)
                {
                    giftItem.m_OtherLable.gameObject.SetActive(false);
                }
                if (frmb != null)
                {
                    if (frmb.OffSaleTime == -1)
                    {
                        giftItem.m_OtherLable.gameObject.SetActive(false);
                    }
                    else
                    {
                        giftItem.m_OtherLable.gameObject.SetActive(true);

                        // OffSaleTime packs a date as yyMMddHHmm with years counted from 2000. For
                        // 2412312359 this gives year 24 + 2000 = 2024, month 12, day 31, hour 23,
                        // minute 59, and seconds 0.
                        DateTime time_Disable = new DateTime((int)(frmb.OffSaleTime / 100000000 + 2000), (int)(frmb.OffSaleTime / 1000000 % 100), (int)(frmb.OffSaleTime / 10000 % 100), (int)(frmb.OffSaleTime / 100 % 100), (int)(frmb.OffSaleTime % 100), 0);

                        // Multiplying milliseconds by 10000 gives DateTime ticks of 100
                        // nanoseconds.
                        DateTime time_now = new DateTime(ServerTimeHelper.CurServerTime * 10000);

                        TimeSpan ts1 = time_Disable - time_now;
                        // The largest non-zero unit picks the format: days with hours, hours with
                        // minutes, minutes with seconds, or seconds alone. m_lastTime is one field
                        // for the whole panel and holds the smaller unit of the last text written.
                        // The text is rewritten only when that unit differs from it.
                        if (ts1.Days > 0)
                        {
                            if (m_lastTime != ts1.Hours)
                            {
                                giftItem.m_OtherLab.text = StrDictionary.GetClientDictionaryString(64017, ts1.Days, ts1.Hours);
                                m_lastTime = ts1.Hours;

                            }
                        }
                        else if (ts1.Hours > 0)
                        {
                            if (m_lastTime != ts1.Minutes)
                            {
                                giftItem.m_OtherLab.text = StrDictionary.GetClientDictionaryString(64018, ts1.Hours, ts1.Minutes);

                                m_lastTime = ts1.Minutes;
                            }
                        }
                        else if (ts1.Minutes > 0)
                        {
                            if (m_lastTime != ts1.Seconds)
                            {
                                giftItem.m_OtherLab.text = StrDictionary.GetClientDictionaryString(64019, ts1.Minutes, ts1.Seconds);

                                m_lastTime = ts1.Seconds;
                            }
                        }
                        else if (ts1.Seconds > 0)
                        {
                            if (m_lastTime != ts1.Seconds)
                            {
                                giftItem.m_OtherLab.text = StrDictionary.GetClientDictionaryString(64020, ts1.Seconds);

                                m_lastTime = ts1.Seconds;
                            }
                        }
                        else
                        {
                            // Once the off-sale moment is reached, the label is hidden and its
                            // text set to zero seconds, unless m_lastTime is already 0.
                            if (m_lastTime != 0)
                            {
                                giftItem.m_OtherLable.gameObject.gameObject.SetActive(false);
                                giftItem.m_OtherLab.text = StrDictionary.GetClientDictionaryString(64020, 0);
                                m_lastTime = 0;
                            }
                        }
                    }
                }
                else
                {
                    giftItem.m_OtherLable.gameObject.SetActive(false);
                }
            }
		}
	}
    /// <summary>
    /// Last unit value written by Update's countdown; it is -1 before the first write.
    /// </summary>
    int m_lastTime = -1;
	public override void OnEnable() 
	{
		// A gift data update rebuilds the whole list through InitPanel.
		CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateRMBGift,this.InitPanel);
		CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateTianYu,this.SetTianYuNum);
		SetTianYuNum();
    }
    
    public void OnShow() { }

    public void OnHide() { }

	public override void OnDisable()
	{
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateRMBGift,this.InitPanel);
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateTianYu,this.SetTianYuNum);
        // Red points are cleared on close only when the EMDI_OPENSPACEPLAYER mission value is
        // non-zero, which is the same condition InitTag requires before it shows any red point.
        if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_OPENSPACEPLAYER) != 0)
        {
            GameManager.gameManager.PlayerDataPool.ClearAllRMBRedPoint();
            CEventManager.Instance.FireEvent(EEventType.Event_ClearRMBGiftRedPoint);
        }
	}

	//初始化面板总览
	void InitPanel()
	{
		int index = -1;
		// Old tags are destroyed before the rebuild.
		NGUITools.DestroyChildren(m_TagList.transform);
		List< FB_RMB > nDataList = FB_RMBProvider.Instance.ListData;
		for (int i = 0; i < nDataList.Count; i++)
		{
			FB_RMB FRMB = nDataList[i];
			// Rows are taken in table order, and only those passing CanShowItem get a tag.
			if (!CanShowItem(FRMB))
				continue;
			GameObject m_TagObj = NGUITools.AddChild(m_TagList.gameObject, m_Tag,false);
            m_TagObj.CheckAndAddComp<GiftPackItem>();

			InitTag(m_TagObj, FRMB);
			m_TagObj.SetActive(true);
			index++;

            UIEventListener.Get(m_TagObj).onClick = OnClickTag;
		}
		// Runs after all tags exist, so it sees every red point InitTag set.
		UpdateAllRedPoint();
	
		// The order matters. Reposition sets each tag's final position, UpdateTime fills the limit
		// labels, and PlayTween reads the repositioned localPosition as its tween target.
		this.m_TagList.Reposition();
		m_ScrollView.ResetPosition();
		UpdateTime();
		PlayTween();
	}



	public void InitTag(GameObject vObj, FB_RMB vRMB)
	{
        GiftPackItem mPackItem = vObj.CheckAndAddComp<GiftPackItem>();
		// The row ID becomes the object name, and Update, UpdateTime and OnClickTag recover it
		// with int.Parse.
		vObj.name = vRMB.ID + "";
		int number = 0;

		// Stage 1 means the VIP requirement is unmet and stage 2 the level requirement; the limit
		// notice names whichever failed first.
		if (!CanBuyItemByLimit(vRMB, out number))
		{
			mPackItem.m_LimitInfo.gameObject.SetActive(true);
			switch (number)
			{
				case 1:
					mPackItem.m_LimLab.text = StrDictionary.GetClientDictionaryString(64005, vRMB.BuyVipLimit);
					break;
				case 2:
					mPackItem.m_LimLab.text =StrDictionary.GetClientDictionaryString(64006, Utils.GetLvlString(vRMB.BuyLevelLimit, true));
					break;
			}
		}
		else
		{
			mPackItem.m_LimitInfo.gameObject.SetActive(false);
		}

		// A red point needs three things: a non-zero EMDI_OPENSPACEPLAYER mission value, the
		// player's red-point flag for this ID, and a refresh limit not yet reached.
		bool bIfHaveRed = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_OPENSPACEPLAYER) != 0;

		if (bIfHaveRed) 
		{
			bIfHaveRed = GameManager.gameManager.PlayerDataPool.GetRMBRedPoint (vRMB.ID);
			if (bIfHaveRed) 
			{
				int nMax = 0, 	nNow = 0, nType = 0;
				bIfHaveRed = CanBuyItemByRefresh(vRMB, out nMax, out nNow, out nType);
			}
		}

		mPackItem.m_RedPoint.SetActive (bIfHaveRed);
		// An OldMoney of 0 means there is no original price, so the discount and old price are
		// hidden and the division below is skipped.
		if (vRMB.OldMoney == 0)
		{
            mPackItem.m_PriDiscount.gameObject.SetActive(false);
            mPackItem.m_PriPriOld.gameObject.SetActive(false);
		}
		else
		{
            mPackItem.m_PriDiscount.gameObject.SetActive(true);
            mPackItem.m_PriPriOld.gameObject.SetActive(true);

            // The discount is price over old price in tenths, rounded up. Price 600 with OldMoney
            // 1000 gives Ceiling(6000 / 1000.0) = 6, and Price 650 gives 6.5, shown as 7.
            mPackItem.m_PriDisLab.text = Math.Ceiling(vRMB.Price * 10 / (double)vRMB.OldMoney) + "";
            // Prices are stored in hundredths and shown with integer division, so 650 displays as
            // 6.
            mPackItem.m_PriPriOld.text = vRMB.OldMoney / 100 + "";
		}

        mPackItem.m_PriPriNow.text = vRMB.Price / 100 + "";

        mPackItem.m_BaseName.text = vRMB.Name;
        mPackItem.m_BaeIcon.spriteName = vRMB.Icon;
        mPackItem.m_BaeIcon.MakePixelPerfect();

        mPackItem.m_Xin.gameObject.SetActive(IsXin(vRMB));
        mPackItem.m_PriTable.repositionNow = true;
     
        mPackItem.m_PriTable.Reposition();

		// This is the same packed-date countdown as in Update, written once when the tag is built
		// so the label is right before the first tick.
		if (vRMB.OffSaleTime == -1) 
		{
            mPackItem.m_OtherLable.gameObject.SetActive(false);
		} 
		else
		{
            mPackItem.m_OtherLable.gameObject.SetActive(true);

			DateTime time_Disable = new DateTime((int)(vRMB.OffSaleTime / 100000000 + 2000), (int)(vRMB.OffSaleTime / 1000000 % 100), (int)(vRMB.OffSaleTime / 10000 % 100), (int)(vRMB.OffSaleTime / 100 % 100), (int)(vRMB.OffSaleTime % 100), 0);

			DateTime time_now = new DateTime(ServerTimeHelper.CurServerTime * 10000);

			TimeSpan ts = time_Disable - time_now;
			// The span and both times are logged only in development builds and the editor.
			if(EnvUtils.IsDEVELOPMENT_BUILD()||EnvUtils.IsUnity_Editor())
				LogModule.ErrorLog("RMDID:" + vRMB.ID + "Span:" + ts.ToString() + "NowTime:" + time_now + "nextTime" + time_Disable);

			if (ts.Days > 0)
			{
				mPackItem.m_OtherLab.text =  StrDictionary.GetClientDictionaryString(64017, ts.Days, ts.Hours);
				mPackItem.m_OtherLable.gameObject.SetActive(true);
			}
			else if (ts.Hours > 0)
			{
                mPackItem.m_OtherLab.text = StrDictionary.GetClientDictionaryString(64018, ts.Hours, ts.Minutes);
                mPackItem.m_OtherLable.gameObject.SetActive(true);
			}
			else if (ts.Minutes > 0)
			{
                mPackItem.m_OtherLab.text = StrDictionary.GetClientDictionaryString(64019, ts.Minutes, ts.Seconds);
                mPackItem.m_OtherLable.gameObject.SetActive(true);
			}
			else if (ts.Seconds > 0)
			{
                mPackItem.m_OtherLab.text = StrDictionary.GetClientDictionaryString(64020, ts.Seconds);
                mPackItem.m_OtherLable.gameObject.SetActive(true);
			}
			else
			{
                mPackItem.m_OtherLable.gameObject.SetActive(false);
                mPackItem.m_OtherLab.text = StrDictionary.GetClientDictionaryString(64020, 0);
			}
		}
	}

    /// <summary>
    /// Returns whether the new marker shows. It is hidden when the gift ID already appears in
    /// FirstRechargeData, when OnSaleTime is negative, or when one day after the on-sale time and
    /// one day after CreateTime have both passed. CreateTime is read directly as ticks. If either
    /// of those days has not yet passed, the marker shows.
    /// </summary>
    bool IsXin(FB_RMB vRMB)
    {
        bool bIsRedisplay = true;
        if (GameManager.gameManager.PlayerDataPool.FirstRechargeData.FindIndex(a => { return a.RMBID == vRMB.ID; }) >= 0)
        {
            bIsRedisplay = false;
        }
        else if (vRMB.OnSaleTime < 0)
        {
            bIsRedisplay = false;
        }
        else
        {
            DateTime day2 = new DateTime(GameManager.gameManager.PlayerDataPool.CreateTime).AddDays(1);
            DateTime day1 = (new DateTime((int)(vRMB.OnSaleTime / 100000000 + 2000), (int)(vRMB.OnSaleTime / 1000000 % 100), (int)(vRMB.OnSaleTime / 10000 % 100), (int)(vRMB.OnSaleTime / 100 % 100), (int)(vRMB.OnSaleTime % 100), 0)).AddDays(1);
            DateTime nowtime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
            if (day1 < nowtime && day2 < nowtime)
            {
                bIsRedisplay = false;

            }
        }
        return bIsRedisplay;
    }

    /// <summary>
    /// Must run after the grid has repositioned. Each tag fades in and slides from x = 0 to its
    /// current grid position, which is read as the tween's end point. The tag template therefore
    /// needs TweenAlpha and TweenPosition components.
    /// </summary>
    void PlayTween()
    {
        for (int i = 0; i < m_TagList.transform.childCount; i++)
        {
            GameObject mAllObj = m_TagList.transform.GetChild(i).gameObject;

            Transform t = mAllObj.transform;

            GiftPackItem giftItem = mAllObj.CheckAndAddComp<GiftPackItem>();

            TweenAlpha ta = t.GetComponent<TweenAlpha>();
            ta.ResetToBeginning();
            ta.PlayForward();

            TweenPosition tp = t.GetComponent<TweenPosition>();
            Vector3 to = t.localPosition;
            Vector3 from = to;
            from.x = 0;
            t.localPosition = from;

            tp.from = from;
            tp.to = to;
            tp.ResetToBeginning();
            tp.PlayForward();

            // The price group is put back at a fixed local position each time the tweens play.
            giftItem.m_PriPrice.transform.localPosition = new Vector3(-1, -94, 0);
        }
    }

    /// <summary>
    /// Fires Event_ClearRMBGiftRedPoint only when no tag shows a red point. The first active red
    /// point found returns early, and nothing is fired.
    /// </summary>
    void UpdateAllRedPoint()
    {
        for (int i = 0; i < m_TagList.transform.childCount; i++)
        {
            GameObject mAllObj = m_TagList.transform.GetChild(i).gameObject;

            GiftPackItem giftItem = mAllObj.CheckAndAddComp<GiftPackItem>();

            if (giftItem.m_RedPoint.gameObject.activeSelf)
            {
				return;
            }
        }
		CEventManager.Instance.FireEvent(EEventType.Event_ClearRMBGiftRedPoint);
    }

    void SetTianYuNum()
    {
    }

    /// <summary>
    /// A span of one day or more shows only the day count through string 64004. Anything shorter
    /// shows zero-padded HH:mm:ss, so 3 h 5 min 9 s gives 03:05:09.
    /// </summary>
    void SetTimeByLabel(UILabel vLabel, TimeSpan vTimeSpan)
    {
        if (vTimeSpan.Days >= 1)
        {
            vLabel.text = StrDictionary.GetClientDictionaryString(64004, vTimeSpan.Days);
        }
        else
        {
			StringBuilder temp2 = MyStrBuilder.Get ();
			temp2.Append(vTimeSpan.Hours.ToString("00"));
			temp2.Append(":");
			temp2.Append(vTimeSpan.Minutes.ToString("00"));
			temp2.Append(":");
			temp2.Append(vTimeSpan.Seconds.ToString("00"));
			string str = temp2.ToString ();
			// The builder goes back to the pool after ToString, so temp2 must not be used
			// afterwards.
			MyStrBuilder.Recycle (temp2);
			vLabel.text = str;
        }
    }
   

    //弹窗口里面的购买按键
    void OnClickBuy(GameObject m_Go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);

        FB_RMB RMBData = FB_RMBProvider.Instance.GetDataById(CurRMBID);
        if (RMBData == null)
            return;
        int number = -1;
        // Limits are checked again at purchase time because VIP level or character level may have
        // changed since the tag was built.
        if (!CanBuyItemByLimit(RMBData, out number))
        {
            switch (number)
            {
                case 1:
                    MessageTipManager.ShowTips(64007, RMBData.BuyVipLimit);
                    break;
                case 2:
                    MessageTipManager.ShowTips(64008, Utils.GetLvlString( RMBData.BuyLevelLimit, true));
                    break;
            }
            return;
        }

		m_SmallPanel.gameObject.SetActive (false);
        PlayerData mPlay = GameManager.gameManager.PlayerDataPool;
        LoginData mLogin = GameManager.gameManager.LoginInfo;

        // RMBGiftCDList keeps a click cooldown per gift ID. A click is refused with tip 64022
        // while the stored CDTime is at or after the current time.
        bool bIfCanClick= true;

        for (int i = 0; i < GameManager.gameManager.PlayerDataPool.RMBGiftCDList.Count; i++)
        {
            
            if (GameManager.gameManager.PlayerDataPool.RMBGiftCDList[i].RMBId == RMBData.ID && GameManager.gameManager.PlayerDataPool.RMBGiftCDList[i].CDTime >= ServerTimeHelper.CurServerTime)
            {
                bIfCanClick = false;
                MessageTipManager.ShowTips(64022);
                break;
            }
        }
        if (bIfCanClick)
        {
            bool bIfCanNewOne = true;
            for (int i = 0; i < GameManager.gameManager.PlayerDataPool.RMBGiftCDList.Count; i++)
            {

                if (GameManager.gameManager.PlayerDataPool.RMBGiftCDList[i].RMBId == RMBData.ID)
                {
                    // Buying a gift that already has an entry pushes its cooldown to 3 minutes
                    // (1000 * 60 * 3 ms) from now. The first purchase of a gift adds an entry with
                    // 30 seconds.
                    GameManager.gameManager.PlayerDataPool.RMBGiftCDList[i].CDTime = ServerTimeHelper.CurServerTime + 1000 * 60 * 3;
                    bIfCanNewOne = false;
                    break;
                }
            }
            if (bIfCanNewOne)
            {

                RMBGiftCD m_TempBye = new RMBGiftCD();
                m_TempBye.RMBId = RMBData.ID;
                m_TempBye.CDTime = ServerTimeHelper.CurServerTime + 1000 * 30;
                GameManager.gameManager.PlayerDataPool.RMBGiftCDList.Add(m_TempBye);
            }
            // Gifts listed by this panel have ShopId 2 through CanShowItem, so for them nCheck is
            // "1". Price / 10 applies only to rows with ShopId 0 or below.
            int nCheck = RMBData.ShopId > 0 ? 1 : RMBData.Price / 10;
       
			Utils.Pay(RMBData.Name, RMBData.ID, 1, RMBData.Price, RMBData.Name, mPlay.Money.GetMoney_YuanBao(), Singleton<ObjManager>.Instance.MainPlayer.GUID.ToString(), mPlay.MainPlayerBaseAttr.Level, mPlay.MainPlayerBaseAttr.RoleName, mLogin.AccData.m_nServerId.ToString(), mLogin.AccData.m_strServerName, mPlay.VipLvl.ToString(), RMBData.PlatformProductId, RMBData.ShopId, nCheck.ToString());
        }
    }

    /// <summary>
    /// VIP is checked before level, so a player failing both gets stage 1. Stage 0 with a true
    /// result means both requirements are met.
    /// </summary>
    bool CanBuyItemByLimit(FB_RMB vCurRMB, out int nStage)
    {
        nStage = 0;
        bool bIfCanBuy = true;
        if (vCurRMB.BuyVipLimit > GameManager.gameManager.PlayerDataPool.VipLvl)
        {
            nStage = 1;
            bIfCanBuy = false;
            return bIfCanBuy;
        }
        else if (vCurRMB.BuyLevelLimit > GameManager.gameManager.PlayerDataPool.AttrData.Level)
        {
            nStage = 2;
            bIfCanBuy = false;
            return bIfCanBuy;
        }
        return bIfCanBuy;
    }

	/// <summary>
	/// Types 1 to 3 reset daily, weekly and monthly, while 4 and 5 never reset. Types -1, 0 and any
	/// other value set no limit and return true with MaxNum and NowNum at 0. Limited types with a
	/// negative MDId return false.
	/// </summary>
	bool CanBuyItemByRefresh(FB_RMB vCurRMB, out int MaxNum, out int NowNum, out int RefreshType)
	{
		bool bIfCanBuy = true;
		int nIndex = -1;
		int nOldScoring = -1; 
		RefreshType = vCurRMB.RefreshType;
		MaxNum = 0;
		NowNum = 0;
		switch (vCurRMB.RefreshType)
		{
			case 1:
			if (vCurRMB.MDId < 0)
			{
				bIfCanBuy = false;
			}
			else
			{
				MaxNum = vCurRMB.LimitValue;
				nIndex = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vCurRMB.MDId);
				// The mission value keeps the count in its last two digits. That count is used
				// only when nIndex / 100 equals what CheckRefreshTime returns for nIndex / 1000;
				// otherwise the count stays 0 and buying is allowed. For 123405 the count is 5,
				// and it is used when CheckRefreshTime(123) returns 1234.
				nOldScoring = TimeCheckHelp.CheckRefreshTime(nIndex / 1000, ERefreshType.ERefreshType_Everyday);
				if (nIndex / 100 == nOldScoring)
				{
					NowNum = nIndex % 100;
					if ((nIndex % 100  >= vCurRMB.LimitValue))
					{
						bIfCanBuy = false;
					}
				}
			}
			break;
			case 2:
			if (vCurRMB.MDId < 0)
			{
				bIfCanBuy = false;
			}
			else
			{
				MaxNum = vCurRMB.LimitValue;
				nIndex = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vCurRMB.MDId);
				nOldScoring = TimeCheckHelp.CheckRefreshTime(nIndex / 1000, ERefreshType.ERefreshType_EveryWeek);
				if (nIndex / 100 == nOldScoring)
				{
					NowNum = nIndex % 100;
					if ((nIndex % 100  >= vCurRMB.LimitValue))
					{
						bIfCanBuy = false;
					}
				}
			}
			break;
			case 3:
			if (vCurRMB.MDId < 0)
			{
				bIfCanBuy = false;
			}
			else
			{
				MaxNum = vCurRMB.LimitValue;
				nIndex = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vCurRMB.MDId);
				nOldScoring = TimeCheckHelp.CheckRefreshTime(nIndex / 1000, ERefreshType.ERefreshType_EveryEveryMon);
				if (nIndex / 100 == nOldScoring)
				{
					NowNum = nIndex % 100;
					if ((nIndex % 100  >= vCurRMB.LimitValue))
					{
						bIfCanBuy = false;
					}
				}
			}
			break;
			case 4:
			case 5:
			if (vCurRMB.MDId < 0)
			{
				bIfCanBuy = false;
			}
			else
			{
				MaxNum = vCurRMB.LimitValue;
				nIndex = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vCurRMB.MDId);
				// For types 4 and 5 the mission value is the count itself, with no reset check.
				NowNum = nIndex;
				if (nIndex >= vCurRMB.LimitValue)
				{
					bIfCanBuy = false;
				}
			}
			break;
			case -1:
			case 0:
			//没有时间限制
			break;
		}
		return bIfCanBuy;
	}

    //弹窗口里面的关闭按键
    void OnClickCloseSmallPanel(GameObject m_Go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
        CurRMBID = -1;
        m_SmallPanel.SetActive(false);
    }

    //更新显示面板的右面内容
    void UpdateTruePanel(int RMBNum)
    {
        // Opens the popup for the given row only if its refresh limit is not reached. Otherwise it
        // returns without opening anything, and CurRMBID is left unchanged.
        FB_RMB RMBData = FB_RMBProvider.Instance.GetDataById(RMBNum);
        if (RMBData == null)
        {
            return;
        }

		int nMax, nNow, nType;
		if (!CanBuyItemByRefresh(RMBData, out nMax, out nNow, out nType))
		{
			return;
		}


        // The button label uses string 64015 only for row ID 0 and 64014 for every other ID.
        m_SmallPanel.transform.Find("BuyBtn/Label").GetComponent<UILabel>().text = (RMBNum==0?StrDictionary.GetClientDictionaryString(64015):StrDictionary.GetClientDictionaryString(64014));


        UIAnimationUtil.AddPopUIAnimation(2, m_SmallPanel, false);

        CurRMBID = RMBNum;
        // Reward items from the previous popup are removed before refilling.
        NGUITools.DestroyChildren(m_SmallPanel.transform.Find("ItemList/Scrollview/Grid"));

        // The school-specific item index is MenPai / 10 - 1, so MenPai 20 reads index 1. Items are
        // added in order: school item, YuanBao item, then each list entry with a positive ID.
        if (RMBData.GetMenPaiItemIdList(GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10 - 1) > 0)
            InitItem(RMBData.GetMenPaiItemIdList(GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10 - 1), RMBData.MenPaiItemCount);
        if (RMBData.ItemYuanBaoId > 0)
            InitItem(RMBData.ItemYuanBaoId, RMBData.ItemYuanBaoCount);
        for (int i = 0; i < RMBData.ItemIdListLength; i++)
        {
            if (RMBData.GetItemIdList(i) > 0)
                InitItem(RMBData.GetItemIdList(i), RMBData.GetItemCountList(i));
        }
        (m_SmallPanel.transform.Find("ItemList/Scrollview/Grid").GetComponent<UIGrid>()).Reposition();
    }

    void InitItem(int nItemId, int nItemCount)
    {
        Games.Item.CItem m_RewardItem = new Games.Item.CItem();
        m_RewardItem.ItemId = nItemId;
        m_RewardItem.ItemCount = nItemCount;
        GameObject m_RecommendItem = NGUITools.AddChild(m_SmallPanel.transform.Find("ItemList/Scrollview/Grid").gameObject, m_SquareItem, false);
        m_RecommendItem.SetActive(true);
        // Every reward item receives the m_BitNum value read in Awake.
        m_RecommendItem.CheckAndAddComp<UIItemCtrl>().ChangeItem(m_RewardItem, m_BitNum);
        m_RecommendItem.CheckAndAddComp<UIItemCtrl>().SetBtnOnClickNoneBtnAndNoneGetPath();
    }
    /// <summary>
    /// Truncates now to midnight, clearing hours, minutes and seconds but keeping the sub-second
    /// part. It then steps back to this week's Monday and adds 7 days. A Wednesday gives weekday 2,
    /// so it goes back two days and then a week on; Sunday maps to 6, so the result is the
    /// following day.
    /// </summary>
    DateTime GetNextMondayDate()
    {
        DateTime dTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        dTime = dTime.AddMinutes(-dTime.Minute);
        dTime = dTime.AddHours(-dTime.Hour);
        dTime = dTime.AddSeconds(-dTime.Second);
        //每周一重置时间
        int weekday = (int)dTime.DayOfWeek - 1;
        if (weekday == -1)
            weekday = 6;
        TimeSpan ts = new TimeSpan(weekday, 0, 0, 0);
        return dTime.Subtract(ts).AddDays(7);
    }

    /// <summary>
    /// 获取下个月1号，也就是本月结束
    /// </summary>
    /// <returns></returns>
    DateTime GetNextMonthDate()
    {
        // Moves to the 1st of the current month and then adds one month, so 15 March becomes 1
        // April.
        DateTime dTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        dTime = dTime.AddMinutes(-dTime.Minute);
        dTime = dTime.AddHours(-dTime.Hour);
        dTime = dTime.AddSeconds(-dTime.Second);
        return dTime.AddDays(1 - dTime.Day).AddMonths(1);
    }

    DateTime GetNextDayDate()
    {
        DateTime dTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        dTime = dTime.AddMinutes(-dTime.Minute);
        dTime = dTime.AddHours(-dTime.Hour);
        dTime = dTime.AddSeconds(-dTime.Second);
        // Returns the next midnight, used as the daily reset time.
        return dTime.AddDays(1);
    }

    /// <summary>
    /// Shared list filter. A row must exist, have ShopId 2, pass the level, VIP and prerequisite
    /// checks, and lie inside its sale and server-day windows. For types 4 and 5 it also must not
    /// yet have been bought LimitValue times.
    /// </summary>
    public static bool CanShowItem(FB_RMB vCurTab)
    {
        if (vCurTab == null)
            return false;
        if (vCurTab.ShopId != 2)
            return false;
        if (!CanShowItemByLvl(vCurTab))
            return false;
        if (!CanShowItemByTime(vCurTab))
            return false;

        if (vCurTab.RefreshType == 4 || vCurTab.RefreshType == 5)
        {
            if (!CanShowItemByBuyTime(vCurTab))
                return false;

        }
        return true;
    }

    /// <summary>
    /// Hides the row when MDId is negative or once the mission value reaches LimitValue.
    /// </summary>
    static bool CanShowItemByBuyTime(FB_RMB vCurRMB)
    {
        bool bIfCanShow = true;
        if (vCurRMB.MDId < 0)
        {
            bIfCanShow = false;
        }
        else
        {
            if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vCurRMB.MDId) >= vCurRMB.LimitValue)
            {//买了
                bIfCanShow = false;
            }
        }
        return bIfCanShow;
    }

    static bool CanShowItemByTime(FB_RMB vCurRMB)
    {
        bool bIfCanShow = false;
        DateTime dtime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        // Default bounds of one day on either side of now make -1 on either sale time mean
        // open-ended; both comparisons are strict.
        DateTime Tbegin = dtime.AddDays(-1);
        DateTime Tend = dtime.AddDays(1);
        if (vCurRMB.OnSaleTime != -1)
            Tbegin = new DateTime((int)(vCurRMB.OnSaleTime / 100000000 + 2000), (int)(vCurRMB.OnSaleTime / 1000000 % 100), (int)(vCurRMB.OnSaleTime / 10000 % 100), (int)(vCurRMB.OnSaleTime / 100 % 100), (int)(vCurRMB.OnSaleTime % 100), 0);
        if (vCurRMB.OffSaleTime != -1)
            Tend = new DateTime((int)(vCurRMB.OffSaleTime / 100000000 + 2000), (int)(vCurRMB.OffSaleTime / 1000000 % 100), (int)(vCurRMB.OffSaleTime / 10000 % 100), (int)(vCurRMB.OffSaleTime / 100 % 100), (int)(vCurRMB.OffSaleTime % 100), 0);
        if (dtime > Tbegin && dtime < Tend)
            bIfCanShow = true;
        // 上线时间之内，检查开服日期
        if (bIfCanShow)
        {
            DateTime serverOpenDate = GameManager.gameManager.ServerCfg.ServerOpenDate;
            // The open date is cut to midnight, and day 1 is the open date itself.
            serverOpenDate = new DateTime(serverOpenDate.Year, serverOpenDate.Month, serverOpenDate.Day);
            if (vCurRMB.OpenServiceDayAct > 0)
            {
                // With OpenServiceDayAct 3, the row shows from midnight two days after the server
                // opened.
                DateTime checkStatTime = serverOpenDate.AddDays(vCurRMB.OpenServiceDayAct - 1);
                bIfCanShow = dtime >= checkStatTime;
            }
            if (bIfCanShow && vCurRMB.EndServiceDayAct > 0)
            {
                // The end check compares against the start of the end day. With EndServiceDayAct
                // 7, the row is hidden after midnight six days after opening.
                DateTime checkEndTime = serverOpenDate.AddDays(vCurRMB.EndServiceDayAct - 1);
                bIfCanShow = dtime <= checkEndTime;
            }
        }
        return bIfCanShow;
    }
    static bool CanShowItemByLvl(FB_RMB vCurRMB)
    {
        bool bIfCanBuy = true;
        // A row with a prerequisite LastGiftId stays hidden until that gift's ID is in
        // FirstRechargeData. If the prerequisite row is missing from the table, the check is
        // skipped.
        if (vCurRMB.LastGiftId != -1)
        {
            FB_RMB vLastRMBTab = FB_RMBProvider.Instance.GetDataById(vCurRMB.LastGiftId);
            if (vLastRMBTab != null)
            {
                if (GameManager.gameManager.PlayerDataPool.FirstRechargeData.FindIndex(a => { return a.RMBID == vLastRMBTab.ID; }) < 0)
                {
                    bIfCanBuy = false;
                }
            }
        }

        // Each bound is disabled by -1. Minimums hide the row when the player is below them.
        // Maximums are exclusive, so reaching ShowLevelLimitMax or ShowVipLimitMax hides it. Only
        // the first failing bound is checked, and a failed prerequisite stays false.
        if (vCurRMB.ShowLevelLimit > GameManager.gameManager.PlayerDataPool.AttrData.Level && vCurRMB.ShowLevelLimit != -1)
        {
            bIfCanBuy = false;
        }
        else if (vCurRMB.ShowVipLimit > GameManager.gameManager.PlayerDataPool.VipLvl && vCurRMB.ShowVipLimit != -1)
        {
            bIfCanBuy = false;
        }
        else if (vCurRMB.ShowLevelLimitMax <= GameManager.gameManager.PlayerDataPool.AttrData.Level && vCurRMB.ShowLevelLimitMax != -1)
        {
            bIfCanBuy = false;
        }
        else if (vCurRMB.ShowVipLimitMax <= GameManager.gameManager.PlayerDataPool.VipLvl && vCurRMB.ShowVipLimitMax != -1)
        {
            bIfCanBuy = false;
        }
        return bIfCanBuy;
    }

    /// <summary>
    /// Sets each tag's sold-out state from CanBuyItemByRefresh. Sold-out tags are grayed and show
    /// m_Sprite, which Update uses to hide the off-sale label and OnClickTag uses to ignore clicks.
    /// </summary>
    void UpdateTime()
    {
        for (int i = 0; i < m_TagList.transform.childCount; i++)
        {
            GameObject m_GiftItem = m_TagList.transform.GetChild(i).gameObject;

            GiftPackItem giftItem = m_GiftItem.CheckAndAddComp<GiftPackItem>();
            if (giftItem == null)
            {
                continue;
            }
            FB_RMB FRMB = FB_RMBProvider.Instance.GetDataById(int.Parse(giftItem.gameObject.name));

            if (FRMB == null)
                continue;
            int nMax = -1, nNow = -1, nType = -1;
            if (!CanBuyItemByRefresh(FRMB, out nMax, out nNow, out nType))
            {
                giftItem.m_BaeIcon.color = Color.gray;
                giftItem.m_PriDiscount.color = Color.gray;
                giftItem.m_Sprite.gameObject.SetActive(true);
                
                giftItem.m_PriLim_1.gameObject.SetActive(true);
                giftItem.m_PriLim_2.gameObject.SetActive(false);

				DateTime time1 = new DateTime(ServerTimeHelper.CurServerTime * 10000);

				DateTime time2 = new DateTime(ServerTimeHelper.CurServerTime * 10000);
				// The span starts at zero, so types without a reset show 00:00:00.
				TimeSpan ts1 = time2 - time1;

                switch (nType)
                {
                    case 1:
                        //每日刷新
						time2 = GetNextDayDate();
					ts1 = time2 - time1;
                        break;
                    case 2:
                        //每周刷新
						time2 = GetNextMondayDate();
					ts1 = time2 - time1;
                        break;
                    case 3:
                        //每月刷新
						time2 = GetNextMonthDate();
					ts1 = time2 - time1;
                        break;
                }
                // Shows the time left until the next daily, weekly or monthly reset.
                SetTimeByLabel(giftItem.m_PriLim_1, ts1);
                continue;
            }
           
            giftItem.m_BaeIcon.color = Color.white;
            giftItem.m_PriDiscount.color = Color.white;
            giftItem.m_Sprite.gameObject.SetActive(false);
            
            giftItem.m_PriLim_1.gameObject.SetActive(false);
            giftItem.m_PriLim_2.gameObject.SetActive(true);

            String str = "";

            // Uses NGUI colour tags: green while the count is below the maximum, red at or above
            // it.
            if (nNow < nMax)
            {
                str = "[5fffb9]";
            }
            else
            {
                str = "[FF5D6B]";
            }
            switch (nType)
            {
                case -1:
                     giftItem.m_PriLim_2.gameObject.SetActive(false);
                        break;
                    //每日刷新
                case 1:
                    
                    giftItem.m_PriLim_2.text = StrDictionary.GetClientDictionaryString(64000, str + nNow, nMax);

                        break;
             
                case 2:
                        giftItem.m_PriLim_2.text = StrDictionary.GetClientDictionaryString(64001, str + nNow, nMax);

                        break;
             
                case 3:
                        giftItem.m_PriLim_2.text = StrDictionary.GetClientDictionaryString(64002, str + nNow, nMax);

                        break;
                case 4:
                    
                        giftItem.m_PriLim_2.text = StrDictionary.GetClientDictionaryString(64003, str + nNow, nMax);
                    
                    break;
            }
        }
    }

    //更改搜寻到的tag按键
    public void OnClickTag(GameObject m_Go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        // The ID comes from the object name set in InitTag.
        int m_RMBNum = int.Parse(m_Go.name);
        GiftPackItem mItem = m_Go.CheckAndAddComp<GiftPackItem>();
        FB_RMB RMBData = FB_RMBProvider.Instance.GetDataById(m_RMBNum);
        if (RMBData == null)
            return;

        // Clicks on sold-out tags are ignored.
        if (mItem.m_Sprite.gameObject.activeSelf)
            return;
        mItem.m_RedPoint.SetActive(false);
        // The red point is cleared both on the tag and in PlayerDataPool before UpdateAllRedPoint
        // checks whether any remain.
        GameManager.gameManager.PlayerDataPool.SetRMBRedPoint(RMBData.ID, false);
        UpdateTruePanel(m_RMBNum);
        UpdateAllRedPoint();
    }
}

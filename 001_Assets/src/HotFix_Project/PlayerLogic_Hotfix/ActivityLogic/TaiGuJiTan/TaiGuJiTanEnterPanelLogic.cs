/*
 * Runs the enter panel of one activity's copy scene. InitEnterPanel hides the ticket control and
 * the first button, labels the other two from the dictionary, and builds a scrollable list of
 * level tiers from FB_CopySceneMoNengFeiXu, selecting the highest tier that the player's level, or
 * a pending jump level, reaches. The chosen tier is held in LevelLimit; a tier pick arrives as the
 * Event_UpdateMopUpGift number, which refills the reward cells, and both buttons read LevelLimit
 * later. Daily counts come from mission data that keeps a day stamp above its last two decimal
 * digits and a count in those two digits. Button 2 checks scene, level and tier rules before
 * opening the mop-up window, and button 3 sends CG_MopUpCopyScene_Ask itself; either one opens the
 * count-purchase window when today's count is used up.
 */
using Games;
using Games.GlobeDefine;
using Shark;
using System.Collections.Generic;
using UnityEngine;
using Games.Item;
using Games.GameModes;
using Games.Team;
using Games.CopySceneDatas;
using Games.Mission;
using Games.FavourState;
using Games.Money;
using Games.Role;
using Games.Guild;
using Games.Skill;
using Games.BaiZhanYaSong;
using Games.ActivityDatas;
using Games.Shop;
using Games.BetRankDatas;
using hotfix.FB;

public class TaiGuJiTanEnterPanelLogic : EnterModelPanelLogic
{
	#region 参数定义

	/// <summary>
	/// Empty node made in Awake and handed with m_LimitGift to NGUITools.HideChildren and GetChild,
	/// so the tier rows are hidden and fetched through a node of their own; itemRoot02 plays the
	/// same part for the reward cells in m_CopySceneGrid.
	/// </summary>
	GameObject itemRoot03;

	GameObject itemRoot02;
	
	int m_CDTime;
	
	bool m_bIsCD;
	
	bool m_bIsEnougth;
	
	bool m_bCanJoin;
	
	bool m_IsCD;
	
	/// <summary>
	/// Activity row given to InitEnterPanel; Btn2OnClick reads its MopUpID for the mop-up level
	/// limit, and while it is null no such limit applies.
	/// </summary>
	FB_ActivityBase vActivityBase;

    /// <summary>
    /// Level of the selected tier, which is also the id of its FB_CopySceneMoNengFeiXu row: set by
    /// InitLevelLimit and UpdateMopUpGift, read by both buttons for the pass check, the level check
    /// and the Level sent with the mop-up request.
    /// </summary>
    public int LevelLimit { get; set; }
	
	/// <summary>
	/// Computed once in Awake for the eEquipStrong show type and passed to every reward cell's
	/// ChangeItem.
	/// </summary>
	int m_BitNum;
	
	#endregion

    public override void Awake()
    {
		InitAttr();
        if (itemRoot03 == null)
        {
            itemRoot03 = UIManager.CreateEmptyNode(this.gameObject);
        }
		if(itemRoot02 == null)
        {
            itemRoot02 = UIManager.CreateEmptyNode(this.gameObject);
        }

        m_BitNum = Utils.GetBitNumOfItemShowTypeList((int)EItemShowType.eEquipStrong);
        // Awake calls OnEnable itself, so the three event listeners are registered as soon as the
        // panel is built.
        this.OnEnable();
    }

    #region override function

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateAfterBuyCopySceneCount, UpdateAfterBuyCopySceneCount);
        CEventManager.Instance.RegisterEvent(EEventType.Event_SetMopUpLimitAllFalse, SetMopUpLimitAllFalse);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateMopUpGift, UpdateMopUpGift);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateAfterBuyCopySceneCount, UpdateAfterBuyCopySceneCount);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SetMopUpLimitAllFalse, SetMopUpLimitAllFalse);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateMopUpGift, UpdateMopUpGift);
        // Resets the jump level on every disable, so a jump level stops steering InitLevelLimit
        // once the panel has been disabled; -1 is one of the two values InitLevelLimit treats as
        // no jump.
        GameManager.gameManager.PlayerDataPool.JumpItemLevel = -1;
    }


	public override void OnDestroy()
    {
        OnDisable();
    }
	
	public override void InitEnterPanel(FB_ActivityBase vData, bool bIsCanBuyCount, bool bIsNeedMenPiao)
    {
        vActivityBase = vData;
        base.InitEnterPanel(vData, bIsCanBuyCount, bIsNeedMenPiao);
        // The ticket control and Btn1 stay hidden for this panel; Btn2 leads to the mop-up window
        // and Btn3 sends the mop-up request directly, each labelled by its own dictionary string.
        m_MenPiaoCtrl.gameObject.SetActive(false);
        m_Btn1.SetActive(false);
        m_Btn2.SetActive(true);
        m_Btn3.SetActive(true);
        m_Btn2.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(2010610);
        m_Btn3.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(2010611);
        InitLevelLimit();
    }

    #endregion
	
    #region 扫荡等级限制
	
    public void InitLevelLimit()
    {
        List<FB_CopySceneMoNengFeiXu> tableGymLevelDatalist = FB_CopySceneMoNengFeiXuProvider.Instance.ListData;
        List<FB_CopySceneMoNengFeiXu> LevelDataList = new List<FB_CopySceneMoNengFeiXu>();
        for (int i = 0; i < tableGymLevelDatalist.Count; i++)
        {
            LevelDataList.Add(tableGymLevelDatalist[i]);
        }
        // Hides the rows of an earlier call before the loop below fetches one row per table row.
        NGUITools.HideChildren(m_LimitGift, itemRoot03);
        if (LevelDataList.Count > 0)
        {
            for (int i = 0; i < LevelDataList.Count; i++)
            {
                GameObject limitItemObj = NGUITools.GetChild(m_LimitGift.gameObject, itemRoot03, m_MopUpLimitItemObj);
                MopLinitItem comp = ComponentFactory.Inst.GetComponent<MopLinitItem>(limitItemObj);
                if (comp == null)
                {
                    // A row with no MopLinitItem registered in ComponentFactory gets one added
                    // here, then Init gives it its list position and table row.
                    comp = this.CheckAndAddComp<MopLinitItem>(limitItemObj);
                }
                comp.Init(i, LevelDataList[i]);
            }
            int index = 0;
            // Scans from the last row down and takes the first row whose LevelLimit is within
            // reach: with rows at 100, 150 and 200 and the player at level 170, i = 2 fails and i
            // = 1 passes, so index 1 and LevelLimit 150 are chosen.
            for (int i = LevelDataList.Count - 1; i >= 0; i--)
            {
                // A jump level other than -1 and 0 replaces the player's own level as the bound,
                // so the list can open on a tier above the player's level.
                if (GameManager.gameManager.PlayerDataPool.JumpItemLevel != -1 && GameManager.gameManager.PlayerDataPool.JumpItemLevel != 0)
                {
                    if (LevelDataList[i].LevelLimit <= GameManager.gameManager.PlayerDataPool.JumpItemLevel)
                    {
                        index = i;
                        m_LevelLimit.text = LevelDataList[i].LevelLimit.ToString() + StrDictionary.GetClientDictionaryString(1671003);
                        LevelLimit = LevelDataList[i].LevelLimit;
                        break;
                    }
                }
                else
                {
                    if (LevelDataList[i].LevelLimit <= GameManager.gameManager.PlayerDataPool.AttrData.Level)
                    {
                        index = i;
                        m_LevelLimit.text = LevelDataList[i].LevelLimit.ToString() + StrDictionary.GetClientDictionaryString(1671003);
                        LevelLimit = LevelDataList[i].LevelLimit;
                        break;
                    }
                }
            }
            // Selects the child at index, which relies on m_LimitGiftTr's children following the
            // table order built above; when no row was within reach, index stays 0 and
            // UpdateMopUpGift below still sets the label and LevelLimit from row 0.
            ComponentFactory.Inst.GetComponent<MopLinitItem>(m_LimitGiftTr.GetChild(index).gameObject).SetSelectTrue();
            UpdateMopUpGift(LevelDataList[index].LevelLimit);
            // For an index above 3, moves the scroll view up and the clip offset down by (index -
            // 3) rows, e.g. index 6 with a cell height of 80 shifts both by 240; indexes 0 to 3
            // leave the scroll position as it is.
            if (index > 3)
            {
                m_LimitScrollView.transform.localPosition = new Vector3(m_LimitScrollView.transform.localPosition.x, m_LimitScrollView.transform.localPosition.y + (index - 3) * m_LimitGift.cellHeight, 0);
                m_LimitScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(0, -(index - 3) * m_LimitGift.cellHeight);
            }
        }
    }
	
    /// <summary>
    /// Handler for Event_UpdateMopUpGift and the last step of InitLevelLimit: the given level
    /// becomes the selected tier and is also looked up as the id of its table row.
    /// </summary>
    void UpdateMopUpGift(int nLevel)
    {
        LevelLimit = nLevel;
        FB_CopySceneMoNengFeiXu FB_CopySceneMoNengFeiXu = FB_CopySceneMoNengFeiXuProvider.Instance.GetDataById(nLevel);
        // The label takes one colour while the player is below the tier's level and the other once
        // that level is reached.
        if (GameManager.gameManager.PlayerDataPool.AttrData.Level < nLevel)
        {
            m_LevelLimit.color = Utils.GetColorByString("FF5D6B");
        }
        else
        {
            m_LevelLimit.color = Utils.GetColorByString("FBFFFF");
        }
        m_LevelLimit.text = nLevel.ToString() + StrDictionary.GetClientDictionaryString(1671003);
        // With no row for this level, the label and LevelLimit still change but the reward cells
        // of the previous tier stay as they are.
        if (FB_CopySceneMoNengFeiXu != null)
        {
            List<int> lstItemId = FBTools.GetListInt(FB_CopySceneMoNengFeiXu.GetItemIDList, FB_CopySceneMoNengFeiXu.ItemIDListLength);
            NGUITools.HideChildren(m_CopySceneGrid, itemRoot02);
            for (int i = 0; i < lstItemId.Count; i++)
            {
                // A -1 in the item id list is an empty slot and gets no cell.
                if (lstItemId[i] != -1)
                {
                    GameObject giftItemObj = NGUITools.GetChild(m_CopySceneGrid.gameObject, itemRoot02, m_CopySceneGiftItemObj);
                    UIItemCtrl comp = this.CheckAndAddComp<UIItemCtrl>(giftItemObj);
                    CItem citem = new CItem();
                    citem.ItemId = lstItemId[i];
                    comp.ChangeItem(citem, m_BitNum);
                    comp.SetBtnOnClickNoneBtnAndNoneGetPath();
                }
                m_CopySceneGrid.Reposition();
                m_CopySceneScrollView.ResetPosition();
            }
        }
    }
	
    void SetMopUpLimitAllFalse()
    {
        // Handler for Event_SetMopUpLimitAllFalse: clears the selection on every child of
        // m_LimitGiftTr, each of which must carry a registered MopLinitItem.
        for (int i = 0; i < m_LimitGiftTr.transform.childCount; i++)
        {
            ComponentFactory.Inst.GetComponent<MopLinitItem>(m_LimitGiftTr.GetChild(i).gameObject).SetSelectFalse();
        }
    }

    #endregion
	
    void UpdateAfterBuyCopySceneCount()
    {
        UpdateCopyScene();
    }
	
    void UpdateCopyScene()
    {
        // Each mission value keeps a day stamp above its last two digits and a count in them:
        // 1234503 is stamp 12345 with 3 used.
        int times = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_CopySceneData.MDId);
        int timesBuy = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_CopySceneData.BuyAttendTimesMDID);
        // The stamp is compared with what CheckRefreshTime returns for it; a mismatch makes the
        // label show 0 used instead of the stored count.
        int day = TimeCheckHelp.CheckRefreshTime(times / 100, ERefreshType.ERT_Day);

        if (times / 100 != day)
        {
            System.Text.StringBuilder sb = MyStrBuilder.Get();
            sb.Append("0/");
            // Bought counts add to m_Data.Rounds only while their own stamp matches the same day:
            // Rounds 2 and timesBuy 1234501 with day 12345 give a total of 3, so 1 used shows as
            // 1/3.
            if (timesBuy / 100 != day)
            {
                sb.Append(m_Data.Rounds);
            }
            else
            {
                sb.Append(m_Data.Rounds + timesBuy % 100);
            }

            string content = sb.ToString();
            MyStrBuilder.Recycle(sb);

            m_CountLimit.text = content;
        }
        else
        {
            System.Text.StringBuilder sb = MyStrBuilder.Get();
            sb.Append(times % 100);
            sb.Append("/");
            if (timesBuy / 100 != day)
            {
                sb.Append(m_Data.Rounds);
            }
            else
            {
                sb.Append(m_Data.Rounds + timesBuy % 100);
            }

            string content = sb.ToString();
            MyStrBuilder.Recycle(sb);

            m_CountLimit.text = content;
        }
    }
	

    #region 按键

    public override void Btn2OnClick()
    { 
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)ESoundIdDefine.Button);
        base.Btn2OnClick();

        // Blocked in scenes whose FB_SceneClass has Type 2 or SceneID 101, and silently when the
        // running scene has no row.
        FB_SceneClass sceneClass = FB_SceneClassProvider.Instance.GetDataById(GameManager.gameManager.RunningScene);
        if (sceneClass == null)
            return;
        if (sceneClass.Type == 2 || sceneClass.SceneID == 101)
        {
            MessageTipManager.ShowTips((int)StringID.STRID_JUNLIN_0);
            return;
        }

        // Stays -1 when there is no activity row or mop-up row, and then the level check below
        // cannot fail for any level of 0 or more.
        int limitLvl = -1;
        if (vActivityBase != null)
        {
            var FB_MopUpBase = FB_MopUpBaseProvider.Instance.GetDataById(vActivityBase.MopUpID);
            if (FB_MopUpBase != null)
            {
                limitLvl = FB_MopUpBase.LimitLvl;
            }
        }

        if (GameManager.gameManager.PlayerDataPool.AttrData.Level < limitLvl)
        {
            MessageTipManager.ShowTips((int)StringID.STRID_LEVEL_LIMIT, limitLvl);
            return;
        }

        // The tier must also be passed: its PassIndex bit in the player's FunctionOpen flags must
        // be set; a level with no table row skips this check.
        FB_CopySceneMoNengFeiXu FB_CopySceneMoNengFeiXu = FB_CopySceneMoNengFeiXuProvider.Instance.GetDataById(LevelLimit);
        if (FB_CopySceneMoNengFeiXu != null)
        {
            if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, FB_CopySceneMoNengFeiXu.PassIndex))
            {
                MessageTipManager.ShowTips((int)StringID.STRID_COPYSCENE_LOCK);
                return;
            }
        }

        // The selected tier's level must be reached too, so a tier chosen from a jump level above
        // the player's level stops here.
        if (LevelLimit > GameManager.gameManager.PlayerDataPool.AttrData.Level)
        {
            MessageTipManager.ShowTips((int)StringID.STRID_COPYSCENE_LEVEL_NO_ENOUGH);
            return;
        }
		
        int times = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_CopySceneData.MDId);
        int timesBuy = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_CopySceneData.BuyAttendTimesMDID);
        int day = TimeCheckHelp.CheckRefreshTime(times / 100, ERefreshType.ERT_Day);
        // The purchase window opens only when the stamp is today's and nothing is left: Rounds 2
        // with 2 used and no purchase today gives 2 - 2 = 0; with 1 bought today it is 2 + 1 - 2 =
        // 1, so the mop-up window opens instead.
        if (times / 100 == day)
        {
            if (timesBuy / 100 != day)
            {
                if (m_Data.Rounds - times % 100 == 0)
                {
                    UIManager.ShowUI(228, (bool bSync, object[] vParams) =>
                    {
                        CEventManager.Instance.FireEvent(EEventType.Event_InitBuyCopySceneCountUI, m_CopySceneData);
                    });
                    return;
                }
            }
            else
            {
                if (m_Data.Rounds + timesBuy % 100 - times % 100 == 0)
                {
                    UIManager.ShowUI(228, (bool bSync, object[] vParams) =>
                    {
                        CEventManager.Instance.FireEvent(EEventType.Event_InitBuyCopySceneCountUI, m_CopySceneData);
                    });
                    return;
                }
            }
        }

        // All checks passed: opens window 225 and, from ShowUI's callback, hands it the copy scene
        // data, the panel data and the selected level.
        UIManager.ShowUI(225, (ab, vParam) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_InitMopUpNeedUI, m_CopySceneData, m_Data, LevelLimit);
        });
    }
	
    public override void Btn3OnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)ESoundIdDefine.Button);
        base.Btn3OnClick();
        
        // Btn3 relies on the base JugleGotoCopyScene for its scene checks instead of Btn2's scene,
        // mop-up level and pass checks; a false result ends the click.
        if (!JugleGotoCopyScene())
            return;
        if (LevelLimit > GameManager.gameManager.PlayerDataPool.AttrData.Level)
        {
            MessageTipManager.ShowTips((int)StringID.STRID_COPYSCENE_LEVEL_NO_ENOUGH);
            return;
        }
		
        bool IsSend = false;
        int times = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_CopySceneData.MDId);
        int timesBuy = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_CopySceneData.BuyAttendTimesMDID);
        int day = TimeCheckHelp.CheckRefreshTime(times / 100, ERefreshType.ERT_Day);
        // A stale stamp counts as a fresh day, so the request goes out whatever the stored count;
        // otherwise the same remaining-count rule as Btn2OnClick decides, opening the purchase
        // window when it is 0.
        if (times / 100 != day)
        {
            IsSend = true;
        }
        else
        {
            if (timesBuy / 100 != day)
            {
                if (m_Data.Rounds - times % 100 != 0)
                {
                    IsSend = true;
                }
                else
                {
                    UIManager.ShowUI(228, (bool bSync, object[] vParams) =>
                    {
                        CEventManager.Instance.FireEvent(EEventType.Event_InitBuyCopySceneCountUI, m_CopySceneData);
                    });
                    return;
                }
            }
            else
            {
                if (m_Data.Rounds + timesBuy % 100 - times % 100 != 0)
                {
                    IsSend = true;
                }
                else
                {
                    UIManager.ShowUI(228, (bool bSync, object[] vParams) =>
                    {
                        CEventManager.Instance.FireEvent(EEventType.Event_InitBuyCopySceneCountUI, m_CopySceneData);
                    });
                    return;
                }
            }
        }
        if (IsSend)
        {
            // The request carries the copy scene id and the selected tier's level as Level.
            CG_MopUpCopyScene_Ask Msg = new CG_MopUpCopyScene_Ask();
            Msg.Type = 1;
            Msg.CopySceneId = m_CopySceneData.Id;
            Msg.Level = LevelLimit;
            NetworkSystem.Instance.SendMessage(Msg);
        }
        // Window 314 closes after the request; the paths that open the purchase window return
        // before this and leave it open.
        UIManager.CloseUI(314);
    }

    public override void BuyAddCountBtnOnClick()
    {
        base.BuyAddCountBtnOnClick();
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)ESoundIdDefine.Button);
        // The purchase window gets m_CopySceneData through the event fired from ShowUI's callback,
        // the same hand-off both buttons use when no count is left.
        UIManager.ShowUI(228, (bool bSync, object[] vParams) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_InitBuyCopySceneCountUI, m_CopySceneData);
        });
    }
    #endregion
}

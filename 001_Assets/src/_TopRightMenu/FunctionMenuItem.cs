/*
 * A bottom-right menu entry. InitItem fills it from one FB_BottomRightMenu record: the icon and
 * name sprites, a red dot and a marker object. Clicking it sends control by the record's ID to a
 * handler that opens a UI panel, and many handlers pass a starting tab through an event once the
 * panel is shown. Child objects are read by fixed index from an AttributeList on the same
 * transform. The red dot and marker are recomputed on InitItem and each time
 * Event_UpdateBottomMenuRedPoint fires while the listener is registered. Open tweens are delayed
 * by column so a row of items appears staggered.
 */
using Shark;
using System;
using System.Collections.Generic;
using UnityEngine;

public class FunctionMenuItem : ComponentBase
{
    private UISprite m_FuncIcon;
    /// <summary>
    /// Red dot toggled only by UpdateBottomMenuRedPoint.
    /// </summary>
    private GameObject m_RedPoint;
    /// <summary>
    /// Marker object written by both InitItem and UpdateBottomMenuRedPoint, so whichever ran last
    /// decides whether it shows.
    /// </summary>
    private GameObject m_NewIcon;
    /// <summary>
    /// Bubble object hidden on every InitItem and when the ID 15 (fitting) button is clicked.
    /// </summary>
    private GameObject m_AvatarPaoPao;
    private UISprite m_ItemName;
    /// <summary>
    /// Column slot set by InitItem, used only to compute the open-tween delay.
    /// </summary>
    private int ColumnIndex;
    /// <summary>
    /// Null until InitItem runs; the red-point refresh and the click handler both return early
    /// while it is null.
    /// </summary>
    private FB_BottomRightMenu m_MenuData;
    /// <summary>
    /// Open tweens all come from list entry 5 and the close tween from entry 6 of the
    /// AttributeList.
    /// </summary>
    private TweenPosition m_OpenTweenPos;
    private TweenAlpha m_OpenTweenAlpha;
    private TweenScale m_OpenTweenScale;
    private TweenPosition m_CloseTweenPos;

    public int Index { get; set; }

    /// <summary>
    /// Registers the red-point listener as soon as the component wakes, by reusing OnEnable.
    /// </summary>
    public override void Awake()
    {
        OnEnable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateBottomMenuRedPoint, new Action(UpdateBottomMenuRedPoint));
    }

    /// <summary>
    /// A fresh Action built from the same method on the same instance compares equal to the one
    /// registered in OnEnable, which is what lets it stand in for that delegate here.
    /// </summary>
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateBottomMenuRedPoint, new Action(UpdateBottomMenuRedPoint));
    }

    public override void OnDestroy()
    {
        // Removes both the red-point listener and the Event_AvatarPaoPao listener that InitItem
        // adds for ID 15.
        OnDisable();
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_AvatarPaoPao, new Action(AvatarPaoPao));
    }

    /// <summary>
    /// Maps AttributeList.m_lstGameObj by position: 0 icon, 1 red dot, 2 bubble, 3 name sprite, 4
    /// marker, 5 open tweens, 6 close tween. Reordering that list on the prefab changes which
    /// object each field gets.
    /// </summary>
    private void InitInspector()
    {
        AttributeList component = transform.GetComponent<AttributeList>();
        var list = component.m_lstGameObj;
        m_FuncIcon = list[0].GetComponent<UISprite>();
        m_RedPoint = list[1];
        m_AvatarPaoPao = list[2];
        m_ItemName = list[3].GetComponent<UISprite>();
        m_NewIcon = list[4];
        // Clearing before adding leaves exactly one MenuBtnOnClick on the button, even when
        // InitItem runs again on a reused item.
        component.m_lstUIButton[0].onClick.Clear();
        component.m_lstUIButton[0].onClick.Add(new EventDelegate(MenuBtnOnClick));
        m_OpenTweenPos = list[5].GetComponent<TweenPosition>();
        m_OpenTweenAlpha = list[5].GetComponent<TweenAlpha>();
        m_OpenTweenScale = list[5].GetComponent<TweenScale>();
        m_CloseTweenPos = list[6].GetComponent<TweenPosition>();
    }

    /// <summary>
    /// Sets up the item for one record. The avatar-bubble listener is removed first, so reusing the
    /// item for a different record drops any earlier subscription; it is added back only for ID 15.
    /// Fields must be wired and ColumnIndex stored before InitShowTween reads them.
    /// </summary>
    public void InitItem(FB_BottomRightMenu vData, int nIndex, int nColumnIndex)
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_AvatarPaoPao, new Action(AvatarPaoPao));
        InitInspector();
        m_MenuData = vData;
        Index = nIndex;
        ColumnIndex = nColumnIndex;
        InitShowTween();
        m_FuncIcon.spriteName = m_MenuData.Icon;
        this.gameObject.name = m_MenuData.Name;
        m_ItemName.spriteName = m_MenuData.NameLabel;
        // Runs after the sprite name is assigned so the widget takes the new sprite's native size.
        m_ItemName.MakePixelPerfect();
        if (vData.ID == 15)
        {
            CEventManager.Instance.RegisterEvent(EEventType.Event_AvatarPaoPao, new Action(AvatarPaoPao));
        }
        m_AvatarPaoPao.SetActive(false);
        // The marker value this refresh sets is kept only when FunctionBaseID is valid but its
        // record is missing. Both branches below overwrite the marker with their own result.
        UpdateBottomMenuRedPoint();
        // A FunctionBaseID of -1 means no function record, and the marker is simply hidden.
        if (vData.FunctionBaseID != -1)
        {
            var functionBaseData = FB_FunctionBaseProvider.Instance.GetDataById(vData.FunctionBaseID);
            FB_FunctionBase tempFBFun = null;
            if (functionBaseData == null)
                return;
            // If the UI info lists any diamond tab, only those tabs decide the marker. Otherwise
            // the item's own function record decides.
            var hasDiamonTab = false;
            var isNew = false;
            var uiInfoData = FB_UIInfoProvider.Instance.GetDataById(vData.UIInfo);
            if (uiInfoData != null)
            {
                for (int iInfo = 0; iInfo < uiInfoData.DimondTabFunctionIdListLength; iInfo++)
                {
                    // -1 entries are empty slots; any other entry counts as a tab even if its
                    // function record is missing.
                    if (uiInfoData.GetDimondTabFunctionIdList(iInfo) != -1)
                    {
                        hasDiamonTab = true;
                        tempFBFun = FB_FunctionBaseProvider.Instance.GetDataById(uiInfoData.GetDimondTabFunctionIdList(iInfo));
                        // A tab qualifies when its MFId lies in 400..799, IsShowNewIcon is set and
                        // that mission flag is on. Example: tab list [-1, 37], where record 37 has
                        // MFId 450, the icon flag set and flag 450 on, gives isNew true and stops
                        // the loop.
                        if (tempFBFun != null && tempFBFun.MFId >= 400 && tempFBFun.MFId <= 799 && tempFBFun.IsShowNewIcon &&
                            GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((EMissionFlagId)tempFBFun.MFId))
                        {
                            isNew = true;
                            break;
                        }
                    }
                }
            }

            // Same test applied to the item's own record, reached only when no diamond tab exists.
            // When tabs exist but none qualify, isNew stays false.
            if (!hasDiamonTab && functionBaseData.MFId >= 400 && functionBaseData.MFId <= 799)
            {
                isNew = functionBaseData.IsShowNewIcon && GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((EMissionFlagId)functionBaseData.MFId);
            }

            m_NewIcon.SetActive(isNew);
        }
        else
        {
            m_NewIcon.SetActive(false);
        }
    }

    private void InitShowTween()
    {
        // The delay grows 0.07 per column from a 0.01 base: column 0 waits 0.01, column 3 waits
        // 0.01 + 0.21 = 0.22.
        float delayTime = 0.01f + ColumnIndex * 0.07f;

        m_OpenTweenPos.delay = delayTime;
        m_OpenTweenAlpha.delay = delayTime;
        m_OpenTweenScale.delay = delayTime;
    }

    /// <summary>
    /// Each tween is reset before PlayForward, so a replay starts from its first frame instead of
    /// staying at its finished state.
    /// </summary>
    public void PlayShowTween()
    {
        m_OpenTweenPos.ResetToBeginning();
        m_OpenTweenPos.PlayForward();
        m_OpenTweenAlpha.ResetToBeginning();
        m_OpenTweenAlpha.PlayForward();
        m_OpenTweenScale.ResetToBeginning();
        m_OpenTweenScale.PlayForward();
    }

    public void PlayHideTween()
    {
        m_CloseTweenPos.ResetToBeginning();
        m_CloseTweenPos.PlayForward();
    }

    /// <summary>
    /// Recomputes the red dot and the marker from shared red-point lists and mission flags. Works
    /// only after InitItem, since it needs m_MenuData and the wired child objects.
    /// </summary>
    private void UpdateBottomMenuRedPoint()
    {
        if (m_MenuData == null)
            return;
        var otherRedList = GameManager.gameManager.m_UpAndRedPointManager.m_OtherRedPointList;
        var upRedList = GameManager.gameManager.m_UpAndRedPointManager.m_UpAndRedPointList;

        bool isRed = false;
        bool isRedUp = false;

        // Each menu ID watches its own entries in the other-red-point list. IDs with no case here,
        // such as 1 and 20, never show a red dot.
        switch (m_MenuData.ID)
        {
            // ID 2 merges several sources: any of 2, 15, 21, 41 or 47 raises the red dot, while
            // 118 or PeiShiOpRedPoint raises the marker instead.
            case 2:
                if (otherRedList.Contains(2))
                {
                    isRed = true;
                }
                if (otherRedList.Contains(118))
                {
                    isRedUp = true;
                }
                if (otherRedList.Contains(15))
                {
                    isRed = true;
                }
                if (otherRedList.Contains(21))
                {
                    isRed = true;
                }
                if (otherRedList.Contains(41))
                {
                    isRed = true;
                }
                if (otherRedList.Contains(47))
                {
                    isRed = true;
                }
                if (GameManager.PeiShiOpRedPoint)
                {
                    isRedUp = true;
                }
                break;
            case 3:
                if (otherRedList.Contains(9))
                {
                    isRed = true;
                }
                break;
            case 4:
                if (otherRedList.Contains(14))
                {
                    isRed = true;
                }
                break;
            case 5:
                if (otherRedList.Contains(7))
                {
                    isRed = true;
                }
                break;
            case 6:
                if (otherRedList.Contains(5))
                {
                    isRed = true;
                }
                break;
            case 7:
                // The only case that also reads the up-and-red-point list: entry 1 there raises
                // the red dot.
                if (otherRedList.Contains(11) || upRedList.Contains(1))
                {
                    isRed = true;
                }
                break;
            case 8:
                if (otherRedList.Contains(12))
                {
                    isRed = true;
                }
                break;
            case 9:
                if (otherRedList.Contains(4))
                {
                    isRed = true;
                }
                break;
            case 10:
                if (otherRedList.Contains(0))
                {
                    isRed = true;
                }
                break;
            case 11:
                if (otherRedList.Contains(6))
                {
                    isRed = true;
                }
                break;
            case 12:
                if (otherRedList.Contains(3))
                {
                    isRed = true;
                }
                break;
            case 13:
                if (otherRedList.Contains(16))
                {
                    isRed = true;
                }
                break;
            case 14:
                if (otherRedList.Contains(40))
                {
                    isRed = true;
                }
                break;
            // ID 15 raises the marker from entry 117, besides its red dot from entry 17.
            case 15:
                if (otherRedList.Contains(17))
                {
                    isRed = true;
                }
                if (otherRedList.Contains(117))
                {
                    isRedUp = true;
                }
                break;
            case 16:
                if (otherRedList.Contains(18))
                {
                    isRed = true;
                }
                break;
            case 17:
                if (otherRedList.Contains(20))
                {
                    isRed = true;
                }
                break;
            case 18:
                if (otherRedList.Contains(22))
                {
                    isRed = true;
                }
                break;
            case 19:
                if (otherRedList.Contains(24))
                {
                    isRed = true;
                }
                break;
            case 21:
                if (otherRedList.Contains(29))
                {
                    isRed = true;
                }
                break;
            case 22:
                if (otherRedList.Contains(30))
                {
                    isRed = true;
                }
                break;
            case 23:
                if (otherRedList.Contains(31))
                {
                    isRed = true;
                }
                break;
            case 24:
                if (otherRedList.Contains(42))
                {
                    isRed = true;
                }
                break;
            case 25:
                if (otherRedList.Contains(43))
                {
                    isRed = true;
                }
                break;
            case 26:
                if (otherRedList.Contains(44))
                {
                    isRed = true;
                }
                break;
            case 27:
                if (otherRedList.Contains(45))
                {
                    isRed = true;
                }
                break;
            case 28:
                if (otherRedList.Contains(48))
                {
                    isRed = true;
                }
                break;
            case 29:
                if (otherRedList.Contains(46))
                {
                    isRed = true;
                }
                break;
            case 30:
                if (otherRedList.Contains(49))
                {
                    isRed = true;
                }
                break;
            case 31:
                if (otherRedList.Contains(50))
                {
                    isRed = true;
                }
                break;
            case 32:
                if (otherRedList.Contains(54))
                {
                    isRed = true;
                }
                break;
            case 33:
                if (otherRedList.Contains(55))
                {
                    isRed = true;
                }
                break;
            case 34:
                if (otherRedList.Contains(52))
                {
                    isRed = true;
                }
                break;
            case 35:
                if (otherRedList.Contains(51))
                {
                    isRed = true;
                }
                break;
            case 36:
                if (otherRedList.Contains(53))
                {
                    isRed = true;
                }
                break;
            case 37:
                if (otherRedList.Contains(56))
                {
                    isRed = true;
                }
                break;
        }
        // Compares with activeSelf first, so SetActive is called only when the state changes.
        if (m_RedPoint.activeSelf != isRed)
        {
            m_RedPoint.SetActive(isRed);
        }
        // Same diamond-tab test InitItem uses, but a qualifying tab here only turns the marker on,
        // on top of any result from the switch.
        var uiInfoData = FB_UIInfoProvider.Instance.GetDataById(m_MenuData.UIInfo);
        if (uiInfoData != null)
        {
            for (int i = 0; i < uiInfoData.DimondTabFunctionIdListLength; i++)
            {
                if (uiInfoData.GetDimondTabFunctionIdList(i) != -1)
                {
                    var tempFBFun = FB_FunctionBaseProvider.Instance.GetDataById(uiInfoData.GetDimondTabFunctionIdList(i));
                    if (tempFBFun != null && tempFBFun.MFId >= 400 && tempFBFun.MFId <= 799 && tempFBFun.IsShowNewIcon &&
                        GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((EMissionFlagId)tempFBFun.MFId))
                    {
                        isRedUp = true;
                        break;
                    }
                }
            }
        }

        // ID 8 also raises the marker when mission flag 1009 is set.
        if (m_MenuData.ID == 8 && GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((EMissionFlagId)1009))
        {
            isRedUp = true;
        }

        // Overwrites whatever InitItem left. For example, an item with no diamond tabs whose own
        // record qualified in InitItem loses its marker at the next event unless isRedUp came out
        // true here.
        if (m_NewIcon.activeSelf != isRedUp)
        {
            m_NewIcon.SetActive(isRedUp);
        }
    }

    /// <summary>
    /// Dispatches on the record ID, then clears the item's own new state on the server. IDs with no
    /// case, and guarded IDs skipped in the other world, still go on to the clearing step.
    /// </summary>
    public void MenuBtnOnClick()
    {
        if (m_MenuData == null)
            return;

        switch (m_MenuData.ID)
        {
            case 1:
                GameSetBtnOnClick();
                break;
            case 2:
                PersionBtnOnClick();
                break;
            case 3:
                SkillBtnOnClick();
                break;
            case 4:
                HeChengBtnOnClick();
                break;
            case 5:
                WingBtnOnClick();
                break;
            case 6:
                ZuoJiBtnOnClick();
                break;
            case 7:
                LingPuBtnOnClick();
                break;
            case 8:
                EquipBtnOnClick();
                break;
            case 9:
                ShenWenBtnOnClick();
                break;
            case 10:
                RealmBtnOnClick();
                break;
            case 11:
                CardBtnOnClick();
                break;
            case 12:
                // IDs 12, 23, 29 and 30 do nothing when Utils.IsInOtherWorld() is true.
                if (!Utils.IsInOtherWorld())
                {
                    GuildBtnOnClick();
                }
                break;
            case 13:
                BloodBtnOnClick();
                break;
            case 14:
                // ID 14 opens UI 77 with cached value 1 and fires no tab event; the ID 2 handler
                // opens the same UI with its own cached value.
                UIManager.AddCacheUIInfoToUI(77, 1);
                UIManager.ShowUI(77);
                break;
            case 15:
                FittingBtnOnClick();
                break;
            case 16:
                ShenShouBtnOnClick();
                break;
            case 17:
                BenYuanBtnOnClick();
                break;
            case 18:
                JieYuanBtnOnClick();
                break;
            case 19:
                StarSoulBtnOnClick();
                break;
            case 21:
                LingGangBtnOnClick();
                break;
            case 22:
                ArtifactBtnOnClick();
                break;
            case 23:
                if (!Utils.IsInOtherWorld())
                {
                    MarryBtnOnClick();
                }
                break;
            case 24:
                WarPetBtnOnClick();
                break;
            case 25:
                SoulPowerBtnOnClick();
                break;
            case 26:
                QiYuanBtnOnClick();
                break;
            case 27:
                JiLingBtnOnClick();
                break;
            case 28:
                HuaShenBtnOnClick();
                break;
            case 29:
                if (!Utils.IsInOtherWorld())
                {
                    DiaBtnOnClick();
                }
                break;
            case 30:
                if (!Utils.IsInOtherWorld())
                {
                    ShenWangDianBtnOnClick();
                }
                break;
            case 31:
                GuShenBtnOnClick();
                break;
            case 32:
                MaiDianStarSoulBtnOnClick();
                break;
            case 33:
                MaiDianGZLYBtnOnClick();
                break;
            case 34:
                RongYaoAwakeBtnOnClick();
                break;
            case 35:
                CollectSuitBtnOnClick();
                break;
            case 36:
                DestinyBloodBtnOnClick();
                break;
            case 37:
                LongHunBtnOnClick();
                break;
        }
        if (m_MenuData.FunctionBaseID != -1)
        {
            var functionBaseData = FB_FunctionBaseProvider.Instance.GetDataById(m_MenuData.FunctionBaseID);
            if (functionBaseData == null)
                return;
            var hasDiamonTab = false;
            // This scan only checks whether any tab exists, so items with diamond tabs never send
            // the cancel request from here.
            var uiInfoData = FB_UIInfoProvider.Instance.GetDataById(m_MenuData.UIInfo);
            if (uiInfoData != null)
            {
                for (int i = 0; i < uiInfoData.DimondTabFunctionIdListLength; i++)
                {
                    if (uiInfoData.GetDimondTabFunctionIdList(i) != -1)
                    {
                        hasDiamonTab = true;
                        break;
                    }
                }
            }

            // Same qualifying test as the own-record branch in InitItem. When it passes,
            // CG_CancelNewIcon_Ask carries the MFId to the server and the marker is hidden at
            // once, without waiting for a reply.
            if (!hasDiamonTab &&  functionBaseData.MFId >= 400 && functionBaseData.MFId <= 799 && functionBaseData.IsShowNewIcon &&
                            GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((EMissionFlagId)functionBaseData.MFId))
            {
                var buffer = new CG_CancelNewIcon_Ask();
                buffer.MFId = functionBaseData.MFId;
                NetworkSystem.Instance.SendMessage(buffer);

                if (m_NewIcon.activeSelf)
                {
                    m_NewIcon.SetActive(false);
                }
            }
        }
    }

    private void GameSetBtnOnClick()
    {
        UIManager.ShowUI(73);
    }

    /// <summary>
    /// Opens UI 77 on the first tab that has pending work, checked in order: exp blessing 0,
    /// achievement rewards 2, new title 3, JuHun 4, LingBao 5, suit collection 6, else 0. Tab 1 is
    /// never chosen here.
    /// </summary>
    private void PersionBtnOnClick()
    {
        var openId = 0;
        if (GameManager.gameManager.PlayerDataPool.IsShowExpBlessingRedPoint())
        {
            openId = 0;
        }
        else if (!GameManager.gameManager.PlayerDataPool.HonorData.IsNoMoreAchvReward())
        {
            openId = 2;
        }
        else if (GameManager.gameManager.PlayerDataPool.HonorData.IsHasNewTitle())
        {
            openId = 3;
        }
        else if (GameManager.gameManager.PlayerDataPool.JuHunData.CanShowRedPoint())
        {
            openId = 4;
        }
        else if (GameManager.gameManager.PlayerDataPool.LingBaoData.CanShowLingBaoTabRedPoint())
        {
            openId = 5;
        }
        else if (GameManager.gameManager.PlayerDataPool.SuitEquipData.CheckCollectRedPoint())
        {
            openId = 6;
        }
        else
        {
            openId = 0;
        }
        // The tab is both cached on the UI and fired as an event after the show callback. The
        // lambda captures openId, so the value chosen above is what gets sent.
        UIManager.AddCacheUIInfoToUI(77, openId);
        UIManager.ShowUI(77, (bool bSync, object[] vParam) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_OnDiamondTabSelect, openId);
        });
    }

    /// <summary>
    /// At level 100 or above, tab 1, 2 or 5 is picked by the first red point found. Function-open
    /// bit 154 then forces tab 5 at any level. Example: level 120 with CheckRedPoint_1 true gives
    /// 1, but becomes 5 if bit 154 is set.
    /// </summary>
    private void SkillBtnOnClick()
    {
        var openId = 0;
        if (GameManager.gameManager.PlayerDataPool.AttrData.Level >= 100)
        {
            if (ShenTongUI.CheckRedPoint_1())
            {
                openId = 1;
            }
            else if (GameManager.gameManager.PlayerDataPool.StarSoulData.CanShowStarSkyRedPoint())
            {
                openId = 2;
            }
            else if (GameManager.gameManager.PlayerDataPool.TianFuData.CanShowCombatUpBtn() ||
                    GameManager.gameManager.PlayerDataPool.TianFuData.CanAnyLevelUp())
            {
                openId = 5;
            }
        }
        if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 154))
        {
            openId = 5;
        }
        UIManager.ShowUI(17, (bool bSync, object[] vParam) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_OnDiamondTabSelect, openId);
        });
    }

    /// <summary>
    /// The panel is set up in the show callback, because the UI GameObject is looked up only after
    /// ShowUI reports back.
    /// </summary>
    private void HeChengBtnOnClick()
    {
        UIManager.ShowUI(211, OnShowHeChengPanel);
    }

    /// <summary>
    /// Gets the DiamondCompoundPanel on the shown UI through CheckAndAddComp and installs
    /// SetNormalCompoundParams as its normal start delegate. If the UI object is not found, nothing
    /// is installed.
    /// </summary>
    private void OnShowHeChengPanel(bool bSucc, object[] param)
    {
        GameObject uiGo = UIManager.GetUIByUIInfo(211);
        if (uiGo != null)
        {
            DiamondCompoundPanel panel = CheckAndAddComp<DiamondCompoundPanel>(uiGo, true, null);
            panel.SetNormalOnStartDelegate(SetNormalCompoundParams);
        }
    }

    /// <summary>
    /// Fires the target event with -1 and true; those values are passed through as they are.
    /// </summary>
    void SetNormalCompoundParams()
    {
        CEventManager.Instance.FireEvent(EEventType.Event_SetNormalCompoundPanelTarget, -1, true);
    }

    private void WingBtnOnClick()
    {
        UIManager.ShowUI(48);
    }

    /// <summary>
    /// Tab 0 when training, soul stone slot 1 or mount unlock has work, else tab 2 for ShengLing,
    /// else 0. This handler fires Event_IntegralItemBtnClick rather than the diamond-tab event.
    /// </summary>
    private void ZuoJiBtnOnClick()
    {
        int tab = 0;
        if (GameManager.gameManager.PlayerDataPool.m_PetData.CanShowTrainRedPoint() ||
            GameManager.gameManager.PlayerDataPool.m_PetSoulStoneData.CanShowRedPoint(1) ||
             GameManager.gameManager.PlayerDataPool.m_PetData.CanUnlockAnyPetMount())
        {
            tab = 0;
        }
        else if (GameManager.gameManager.PlayerDataPool.PetData.CheckShengLingRedPoint())
        {
            tab = 2;
        }
        UIManager.ShowUI(92, (_, __) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_IntegralItemBtnClick, tab);
        });
    }

    /// <summary>
    /// The tab is chosen only when star soul level is above 1; at level 1 or below UI 86 always
    /// opens on tab 0. In the chain, soul stone slot 2 or up-point entry 1 wins first, then level,
    /// ShangZhen, yoke and soul in order.
    /// </summary>
    private void LingPuBtnOnClick()
    {
        int openTabIndex = 0;
        if (GameManager.gameManager.PlayerDataPool.StarSoulData.Level > 1)
        {
            if (GameManager.gameManager.PlayerDataPool.PetSoulStoneData.CanShowRedPoint(2) ||
           GameManager.gameManager.UpAndRedPointManager.UpAndRedPointList.Contains(1))
            {
                openTabIndex = 0;
            }
            else if (GameManager.gameManager.PlayerDataPool.StarSoulData.CanShowLevelRedPoint())
            {
                openTabIndex = 1;
            }
            else if (GameManager.gameManager.PlayerDataPool.StarSoulData.CanShowShangZhenRedPoint())
            {
                openTabIndex = 2;
            }
            else if (GameManager.gameManager.PlayerDataPool.StarSoulData.CanShowYokeRedPoint())
            {
                openTabIndex = 3;
            }
            else if (GameManager.gameManager.PlayerDataPool.StarSoulData.CanShowSoulRedPoint())
            {
                openTabIndex = 4;
            }
            else
            {
                openTabIndex = 0;
            }
        }
        UIManager.ShowUI(86, (bool bsuccess, object[] param) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_OnDiamondTabSelect, openTabIndex);
        });
    }

    /// <summary>
    /// Picks the first of eight equipment tabs with a red point, in the fixed order 0 through 7,
    /// defaulting to 0.
    /// </summary>
    private void EquipBtnOnClick()
    {
        int openTabIndex = 0;
        if (GameManager.gameManager.UpAndRedPointManager.CheckEquipQH())
        {
            openTabIndex = 0;
        }
        else if (GameManager.gameManager.UpAndRedPointManager.CheckInlayRedPoint())
        {
            openTabIndex = 1;
        }
        else if (GameManager.gameManager.EquipFusionManager.IsHaveCanActiveEquip(true))
        {
            openTabIndex = 2;
        }
        else if (GameManager.gameManager.EquipSetStoneManager.EquipSetStoneRedPointCheck())
        {
            openTabIndex = 3;
        }
        else if (GameManager.gameManager.UpAndRedPointManager.IsXiLianRedPoint())
        {
            openTabIndex = 4;
        }
        else if (GameManager.gameManager.UpAndRedPointManager.CheckEquipGhostRedPoint())
        {
            openTabIndex = 5;
        }
        else if (GameManager.gameManager.UpAndRedPointManager.CheckEquipZhuHun())
        {
            openTabIndex = 6;
        }
        else if (GameManager.gameManager.UpAndRedPointManager.CheckShenZhuangEquipBool())
        {
            openTabIndex = 7;
        }
        else
        {
            openTabIndex = 0;
        }
        UIManager.ShowUI(49, (bool bsuccess, object[] param) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_OnDiamondTabSelect, openTabIndex);
        });
    }

    private void ShenWenBtnOnClick()
    {
        UIManager.ShowUI(256);
    }

    /// <summary>
    /// Limits the scan to missionCount entries, which is mission data 1268 raised to the next
    /// multiple of 5 above it by integer division: 7 gives (1 + 1) × 5 = 10, 10 gives 15 and 0
    /// gives 5.
    /// </summary>
    private void RealmBtnOnClick()
    {
        //灵脉修炼红点
        int missionCount = (GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)1268)
                            / 5 + 1) * 5;
        int tempCount = 0;
        bool bIsHaveCanUp = false;
        List<FB_StrengthenSubClass> listFBStrengLevel = FB_StrengthenSubClassProvider.Instance.ListData;
        // Stops at the first entry whose flag mission data equals 1 or that still has an
        // unreceived reward. tempCount also counts null entries, so they use up the limit too.
        for (int i = 0; i < listFBStrengLevel.Count; i++)
        {
            if (tempCount >= missionCount)
            {
                break;
            }

            FB_StrengthenSubClass tempData = listFBStrengLevel[i];
            if (tempData != null)
            {
                bool bCanFlag = GameManager.Instance.MissionManager.Missions.GetMissionDataById((EMissionDataId)tempData.FlagID) == 1;
                if (bCanFlag || GameManager.gameManager.UpAndRedPointManager.WhetherHaveUnReceived(tempData))
                {
                    //有可升级项
                    bIsHaveCanUp = true;
                    break;
                }
            }
            tempCount++;
        }
        // Promotion wins over the scan result, which wins over the practice red point; anything
        // else opens tab 0.
        int tabIndex = 0;
        if (GameManager.gameManager.PlayerDataPool.RealmData.IsCanPromote())
        {
            tabIndex = 0;
        }
        else if (bIsHaveCanUp)
        {
            tabIndex = 1;
        }
        else if (GameManager.gameManager.UpAndRedPointManager.CheckRealmPracticeRedPoint())
        {
            tabIndex = 2;
        }
        else
        {
            tabIndex = 0;
        }
        UIManager.ShowUI(46, (bool bsuccess, object[] param) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_OnDiamondTabSelect, tabIndex);
        });
    }

    /// <summary>
    /// Tab 0 for card level red, tab 1 only when no level red exists but a bond can level up.
    /// </summary>
    private void CardBtnOnClick()
    {
        int tabPageIndex = 0;
        if (GameManager.gameManager.PlayerDataPool.CardGameData.CheckCardLevelRed())
        {
            tabPageIndex = 0;
        }
        else if (GameManager.gameManager.PlayerDataPool.CardGameData.IsJiBanCanLevelUp())
        {
            tabPageIndex = 1;
        }
        else
        {
            tabPageIndex = 0;
        }
        UIManager.ShowUI(45, (bool bsuccess, object[] param) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_OnDiamondTabSelect, tabPageIndex);
        });
    }

    /// <summary>
    /// A GuildId of -1 opens UI 98 directly. Any other value sends a request for that guild's data
    /// with argument 1 instead of calling ShowUI here.
    /// </summary>
    private void GuildBtnOnClick()
    {
        if (GameManager.gameManager.PlayerDataPool.GuildId != -1)
        {
            GameManager.gameManager.GuildManager.GetCurGuildDataMsg(GameManager.gameManager.PlayerDataPool.GuildId, 1);
        }
        else
        {
            UIManager.ShowUI(98);
        }
    }

    private void BloodBtnOnClick()
    {
        UIManager.ShowUI(330);
    }

    private void AvatarPaoPao()
    {
    }

    /// <summary>
    /// Hides the bubble before the fitting UI opens; the null check keeps a click before InitItem
    /// from touching the field.
    /// </summary>
    private void FittingBtnOnClick()
    {
        if (m_AvatarPaoPao != null)
        {
            if (m_AvatarPaoPao.activeSelf)
            {
                m_AvatarPaoPao.SetActive(false);
            }
        }
        Singleton<FittingManager>.Instance.ShowFittingUI();
    }

    /// <summary>
    /// Opens UI 341 on tab 1 only when the strengthen red point shows, otherwise tab 0.
    /// </summary>
    private void ShenShouBtnOnClick()
    {
        int tabPageIndex = 0;
        if (GameManager.gameManager.PlayerDataPool.m_ShenShouData.CanShowStrengthenRedPoint())
        {
            tabPageIndex = 1;
        }
        else
        {
            tabPageIndex = 0;
        }
        UIManager.ShowUI(341, (bool bsuccess, object[] param) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_OnDiamondTabSelect, tabPageIndex);
        });
    }

    public void BenYuanBtnOnClick()
    {
        UIManager.ShowUI(370);
    }

    public void JieYuanBtnOnClick()
    {
        UIManager.ShowUI(408);
    }

    public void StarSoulBtnOnClick()
    {
        UIManager.ShowUI(429);
    }

    /// <summary>
    /// As with LingPu, the tab is chosen only above level 1. Level-up or ZhiYuan work gives 0,
    /// setup gives 1, skill level-up gives 2.
    /// </summary>
    private void LingGangBtnOnClick()
    {
        int tabIndex = 0;
        if (GameManager.gameManager.PlayerDataPool.LingGangData.LingGangLevel > 1)
        {
            if (GameManager.gameManager.PlayerDataPool.LingGangData.CanShowLevelUpRedPoint() ||
                GameManager.gameManager.PlayerDataPool.LingGangData.CanShowLingGangZhiYuanRedPoint())
            {
                tabIndex = 0;
            }
            else if (GameManager.gameManager.PlayerDataPool.LingGangData.CanShowLingGangSetUpRedPoint())
            {
                tabIndex = 1;
            }
            else if (GameManager.gameManager.PlayerDataPool.LingGangData.CanShowSkillLevelUpRedPoint())
            {
                tabIndex = 2;
            }
            else
            {
                tabIndex = 0;
            }
        }
        UIManager.ShowUI(497, (bool bsuccess, object[] param) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_OnDiamondTabSelect, tabIndex);
        });
    }

    /// <summary>
    /// JumpIdForReturn is reset to -1 before UI 230 opens. Sound effect 22019 then plays with a
    /// second argument of 1f.
    /// </summary>
    private void ArtifactBtnOnClick()
    {
        Singleton<ArtifactManager>.Instance.JumpIdForReturn = -1;
        UIManager.ShowUI(230);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22019, 1f);
    }

    private void MarryBtnOnClick()
    {
        UIManager.ShowUI(519);
    }

    private void WarPetBtnOnClick()
    {
        UIManager.ShowUI(585);
    }

    private void SoulPowerBtnOnClick()
    {
        UIManager.ShowUI(604);
    }

    private void QiYuanBtnOnClick()
    {
        UIManager.ShowUI(605);
    }

    private void JiLingBtnOnClick()
    {
        UIManager.ShowUI(612);
    }

    /// <summary>
    /// Always selects tab 0 after UI 701 shows.
    /// </summary>
    private void HuaShenBtnOnClick()
    {
        UIManager.ShowUI(701, (bool bsuccess, object[] param) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_OnDiamondTabSelect, 0);
        });
    }
    
    private void DiaBtnOnClick()
    {
        UIManager.ShowUI(625);
    }

    /// <summary>
    /// Fires Event_OpenShenWangUIByOuter with no arguments once UI 627 reports back.
    /// </summary>
    private void ShenWangDianBtnOnClick()
    {
        UIManager.ShowUI(627, delegate (bool bSuccess, object[] param) {
            CEventManager.Instance.FireEvent(EEventType.Event_OpenShenWangUIByOuter);
        });
    }
    
    /// <summary>
    /// Opens UI 654 with no tab event, like the other single-call handlers that follow.
    /// </summary>
    private void GuShenBtnOnClick()
    {
        UIManager.ShowUI(654);
    }

    private void MaiDianStarSoulBtnOnClick()
    {
        UIManager.ShowUI(809);
    }
    
    private void MaiDianGZLYBtnOnClick()
    {
        UIManager.ShowUI(812);
    }

    private void CollectSuitBtnOnClick()
    {
        UIManager.ShowUI(668);
    }

    private void RongYaoAwakeBtnOnClick()
    {
        UIManager.ShowUI(842);
    }

    /// <summary>
    /// The static jumpId is set to 2 before ShowUI, so the value is already in place when UI 506 is
    /// shown.
    /// </summary>
    private void DestinyBloodBtnOnClick()
    {
        DestinyUI.jumpId = 2;
        UIManager.ShowUI(506);
    }

    /// <summary>
    /// ID 37 handler, the last case in the dispatch; it opens UI 844 with no tab selection.
    /// </summary>
    private void LongHunBtnOnClick()
    {
        UIManager.ShowUI(844);
    }
}

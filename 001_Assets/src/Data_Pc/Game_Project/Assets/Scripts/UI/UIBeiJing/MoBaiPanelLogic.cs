/*
 * Drives a panel with two limited actions (flower and bomb), each showing a cooldown counter and a
 * used/cap count. It also has a bullet-comment toggle and a look button, and sends requests aimed
 * at the selected king NPC. Awake wires widgets from the attribute list and then calls OnEnable to
 * register the event handlers, so InitAttr has to run first because every handler touches those
 * widgets. ShowMoBaoPanel sets the shared IsOpenMoBaiPanel flag that gates Update, and
 * ShowSkillPanel clears it. While the panel is open, Update redraws the cooldowns every frame and
 * refreshes the activity flag and counts about every two seconds.
 */
using System.Text;
using Games.Item;
using Shark;
using Games.GlobeDefine;
using Phantom;
using Shark;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Events;

public class MoBaiPanelLogic : ComponentBase
{
    public TweenPosition m_MoBaiTweemPos;
    public GrayUISprite m_FlowerIcon;
    public UILabel m_FlowerCD;
    public UILabel m_FlowerCount;
    public GrayUISprite m_BombIcon;
    public UILabel m_BombCD;
    public UILabel m_BombCount;
    public UISprite m_DanMuBg;
    public UISprite m_DanMuBtn;
    public TweenPosition m_DanMuBtnTween;
    /// <summary>
    /// Cached result of ActivityUtils.IsActivityTime(46). It is refreshed when the panel opens and
    /// on each two-second tick, and the click handlers and icon updates read it in between.
    /// </summary>
    private bool m_bIsKingActivityTime;
    /// <summary>
    /// True while the flower cooldown runs. It blocks the two-second count refresh, and it makes a
    /// flower click show a tip instead of sending a request.
    /// </summary>
    private bool m_IsFlowerCD;
    private bool m_IsBombCD;
    /// <summary>
    /// True while the bullet-comment UI (id 300) is open. ChangeDanMuState flips it, and
    /// DanMuBtnMoveFinish picks sprites from it.
    /// </summary>
    private bool m_DanMuState;
    /// <summary>
    /// Seconds accumulated since the last slow refresh in Update.
    /// </summary>
    private float m_TotalTime;
    public override void Awake()
    {
        // Has to come before the tween hookup and UpdateFlower, which use the widgets assigned
        // here.
        InitAttr();
        m_DanMuBtnTween.SetOnFinished(DanMuBtnMoveFinish);
        UpdateFlower();
        // Calls OnEnable directly so the event handlers are registered as part of Awake.
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    private void InitAttr()
    {
        AttributeList attrList = GetAttrList();
        var lstGo = attrList.m_lstGameObj;
        var lstLabel = attrList.m_lstLabel;
        // The list indexes are fixed slots, and these assignments overwrite whatever the public
        // fields held before.
        m_MoBaiTweemPos = lstGo[1].GetComponent<TweenPosition>();
        m_MoBaiTweemPos.AddOnFinished(new EventDelegate.Callback(OnTweenEnd));
        m_FlowerIcon = lstGo[2].GetComponent<GrayUISprite>();
        m_FlowerCD = lstLabel[0];
        m_FlowerCount = lstLabel[1];
        m_BombIcon = lstGo[3].GetComponent<GrayUISprite>();
        m_BombCD = lstLabel[2];
        m_BombCount = lstLabel[3];
        m_DanMuBg = lstGo[4].GetComponent<UISprite>();
        m_DanMuBtn = lstGo[5].GetComponent<UISprite>();
        m_DanMuBtnTween = lstGo[5].GetComponent<TweenPosition>();
        // The background sprite acts as the toggle button, so clicks on it go to DanMuBtnOnClick.
        m_DanMuBg.GetComponent<UIButton>().onClick.Add(new EventDelegate(DanMuBtnOnClick));
        attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(LookBtnOnClick));
        attrList.m_lstUIButton[1].onClick.Add(new EventDelegate(FlowerBtnOnClick));
        attrList.m_lstUIButton[2].onClick.Add(new EventDelegate(BombBtnOnClick));
    }

    public override void Update()
    {
        // Nothing runs while the panel is closed, so the cooldown labels keep their last text
        // until the panel opens again.
        if (GameManager.gameManager.PlayerDataPool.IsOpenMoBaiPanel)
        {
            UpdateCDTime_Bomb();
            UpdateCDTime_Flower();
            // Example: with frames of about 0.016 s the block below runs once the sum passes 2,
            // roughly every 126 frames, and then the sum restarts at zero.
            m_TotalTime += Time.deltaTime;
            if (m_TotalTime > 2f)
            {
                m_bIsKingActivityTime = ActivityUtils.IsActivityTime(46);
                // Counts are redrawn only when no cooldown is running, so while a timer runs the
                // UpdateCDTime methods keep control of the icon.
                if (!m_IsFlowerCD)
                {
                    UpdateFlower();
                }
                if (!m_IsBombCD)
                {
                    UpdateBomb();
                }
                // Closes the bullet-comment UI automatically once the activity check turns false.
                if (!m_bIsKingActivityTime && m_DanMuState)
                {
                    ForceCtrlDanMu(false);
                }
                m_TotalTime = 0f;
            }
        }
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShowMoBaoPanel, ShowMoBaoPanel);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShowSkillPanel, ShowSkillPanel);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateMoBaiFlower, UpdateFlower);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateMoBaiBomb, UpdateBomb);
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_DestinyHideOtherUI, HideDanMu);
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_ShowOrHideMoBai, OnShowOrHideMoBai);
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowMoBaoPanel, ShowMoBaoPanel);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowSkillPanel, ShowSkillPanel);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateMoBaiFlower, UpdateFlower);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateMoBaiBomb, UpdateBomb);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_DestinyHideOtherUI, HideDanMu);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_ShowOrHideMoBai, OnShowOrHideMoBai);
    }

    /// <summary>
    /// Called when the panel position tween finishes.
    /// </summary>
    public void OnTweenEnd()
    {
        CEventManager.Instance.FireEvent<bool>(EEventType.Event_ControlMenuEffect_Blood, true, null);
    }

    private void OnShowOrHideMoBai(bool isShow)
    {
        // Moves the panel only if it is logically open, so show or hide events that arrive while
        // it is closed are ignored.
        if (GameManager.gameManager.PlayerDataPool.IsOpenMoBaiPanel)
        {
            if (isShow)
            {
                m_MoBaiTweemPos.enabled = true;
                m_MoBaiTweemPos.PlayForward();
            }
            else
            {
                m_MoBaiTweemPos.PlayReverse();
            }
        }
    }

    public void ShowMoBaoPanel()
    {
        // Set first because Update, OnShowOrHideMoBai and ShowSkillPanel all test this flag.
        GameManager.gameManager.PlayerDataPool.IsOpenMoBaiPanel = true;
        // Refreshed before the counts so that UpdateFlower and UpdateBomb draw the correct active
        // or inactive state.
        m_bIsKingActivityTime = ActivityUtils.IsActivityTime(46);
        UpdateFlower();
        UpdateBomb();
        m_MoBaiTweemPos.enabled = true;
        m_MoBaiTweemPos.PlayForward();
        CEventManager.Instance.FireEvent<bool>(EEventType.Event_ShowOrHideRightMenu, false, null);
        // During the activity, opening the panel also opens bullet comments; ForceCtrlDanMu(true)
        // ends with the UI shown.
        if (m_bIsKingActivityTime)
        {
            ForceCtrlDanMu(true);
        }
    }

    public void ShowSkillPanel()
    {
        if (GameManager.gameManager.PlayerDataPool.IsOpenMoBaiPanel)
        {
            GameManager.gameManager.PlayerDataPool.IsOpenMoBaiPanel = false;
            // Resetting both cached seconds to -1 forces the next open to rewrite the cooldown
            // labels, even if the remaining second equals the last one drawn.
            nTime1 = -1;
            nTime2 = -1;
            CEventManager.Instance.FireEvent<bool>(EEventType.Event_ShowOrHideRightMenu, true, null);
            m_MoBaiTweemPos.PlayReverse();
            ForceCtrlDanMu(false);
            // Also closes UI 298, which LookBtnOnClick opens.
            UIManager.CloseUI(298);
        }
    }
    /// <summary>
    /// Last whole second drawn on the flower cooldown label; -1 means nothing is cached.
    /// </summary>
    private int nTime2 = -1;

    private void UpdateCDTime_Flower()
    {
        // Integer division truncates: 4500 ms gives 4 and the label shows 5, while 800 ms gives 0
        // and counts as no cooldown.
        int cdSeconds = GameManager.gameManager.PlayerDataPool.CoolDownData.GetCdTimeLeft(40000) / 1000;
        if (cdSeconds > 0)
        {
            // The label is touched only when the second changes, not on every frame.
            if (nTime2 != cdSeconds)
            {
                nTime2 = cdSeconds;
                // m_IsFlowerCD is raised only on the change from colored to gray.
                if (!m_FlowerIcon.IsGray)
                {
                    m_FlowerIcon.SetGray();
                    m_IsFlowerCD = true;
                }
                m_FlowerCD.text = (cdSeconds + 1).ToString();
            }
        }
        else
        {
            // Below the cap of 2, the icon regains color only during the activity. At or above the
            // cap it stays gray even when no cooldown is running.
            if (GameManager.gameManager.PlayerDataPool.FlowerCount < 2)
            {
                if (m_FlowerIcon.IsGray)
                {
                    if (m_bIsKingActivityTime)
                    {
                        m_FlowerIcon.ClearGray();
                    }
                    m_FlowerCD.text = string.Empty;
                }
                m_IsFlowerCD = false;
            }
            else
            {
                if (!m_FlowerIcon.IsGray)
                {
                    m_FlowerIcon.SetGray();
                }
                m_IsFlowerCD = false;
                m_FlowerCD.text = string.Empty;
            }
        }
    }

    private void UpdateFlower()
    {
        // Outside the activity, the icon is forced gray and a fixed 0/2 text is shown whatever the
        // real count is.
        if (m_bIsKingActivityTime)
        {
            if (GameManager.gameManager.PlayerDataPool.CoolDownData.GetCdTimeLeft(40000) / 1000 <= 0)
            {
                m_IsFlowerCD = false;
                m_FlowerCD.text = string.Empty;
                m_FlowerIcon.ClearGray();
            }
            int flowerCount = GameManager.gameManager.PlayerDataPool.FlowerCount;
            // Pooled builder. It is recycled right after ToString, so sb must not be used after
            // Recycle.
            StringBuilder sb = MyStrBuilder.Get();
            // Under the cap, the count and the cap get separate colour tags; at the cap, the whole
            // text takes a single different tag.
            if (flowerCount < 2)
            {
                sb.Append("[FBFFFF]");
                sb.Append(flowerCount);
                sb.Append("/[5FFFB9]2");
            }
            else
            {
                sb.Append("[FF5D6B]");
                sb.Append(flowerCount);
                sb.Append("/2");
            }
            string content = sb.ToString();
            MyStrBuilder.Recycle(sb);
            m_FlowerCount.text = content;
        }
        else
        {
            m_FlowerIcon.SetGray();
            m_FlowerCount.text = "[FBFFFF]0/[CADCE6]2";
        }
    }

    public void FlowerBtnOnClick()
    {
        // The order of the checks decides which tip the player sees: level first, then activity,
        // then remaining count, then target.
        if (GameManager.gameManager.PlayerDataPool.AttrData.Level < 110L) 
        {
            MessageTipManager.ShowTips(14512);
            return;
        }
        if (m_bIsKingActivityTime)
        {
            if (GameManager.gameManager.PlayerDataPool.FlowerCount < 2)
            {
                Games.LogicObj.Obj_Character selectTarget = ObjManager.Instance.MainPlayer.SelectTarget;
                // If a target is selected but is not an NPC, is not the king NPC type, or lacks
                // m_KingAvatarData, the click does nothing and shows no tip.
                if (selectTarget != null)
                {
                    if (selectTarget.ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_NPC)
                    {
                        Games.LogicObj.Obj_NPC obj_NPC = selectTarget as Games.LogicObj.Obj_NPC;
                        if (obj_NPC.NPCType == Shark.NPCType.NPCType_KingOfCapital)
                        {
                            if (m_IsFlowerCD)
                            {
                                MessageTipManager.ShowTips(1662270);
                            }
                            else if (obj_NPC.m_KingAvatarData != null)
                            {
                                CG_KingMoBai_Ask cg_KingMoBai_Ask = new CG_KingMoBai_Ask();
                                // Type 0 marks a flower request; BombBtnOnClick sends the same
                                // message with Type 1.
                                cg_KingMoBai_Ask.Type = 0;
                                cg_KingMoBai_Ask.KingObjid = obj_NPC.ServerID;
                                cg_KingMoBai_Ask.KingGuid = obj_NPC.m_KingAvatarData.Guid;
                                NetworkSystem.Instance.SendMessage(cg_KingMoBai_Ask);
                            }
                        }
                    }
                }
                else
                {
                    MessageTipManager.ShowTips(9215);
                }
            }
            else
            {
                MessageTipManager.ShowTips(1662271);
            }
        }
        else
        {
            MessageTipManager.ShowTips(1662272);
        }
    }

    /// <summary>
    /// Mirror of UpdateCDTime_Flower, using cooldown id 40001, a cap of 3 and the cache nTime1.
    /// </summary>
    private void UpdateCDTime_Bomb()
    {
        int cdSeconds = GameManager.gameManager.PlayerDataPool.CoolDownData.GetCdTimeLeft(40001) / 1000;
        if (cdSeconds > 0)
        {
            if (nTime1 != cdSeconds)
            {
                nTime1 = cdSeconds;
                if (!m_BombIcon.IsGray)
                {
                    m_BombIcon.SetGray();
                    m_IsBombCD = true;
                }
                m_BombCD.text = (cdSeconds + 1).ToString();
            }
        }
        else
        {
            if (GameManager.gameManager.PlayerDataPool.BombCount < 3)
            {
                if (m_BombIcon.IsGray)
                {
                    if (m_bIsKingActivityTime)
                    {
                        m_BombIcon.ClearGray();
                    }
                    m_BombCD.text = string.Empty;
                }
                m_IsBombCD = false;
            }
            else
            {
                if (!m_BombIcon.IsGray)
                {
                    m_BombIcon.SetGray();
                }
                m_IsBombCD = false;
                m_BombCD.text = string.Empty;
            }
        }
    }
    /// <summary>
    /// Last whole second drawn on the bomb cooldown label; -1 forces the next redraw.
    /// </summary>
    private int nTime1 = -1;

    /// <summary>
    /// Same as UpdateFlower but with a cap of 3, and the text is built by concatenation instead of
    /// the pooled builder.
    /// </summary>
    private void UpdateBomb()
    {
        if (m_bIsKingActivityTime)
        {
            if (GameManager.gameManager.PlayerDataPool.CoolDownData.GetCdTimeLeft(40001) / 1000 <= 0)
            {
                m_IsBombCD = false;
                m_BombCD.text = string.Empty;
                m_BombIcon.ClearGray();
            }
            int bombCount = GameManager.gameManager.PlayerDataPool.BombCount;
            if (bombCount < 3)
            {
                m_BombCount.text = "[FBFFFF]" + bombCount + "/[5FFFB9]3";
            }
            else
            {
                m_BombCount.text = "[FF5D6B]" + bombCount + "/3";
            }
        }
        else
        {
            m_BombIcon.SetGray();
            m_BombCount.text = "[FBFFFF]0/[CADCE6]3";
        }
    }

    /// <summary>
    /// Same check chain as FlowerBtnOnClick, with the bomb cap of 3, the bomb cooldown flag and its
    /// own tips.
    /// </summary>
    public void BombBtnOnClick()
    {
        if (GameManager.gameManager.PlayerDataPool.AttrData.Level < 110L)
        {
            MessageTipManager.ShowTips(14512);
            return;
        }
        if (m_bIsKingActivityTime)
        {
            if (GameManager.gameManager.PlayerDataPool.BombCount < 3)
            {
                Games.LogicObj.Obj_Character selectTarget = ObjManager.Instance.MainPlayer.SelectTarget;
                if (selectTarget != null)
                {
                    if (selectTarget.ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_NPC)
                    {
                        Games.LogicObj.Obj_NPC obj_NPC = selectTarget as Games.LogicObj.Obj_NPC;
                        if (obj_NPC.NPCType == Shark.NPCType.NPCType_KingOfCapital)
                        {
                            if (m_IsBombCD)
                            {
                                MessageTipManager.ShowTips(1662273);
                            }
                            else if (obj_NPC.m_KingAvatarData != null)
                            {
                                CG_KingMoBai_Ask cg_KingMoBai_Ask = new CG_KingMoBai_Ask();
                                cg_KingMoBai_Ask.Type = 1;
                                cg_KingMoBai_Ask.KingObjid = obj_NPC.ServerID;
                                cg_KingMoBai_Ask.KingGuid = obj_NPC.m_KingAvatarData.Guid;
                                NetworkSystem.Instance.SendMessage(cg_KingMoBai_Ask);
                            }
                        }
                    }
                }
                else
                {
                    MessageTipManager.ShowTips(9215);
                }
            }
            else
            {
                MessageTipManager.ShowTips(1662274);
            }
        }
        else
        {
            MessageTipManager.ShowTips(1662272);
        }
    }

    private void HideDanMu(bool state)
    {
        // Only a true argument does anything, and it closes bullet comments; false leaves them as
        // they are.
        if (state)
        {
            ForceCtrlDanMu(false);
        }
    }

    /// <summary>
    /// Sets the flag to the opposite of the wanted state and then toggles, so it ends at state.
    /// ForceCtrlDanMu(false) sets the flag true, then ChangeDanMuState closes UI 300 and leaves it
    /// false. The tween and the UI call run even when the UI is already in that state.
    /// </summary>
    public void ForceCtrlDanMu(bool state)
    {
        m_DanMuState = !state;
        ChangeDanMuState();
    }

    public void DanMuBtnOnClick()
    {
        // Manual toggling works only during the activity; otherwise a tip is shown.
        if (m_bIsKingActivityTime)
        {
            ChangeDanMuState();
        }
        else
        {
            MessageTipManager.ShowTips(1662275);
        }
    }

    private void ChangeDanMuState()
    {
        // When open: flip to false, play the tween forward and close UI 300. When closed: flip to
        // true, play it in reverse and open UI 300, which requests its data with a Type 5
        // CG_KingMessage_Ask once shown.
        if (m_DanMuState)
        {
            m_DanMuState = !m_DanMuState;
            m_DanMuBtnTween.PlayForward();
            UIManager.CloseUI(300);
        }
        else
        {
            m_DanMuState = !m_DanMuState;
            m_DanMuBtnTween.PlayReverse();
            UIManager.ShowUI(300, delegate
            {
                CG_KingMessage_Ask ask = new CG_KingMessage_Ask();
                ask.Type = 5;
                NetworkSystem.Instance.SendMessage(ask);
            });
        }
    }

    /// <summary>
    /// Runs when the toggle-button tween ends, so the sprites swap after the slide completes, using
    /// the state already flipped by ChangeDanMuState.
    /// </summary>
    private void DanMuBtnMoveFinish()
    {
        m_DanMuBg.spriteName = (m_DanMuState ? "danmuoff" : "danmuon");
        m_DanMuBtn.spriteName = (m_DanMuState ? "danmuon1" : "danmuoff1");
    }

    public void LookBtnOnClick()
    {
        // Unlike flower and bomb, looking needs no activity time, and it shows no tip for a
        // missing or wrong target.
        if (GameManager.gameManager.PlayerDataPool.AttrData.Level < 110L)
        {
            MessageTipManager.ShowTips(14512);
            return;
        }
        Games.LogicObj.Obj_Character selectTarget = ObjManager.Instance.MainPlayer.SelectTarget;
        if (selectTarget != null && selectTarget.ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_NPC)
        {
            Games.LogicObj.Obj_NPC obj_NPC = selectTarget as Games.LogicObj.Obj_NPC;
            if (obj_NPC.NPCType == Shark.NPCType.NPCType_KingOfCapital && obj_NPC.m_KingAvatarData != null)
            {
                // UI 298 is the one ShowSkillPanel closes. Once shown, it asks for data with the
                // same Type 5 message the bullet-comment UI uses.
                UIManager.ShowUI(298, delegate
                {
                    CG_KingMessage_Ask ask = new CG_KingMessage_Ask();
                    ask.Type = 5;
                    NetworkSystem.Instance.SendMessage(ask);
                });
            }
        }
    }
}

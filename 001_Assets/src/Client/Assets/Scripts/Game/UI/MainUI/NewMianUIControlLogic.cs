/*
 * Switches the main HUD between its normal layout and the layouts for several activity modes, and
 * queues reminder popups at start-up. Each Show*MainUI method parks anchored widgets off screen at
 * the m_LeftOut, m_TopOut, m_RightOut or m_BottomOut offsets, closes the side panels and activates
 * one mode layer. Its Close* partner puts the same widgets back at local origin, reopens the
 * panels and parks and deactivates that layer again. The Init* and ShouHu methods do not open
 * windows directly: they register an id and a callback with
 * PlayerDataPool.AutoEquip.AddOtherSpecialId, and the callback later opens the matching panel.
 */
using System.Collections.Generic;
using UnityEngine;
using Games;
using Shark;
using GlobeDefine = Games.GlobeDefine;
using Item = Games.Item;

public partial class NewMianUIControlLogic : ComponentBase
{
    #region 梯子戦

    /// <summary>
    /// Hides most HUD groups, shows the layer found under Type_Top with id 356, and, if the player
    /// is flying, swaps the flight controls for the take-off control. Except for the Type_Bottom
    /// 190 button, none of these lookups is null-checked, so every anchor id used here must resolve
    /// to an object or the call throws partway through. CloseLadderMainUI reverses the layout
    /// changes.
    /// </summary>
    void ShowLadderMainUI()
    {
        //左侧收起
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_BottomLeft, 205).transform.localPosition = m_LeftOut;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_TopLeft, 206).transform.localPosition = m_LeftOut;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Top, 203).transform.localPosition = m_TopOut;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Top, 219).transform.localPosition = m_TopOut;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_TopRight, 207).transform.localPosition = m_RightOut;

        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Left, 197).transform.localPosition = m_LeftOut;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Left, 198).transform.localPosition = m_LeftOut;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Left, 486).transform.localPosition = m_LeftOut;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Left, 570).transform.localPosition = m_LeftOut;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Left, 818).transform.localPosition = m_LeftOut;

        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Center, 191).transform.localPosition = m_BottomOut;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Center, 193).transform.localPosition = m_BottomOut;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Center, 196).transform.localPosition = m_BottomOut;

        // Both flags are false here, so the ride-off and fly-off buttons are hidden;
        // CloseLadderMainUI sends true for ride-off and !IsFlying for fly-off.
        CEventManager.Instance.FireEvent(EEventType.Event_IsOpenRideOffBtn, false);
        CEventManager.Instance.FireEvent(EEventType.Event_IsOpenFlyOffBtn, false);
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_BottomLeft, 184).transform.localPosition = m_BottomOut;

        CloseAutoEquip();
        CloseBossAttention();
        CloseEventQueue();
        CloseBottomMission();
        ClosePassiveSkillPanel();
        CloseNpcPaoPao();

        // The layer is moved to origin before it is activated, so it never appears at its parked
        // m_TopOut offset; the close method parks it there again and deactivates it.
        var ladderRankLayer = GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Top, 356);
        ladderRankLayer.transform.localPosition = Vector3.zero;
        ladderRankLayer.SetActive(true);
        // Fired after the ladder layer is active, so listeners that build the skill panel run with
        // the new layout already in place.
        CEventManager.Instance.FireEvent(EEventType.Event_ShowSkillPanel);
        // Flight case: the fly root is closed and the button at Type_Bottom 190 is replayed. If
        // that button is missing the method returns early, which also skips ShowFlyTakeOff.
        if (Singleton<ObjManager>.Instance.MainPlayer.IsFlying)
        {
            CloseFlyRoot();
            var btn = GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Bottom, 190);
            if (btn == null) return;
            var tween = btn.transform.GetChild(0).GetComponent<TweenPosition>();
            if (tween != null)
            {
                // PlayForward enables the tween and ResetToBeginning rewinds it, so the slide runs
                // again from its start values rather than resuming from wherever it last stopped.
                tween.PlayForward();
                tween.ResetToBeginning();
            }

            // The fade on the button itself is restarted the same way, so the position slide on
            // child 0 and the alpha fade start together.
            var alpha = btn.GetComponent<TweenAlpha>();
            if (alpha != null)
            {
                alpha.PlayForward();
                alpha.ResetToBeginning();
            }
            ShowFlyTakeOff();
        }
    }

    /// <summary>
    /// Restores the HUD after ChiJi mode and clears all ChiJi state in PlayerDataPool. The layout
    /// is restored before the data is cleared. The widgets touched here are a superset of those
    /// ShowChiJiMainUI moves, so widgets it left in place are simply set to origin again.
    /// </summary>
    void CloseChiJiMainUI()
    {
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_BottomLeft, 205).transform.localPosition = Vector3.zero;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_TopLeft, 206).transform.localPosition = Vector3.zero;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Top, 203).transform.localPosition = Vector3.zero;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Top, 219).transform.localPosition = Vector3.zero;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_TopRight, 207).transform.localPosition = Vector3.zero;

        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Left, 197).transform.localPosition = Vector3.zero;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Left, 198).transform.localPosition = Vector3.zero;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Left, 486).transform.localPosition = Vector3.zero;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Left, 570).transform.localPosition = Vector3.zero;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Left, 818).transform.localPosition = Vector3.zero;

        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Center, 191).transform.localPosition = Vector3.zero;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Center, 193).transform.localPosition = Vector3.zero;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Center, 196).transform.localPosition = Vector3.zero;

        CEventManager.Instance.FireEvent(EEventType.Event_IsOpenRideOffBtn, true);
        // The fly-off button is shown only while grounded: IsFlying true sends false, IsFlying
        // false sends true.
        CEventManager.Instance.FireEvent(EEventType.Event_IsOpenFlyOffBtn, !Singleton<ObjManager>.Instance.MainPlayer.IsFlying);
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_BottomLeft, 184).transform.localPosition = Vector3.zero;

        ShowAutoEquip();
        ShowBossAttention();
        ShowEventQueue();
        ShowBottomMission();
        ShowPassiveSkillPanel();
        ShowNpcPaoPao();


        // The ChiJi layer is parked at m_TopOut and then deactivated, mirroring ShowChiJiMainUI,
        // which moves it to origin before activating it.
        var chijiLayer = GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Top, 446);
        chijiLayer.transform.localPosition = m_TopOut;
        chijiLayer.SetActive(false);


        // Resets every ChiJi field to its idle value: ids and the timer use -1, the stage time
        // uses 0, both flags are false and the player list is emptied. IsCanFly is set to false
        // here as well, so flight stays unavailable after leaving the mode until something else
        // sets it again.
        GameManager.gameManager.PlayerDataPool.ChiJiNextQuanId = -1;
        GameManager.gameManager.PlayerDataPool.ChiJiNowQuanId = -1;
        GameManager.gameManager.PlayerDataPool.ChiJiPlayerList.Clear();
        GameManager.gameManager.PlayerDataPool.ChiJiQuanTime = -1;
        GameManager.gameManager.PlayerDataPool.ChiJiStageId = -1;
        GameManager.gameManager.PlayerDataPool.IsChiJiZhongDu = false;
        GameManager.gameManager.PlayerDataPool.IsCanFly = false;
        GameManager.gameManager.PlayerDataPool.ChiJiStageTime = 0;
    }

    /// <summary>
    /// A lighter variant of the ladder layout. The Type_BottomLeft 205, Type_TopLeft 206 and
    /// Type_Top 203 groups stay at origin and visible, and only Type_Top 219 and Type_TopRight 207
    /// are parked among the upper groups. The ride-off button stays enabled. The mode layer uses
    /// Type_Top 446.
    /// </summary>
    void ShowChiJiMainUI()
    {
        //左侧收起
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_BottomLeft, 205).transform.localPosition = Vector3.zero;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_TopLeft, 206).transform.localPosition = Vector3.zero;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Top, 203).transform.localPosition = Vector3.zero;
        // Unlike the ladder layout, only id 219 is parked in the top anchor, while id 203 next to
        // it keeps its normal position.
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Top, 219).transform.localPosition = m_TopOut;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_TopRight, 207).transform.localPosition = m_RightOut;

        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Left, 197).transform.localPosition = m_LeftOut;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Left, 198).transform.localPosition = m_LeftOut;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Left, 486).transform.localPosition = m_LeftOut;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Left, 570).transform.localPosition = m_LeftOut;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Left, 818).transform.localPosition = m_LeftOut;

        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Center, 191).transform.localPosition = m_BottomOut;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Center, 193).transform.localPosition = m_BottomOut;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Center, 196).transform.localPosition = m_BottomOut;

        // Ride-off stays enabled in this mode (true), while fly-off is hidden; the ladder and
        // KuaFu layouts send false for both.
        CEventManager.Instance.FireEvent(EEventType.Event_IsOpenRideOffBtn, true);
        CEventManager.Instance.FireEvent(EEventType.Event_IsOpenFlyOffBtn, false);
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_BottomLeft, 184).transform.localPosition = m_BottomOut;

        CloseAutoEquip();
        CloseBossAttention();
        CloseEventQueue();
        CloseBottomMission();
        ClosePassiveSkillPanel();
        CloseNpcPaoPao();


        var chijiLayer = GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Top, 446);
        chijiLayer.transform.localPosition = Vector3.zero;
        chijiLayer.SetActive(true);


        // In flight the fly root is closed and ShowFlyTakeOff is called only when the Type_Bottom
        // 190 button exists. Here no tween on that button is restarted.
        if (Singleton<ObjManager>.Instance.MainPlayer.IsFlying)
        {
            CloseFlyRoot();
            var btn = GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Bottom, 190);
            if (btn == null) return;
            ShowFlyTakeOff();
        }
    }
    #endregion

    #region 跨服战

    /// <summary>
    /// Undoes ShowLadderMainUI: each widget that method parked returns to local origin and the side
    /// panels reopen. The ladder layer at Type_Top 356 is then parked at m_TopOut and deactivated,
    /// so a later show call starts from the same parked state.
    /// </summary>
    void CloseLadderMainUI()
    {
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_BottomLeft, 205).transform.localPosition = Vector3.zero;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_TopLeft, 206).transform.localPosition = Vector3.zero;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Top, 203).transform.localPosition = Vector3.zero;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Top, 219).transform.localPosition = Vector3.zero;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_TopRight, 207).transform.localPosition = Vector3.zero;

        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Left, 197).transform.localPosition = Vector3.zero;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Left, 198).transform.localPosition = Vector3.zero;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Left, 486).transform.localPosition = Vector3.zero;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Left, 570).transform.localPosition = Vector3.zero;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Left, 818).transform.localPosition = Vector3.zero;

        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Center, 191).transform.localPosition = Vector3.zero;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Center, 193).transform.localPosition = Vector3.zero;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Center, 196).transform.localPosition = Vector3.zero;

        // Ride-off is always re-enabled, but fly-off depends on the current flight state, so
        // leaving the mode while airborne keeps the fly-off button hidden.
        CEventManager.Instance.FireEvent(EEventType.Event_IsOpenRideOffBtn, true);
        CEventManager.Instance.FireEvent(EEventType.Event_IsOpenFlyOffBtn, !Singleton<ObjManager>.Instance.MainPlayer.IsFlying);
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_BottomLeft, 184).transform.localPosition = Vector3.zero;


        ShowAutoEquip();
        ShowBossAttention();
        ShowEventQueue();
        ShowBottomMission();
        ShowPassiveSkillPanel();
        ShowNpcPaoPao();

        // The ladder layer is moved out before being deactivated, so both its position and its
        // active flag match what ShowLadderMainUI expects to undo.
        var ladderRankLayer = GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Top, 356);
        ladderRankLayer.transform.localPosition = m_TopOut;
        ladderRankLayer.SetActive(false);
    }


    /// <summary>
    /// Sets m_IsShowKuaFuUI before any layout work, so the flag is already true even if a lookup
    /// below throws. Parks the same groups as ShowChiJiMainUI plus the Type_BottomRight 583 and
    /// Type_Bottom 359 widgets, hides both the ride-off and fly-off buttons, and activates the
    /// Center 453 layer.
    /// </summary>
    void ShowKuaFuActivityMainUI()
    {
        m_IsShowKuaFuUI = true;
        //左侧收起
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_BottomLeft, 205).transform.localPosition = Vector3.zero;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_TopLeft, 206).transform.localPosition = Vector3.zero;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Top, 203).transform.localPosition = Vector3.zero;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Top, 219).transform.localPosition = m_TopOut;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_TopRight, 207).transform.localPosition = m_RightOut;

        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Left, 197).transform.localPosition = m_LeftOut;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Left, 198).transform.localPosition = m_LeftOut;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Left, 486).transform.localPosition = m_LeftOut;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Left, 570).transform.localPosition = m_LeftOut;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Left, 818).transform.localPosition = m_LeftOut;

        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Center, 191).transform.localPosition = m_BottomOut;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Center, 193).transform.localPosition = m_BottomOut;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Center, 196).transform.localPosition = m_BottomOut;

        // Both buttons are hidden here, unlike ShowChiJiMainUI, which keeps ride-off enabled.
        CEventManager.Instance.FireEvent(EEventType.Event_IsOpenRideOffBtn, false);
        CEventManager.Instance.FireEvent(EEventType.Event_IsOpenFlyOffBtn, false);
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_BottomLeft, 184).transform.localPosition = m_BottomOut;

        GetObjByAnchor(GlobeDefine.EMainUIAchorType.TYpe_BottomRight, 583).transform.localPosition = m_RightOut; //ui自动寻路按钮
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Bottom, 359).transform.localPosition = m_BottomOut; //寻路ui

        CloseAutoEquip();
        CloseBossAttention();
        CloseEventQueue();
        CloseBottomMission();
        ClosePassiveSkillPanel();
        CloseNpcPaoPao();

        var kuaFuLayer = GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Center, 453);
        kuaFuLayer.transform.localPosition = Vector3.zero;
        kuaFuLayer.SetActive(true);
        // Two events in order: the skill panel is requested first, then Event_OpenKuaFuUI tells
        // listeners the KuaFu layer is now active.
        CEventManager.Instance.FireEvent(EEventType.Event_ShowSkillPanel);
        CEventManager.Instance.FireEvent(EEventType.Event_OpenKuaFuUI);

        // Flight case as in ShowChiJiMainUI: fly root closed, take-off control shown only if the
        // Type_Bottom 190 button exists, with no tween restart.
        if (Singleton<ObjManager>.Instance.MainPlayer.IsFlying)
        {
            CloseFlyRoot();
            var btn = GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Bottom, 190);
            if (btn == null) return;
            ShowFlyTakeOff();
        }
    }

    /// <summary>
    /// Clears m_IsShowKuaFuUI first, then restores every widget ShowKuaFuActivityMainUI moved,
    /// including the Type_BottomRight 583 and Type_Bottom 359 widgets, and reopens the side panels.
    /// </summary>
    void CloseKuaFuActivityMainUI()
    {
        m_IsShowKuaFuUI = false;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_BottomLeft, 205).transform.localPosition = Vector3.zero;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_TopLeft, 206).transform.localPosition = Vector3.zero;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Top, 203).transform.localPosition = Vector3.zero;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Top, 219).transform.localPosition = Vector3.zero;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_TopRight, 207).transform.localPosition = Vector3.zero;

        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Left, 197).transform.localPosition = Vector3.zero;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Left, 198).transform.localPosition = Vector3.zero;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Left, 486).transform.localPosition = Vector3.zero;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Left, 570).transform.localPosition = Vector3.zero;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Left, 818).transform.localPosition = Vector3.zero;

        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Center, 191).transform.localPosition = Vector3.zero;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Center, 193).transform.localPosition = Vector3.zero;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Center, 196).transform.localPosition = Vector3.zero;

        CEventManager.Instance.FireEvent(EEventType.Event_IsOpenRideOffBtn, true);
        // Fly-off reappears only when the player is not flying, the same rule CloseLadderMainUI
        // uses.
        CEventManager.Instance.FireEvent(EEventType.Event_IsOpenFlyOffBtn, !Singleton<ObjManager>.Instance.MainPlayer.IsFlying);
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_BottomLeft, 184).transform.localPosition = Vector3.zero;

        GetObjByAnchor(GlobeDefine.EMainUIAchorType.TYpe_BottomRight, 583).transform.localPosition = Vector3.zero;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Bottom, 359).transform.localPosition = Vector3.zero;
        ShowAutoEquip();
        ShowBossAttention();
        ShowEventQueue();
        ShowBottomMission();
        ShowPassiveSkillPanel();
        ShowNpcPaoPao();

        // The layer is parked at m_TopOut although it lives under the Center anchor; it is
        // inactive afterwards, so the offset matters only for the next show call, which resets it
        // to origin.
        var kuaFuLayer = GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Center, 453);
        kuaFuLayer.transform.localPosition = m_TopOut;
        kuaFuLayer.SetActive(false);
        // Fired last, after the layer is already inactive, so Event_CloseKuaFuUI listeners see the
        // restored HUD.
        CEventManager.Instance.FireEvent(EEventType.Event_CloseKuaFuUI);
    }
    #endregion

    /// <summary>
    /// Toggles the main UI from the m_bIsShow flag: true closes it, false opens it.
    /// </summary>
    public void MainUIBtnOnClick()
    {
        if (m_bIsShow) UIManager.CloseMainUI();
        else UIManager.ShowMainUI();
    }

    #region 离线挂机
    /// <summary>
    /// Queues the offline on-hook panel only when function bit 155 is set in FunctionOpen and the
    /// offline time in whole hours is below one. Integer division makes 59 minutes give 0 (queued)
    /// and 60 minutes give 1 (not queued). The queued callback opens OnHookNewSystemPanel.
    /// </summary>
    private void InitOfflineOnHook()
    {
        int offlineTime = GameManager.Instance.PlayerDataPool.OCMinutes;
        if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 155) && offlineTime / 60 < 1)
        {
            GameManager.gameManager.PlayerDataPool.AutoEquip.AddOtherSpecialId((int)SpecialItemId.EndlessCubage, () =>
            {
                UIManager.ShowUI(UIInfo.OnHookNewSystemPanel);
            });
        }
    }
    #endregion

    #region 守护卡显示
    #region 初始化
    /// <summary>
    /// For each of the four card ids the backpack copy is checked first (isEquiped false), and the
    /// equip pack is tried only if the backpack has none. At most one item per id reaches
    /// ShowShouHu, so an id present in both packs is registered once from here.
    /// </summary>
    private void InitShouHu()
    {
        int[] m_Ids = new int[]
        {
            110010043,
            110010053,
            110010063,
            110010073,
        };
        Item.CItem item = null;
        // The loop always runs through all four ids; whether anything is queued is decided inside
        // ShowShouHu.
        for (int i = 0; i < m_Ids.Length; i++)
        {
            item = GetCItemById(m_Ids[i], false);
            if (item != null) ShowShouHu(item);
            else
            {
                item = GetCItemById(m_Ids[i], true);
                if (item != null) ShowShouHu(item);
            }
        }
    }
    #endregion


    /// <summary>
    /// Walks m_ShouHuIds and looks each id up only in the equip pack, unlike InitShouHu, which
    /// prefers the backpack.
    /// </summary>
    private void RefreshShouHu()
    {
        Item.CItem item = null;
        foreach (var id in m_ShouHuIds)
        {
            item = GetCItemById(id, true);
            if (item != null) ShowShouHu(item);
        }
    }

    /// <summary>
    /// isEquiped chooses the source: true searches EquipPack, false searches BackPack. The result
    /// is whatever GetItemByItemId returns for that pack.
    /// </summary>
    private Item.CItem GetCItemById(int id, bool isEquiped)
    {
        if (isEquiped) return GameManager.gameManager.PlayerDataPool.EquipPack.GetItemByItemId(id);
        return GameManager.gameManager.PlayerDataPool.BackPack.GetItemByItemId(id);
    }

    /// <summary>
    /// Queues a renewal popup only when all four tests pass: the item is non-null, its count is at
    /// least 1, it has itself timed out, and CheckShowShouHu finds no live card of its pair. The
    /// queued callback opens ShouHuCardPanel with UpdateShouHuRenew as the completion handler and
    /// the item id as the sole parameter.
    /// </summary>
    private void ShowShouHu(Item.CItem m_item)
    {
        if (m_item != null && m_item.ItemCount >= 1 && m_item.IsShouHuTimeOut() && CheckShowShouHu(m_item.ItemId)) GameManager.gameManager.PlayerDataPool.AutoEquip.AddOtherSpecialId(m_item.ItemId, () => { UIManager.ShowUI(UIInfo.ShouHuCardPanel, UpdateShouHuRenew, m_item.ItemId); });
    }

    /// <summary>
    /// 检测当前守护卡的另外一种卡是不是没有过期
    /// </summary>
    /// <param name="nItemId"></param>
    /// <returns></returns>
    private bool CheckShowShouHu(int nItemId)
    {
        // Pairs the four card ids two by two (043 with 053, 063 with 073). Any other id keeps -1,
        // and the method returns false for it, so no popup.
        int nAnotherId = -1;
        if (nItemId == 110010043)
        {
            nAnotherId = 110010053;
        }
        else if (nItemId == 110010053)
        {
            nAnotherId = 110010043;
        }
        else if (nItemId == 110010063)
        {
            nAnotherId = 110010073;
        }
        else if (nItemId == 110010073)
        {
            nAnotherId = 110010063;
        }

        // Backpack items are added before equip-pack items; order does not affect the result,
        // because any single match can end the scan.
        List<Item.CItem> m_TmpItems = new List<Item.CItem>();
        m_TmpItems.AddRange(GameManager.gameManager.PlayerDataPool.m_oBackPack.m_Items);
        m_TmpItems.AddRange(GameManager.gameManager.PlayerDataPool.m_oEquipPack.m_Items);
        if (nAnotherId == -1) return false;
        // Any copy of either the given id or its partner that has not timed out suppresses the
        // popup. Example: an expired 110010043 in the backpack and a live 110010053 equipped gives
        // false. The method returns true only when every matching card in both packs has expired.
        for (int i = 0; i < m_TmpItems.Count; i++)
        {
            if (m_TmpItems[i].ItemId == nAnotherId || m_TmpItems[i].ItemId == nItemId)
            {
                if (m_TmpItems[i].IsShouHuTimeOut() == false) return false;
            }
        }


        return true;
    }
    /// <summary>
    /// Receives the id passed by ShowShouHu as param[0], which must be a boxed int for the cast.
    /// Builds a fresh CItem carrying only that ItemId and fires Event_UpdateShouHuPanel with it.
    /// The event is fired whatever value bSuccess holds.
    /// </summary>
    private void UpdateShouHuRenew(bool bSuccess, object[] param)
    {
        Item.CItem item = new Games.Item.CItem();
        item.ItemId = (int)param[0];
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateShouHuPanel, item);
    }
    #endregion

    #region 设置全局特效透明度
    /// <summary>
    /// Writes the value straight into EffectSettingManager.MainUIEffectAlpha; no range check is
    /// applied here.
    /// </summary>
    private void SetGlobalEffect(float fAlpha)
    {
        EffectSettingManager.Instance.MainUIEffectAlpha = fAlpha;
    }
    #endregion

    #region 检测背包里是否有寻宝图

    /// <summary>
    /// Scans mission data ids 751 to 779 (29 ids; 780 is excluded) and queues the FindAward1 entry
    /// with OpenFindAwUI once any value has a positive remainder modulo 100. Example: 205 gives 5,
    /// which queues the entry; 300 gives 0 and is skipped. Negative values keep their sign under %
    /// and are skipped. The break means at most one entry is queued.
    /// </summary>
    private void InitFindAward()
    {
        // 自动寻馆任务
        for (int i = 751; i < 780; i++)
        {
            if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)i) % 100 > 0)
            {
                GameManager.gameManager.PlayerDataPool.AutoEquip.AddOtherSpecialId((int)SpecialItemId.FindAward1, OpenFindAwUI);
                break;
            }
        }
    }

    /// <summary>
    /// Opens FindAwardPanel and, from the show callback, fires Event_SwitchFind; both callback
    /// arguments are ignored.
    /// </summary>
    private void OpenFindAwUI()
    {
        UIManager.ShowUI(UIInfo.FindAwardPanel, (vSynv, vParam) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_SwitchFind);
        });
    }
    #endregion

    // 添加面板从MainUIRootNodePanel中移到这了，为了在填适配问题
    public GameObject GetTopRightRoot()
    {
        // Returns the stored m_TopRightRoot reference directly rather than resolving it through
        // GetObjByAnchor.
        return m_TopRightRoot;
    }

    #region 离线竞技场
    /// <summary>
    /// Same parked layout as the ladder mode, with three differences. The Type_BottomLeft 215 and
    /// Type_Bottom 184 widgets are null-checked, so missing ones are skipped. The ladder layer at
    /// Type_Top 356 is also parked. The activated layer is Type_Top 851. No ride-off or fly-off
    /// events are fired, so those buttons keep their current state.
    /// </summary>
    private void ShowOfflineCompetionMainUI()
    {
        //左侧收起
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_BottomLeft, 205).transform.localPosition = m_LeftOut;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_TopLeft, 206).transform.localPosition = m_LeftOut;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Top, 203).transform.localPosition = m_TopOut;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Top, 219).transform.localPosition = m_TopOut;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_TopRight, 207).transform.localPosition = m_RightOut;

        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Left, 197).transform.localPosition = m_LeftOut;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Left, 198).transform.localPosition = m_LeftOut;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Left, 486).transform.localPosition = m_LeftOut;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Left, 570).transform.localPosition = m_LeftOut;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Left, 818).transform.localPosition = m_LeftOut;

        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Center, 191).transform.localPosition = m_BottomOut;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Center, 193).transform.localPosition = m_BottomOut;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Center, 196).transform.localPosition = m_BottomOut;

        // Only this button and the following one are optional; every other lookup here is
        // dereferenced directly.
        var lingShouBtn = GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_BottomLeft, 215);
        if (null != lingShouBtn)
        {
            lingShouBtn.transform.localPosition = m_LeftOut;
        }

        var autoBtn = GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Bottom, 184);
        if (null != autoBtn)
        {
            autoBtn.transform.localPosition = m_BottomOut;
        }

        // The ladder rank layer is only moved, not deactivated, and CloseOfflineCompetionMainUI
        // moves it back to origin without changing its active flag.
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Top, 356).transform.localPosition = m_TopOut;

        CloseAutoEquip();
        CloseBossAttention();
        CloseEventQueue();
        CloseBottomMission();
        ClosePassiveSkillPanel();
        CloseNpcPaoPao();

        var offlineCompetitionLayer = GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Top, 851);
        offlineCompetitionLayer.transform.localPosition = Vector3.zero;
        offlineCompetitionLayer.SetActive(true);
        CEventManager.Instance.FireEvent(EEventType.Event_ShowSkillPanel);
        // In flight, the blood menu effect is also switched off, and the button with id 190 is
        // looked up under TYpe_BottomRight here rather than under Type_Bottom as in the ladder
        // layout. As there, a missing button returns before ShowFlyTakeOff.
        if (Singleton<ObjManager>.Instance.MainPlayer.IsFlying)
        {
            CloseFlyRoot();
            CEventManager.Instance.FireEvent(EEventType.Event_ControlMenuEffect_Blood, false);
            var btn = GetObjByAnchor(GlobeDefine.EMainUIAchorType.TYpe_BottomRight, 190);
            if (btn == null) return;
            // Restarts the child slide and the button fade from their start values, as in
            // ShowLadderMainUI.
            var tween = btn.transform.GetChild(0).GetComponent<TweenPosition>();
            if (tween != null)
            {
                tween.PlayForward();
                tween.ResetToBeginning();
            }

            var alpha = btn.GetComponent<TweenAlpha>();
            if (alpha != null)
            {
                alpha.PlayForward();
                alpha.ResetToBeginning();
            }
            ShowFlyTakeOff();
        }
    }

    /// <summary>
    /// Restores the widgets ShowOfflineCompetionMainUI parked, including the optional
    /// Type_BottomLeft 215 widget and the Type_Top 356 layer, then parks and deactivates the
    /// Type_Top 851 layer. No ride-off or fly-off events are sent.
    /// </summary>
    private void CloseOfflineCompetionMainUI()
    {
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_BottomLeft, 205).transform.localPosition = Vector3.zero;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_TopLeft, 206).transform.localPosition = Vector3.zero;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Top, 203).transform.localPosition = Vector3.zero;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Top, 219).transform.localPosition = Vector3.zero;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_TopRight, 207).transform.localPosition = Vector3.zero;

        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Left, 197).transform.localPosition = Vector3.zero;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Left, 198).transform.localPosition = Vector3.zero;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Left, 486).transform.localPosition = Vector3.zero;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Left, 570).transform.localPosition = Vector3.zero;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Left, 818).transform.localPosition = Vector3.zero;

        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Center, 191).transform.localPosition = Vector3.zero;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Center, 193).transform.localPosition = Vector3.zero;
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Center, 196).transform.localPosition = Vector3.zero;

        // Restores id 184 under the Type_BottomLeft anchor without a null check, so that object
        // must exist when this runs.
        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_BottomLeft, 184).transform.localPosition = Vector3.zero;

        var lingShouBtn = GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_BottomLeft, 215);
        if (null != lingShouBtn)
        {
            lingShouBtn.transform.localPosition = Vector3.zero;
        }

        GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Top, 356).transform.localPosition = Vector3.zero;

        ShowAutoEquip();
        ShowBossAttention();
        ShowEventQueue();
        ShowBottomMission();
        ShowPassiveSkillPanel();
        ShowNpcPaoPao();

        var offlineCompetitionLayer = GetObjByAnchor(GlobeDefine.EMainUIAchorType.Type_Top, 851);
        offlineCompetitionLayer.transform.localPosition = m_TopOut;
        offlineCompetitionLayer.SetActive(false);
    }
    #endregion
}

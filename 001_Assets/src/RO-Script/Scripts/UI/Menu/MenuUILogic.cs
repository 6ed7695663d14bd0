/*
 * Runs a menu panel of feature buttons grouped under left, right, bottom and top-right roots.
 * Awake first looks up buttons, red-point badges and lock overlays by fixed hierarchy paths and
 * wires their clicks, then hides every badge and re-shows those the red-point manager lists, and
 * finally shows or hides each lock overlay from the player's function-open bit flags. Each lock
 * overlay carries a function id in its name after an underscore, and both the lock check and the
 * lock click handler parse that id. Most buttons open one panel through UIManager, while closing
 * plays the roots' tweens and closes the menu after a short delay.
 */
using Games.Item;
using Games.Map;
using Games.UI;
using Lidgren.Network;
using Shark;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Awake is overridden from ComponentBase, and AddAndProcessCoroutine and CheckAndAddComp come from
/// that base class.
/// </summary>
public class MenuUILogic : ComponentBase
{
    #region LockBtnList

    /// <summary>
    /// Filled only by LockObjAddBtnClick during InitAttr. Each entry's name must look like
    /// "Lock_70", because CheckFunctionOpen and LockBtnOnClick read the id from the text after the
    /// first underscore.
    /// </summary>
    private List<GameObject> m_LockObjList = new List<GameObject>();

    #endregion

    #region Root

    /// <summary>
    /// Containers whose TweenAlpha, TweenPosition and TweenScale components CloseUIBtnOnClick
    /// collects and plays when the menu closes.
    /// </summary>
    private GameObject m_LeftRoot;
    private GameObject m_RightRoot;
    private GameObject m_BottomRoot;
    private GameObject m_TopRightRoot;

    #endregion

    #region RedPoint

    /// <summary>
    /// Badge objects that InitkRedPoint hides and then selectively re-enables. The role badge is
    /// shared by several function ids.
    /// </summary>
    private GameObject m_RealmRedPoint;
    private GameObject m_SkillRedPoint;
    private GameObject m_RoleRedPoint;
    private GameObject m_GuildRedPoint;
    private GameObject m_RuneRedPoint;
    private GameObject m_PetRedPoint;
    private GameObject m_CardRedPoint;
    private GameObject m_WingRedPoint;
    private GameObject m_StarSoulRedPoint;
    private GameObject m_EquipRedPoint;
    private GameObject m_HeChengRedPoint;

    #endregion

    #region

    /// <summary>
    /// The order matters. InitAttr assigns every field and fills m_LockObjList, InitkRedPoint would
    /// throw on unassigned badges, and CheckFunctionOpen would do nothing with an empty lock list.
    /// </summary>
    public override void Awake()
    {
        InitAttr();
        InitkRedPoint();
        CheckFunctionOpen();
    }
    /// <summary>
    /// Transform.Find returns null for a missing path, so every path here must exist in the prefab
    /// or the following .gameObject or Find call throws.
    /// </summary>
    private void InitAttr()
    {
        #region FindObj

        // Most badges sit under the button's "Sprite (1)" child, and the click handlers are later
        // attached to those same child transforms, not to the button roots. The pet badge is found
        // under "RedWingBtnPoint" and the guild badge directly under GangBtn.
        var RealmBtn = transform.Find("Left/Left/RealmBtn/Sprite (1)");
        m_RealmRedPoint = RealmBtn.Find("RedPoint").gameObject;
        var SkillBtn = transform.Find("Right/Right/SkillBtn/Sprite (1)");
        m_SkillRedPoint = SkillBtn.Find("RedPoint").gameObject;
        var PersonBtn = transform.Find("Left/Left/PersonBtn/Sprite (1)");
        m_RoleRedPoint = PersonBtn.Find("RedPoint").gameObject;
        m_GuildRedPoint = transform.Find("Bottom/Bottom/DownBtns/GangBtn/RedPoint").gameObject;
        var GuildBtn = transform.Find("Bottom/Bottom/DownBtns/GangBtn/Sprite");
        var BagBtn = transform.Find("Bottom/Bottom/DownBtns/BagBtn");
        var SettingBtn = transform.Find("Bottom/Bottom/DownBtns/SettingBtn");
        var RuneBtn = transform.Find("Right/Right/RuneBtn/Sprite (1)");
        m_RuneRedPoint = RuneBtn.Find("RedPoint").gameObject;
        var PetBtn = transform.Find("Left/Left/PetBtn/Sprite (1)");
        m_PetRedPoint = PetBtn.Find("RedWingBtnPoint").gameObject;
        var CardBtn = transform.Find("Right/Right/CardGameBtn/Sprite (1)");
        m_CardRedPoint = CardBtn.Find("RedPoint").gameObject;
        var WingBtn = transform.Find("Right/Right/WingBtn/Sprite (1)");
        m_WingRedPoint = WingBtn.Find("RedPoint").gameObject;
        var StarSoulBtn = transform.Find("Right/Right/StarSoulBtn/Sprite (1)");
        m_StarSoulRedPoint = StarSoulBtn.Find("RedPoint").gameObject;
        var EquipBtn = transform.Find("Left/Left/EquipBtn/Sprite (1)");
        m_EquipRedPoint = EquipBtn.Find("RedPoint").gameObject;
        var HeChengBtn = transform.Find("Left/Left/HeChengBtn/Sprite (1)");
        m_HeChengRedPoint = HeChengBtn.Find("RedPoint").gameObject;

        // These roots are the targets whose tweens are replayed on close.
        m_LeftRoot = transform.Find("Left/Left").gameObject;
        m_RightRoot = transform.Find("Right/Right").gameObject;
        m_BottomRoot = transform.Find("Bottom/Bottom").gameObject;
        m_TopRightRoot = transform.Find("TopRight/TopRight").gameObject;

        // The numeric suffix of each overlay name is the function id, for example "Lock_70" gives
        // 70. Registering an overlay also gives it its own click handler.
        GameObject HeChengLock = transform.Find("Left/Left/HeChengBtn/Lock_70").gameObject;
        LockObjAddBtnClick(HeChengLock);
        GameObject PetLock = transform.Find("Left/Left/PetBtn/Lock_17").gameObject;
        LockObjAddBtnClick(PetLock);
        GameObject EquipBtnLock = transform.Find("Left/Left/EquipBtn/Lock_28").gameObject;
        LockObjAddBtnClick(EquipBtnLock);
        GameObject RealmBtnLock = transform.Find("Left/Left/RealmBtn/Lock_69").gameObject;
        LockObjAddBtnClick(RealmBtnLock);
        GameObject WingBtnLock = transform.Find("Right/Right/WingBtn/Lock_10").gameObject;
        LockObjAddBtnClick(WingBtnLock);
        GameObject StarSoulBtnLock = transform.Find("Right/Right/StarSoulBtn/Lock_1").gameObject;
        LockObjAddBtnClick(StarSoulBtnLock);
        GameObject RuneBtnLock = transform.Find("Right/Right/RuneBtn/Lock_136").gameObject;
        LockObjAddBtnClick(RuneBtnLock);
        GameObject CardBtnLock = transform.Find("Right/Right/CardGameBtn/Lock_13").gameObject;
        LockObjAddBtnClick(CardBtnLock);
        GameObject GuildLock = transform.Find("Bottom/Bottom/DownBtns/GangBtn/Lock_35").gameObject;
        LockObjAddBtnClick(GuildLock);





        // Both the close button and the Container object get the same close handler, so either one
        // dismisses the menu.
        var CloseBtn = transform.Find("TopRight/TopRight/CloseBtn");
        var Container = transform.Find("Container");

        #endregion

        #region  AddEvent

        TransformObjAddClick(CloseBtn, new EventDelegate(CloseUIBtnOnClick));
        TransformObjAddClick(Container, new EventDelegate(CloseUIBtnOnClick));
        TransformObjAddClick(SkillBtn, new EventDelegate(SkillBtnOnClick));
        TransformObjAddClick(WingBtn, new EventDelegate(WingBtnOnClick));
        TransformObjAddClick(StarSoulBtn, new EventDelegate(StarSoulBtnOnClick));
        TransformObjAddClick(RuneBtn, new EventDelegate(RuneBtnOnClick));
        TransformObjAddClick(CardBtn, new EventDelegate(CardGameBtnOnClick));
        TransformObjAddClick(PersonBtn, new EventDelegate(PropertyBtnOnClick));
        TransformObjAddClick(HeChengBtn, new EventDelegate(NormalCompounBtnOnClick));
        TransformObjAddClick(PetBtn, new EventDelegate(PetBtnOnClick));
        TransformObjAddClick(EquipBtn, new EventDelegate(EquipBtnOnClick));
        TransformObjAddClick(RealmBtn, new EventDelegate(RealmBtnOnClick));
        TransformObjAddClick(GuildBtn, new EventDelegate(GangBtnOnClick));
        TransformObjAddClick(BagBtn, new EventDelegate(BagBtnOnClick));
        TransformObjAddClick(SettingBtn, new EventDelegate(SettingBtnOnClick));

        #endregion

    }

    /// <summary>
    /// A transform without a UIButton is skipped silently, but a null transform would throw on
    /// GetComponent.
    /// </summary>
    private void TransformObjAddClick(Transform btnTr, EventDelegate clickEvent)
    {
        UIButton btn = btnTr.GetComponent<UIButton>();
        if (btn != null)
        {
            btn.onClick.Add(clickEvent);
        }
    }

    /// <summary>
    /// Unlike TransformObjAddClick, this assumes the overlay has a UIButton. The overlay is passed
    /// with LockBtnOnClick when building the delegate, and that handler takes a GameObject whose
    /// name it parses.
    /// </summary>
    private void LockObjAddBtnClick(GameObject lockObj)
    {
        m_LockObjList.Add(lockObj);
        lockObj.GetComponent<UIButton>().onClick.Add(new EventDelegate(LockBtnOnClick, lockObj));
    }

    /// <summary>
    /// The badge state comes only from the honor data: it is shown when an achievement reward is
    /// still unclaimed or a new title exists, whatever isShow holds.
    /// </summary>
    private void ShowRoleRedPoint(bool isShow)
    {
        bool isHaveAchvReward = !GameManager.gameManager.PlayerDataPool.HonorData.IsNoMoreAchvReward();
        bool isHaveNewTitle = GameManager.gameManager.PlayerDataPool.HonorData.IsHasNewTitle();
        if (isHaveAchvReward || isHaveNewTitle)
        {
            m_RoleRedPoint.SetActive(true);
        }
        else
        {
            m_RoleRedPoint.SetActive(false);
        }
    }

    #endregion

    #region Red Point

    /// <summary>
    /// All eleven badges are hidden first, so a badge stays visible only if its id appears in
    /// OtherRedPointList. A null or empty list leaves every badge hidden, a duplicate id just sets
    /// the same badge active again, and ids matching no case are ignored.
    /// </summary>
    private void InitkRedPoint()
    {
        //默认隐藏红点
        m_RealmRedPoint.SetActive(false);
        m_SkillRedPoint.SetActive(false);
        m_RoleRedPoint.SetActive(false);
        m_GuildRedPoint.SetActive(false);
        m_RuneRedPoint.SetActive(false);
        m_PetRedPoint.SetActive(false);
        m_CardRedPoint.SetActive(false);
        m_WingRedPoint.SetActive(false);
        m_StarSoulRedPoint.SetActive(false);
        m_EquipRedPoint.SetActive(false);
        m_HeChengRedPoint.SetActive(false);

        //查找红点
        var redPointList = GameManager.gameManager.UpAndRedPointManager.OtherRedPointList;
        if (redPointList != null && redPointList.Count > 0)
        {
            for (int i = 0; i < redPointList.Count; i++)
            {
                switch (redPointList[i])
                {
                    // These function ids have no badge in this menu. Here continue moves on to the
                    // next list entry.
                    case (int)EFunctionOpenId.Compound://1
                    case (int)EFunctionOpenId.Halt://8
                    case (int)EFunctionOpenId.Tick://10
                    case (int)EFunctionOpenId.Seek://13
                        continue;
                    case (int)EFunctionOpenId.Realm:
                        m_RealmRedPoint.SetActive(true);
                        continue;
                    // State, Title and Achv all switch on the same role badge, so any one of them
                    // is enough to show it.
                    case (int)EFunctionOpenId.State:
                        m_RoleRedPoint.SetActive(true);
                        continue;
                    case (int)EFunctionOpenId.Guild:
                        m_GuildRedPoint.SetActive(true);
                        continue;
                    case (int)EFunctionOpenId.Rune:
                        m_RuneRedPoint.SetActive(true);
                        continue;
                    case (int)EFunctionOpenId.Pet:
                        m_PetRedPoint.SetActive(true);
                        continue;
                    case (int)EFunctionOpenId.CardGame:
                        // The card badge also needs bit 13 of the FunctionOpen flags. That is the
                        // same id the CardGameBtn overlay carries as "Lock_13", so the badge shows
                        // only if the feature is unlocked.
                        bool isOpen = BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 13);
                        if (isOpen)
                        {
                            m_CardRedPoint.SetActive(true);
                        }
                        continue;
                    case (int)EFunctionOpenId.Wing:
                        m_WingRedPoint.SetActive(true);
                        continue;
                    case (int)EFunctionOpenId.Skill:
                        m_SkillRedPoint.SetActive(true);
                        continue;
                    case (int)EFunctionOpenId.StarSoul:
                        m_StarSoulRedPoint.SetActive(true);
                        continue;
                    case (int)EFunctionOpenId.Equipment:
                        m_EquipRedPoint.SetActive(true);
                        continue;
                    case (int)EFunctionOpenId.Title:
                        m_RoleRedPoint.SetActive(true);
                        continue;
                    case (int)EFunctionOpenId.Achv:
                        m_RoleRedPoint.SetActive(true);
                        continue;
                    case (int)EFunctionOpenId.SoulCreate:
                        m_HeChengRedPoint.SetActive(true);
                        continue;
                }
            }
        }
    }
    #endregion

    #region Button Click

    /// <summary>技能</summary>
    public void SkillBtnOnClick()
    {
        // Some handlers cast the EUIID to int and others pass the enum directly. Both ShowUI
        // overloads are used here.
        UIManager.ShowUI((int)EUIID.UISkillPanel);
    }

    /// <summary>修为</summary>
    public void PracticeBodyBtnOnClick()
    {

    }

    /// <summary>宠物</summary>
    public void PetBtnOnClick()
    {
        UIManager.ShowUI((int)EUIID.UIPetHomepage);
    }

    /// <summary>境界</summary>
    public void RealmBtnOnClick()
    {
        UIManager.ShowUI((int)EUIID.UIRealm);
    }

    /// <summary>翅膀</summary>
    public void WingBtnOnClick()
    {
        UIManager.ShowUI((int)EUIID.UIWingStarMain);
    }

    /// <summary>法器</summary>
    public void CardGameBtnOnClick()
    {
        UIManager.ShowUI((int)EUIID.UIFaQiMain);
    }

    /// <summary>文印</summary>
    public void RuneBtnOnClick()
    {
        UIManager.ShowUI((int)EUIID.UIRunenMain);
    }

    /// <summary>装备</summary>
    public void EquipBtnOnClick()
    {
        UIManager.ShowUI(EUIID.UIEquipmentAll);
    }

    /// <summary>
    /// Its signature matches the ShowUI callback form used by NormalCompounBtnOnClick. It ignores
    /// its arguments and only adds the equipment-set panel to UIManager's cached UI info.
    /// </summary>
    private void OpenUIOnCall_EquipSet(bool bSync, object[] vParams)
    {
        UIManager.AddCacheUIInfo(EUIID.UIEquipmentSet);
    }
    /// <summary>星魂</summary>
    public void StarSoulBtnOnClick()
    {
        UIManager.ShowUI((int)EUIID.UIStarMain);
    }

    /// <summary>属性</summary>
    public void PropertyBtnOnClick()
    {
        UIManager.ShowUI((int)EUIID.UIStateMainPanel);
    }

    /// <summary>背包</summary>
    public void BagBtnOnClick()
    {
        UIManager.ShowUI(EUIID.UIPackgePanel);
    }

    /// <summary>帮会</summary>
    public void GangBtnOnClick()
    {
        // Guild handling needs network requests first, so it goes through ShowGuildPanel instead
        // of a single ShowUI call.
        ShowGuildPanel();
    }

    /// <summary>設定</summary>
    public void SettingBtnOnClick()
    {
        UIManager.ShowUI(EUIID.UISelectOption);
    }

    public void TattoBtnOnClick()
    {
        UIManager.ShowUI((int)EUIID.UIEquipmentAll);
    }

    private void ShowGuildPanel()
    {
        // The bless-info request is sent whether or not the player has a guild. If the player has
        // a guild, this method only sends the current-guild request and opens no panel.
        GameManager.gameManager.GuildManager.GetGuildBlessInfoMsg();
        if (GameManager.gameManager.PlayerDataPool.GuildId == -1)//没工会
        {
            UIManager.ShowUI((int)EUIID.UIGuildMgr);
        }
        else
        {
            GameManager.gameManager.GuildManager.GetCurGuildDataMsg(GameManager.gameManager.PlayerDataPool.GuildId, 0);
        }
    }

    /// <summary>護身術</summary>
    public void GodEquipBtnOnClick()
    {
        // Only the failing case does anything, showing a tip and returning. When CheckHaveEquiped
        // is true, the handler ends without further action.
        if (!CheckHaveEquiped())
        {
            MessageTipManager.ShowTips(LanguageConstId.GreenHandnotinuse);
            return;
        }
    }
    private bool CheckHaveEquiped()
    {
        // A null pack, or one that is not a CItemContainer, counts as nothing equipped. Each item
        // in ItemList is assumed non-null.
        CItemContainer vPack = GameManager.gameManager.PlayerDataPool.EquipPack as CItemContainer;
        if (vPack == null)
            return false;
        // The first pass looks for a BodyTalisman item across the whole list, and only after that
        // does the second pass look for Volume. The boolean result is the same whichever is found.
        for (int i = 0; i < vPack.ItemList.Count; i++)
        {
            if (vPack.ItemList[i].GetEquipAttrTab != null && vPack.ItemList[i].GetEquipAttrTab.Component == (int)EquipEffectType.BodyTalisman)//佩戴中
                return true;
        }
        for (int i = 0; i < vPack.ItemList.Count; i++)
        {
            if (vPack.ItemList[i].GetEquipAttrTab != null && vPack.ItemList[i].GetEquipAttrTab.Component == (int)EquipEffectType.Volume)
                return true;
        }
        return false;
    }

    public void BloodBtnOnClick()
    {

    }

    /// <summary>關閉界面按鈕</summary>
    public void CloseUIBtnOnClick()
    {
        // Alpha and position tweens are gathered from all four roots, but a scale tween only from
        // the top-right root. A missing component is skipped.
        List<TweenAlpha> alphaList = new List<TweenAlpha>();
        List<TweenPosition> posList = new List<TweenPosition>();
        List<TweenScale> scaleList = new List<TweenScale>();
        TweenAlpha tAlp = null;
        TweenPosition tPos = null;
        TweenScale tScale = null;
        tAlp = m_LeftRoot.GetComponent<TweenAlpha>();
        if (tAlp != null)
        {
            alphaList.Add(tAlp);
        }
        tPos = m_LeftRoot.GetComponent<TweenPosition>();
        if (tPos != null)
        {
            posList.Add(tPos);
        }
        tAlp = m_RightRoot.GetComponent<TweenAlpha>();
        if (tAlp != null)
        {
            alphaList.Add(tAlp);
        }
        tPos = m_RightRoot.GetComponent<TweenPosition>();
        if (tPos != null)
        {
            posList.Add(tPos);
        }
        tAlp = m_BottomRoot.GetComponent<TweenAlpha>();
        if (tAlp != null)
        {
            alphaList.Add(tAlp);
        }
        tPos = m_BottomRoot.GetComponent<TweenPosition>();
        if (tPos != null)
        {
            posList.Add(tPos);
        }
        tAlp = m_TopRightRoot.GetComponent<TweenAlpha>();
        if (tAlp != null)
        {
            alphaList.Add(tAlp);
        }
        tPos = m_TopRightRoot.GetComponent<TweenPosition>();
        if (tPos != null)
        {
            posList.Add(tPos);
        }
        tScale = m_TopRightRoot.GetComponent<TweenScale>();
        if (tScale != null)
        {
            scaleList.Add(tScale);
        }


        // Each tween is reset before it plays forward, so a repeated close replays from the start
        // value instead of the value left by an earlier run.
        for (int i = 0; i < alphaList.Count; i++)
        {
            alphaList[i].ResetToBeginning();
            alphaList[i].enabled = true;
            alphaList[i].PlayForward();
        }
        for (int i = 0; i < posList.Count; i++)
        {
            posList[i].ResetToBeginning();
            posList[i].enabled = true;
            posList[i].PlayForward();
        }
        for (int i = 0; i < scaleList.Count; i++)
        {
            scaleList[i].ResetToBeginning();
            scaleList[i].enabled = true;
            scaleList[i].PlayForward();
        }
        // Starts CloseUI through the base class helper, so the tweens run while the coroutine
        // waits.
        AddAndProcessCoroutine(CloseUI());
    }

    /// <summary>
    /// Waits 0.1 s before showing the main UI and then closing this menu, giving the tweens that
    /// long to play first.
    /// </summary>
    IEnumerator CloseUI()
    {
        yield return (new WaitForSeconds(0.1f));
        UIManager.ShowMainUI();
        UIManager.CloseUI((int)EUIID.UIMenuUILogic);
    }

    /// <summary>检查功能是否开启</summary>
    private void CheckFunctionOpen()
    {
        // For each overlay the id is taken from its name, for example "Lock_28" gives 28, and the
        // config is looked up. If the config is missing, the error is logged and the method
        // returns, leaving any later overlays in their prefab state. A name without an underscore
        // or with a non-numeric suffix throws.
        if (m_LockObjList != null && m_LockObjList.Count > 0)
        {
            byte[] functionOpenFlag = GameManager.gameManager.PlayerDataPool.FunctionOpen;
            for (int i = 0; i < m_LockObjList.Count; i++)
            {
                GameObject lockObj = m_LockObjList[i];
                int functionBaseId = Convert.ToInt32(lockObj.name.Split('_')[1]);
                FB_FunctionBase funcConfig = FB_FunctionBaseProvider.Instance.GetDataById(functionBaseId);
                if (funcConfig == null)
                {
                    LogModule.ErrorLog($"表 FunctionBase ID 為 {functionBaseId}的數據不存在");
                    return;
                }
                // The bit tested is funcConfig.ID, not the parsed id. When the feature is open,
                // the overlay is hidden, and only for id 35 is the parent's first child also
                // activated. Tracing "Lock_35" under GangBtn with its bit set: the overlay is
                // hidden and GangBtn's first child is shown.
                if (BitOperator.GetBitFlag(functionOpenFlag, funcConfig.ID))
                {
                    if (lockObj.activeSelf)
                    {
                        lockObj.SetActive(false);
                    }
                    if (functionBaseId == 35)
                    {
                        Transform onButton = lockObj.transform.parent.GetChild(0);
                        onButton.gameObject.SetActive(true);
                    }
                }
                else
                {
                    // When the feature is locked, the overlay is shown and the parent's first
                    // child is hidden, whatever the id.
                    if (!lockObj.activeSelf)
                    {
                        lockObj.SetActive(true);
                    }
                    Transform offButton = lockObj.transform.parent.GetChild(0);
                    offButton.gameObject.SetActive(false);
                }


            }
        }

    }

    /// <summary>
    /// Parses the id the same way as CheckFunctionOpen and shows that config row's LockedTipsID
    /// tip. A missing config row is logged and no tip is shown.
    /// </summary>
    public void LockBtnOnClick(GameObject vObj)
    {
        int functionBaseId = Convert.ToInt32(vObj.name.Split('_')[1]);
        FB_FunctionBase funcConfig = FB_FunctionBaseProvider.Instance.GetDataById(functionBaseId);
        if (funcConfig == null)
        {
            LogModule.ErrorLog($"表 FunctionBase ID 為 {functionBaseId}的數據不存在");
            return;
        }
        MessageTipManager.ShowTips(funcConfig.LockedTipsID);
    }

    #endregion

    #region   Normal Compoun Btn Clcik

    /// <summary>普通合成按钮点击（兼容钻石合成）</summary>
    public void NormalCompounBtnOnClick()
    {
        // OnShowHeChengPanel is passed as the ShowUI callback so it can set up the compound panel.
        UIManager.ShowUI((int)EUIID.UIDiamondCompound, OnShowHeChengPanel);
    }

    /// <summary>
    /// The callback ignores bSucc and param and looks up the compound UI itself. When that UI
    /// exists, it gets or adds the DiamondCompoundPanel component and registers
    /// SetNormalCompoundParams as that panel's start delegate. When it is null, nothing happens.
    /// </summary>
    private void OnShowHeChengPanel(bool bSucc, object[] param)
    {
        var uiInfo = UIManager.GetUIByUIInfo(EUIID.UIDiamondCompound);
        if (uiInfo != null)
        {
            var logic = this.CheckAndAddComp<DiamondCompoundPanel>(uiInfo);
            logic.SetNormalOnStartDelegate(SetNormalCompoundParams);
        }
    }

    /// <summary>
    /// The panel calls this through the delegate set in OnShowHeChengPanel. It talks to the panel
    /// only by firing Event_SetNormalCompoundPanelTarget with -1 and true.
    /// </summary>
    private void SetNormalCompoundParams()
    {
        //显示普通合成
        CEventManager.Instance.FireEvent(EEventType.Event_SetNormalCompoundPanelTarget,-1,true);
    }

    #endregion
}

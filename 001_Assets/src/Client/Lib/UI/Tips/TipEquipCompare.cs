/*
 * Builds a two-column equipment tip that shows the item in PlayerDataPool.PopItem beside the item
 * in OtherPlayerData.PopItem and marks which one has the higher combat value. Awake drives all of
 * the setup. Init and Init_Other fill each column by instantiating attribute-section prefabs under
 * their root objects. CheckLine closes one divider line, UpdateSize stacks the sections and sizes
 * the backgrounds, and EquipCompare sets the arrows. The second column also sums extra combat
 * power from its sections before its value labels are written. OnDisable resets the shared flags
 * and lists on GameManager and EquipUtils that the opener set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Games.Item;
using Shark;

public class TipEquipCompare : ComponentBase
{
    public UILabel m_EquipName = null;
    public UILabel m_QiangHuaLvl = null;
    public UIItemCtrl m_EquipItemCtrl = null;
    public UILabel m_EquipCombatValue = null;
    public UILabel m_EquipCommonValue = null;
    public UILabel m_EquipLimitTitle = null;
    public UILabel m_EquipLimitValue = null;
    public UILabel m_EquipProfession = null;
    public UILabel m_EquipComponent = null;
    public GameObject m_StarRoot = null;
    public UILabel m_EquipQHLvl = null;
    public UILabel m_ChangeJobLimit = null;

    public UILabel m_EquipDesc = null;
    public GameObject m_BgIcon = null;
    public GameObject m_BaseAttrRoot = null;
    public GameObject m_ExtinctAttrRoot = null;
    public GameObject m_MiracleAttrRoot = null;
    public GameObject m_AddAttrRoot = null;
    public GameObject m_DiamondRoot = null;
    public GameObject m_EquipSetStonRoot = null;
    public GameObject m_EquipGhostRoot = null;
    public GameObject m_EquipZhuHunRoot = null;

    public GameObject m_BaseAttrTip = null;
    public GameObject m_ExtinctAttrTip = null;
    public GameObject m_MiracleOrXiLianAttrTip = null;
    public GameObject m_DiamondAttrTip = null;
    public GameObject m_EquipSuitObj = null;
    public GameObject m_EquipGhostAttrTip = null;
    public GameObject m_EquipZhuHunAttrTip = null;

    public UILabel m_ShouHuLimit = null;
    public UIScrollView m_EquipScrollView = null;
    public GameObject m_MenPaiLimitObj = null;

    public GameObject m_ButtonObj = null;
    public GameObject m_ButtonObj2 = null;
    public UILabel m_ButtonLabel = null;


    public GameObject m_MySelfTitle = null;
    public GameObject m_CombatUp = null;
    public GameObject m_CombatDown = null;
    public GameObject m_CommonUp = null;
    public GameObject m_CommonDown = null;

    public BoxCollider m_CenterBox = null;
    public UIWidget m_AnchorWidget = null;
    public TipQualityEffect m_TipQualityEffect = null;

    public UILabel m_EquipName_Other = null;
    public UILabel m_QiangHuaLvl_Other = null;
    public UIItemCtrl m_EquipItemCtrl_Other = null;
    public UILabel m_EquipCombatValue_Other = null;
    public UILabel m_EquipCommonValue_Other = null;
    public UILabel m_EquipLimitTitle_Other = null;
    public UILabel m_EquipLimitValue_Other = null;
    public UILabel m_EquipProfession_Other = null;
    public UILabel m_EquipComponent_Other = null;
    public GameObject m_StarRoot_Other = null;
    public UILabel m_EquipQHLvl_Other = null;

    public UILabel m_EquipDesc_Other = null;
    public GameObject m_BgIcon_Other = null;
    public UILabel m_ShouHuLimit_Other = null;
    public GameObject m_BaseAttrRoot_Other = null;
    public GameObject m_ExtinctAttrRoot_Other = null;
    public GameObject m_MiracleAttrRoot_Other = null;
    public GameObject m_AddAttrRoot_Other = null;
    public GameObject m_DiamondRoot_Other = null;
    public GameObject m_EquipSetStonRoot_Other = null;
    public GameObject m_EquipGhost_Other = null;
    public GameObject m_EquipZhuHunRoot_Other = null;
    public UIScrollView m_EquipScrollView_Other = null;
    public GameObject m_MenPaiLimitObj_Other = null;

    public GameObject m_OtherSelfTitle = null;
    public BoxCollider m_CenterBox_Other = null;

    public UISprite m_QualityBg;
    public UISprite m_QualityBg_Other;
    public TipQualityEffect m_TipQualityEffect_Other = null;

    /// <summary>
    /// Item control remembered for the first column. Init takes it from PlayerDataPool or
    /// OtherPlayerData depending on IsComareSelf, and ClosePopEquipUI deselects it and clears it.
    /// </summary>
    private UIItemCtrl m_ItemCtrl = null;
    /// <summary>
    /// Strength level passed to EquipUtils for the first column. It stays -1 until InitBaseInfo
    /// sets it to 0.
    /// </summary>
    private int m_nQHLvl = -1;
    private CItem m_EquipItem = null;
    private FB_CommonItem itemT = null;
    private FB_EquipAttr equipT = null;
    private BaseAttrTip m_MyBaseAttrScript = null;

    /// <summary>
    /// Second-column state that mirrors the fields above. It stays null or -1 when Init_Other
    /// returns early.
    /// </summary>
    private CItem m_EquipItem_Other = null;
    private FB_CommonItem itemT_Other = null;
    private FB_EquipAttr equipT_Other = null;
    private int m_nQHLvl_Other = -1;

    private bool m_IsShowButton = true;
    /// <summary>
    /// VIP level copied from the ShowEquipList entry that matches the second item's guid. It stays
    /// 0 when no entry matches, and the diamond slot unlock check and diamond init both receive it.
    /// </summary>
    private int m_nVipLvl_Other = 0;
    /// <summary>
    /// Running sum of extra combat power from the second column's base, XiLian, ghost, diamond and
    /// suit sections. InitAddCombatValue_Other adds it to the item's combat value, so every
    /// contributing section must be built before that call.
    /// </summary>
    private float m_fAddCombatPower_Other = 0.0f;
    /// <summary>
    /// Base combat power gathered from the second column's base and miracle sections.
    /// m_fBaseCombatPower below does the same for the first column.
    /// </summary>
    private float m_fBaseCombatPower_Other = 0.0f;
    private Vector3 m_CenterPos = new Vector3 (0.0f, -143.0f, 0.0f);
    private float m_fBaseCombatPower = 0f;

    public override void Awake()
    {
        // Both Init calls must create the section children before CheckLine and UpdateSize inspect
        // childCount and read section heights.
        Init();
        Init_Other();

        // If the player is comparing their own item outside an auction, the other title is shown
        // along with the buttons. Any other non-auction case shows the self title, and an auction
        // shows the other title without buttons.
        if (GameManager.gameManager.PlayerDataPool.IsComareSelf && !GameManager.gameManager.PlayerDataPool.IsAuctionTip)
        {
            m_OtherSelfTitle.SetActive(true);
            // ShowBtn has to activate the buttons before UpdateSize runs, because UpdateSize adds
            // 90 to the background height for each active button.
            ShowBtn();
        }
        else if (!GameManager.gameManager.PlayerDataPool.IsAuctionTip)
        {
            m_MySelfTitle.SetActive(true);
        }
        else if (GameManager.gameManager.PlayerDataPool.IsAuctionTip)
        {
            m_OtherSelfTitle.SetActive(true);
        }
        CheckLine();
        CheckLine_Other();

        UpdateSize();
        UpdateSize_Other();
        // Compares the two items' combat values.
        EquipCompare();
        // Applies the Tips116 position offset once the layout is finished.
        Start();
    }

    void Start()
    {
        // When a Tips116 UI is present, this tip is moved to local x = 150. Otherwise its position
        // is left unchanged.
        GameObject uiInfo = UIManager.GetUIByUIInfo(ENUMUILevel.Tips116);
        if (uiInfo != null)
        {
            gameObject.transform.localPosition = new Vector3(150, 0, 0);
        }
    }

    public override void OnDisable()
    {
        // Resets the state the opener put on GameManager and EquipUtils, so the next tip starts
        // from defaults. That state is the compare flag, the other player's PopItem, and both base
        // attribute lists.
        GameManager.gameManager.PlayerDataPool.IsComareSelf = false;
        GameManager.gameManager.OtherPlayerData.PopItem = null;
        EquipUtils.MyBaseAttrList.Clear();
        EquipUtils.OtherBaseAttrList.Clear();
    }

    public override void OnDestroy()
    {
        // Destruction performs the same reset as disabling.
        OnDisable();

    }
    void ScaleEffect()
    {
        if (m_AnchorWidget != null)
        {
            // Reuses a TweenScale already on the anchor widget or adds one. It then plays a single
            // 0.25 s scale from zero to full size, with ignoreTimeScale set so it runs at any
            // Time.timeScale.
            TweenScale tween = m_AnchorWidget.gameObject.GetComponent<TweenScale>();
            if (tween == null)
            {
                tween = m_AnchorWidget.gameObject.AddComponent<TweenScale>();
            }
            tween.from = Vector3.zero;
            tween.to = new Vector3(1, 1, 1);

            tween.style = UITweener.Style.Once;
            tween.duration = 0.25f;
            tween.delay = 0.0f;
            tween.ignoreTimeScale = true;
            tween.animationCurve = new AnimationCurve(new Keyframe[]{
			new Keyframe(0f, 0.001708984f, 2.513753f, 2.513753f), 
			new Keyframe(0.25f, 0.65f, 2.32096f, 1.031073f), 
			new Keyframe(1, 1f, 0.09053117f, 0.09053117f)});
        }
    }

    public void Init()
    {
        ScaleEffect();
        m_EquipItem = GameManager.gameManager.PlayerDataPool.PopItem;
        // IsComareSelf decides whether the remembered item control comes from the player's own
        // data or from the other player's data. This choice is made before the null check, so it
        // happens even when there is no item.
        if (GameManager.gameManager.PlayerDataPool.IsComareSelf == true)
        {
            m_ItemCtrl = GameManager.gameManager.PlayerDataPool.ItemCtrl;
        }
        else
        {
            m_ItemCtrl = GameManager.gameManager.OtherPlayerData.ItemCtrl;
        }
        // A missing item or table is logged and stops the method before any section or label for
        // this column is filled.
        if (m_EquipItem == null)
        {
            LogModule.ErrorLog("TipEquipCompare m_EquipItem is Null");
            return;

        }
        itemT = m_EquipItem.GetCommonItemTab;
        equipT = m_EquipItem.GetEquipAttrTab;
        if (itemT == null)
        {
            LogModule.ErrorLog("TipEquipCompare itemT is Null");
            return;
        }
        if (equipT == null)
        {
            LogModule.ErrorLog("TipEquipCompare equipT is Null");
            return;
        }
        // InitAddCombatValue runs after InitBaseInfo, so its text replaces whatever the two combat
        // labels held after EquipUtils filled the base info.
        InitBaseInfo();
        InitEquipDesc();
        InitBaseAttr();
        InitExtinctAttr();
        InitMiracleAttr();
        InitDiamondAttr();
        InitAddCombatValue();

        InitZhuHunAttr();
        CheckShouHu();
        CheckChangJob();
    }

    public void Init_Other()
    {
        // The second column reads OtherPlayerData.PopItem and follows the same null-and-table
        // checks as Init.
        m_EquipItem_Other = GameManager.gameManager.OtherPlayerData.PopItem;
        if (m_EquipItem_Other == null)
        {
            LogModule.ErrorLog("TipEquipCompare m_EquipItem_Other is Null");
            return;
        }
        itemT_Other = m_EquipItem_Other.GetCommonItemTab;
        equipT_Other = m_EquipItem_Other.GetEquipAttrTab;
        if (itemT_Other == null)
        {
            LogModule.ErrorLog("TipEquipCompare itemT_Other is Null");
            return;
        }
        if (equipT_Other == null)
        {
            LogModule.ErrorLog("TipEquipCompare equipT_Other is Null");
            return;
        }

        // InitBaseInfo_Other must run first, because it sets m_nQHLvl_Other and m_nVipLvl_Other,
        // which the base attribute and diamond sections consume. InitAddCombatValue_Other comes
        // after every section that adds to m_fAddCombatPower_Other.
        InitBaseInfo_Other();
        InitEquipDesc_Other();
        InitBaseAttr_Other();
        InitExtinctAttr_Other();
        InitMiracleAttr_Other();
        InitDiamondAttr_Other();
        InitXiLian_Other();
        InitEquipGhost_Other();
        InitEquipSuit_Other();
         InitAddCombatValue_Other();

        InitZhuHunAttr_Other();
        CheckShouHu_Other();
    }

    void CheckLine()
    {
        // For a ring, the base attribute section has its line closed. Otherwise the diamond
        // section's line is closed, but only when a diamond section exists and no ZhuHun section
        // was built.
        if (equipT.Component == (int)EnumEquipPartType.EquipPart_Ring)
        {
            if (m_BaseAttrRoot.transform.childCount > 0)
            {
                BaseAttrTip baseAttr = this.CheckAndAddComp<BaseAttrTip>(m_BaseAttrRoot.transform.GetChild(0).gameObject);
                baseAttr.CloseLine();
            }
        }
        else
        {
            if (m_EquipZhuHunRoot.transform.childCount == 0)
                if (m_DiamondRoot.transform.childCount > 0)
                {
                    DiamondInlayedTips baseAttr = this.CheckAndAddComp<DiamondInlayedTips>(m_DiamondRoot.transform.GetChild(0).gameObject);
                    baseAttr.CloseLine();
                }
        }
    }

    void UpdateSize()
    {
        // nHeight is the background sprite height. It starts at 172, grows with the scroll view's
        // content, and is capped at 576.
        int nHeight = 172;

        // height is the running offset from the top of the scroll content. Each section after the
        // base one adds a 20 gap and is placed at -height. Example: base 100, then extinct placed
        // at -120 with height 60, then miracle placed at -200.
        int height = 0;
        if (m_BaseAttrRoot.transform.childCount != 0)
        {
            BaseAttrTip baseAttr = this.CheckAndAddComp<BaseAttrTip>(m_BaseAttrRoot.transform.GetChild(0).gameObject);
            height += baseAttr.BaseAttrHeight;
        }
        if (m_ExtinctAttrRoot.transform.childCount != 0)
        {
            height += 20;
            m_ExtinctAttrRoot.transform.localPosition = new Vector3(0, -height, 0);
            ExtinctAttrTip extinctAttr = this.CheckAndAddComp<ExtinctAttrTip>(m_ExtinctAttrRoot.transform.GetChild(0).gameObject);
            height += extinctAttr.ExtinctAttrHeight;
        }
        if (m_MiracleAttrRoot.transform.childCount != 0)
        {
            height += 20;
            m_MiracleAttrRoot.transform.localPosition = new Vector3(0, -height, 0);
            MiracleOrXiLianAttrTip miracleAttr = this.CheckAndAddComp<MiracleOrXiLianAttrTip>(m_MiracleAttrRoot.transform.GetChild(0).gameObject);
            height += (int)(miracleAttr.MiracleAttrHeight);
        }
        if (m_DiamondRoot.transform.childCount != 0)
        {
            height += 20;
            m_DiamondRoot.transform.localPosition = new Vector3(0, -height, 0);
            DiamondInlayedTips diamond = this.CheckAndAddComp<DiamondInlayedTips>(m_DiamondRoot.transform.GetChild(0).gameObject);
            height += (int)diamond.ContentHeight;
        }
        if (m_EquipZhuHunRoot.transform.childCount != 0)
        {
            height += 20;
            m_EquipZhuHunRoot.transform.localPosition = new Vector3(0, -height, 0);
            // Uses GetComponent rather than CheckAndAddComp, so the ZhuHun prefab must already
            // carry ZhuHunAttrTip.
            var zhuhunAttr = m_EquipZhuHunRoot.transform.GetChild(0).GetComponent<ZhuHunAttrTip>();
            height += zhuhunAttr.Height;
        }

        // The bounds read here reflect the sections positioned above, so the stacking has to
        // happen first.
        nHeight += (int)(m_EquipScrollView.bounds.size.y);

        // Content taller than 195 pins the background at 360 and makes the 200-high collider the
        // drag area, with dragging always enabled. Example: content height 250 gives nHeight 360,
        // then 470 after the +110 step.
        if (m_EquipScrollView.bounds.size.y > 195)
        {
            m_MenPaiLimitObj.transform.localPosition = new Vector3(0, -360, 0);
            nHeight = 360;
            m_CenterBox.center = Vector3.zero;
            m_CenterBox.size = new Vector3(m_EquipScrollView.bounds.size.x, 200, m_EquipScrollView.bounds.size.z);
            m_EquipScrollView.disableDragIfFits = false;
        }
        else
        {
            m_MenPaiLimitObj.transform.localPosition = new Vector3(0, -nHeight, 0);
            // The collider is shifted to centre short content within the 200 area. Example:
            // content height 150 gives nHeight 322, MenPai row at -322, offset 50, and collider
            // centre y 25 (integer division). Dragging is disabled when the content fits.
            int offset = 200 - (int)(m_EquipScrollView.bounds.size.y);
            m_CenterBox.center = new Vector3(0, offset / 2, 0);
            m_CenterBox.size = m_EquipScrollView.bounds.size;
            m_EquipScrollView.disableDragIfFits = true;
        }

        // Each active button sits 10 above the current bottom and adds 90. Example: 432 plus one
        // button gives 522, and two buttons would give 612, which the next cap reduces to 576.
        nHeight += 110;

        if (m_ButtonObj.activeSelf)
        {
            m_ButtonObj.transform.localPosition = new Vector3(0, -nHeight + 10, 0);
            nHeight += 90;
        }

        if (m_ButtonObj2.activeSelf)
        {
            m_ButtonObj2.transform.localPosition = new Vector3(0, -nHeight + 10, 0);
            nHeight += 90;
        }

        if (nHeight > 576)
        {
            nHeight = 576;
        }

        m_BgIcon.GetComponent<UISprite>().height = nHeight;
    }

    void InitBaseInfo()
    {
        // The first column always shows strength level 0.
        m_nQHLvl = 0;
        EquipUtils.InitEquipBaseInfo(m_EquipItemCtrl, m_EquipItem, m_EquipName, m_EquipCombatValue,
            m_EquipCommonValue, m_EquipLimitTitle, m_EquipLimitValue, m_EquipProfession, m_EquipComponent,
            m_QiangHuaLvl, m_nQHLvl, m_StarRoot, m_EquipQHLvl);

        InitTipQualityEffect();
    }

    void InitTipQualityEffect()
    {
        if (m_TipQualityEffect != null)
        {
            m_TipQualityEffect.InitEffect(m_EquipItem);

        }
    }

    void InitEquipDesc()
    {
        // Swaps one color tag for another and turns both "#r" and the two-character text "\n" into
        // real newlines before showing the table's Tips text.
        m_EquipDesc.text = itemT.Tips.Replace("[43596b]", "[ffffff]").Replace("#r", "\n").Replace("\\n", "\n");
    }

    void CheckLine_Other()
    {
        if (equipT_Other.Component == (int)EnumEquipPartType.EquipPart_Ring)
        {
            if (m_BaseAttrRoot_Other.transform.childCount > 0)
            {
                BaseAttrTip baseAttr = this.CheckAndAddComp<BaseAttrTip>(m_BaseAttrRoot_Other.transform.GetChild(0).gameObject);
                baseAttr.CloseLine();
            }
        }
        else
        {
            // The second column decides whether to close the diamond line using the suit stone
            // root, where the first column uses the ZhuHun root.
            if (m_EquipSetStonRoot_Other.transform.childCount == 0)
                if (m_DiamondRoot_Other.transform.childCount > 0)
                {
                    DiamondInlayedTips baseAttr = this.CheckAndAddComp<DiamondInlayedTips>(m_DiamondRoot_Other.transform.GetChild(0).gameObject);
                    baseAttr.CloseLine();
                }
        }
    }

    void UpdateSize_Other()
    {
        // Same layout rules as UpdateSize, with extra XiLian, ghost and suit sections and no
        // buttons.
        int nHeight = 172;
        int height = 0;
        if (m_BaseAttrRoot_Other.transform.childCount != 0)
        {
            BaseAttrTip baseAttr = this.CheckAndAddComp<BaseAttrTip>(m_BaseAttrRoot_Other.transform.GetChild(0).gameObject);
            height += baseAttr.BaseAttrHeight;
        }
        if (m_ExtinctAttrRoot_Other.transform.childCount != 0)
        {
            height += 20;
            m_ExtinctAttrRoot_Other.transform.localPosition = new Vector3(0, -height, 0);
            ExtinctAttrTip extinctAttr = this.CheckAndAddComp<ExtinctAttrTip>(m_ExtinctAttrRoot_Other.transform.GetChild(0).gameObject);
            height += extinctAttr.ExtinctAttrHeight;
        }
        if (m_MiracleAttrRoot_Other.transform.childCount != 0)
        {
            height += 20;
            m_MiracleAttrRoot_Other.transform.localPosition = new Vector3(0, -height, 0);
            MiracleOrXiLianAttrTip miracleAttr = this.CheckAndAddComp<MiracleOrXiLianAttrTip>(m_MiracleAttrRoot_Other.transform.GetChild(0).gameObject);
            height += (int)(miracleAttr.MiracleAttrHeight);
        }
        if (m_AddAttrRoot_Other.transform.childCount != 0)
        {
            height += 20;
            m_AddAttrRoot_Other.transform.localPosition = new Vector3(0, -height, 0);
            MiracleOrXiLianAttrTip addAttr = this.CheckAndAddComp<MiracleOrXiLianAttrTip>(m_AddAttrRoot_Other.transform.GetChild(0).gameObject);
            // The XiLian section reuses MiracleOrXiLianAttrTip but measures XiLianAttrHeight
            // instead of MiracleAttrHeight.
            height += (int)(addAttr.XiLianAttrHeight);
        }

        if (m_EquipGhost_Other.transform.childCount != 0)
        {
            height += 20;
            m_EquipGhost_Other.transform.localPosition = new Vector3(0, -height, 0);
            EquipGhostAttrTip equipGhostAttr = this.CheckAndAddComp<EquipGhostAttrTip>(m_EquipGhost_Other.transform.GetChild(0).gameObject);
            height += equipGhostAttr.BaseAttrHeight;
        }
        if (m_DiamondRoot_Other.transform.childCount != 0)
        {
            height += 20;
            m_DiamondRoot_Other.transform.localPosition = new Vector3(0, -height, 0);
            DiamondInlayedTips diamond = this.CheckAndAddComp<DiamondInlayedTips>(m_DiamondRoot_Other.transform.GetChild(0).gameObject);
            height += (int)diamond.ContentHeight;
        }
        if (m_EquipZhuHunRoot_Other.transform.childCount != 0)
        {
            height += 20;
            m_EquipZhuHunRoot_Other.transform.localPosition = new Vector3(0, -height, 0);
            var zhuhunAttr = m_EquipZhuHunRoot_Other.transform.GetChild(0).GetComponent<ZhuHunAttrTip>();
            height += zhuhunAttr.Height;
        }
        Transform equipSuit = m_EquipSetStonRoot_Other.transform;
        if (equipSuit.childCount != 0)
        {
            // The suit stone block is pulled up 15 before placement. Only the second child is
            // moved, to -(first child's height + 10). Example: heights 40 and 30 after running
            // height 200 give a root at -185, the second child at -50, and a total of 255.
            height -= 15;
            equipSuit.localPosition = new Vector3(0, -height, 0);
            int oriHeight = 0;
            for (int i = 0; i < equipSuit.childCount; i++)
            {
                StoneEffectItem effect = this.CheckAndAddComp<StoneEffectItem>(equipSuit.GetChild(i).gameObject);
                if (i == 1)
                {
                    height += 10;
                    oriHeight += 10;
                    effect.gameObject.transform.localPosition = new Vector3(0, -oriHeight, 0);
                }

                if (i == 0)
                {
                    oriHeight = effect.Height;
                }
                height += effect.Height;
            }
        }
        nHeight += (int)(m_EquipScrollView_Other.bounds.size.y);
        if (m_EquipScrollView_Other.bounds.size.y > 195)
        {
            m_MenPaiLimitObj_Other.transform.localPosition = new Vector3(0, -360, 0);
            nHeight = 360;
            m_CenterBox_Other.center = Vector3.zero;
            m_CenterBox_Other.size = new Vector3(m_EquipScrollView_Other.bounds.size.x, 200, m_EquipScrollView_Other.bounds.size.z);
            m_EquipScrollView_Other.disableDragIfFits = false;
        }
        else
        {
            m_MenPaiLimitObj_Other.transform.localPosition = new Vector3(0, -nHeight, 0);
            int offset = 200 - (int)(m_EquipScrollView_Other.bounds.size.y);
            m_CenterBox_Other.center = new Vector3(0, offset / 2, 0);
            m_CenterBox_Other.size = m_EquipScrollView_Other.bounds.size;
            m_EquipScrollView_Other.disableDragIfFits = true;
        }
        nHeight += 110;

        if (nHeight > 576)
        {
            nHeight = 576;
        }
        m_BgIcon_Other.GetComponent<UISprite>().height = nHeight;
    }

    void InitBaseInfo_Other()
    {
        // Takes the strength and VIP levels from the ShowEquipList entry whose guid matches the
        // second item. The first match wins.
        List<ChatShowEquip> showEquiplist = GameManager.gameManager.OtherPlayerData.ShowEquipList;
        for (int i = 0; i < showEquiplist.Count; i++)
        {
            if (showEquiplist[i].Equip.ItemGuid == m_EquipItem_Other.ItemGuid)
            {
                m_nQHLvl_Other = showEquiplist[i].EquipQHLevel;
                m_nVipLvl_Other = showEquiplist[i].VipLvl;
                break;
            }
        }
        // If the second item's guid is found in the player's own backpack or equipped list,
        // IsOtherTips is cleared and the button flag is set.
        List<CItem> bakList = GameManager.gameManager.PlayerDataPool.BackPack.GetList();
        List<CItem> equipList = GameManager.gameManager.PlayerDataPool.EquipPack.GetList();
        for (int i = 0; i < bakList.Count; i++)
        {
            if (bakList[i].ItemGuid == m_EquipItem_Other.ItemGuid)
            {
                GameManager.gameManager.OtherPlayerData.IsOtherTips = false;
                m_IsShowButton = true;
                break;
            }
        }
        for (int i = 0; i < equipList.Count; i++)
        {
            if (equipList[i].ItemGuid == m_EquipItem_Other.ItemGuid)
            {
                GameManager.gameManager.OtherPlayerData.IsOtherTips = false;
                m_IsShowButton = true;
                break;
            }
        }
        // When IsOtherTips is false, the strength level comes from the player's own
        // EquipStrengthenLvl for that part instead of from ShowEquipList.
        if (!GameManager.gameManager.OtherPlayerData.IsOtherTips)
        {
            // A negative part from the guid lookup means the item is not equipped, so the part
            // comes from the item's equip table instead.
            int nPart = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipComponetByGuId(m_EquipItem_Other.ItemGuid);
            if (nPart < 0)
            {
                nPart = m_EquipItem_Other.GetEquipAttrTab.Component;
            }
            m_nQHLvl_Other = GameManager.gameManager.PlayerDataPool.EquipStrengthenLvl[nPart];  // 强化等级
        }
        EquipUtils.InitEquipBaseInfo(m_EquipItemCtrl_Other, m_EquipItem_Other, m_EquipName_Other, m_EquipCombatValue_Other, m_EquipCommonValue_Other, m_EquipLimitTitle_Other, m_EquipLimitValue_Other, m_EquipProfession_Other, m_EquipComponent_Other, m_QiangHuaLvl_Other, m_nQHLvl_Other, m_StarRoot_Other, m_EquipQHLvl_Other);


    }

    void InitEquipDesc_Other()
    {
        m_EquipDesc_Other.text = itemT_Other.Tips.Replace("[43596b]", "[ffffff]").Replace("#r", "\n").Replace("\\n", "\n");
    }

    void InitAddCombatValue()
    {

        // Both labels show the same combat value for the first column.
        m_EquipCombatValue.text = m_EquipItem.GetCombatValue() + "";
        m_EquipCommonValue.text = m_EquipItem.GetCombatValue() + "";
    }

    void InitBaseAttr()
    {
        // The childCount check ensures each section is instantiated only once, even if Init runs
        // again.
        if (m_BaseAttrTip != null && m_BaseAttrRoot.transform.childCount == 0)
        {
            GameObject go = NGUITools.AddChild(m_BaseAttrRoot, m_BaseAttrTip);
            m_MyBaseAttrScript = this.CheckAndAddComp<BaseAttrTip>(go);

            // The first column's base section receives strength level 0 and false for its final
            // flag. The second column's base section receives m_nQHLvl_Other and true.
            m_MyBaseAttrScript.InitEquipBaseAttr(m_EquipItem, false, null, 0, true,false);
            m_fBaseCombatPower += m_MyBaseAttrScript.BaseCombatPower;
        }
    }

    void InitExtinctAttr()
    {
        // An extinct section is built only when the item's RMBAttribute is above zero.
        if (m_ExtinctAttrRoot != null && m_ExtinctAttrRoot.transform.childCount == 0 && m_EquipItem.GetEquipAttrTab.RMBAttribute > 0)
        {
            GameObject go = NGUITools.AddChild(m_ExtinctAttrRoot, m_ExtinctAttrTip);
            this.CheckAndAddComp<ExtinctAttrTip>(go).InitEquipExtinctAttr(m_EquipItem, null, false);
        }
    }

    void InitExtinctAttr_Other()
    {
        if (m_ExtinctAttrRoot_Other != null && m_ExtinctAttrRoot_Other.transform.childCount == 0 && m_EquipItem_Other.GetEquipAttrTab.RMBAttribute > 0)
        {
            GameObject go = NGUITools.AddChild(m_ExtinctAttrRoot_Other, m_ExtinctAttrTip);
            this.CheckAndAddComp<ExtinctAttrTip>(go).InitEquipExtinctAttr(m_EquipItem_Other, null, false);
        }
    }

    /// <summary>
    /// 附加属性值等于总属性除战力
    /// </summary>
    void InitAddCombatValue_Other()
    {
        m_EquipCombatValue_Other.text = m_EquipItem_Other.GetCombatValue() + "";
        // The common label shows m_fAddCombatPower_Other, truncated to long, plus the combat
        // value. Example: added 123.7 and combat 1000 give 1123.
        long otherCombat = (long)m_fAddCombatPower_Other + m_EquipItem_Other.GetCombatValue();
        m_EquipCommonValue_Other.text = otherCombat + "";
    }

    void InitBaseAttr_Other()
    {
        if (m_BaseAttrTip != null && m_BaseAttrRoot_Other.transform.childCount == 0)
        {
            GameObject go = NGUITools.AddChild(m_BaseAttrRoot_Other, m_BaseAttrTip);
            BaseAttrTip otherBaseAttrTip = this.CheckAndAddComp<BaseAttrTip>(go);
            otherBaseAttrTip.InitEquipBaseAttr(m_EquipItem_Other, false, null, m_nQHLvl_Other, true,true);
            m_fBaseCombatPower_Other += otherBaseAttrTip.BaseCombatPower;
            // The base section feeds both running sums: base power and added power.
            m_fAddCombatPower_Other += otherBaseAttrTip.AddCombatPower;
        }
        // The quality effect for the second column is initialised here, even if the base section
        // already existed.
        InitTipQualityEffect_Other();
    }


    void InitTipQualityEffect_Other()
    {
        if (m_TipQualityEffect_Other != null)
        {
            m_TipQualityEffect_Other.InitEffect(m_EquipItem_Other);

        }
    }

    void InitMiracleAttr()
    {
        // A null or empty ArtifactAttrList means no miracle section is built.
        if (m_EquipItem.ArtifactAttrList == null)
        {
            return;
        }
        if (m_EquipItem.ArtifactAttrList.Count == 0)
        {
            return;
        }
        if (m_MiracleOrXiLianAttrTip != null && m_MiracleAttrRoot.transform.childCount == 0)
        {
            GameObject go = NGUITools.AddChild(m_MiracleAttrRoot, m_MiracleOrXiLianAttrTip);
            MiracleOrXiLianAttrTip miracleAttrTip = this.CheckAndAddComp<MiracleOrXiLianAttrTip>(go);
            miracleAttrTip.InitMiracleAttr(m_EquipItem);
            m_fBaseCombatPower += miracleAttrTip.BaseCombatPower;
        }
    }

    void InitMiracleAttr_Other()
    {
        if (m_EquipItem_Other.ArtifactAttrList == null)
        {
            return;
        }
        if (m_EquipItem_Other.ArtifactAttrList.Count == 0)
        {
            return;
        }
        if (m_MiracleOrXiLianAttrTip != null && m_MiracleAttrRoot_Other.transform.childCount == 0)
        {
            GameObject go = NGUITools.AddChild(m_MiracleAttrRoot_Other, m_MiracleOrXiLianAttrTip);
            MiracleOrXiLianAttrTip otherMiracleAttrTip = this.CheckAndAddComp<MiracleOrXiLianAttrTip>(go);
            otherMiracleAttrTip.InitMiracleAttr(m_EquipItem_Other);
            m_fBaseCombatPower_Other += otherMiracleAttrTip.BaseCombatPower;
        }
    }

    void InitXiLian_Other()
    {
        // XiLian attributes are skipped for rings and for items with a negative guid.
        if (equipT_Other.Component == (int)EnumEquipPartType.EquipPart_Ring)
        {
            return;
        }
        if (m_EquipItem_Other.ItemGuid < 0)
        {
            return;
        }
        if (m_MiracleOrXiLianAttrTip != null && m_AddAttrRoot_Other.transform.childCount == 0)
        {
            // The part is found only through the player's own equip pack, by guid, with no
            // fallback to the equip table. IsHaveXiLianAttr decides whether a section is built and
            // fills attrList.
            int nPart = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipComponetByGuId(m_EquipItem_Other.ItemGuid);
            List<long> xilianAttr = GameManager.gameManager.PlayerDataPool.GetXiLianAttr(nPart);

            List<long> attrList = new List<long>();
            if (EquipUtils.IsHaveXiLianAttr(xilianAttr, ref attrList))
            {
                GameObject go = NGUITools.AddChild(m_AddAttrRoot_Other, m_MiracleOrXiLianAttrTip);
                MiracleOrXiLianAttrTip otherMiracleAttrTip = this.CheckAndAddComp<MiracleOrXiLianAttrTip>(go);
                otherMiracleAttrTip.InitXiLianAttr(attrList);
                m_fAddCombatPower_Other += otherMiracleAttrTip.AddCombatPower;
            }
        }
    }

    void InitEquipGhost_Other()
    {
        // Returns before building the ghost section if the first column's equip table marks a
        // ring, if this is an auction tip, or if the second item's guid is negative.
        if (equipT.Component == (int)EnumEquipPartType.EquipPart_Ring)
        {
            return;
        }
		if (GameManager.gameManager.PlayerDataPool.IsAuctionTip)
		{
			return;
		}
        if (m_EquipItem_Other.ItemGuid < 0)
        {
            return;
        }
        // The section also requires the EquipGhost function-open bit and a ghost on the item's
        // part.
        if (m_EquipGhostAttrTip != null && m_EquipGhost_Other.transform.childCount == 0
            && BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EnumFunctionOpen.EquipGhost)
            && GameManager.gameManager.PlayerDataPool.EquipGhostData.IsHaveGhost(m_EquipItem_Other.GetEquipAttrTab.Component))
        {
            GameObject go = NGUITools.AddChild(m_EquipGhost_Other, m_EquipGhostAttrTip);
            EquipGhostAttrTip equipGhostAttrTip = this.CheckAndAddComp<EquipGhostAttrTip>(go);
            equipGhostAttrTip.InitEquipGhostAttr(m_EquipItem_Other, false);
            m_fAddCombatPower_Other += equipGhostAttrTip.AddCombatPower;
        }
    }

    void InitDiamondAttr()
    {
        // Rings get no diamond section.
        if (equipT.Component == (int)EnumEquipPartType.EquipPart_Ring)
        {
            return;
        }
        if (m_DiamondAttrTip != null && m_DiamondRoot.transform.childCount == 0)
        {
            // The section is built only when slot 0 is unlocked for this item and part. The second
            // column also passes the owner's VIP level to this check.
            if (!InlayData.IsSlotUnLock(m_EquipItem, equipT.Component, 0))
            {
                return;
            }
            GameObject go = NGUITools.AddChild(m_DiamondRoot, m_DiamondAttrTip);
            this.CheckAndAddComp<DiamondInlayedTips>(go).Init(m_EquipItem, false);
        }
    }

    void InitDiamondAttr_Other()
    {
        if (equipT_Other.Component == (int)EnumEquipPartType.EquipPart_Ring)
        {
            return;
        }
        if (m_DiamondAttrTip != null && m_DiamondRoot_Other.transform.childCount == 0)
        {
            if (!InlayData.IsSlotUnLock(m_EquipItem_Other, equipT_Other.Component, 0, null, m_nVipLvl_Other))
            {
                return;
            }
            GameObject go = NGUITools.AddChild(m_DiamondRoot_Other, m_DiamondAttrTip);
            DiamondInlayedTips otherDiamond = this.CheckAndAddComp<DiamondInlayedTips>(go);
            otherDiamond.Init(m_EquipItem_Other, false, m_nVipLvl_Other);
            // Only the second column adds the diamond section's power to the added sum.
            m_fAddCombatPower_Other += otherDiamond.AddCombatPower;
        }
    }

    void InitZhuHunAttr()
    {
        // A ZhuHun section is built only when ShenBingLevel or BaoShiLevel is above zero. It adds
        // nothing to either combat sum.
        if (m_EquipItem.ShenBingLevel > 0 || m_EquipItem.BaoShiLevel > 0)
        {
            if (m_EquipZhuHunAttrTip != null && m_EquipZhuHunRoot.transform.childCount == 0)
            {
                GameObject go = NGUITools.AddChild(m_EquipZhuHunRoot, m_EquipZhuHunAttrTip);
                var zhuhunTip = go.GetComponent<ZhuHunAttrTip>();
                zhuhunTip.InitZhuHunAttr(m_EquipItem);
            }
        }
    }

    void InitZhuHunAttr_Other()
    {
        if (m_EquipItem_Other.ShenBingLevel > 0 || m_EquipItem_Other.BaoShiLevel > 0)
        {
            if (m_EquipZhuHunAttrTip != null && m_EquipZhuHunRoot_Other.transform.childCount == 0)
            {
                GameObject go = NGUITools.AddChild(m_EquipZhuHunRoot_Other, m_EquipZhuHunAttrTip);
                var zhuhunTip = go.GetComponent<ZhuHunAttrTip>();
                zhuhunTip.InitZhuHunAttr(m_EquipItem_Other);
            }
        }
    }

    void InitEquipSuit_Other()
    {
        if (equipT_Other.Component == (int)EnumEquipPartType.EquipPart_Ring)
        {
            return;
        }
        if (m_EquipSuitObj != null && m_EquipSetStonRoot_Other.transform.childCount == 0)
        {
            // Suit stones are read for the part found by guid in the player's own equip pack. Each
            // entry with Id > 0 becomes one StoneEffectItem child and adds its power.
            int nPart = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipComponetByGuId(m_EquipItem_Other.ItemGuid);
            List<EquipSetStone> equipSetStonList = GameManager.gameManager.PlayerDataPool.GetEquipSuitStone(nPart);
            if (equipSetStonList != null && equipSetStonList.Count > 0)
            {
                for (int i = 0; i < equipSetStonList.Count; i++)
                {
                    if (equipSetStonList[i].Id > 0)
                    {
                        GameObject go = NGUITools.AddChild(m_EquipSetStonRoot_Other, m_EquipSuitObj);
                        StoneEffectItem equipSuit = this.CheckAndAddComp<StoneEffectItem>(go);
                        equipSuit.InitStoneEffect(equipSetStonList[i], true);
                        m_fAddCombatPower_Other += equipSuit.AddCombatPower;
                    }
                }
            }
        }
    }

    void CheckShouHu()
    {
        // The ShouHu label is shown only for rings and hidden for every other part.
        if (equipT.Component != (int)EnumEquipPartType.EquipPart_Ring)
        {
            m_ShouHuLimit.gameObject.SetActive(false);
            return;
        }
        m_ShouHuLimit.gameObject.SetActive(true);
        // ActiveTime and CurServerTime are treated as millisecond values. Multiplying by 10000
        // turns them into 100-ns tick counts for DateTime and TimeSpan.
        long activeTime = m_EquipItem.ActiveTime;
        long curTime = ServerTimeHelper.CurServerTime;

        // For this one item id, an ActiveTime of -1 is shown as expiring two hours from now: 2 *
        // 3600 * 1000 = 7,200,000 ms.
        if (activeTime == -1 && m_EquipItem.ItemId == 110010043)
        {
            activeTime = (curTime + 2 * 3600 * 1000) * 10000;
        }
        else
        {
            activeTime = activeTime * 10000;
        }

        DateTime t1 = new DateTime(activeTime);
        DateTime t2 = new DateTime(curTime * 10000);

        // Only the largest non-zero unit is shown. Example: 26 hours left gives Days = 1, 90
        // minutes gives Hours = 1, and under a minute matches no branch, so the label keeps its
        // previous text.
        if (activeTime - (curTime * 10000) > 0)
        {
            m_ShouHuLimit.color = Utils.GetColorByString("d3d589", false, 1);
            TimeSpan ts1 = new TimeSpan(t1.Ticks);
            TimeSpan ts2 = new TimeSpan(t2.Ticks);
            TimeSpan ts3 = ts1.Subtract(ts2).Duration();

            if (ts3.Days > 0)
            {
                m_ShouHuLimit.text = ts3.Days + StrDictionary.GetClientDictionaryString(1662160);
                return;
            }
            if (ts3.Hours > 0)
            {
                m_ShouHuLimit.text = ts3.Hours + StrDictionary.GetClientDictionaryString(1662161);
                return;
            }
            if (ts3.Minutes > 0)
            {
                m_ShouHuLimit.text = ts3.Minutes + StrDictionary.GetClientDictionaryString(1662162);
                return;
            }
        }
        else
        {
            // An expiry time at or before the current server time shows the expired text in a
            // second color.
            m_ShouHuLimit.color = Utils.GetColorByString("ff0a0a", false, 1);
            m_ShouHuLimit.text = StrDictionary.GetClientDictionaryString(1662163);
        }
    }

    void CheckShouHu_Other()
    {
        // Same ring-only rules as CheckShouHu, applied to the second item.
        if (equipT_Other.Component != (int)EnumEquipPartType.EquipPart_Ring)
        {
            m_ShouHuLimit_Other.gameObject.SetActive(false);
            return;
        }
        m_ShouHuLimit_Other.gameObject.SetActive(true);
        long activeTime = m_EquipItem_Other.ActiveTime;
        long curTime = ServerTimeHelper.CurServerTime;
        if (activeTime == -1 && m_EquipItem_Other.ItemId == 110010043)
        {
            activeTime = (curTime + 2 * 3600 * 1000) * 10000;
        }
        else
        {
            activeTime = activeTime * 10000;
        }
        DateTime t1 = new DateTime(activeTime);
        DateTime t2 = new DateTime(curTime * 10000);

        if (activeTime - (curTime * 10000) > 0)
        {
            m_ShouHuLimit_Other.color = Utils.GetColorByString("d3d589", false, 1);
            TimeSpan ts1 = new TimeSpan(t1.Ticks);
            TimeSpan ts2 = new TimeSpan(t2.Ticks);
            TimeSpan ts3 = ts1.Subtract(ts2).Duration();

            if (ts3.Days > 0)
            {
                m_ShouHuLimit_Other.text = ts3.Days + StrDictionary.GetClientDictionaryString(1662160);
                return;
            }
            if (ts3.Hours > 0)
            {
                m_ShouHuLimit_Other.text = ts3.Hours + StrDictionary.GetClientDictionaryString(1662161);
                return;
            }
            if (ts3.Minutes > 0)
            {
                m_ShouHuLimit_Other.text = ts3.Minutes + StrDictionary.GetClientDictionaryString(1662162);
                return;
            }

        }
        else
        {
            m_ShouHuLimit_Other.color = Utils.GetColorByString("ff0a0a", false, 1);
            m_ShouHuLimit_Other.text = StrDictionary.GetClientDictionaryString(1662163);

        }

    }

    private void CheckChangJob()
    {
        // Both values are compared by their tens group first. Example: requirement 23 against
        // player 21 share group 2, and 23 > 21, so the limit is shown. Requirement 31 against 21
        // is a different group and is hidden.
        int equipChangeJob = m_EquipItem.GetMenPaiRequire();
        int nChangeJobId = GameManager.gameManager.PlayerDataPool.ChangeJobId;
        if (equipChangeJob / 10 != nChangeJobId / 10)
        {
            m_ChangeJobLimit.gameObject.SetActive(false);
            return;
        }
        else
        {
            if (equipChangeJob > nChangeJobId)
            {
                m_ChangeJobLimit.gameObject.SetActive(true);
                m_ChangeJobLimit.text = EquipUtils.GetChangJobLvl(equipChangeJob) + StrDictionary.GetClientDictionaryString(1662211);
            }
            else
            {
                m_ChangeJobLimit.gameObject.SetActive(false);
            }
        }

    }

    void ShowBtn()
    {
        ///////////////兑换按钮/////////////////////////////
        if (m_EquipItem.ItemGuid < 0)
        {
            m_IsShowButton = false;
            return;
        }

        // Outside guild warehouse mode only the first button is shown. In that mode only the
        // second button is shown, labelled with the dictionary text plus the item table's
        // UseParam.
        if (!GameManager.gameManager.PlayerDataPool.IsGetEquipByGuildWarehouse)
        {
            m_ButtonObj.SetActive(true);
            m_ButtonObj2.SetActive(false);
        }
        else
        {
            m_ButtonLabel.text = StrDictionary.GetClientDictionaryString(1662139) + m_EquipItem.GetCommonItemTab.UseParam.ToString();
            m_ButtonObj2.SetActive(true);
            m_ButtonObj.SetActive(false);
        }



    }

    public void OnClickDuiHuan()
    {
        // Sends the exchange request for this item's guid, then closes the Tips, Warehouse and
        // Tips237 UIs without waiting for a reply.
        CG_ExchangeItemFromGuildWarehouse_Ask msg = new CG_ExchangeItemFromGuildWarehouse_Ask();
        msg.EquipItemId = m_EquipItem.ItemGuid;

        NetworkSystem.Instance.SendMessage(msg);  // 兑换装备请求

        UIManager.CloseUI(ENUMUILevel.Tips, true, false);
        UIManager.CloseUI(ENUMUILevel.Warehouse, true, false);
        UIManager.CloseUI(ENUMUILevel.Tips237, true, false);
    }

    void EquipCompare()
    {
        // A higher combat value for the first item shows the up arrow on the tip and on its item
        // control and marks the control with SetTuiJian. A lower value shows the down arrows, and
        // equal values show neither.
        if (m_EquipItem.GetCombatValue() > m_EquipItem_Other.GetCombatValue())
        {
            m_CombatUp.SetActive(true);
            // Expects a child named "arrowup" under the item control. Transform.Find returns null
            // if it is absent.
            m_EquipItemCtrl.transform.Find("arrowup").gameObject.SetActive(true);

            m_EquipItemCtrl.SetTuiJian();
        }
        else if (m_EquipItem.GetCombatValue() < m_EquipItem_Other.GetCombatValue())
        {
            m_CombatDown.SetActive(true);
            m_EquipItemCtrl.transform.Find("arrowdown").gameObject.SetActive(true);
        }
        else
        {
            m_CombatDown.SetActive(false);
        }
    }

    public void ClosePopEquipUI()
    {
        // The remembered item control is deselected only when no Tips116 UI is open. Either way
        // the reference and the guild warehouse flag are cleared and Tips237 is closed.
        if (m_ItemCtrl != null)
        {
            GameObject uiInfo = UIManager.GetUIByUIInfo(ENUMUILevel.Tips116);
            if (uiInfo == null)
            {
                m_ItemCtrl.SetSelect(false);
            }
        }
        m_ItemCtrl = null;
        GameManager.gameManager.PlayerDataPool.IsGetEquipByGuildWarehouse = false;
        UIManager.CloseUI(ENUMUILevel.Tips237, true, false);
    }

}

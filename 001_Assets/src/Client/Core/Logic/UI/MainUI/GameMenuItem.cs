/*
 * Drives one entry of a main-screen menu. Awake collects child objects and tweens from the
 * attached attribute list, hooks the button click and subscribes to menu and effect events.
 * InitItem then binds an FB_TopRightMenu row, which decides the icon, the glow effect, the bubble
 * and the new marker. Clicks reach ItemBtnOnClick, which branches on the row ID and then on its
 * Type, opens UIs or fires events, and sets per-entry "opened" flags in PlayerDataPool so the
 * attention effects stay off afterwards. An item whose Type is -1 works as the fold toggle: it
 * fires menu close/open events that every registered item receives. OnClose and OnOpen slide and
 * fade items using Index, whose tens digit picks a row and whose units digit picks the slot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Games.GlobeDefine;
using Games.LogicObj;
using GameUI;
using UnityEngine;
using Games;
using Shark;

/// <summary>
/// One instance per menu entry. Scene references are filled once by InitInspector, and the
/// row-dependent state is filled by InitItem, which has to run before any handler that reads
/// m_Data.
/// </summary>
public class GameMenuItem : ComponentBase
{
    private UISprite m_MenuIcon;
    /// <summary>
    /// Only made visible for the fold-toggle entry (Type -1); its first grandchild is rotated by
    /// the click handler to show the open or closed state.
    /// </summary>
    private GameObject m_ShrinkBtn;
    /// <summary>
    /// Red point badge; SetRedPointTrue/False, the menu open/close handlers and
    /// ControlEffect_ZhanJia all toggle it.
    /// </summary>
    private GameObject m_RedPoint;
    /// <summary>
    /// Glow effect object switched by ControlEffect and the ControlEffect_* helpers.
    /// </summary>
    private GameObject m_EffectRoot;
    /// <summary>
    /// Bubble shown by SetQiPao_FuLi and SetQiPao; mQiPaoLab is its "Label" child and holds the
    /// bubble text.
    /// </summary>
    private GameObject m_QiPao;
    private UILabel mQiPaoLab;
    /// <summary>
    /// Taken from the same GameObject (vObjList[6]) as m_TweenPosition, so the fade and the slide
    /// in OnClose/OnOpen act on the same node.
    /// </summary>
    private TweenAlpha m_TweemAlpha;
    private UISprite m_NameLabelSp;
    private TweenPosition m_TweenPosition;
    private GameObject m_NewIcon;
    private FB_TopRightMenu m_Data;
    /// <summary>
    /// Euler angles put on the fold toggle's grandchild: z 0 when the menu is open, z 180 when it
    /// is closed.
    /// </summary>
    private Vector3 m_OpenRotate;
    private Vector3 m_CloseRotate;
    /// <summary>
    /// Remembers that a red point was requested, so folding the menu can show the point on the
    /// toggle and unfolding can hide it again without losing the request.
    /// </summary>
    private bool m_bShouSuoRedPoint;
    /// <summary>
    /// Set the first time InitItem creates the animated icon effect, so repeated InitItem calls for
    /// the same item do not create the effect again.
    /// </summary>
    private bool m_IsInitEffect;
    private GameObject m_EffectIcon;
    private Transform m_EffectIconTr;
    /// <summary>
    /// The three open tweens all live on vObjList[9]; OnOpen delays and replays them together.
    /// </summary>
    private TweenPosition m_OpenTweenPos;
    private TweenAlpha m_OpenTweenAlpha;
    private TweenScale m_OpenTweenScale;
    /// <summary>
    /// Scale tween on the "FirstOpenIcon" child, used only by PlayFirstShowTween, which temporarily
    /// reparents the icon under it.
    /// </summary>
    private TweenScale m_FirstOpenTwennScale;
    private UIButton m_MenuBtn;
    /// <summary>
    /// Non-null once InitInspector has run, which makes later InitInspector calls return at once.
    /// </summary>
    private AttributeList vScripy = null;

    /// <summary>
    /// Open/closed state of the menu as seen by this item; it matters only for the Type -1 toggle
    /// and for the red point logic.
    /// </summary>
    private bool m_IsOpen = true;
    /// <summary>
    /// Clicks on entries with these IDs are ignored while Utils.IsInOtherWorld() is true.
    /// </summary>
    private int[] XianYu_Limit_ID = new []{1, 4, 5, 6, 9, 18, 51};

    public TweenPosition TweenPosition
    {
        get { return m_TweenPosition; }
    }

    public FB_TopRightMenu MenuData
    {
        get { return m_Data; }
    } 

    public int Id
    {
        // Returns -1 while no row is bound, so callers can tell an uninitialised item apart from a
        // real row ID.
        get
        {
            if (m_Data != null)
            {
                return m_Data.ID;
            }
            return -1;
        }
    }

    /// <summary>
    /// Two-digit slot code set by the owner: the tens digit (1 or 2) picks the row and the units
    /// digit picks the position in that row. For example, 13 is row 1, slot 3.
    /// </summary>
    public int Index
    {
        get;
        set;
    }

    /// <summary>
    /// Values match FB_TopRightMenu.Type as switched on in ItemBtnOnClick. Type_ZhiYin has no case
    /// there, so clicking such an entry does nothing in that switch.
    /// </summary>
    private enum EMenumType
    {
        Type_Invalid = -1,
        Type_ShowUI = 0,
        Type_Blood = 1,
        Type_Pvp = 2,
        Type_ZhuQue = 3,
        Type_ZhiYin = 4,
        Type_Up = 5,
        Type_WeiTianLu = 6,
    }

    // Use this for initialization
    public override void Awake()
    {
        // Order matters: InitInspector needs nothing from InitAttr, but RegisterEvent comes last
        // so that no event can reach handlers before the references exist.
        InitAttr();
        InitInspector();
        RegisterEvent();
    }

    public void RegisterEvent()
    {
        // Both effect events route to the same ControlEffect, which then picks the per-ID helper.
        // The handlers read m_Data directly, so these events must not fire before InitItem.
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_ControlMenuEffect, ControlEffect);
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_ControlMenuEffect_ZhanJiaCS, ControlEffect);
        CEventManager.Instance.RegisterEvent(EEventType.Event_OnMenuClose, OnCloseMenu);
        CEventManager.Instance.RegisterEvent(EEventType.Event_OnMenuOpen, OnOpenMenu);
    }

    public override void OnDestroy()
    {
        // Removes exactly the four registrations made in RegisterEvent, so a destroyed item no
        // longer receives menu or effect events.
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_ControlMenuEffect, ControlEffect);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_ControlMenuEffect_ZhanJiaCS, ControlEffect);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OnMenuClose, OnCloseMenu);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OnMenuOpen, OnOpenMenu);
    }

    public void OnClose()
    {
        // Fades the entry from fully visible to invisible over 0.1 s while it slides, in step with
        // the position tween below.
        m_TweemAlpha.from = 1f;
        m_TweemAlpha.to = 0f;
        m_TweemAlpha.duration = 0.1f;
        m_TweemAlpha.PlayForward();

        Vector3 from = Vector3.zero;
        Vector3 lp = transform.localPosition;
        // Slot position is derived from Index: x = -(units digit) * 58. For example, Index 13
        // gives from.x = -174 and to.x = -114. Indexes outside 10–29 leave from at Vector3.zero,
        // so y is 0 too.
        if ((Index/10) == 1)
        {
            from = new Vector3(-1 * (Index % 10)*58, lp.y, 0);
        }
        else if ((Index/10)== 2)
        {
            from = new Vector3(-1 * (Index % 10) * 58, lp.y, 0);
        }
        // Every entry moves 60 units to the right of its slot while it fades, no matter which row
        // it is in.
        Vector3 to = new Vector3(from.x+60, from.y, from.z);

        m_TweenPosition.from = from;
        m_TweenPosition.to = to;
        m_TweenPosition.duration = 0.1f;
        m_TweenPosition.PlayForward();
    }

    public void OnOpen()
    {
        m_TweenPosition.duration = 0.1f;
        // Plays the close slide backwards so the entry returns toward its slot position.
        m_TweenPosition.PlayReverse();

        m_TweemAlpha.from = 1f;
        // With from and to both 1, reversing the fade keeps the entry fully opaque instead of
        // fading it in.
        m_TweemAlpha.to = 1f;
        m_TweemAlpha.PlayReverse();

        // Staggers the open animation by slot: the first three slots (units digit 0–2) share the
        // minimum delay. For example, Index 15 gives itemIndex 3 and a delay of 0.01 + 3 * 0.07 =
        // 0.22 s.
        int itemIndex = (Index%10) - 2;
        if (itemIndex <= 0)
        {
            itemIndex = 0;
        }
        float delayTime = 0.01f + itemIndex * 0.07f;

        m_OpenTweenPos.delay = delayTime;
        m_OpenTweenAlpha.delay = delayTime;
        m_OpenTweenScale.delay = delayTime;
        
        // Each open tween is reset before it plays, so it replays from its start values even if it
        // already ran.
        m_OpenTweenPos.ResetToBeginning();
        m_OpenTweenPos.PlayForward();
        m_OpenTweenAlpha.ResetToBeginning();
        m_OpenTweenAlpha.PlayForward();
        m_OpenTweenScale.ResetToBeginning();
        m_OpenTweenScale.PlayForward();

        m_TweemAlpha.ResetToBeginning();
        m_TweenPosition.ResetToBeginning();
    }

    /// <summary>
    /// Matches the item to a freshly opened menu: the toggle arrow is unrotated and m_IsOpen is
    /// true.
    /// </summary>
    private void InitAttr()
    {
        m_OpenRotate = new Vector3(0f, 0f, 0f);
        m_CloseRotate = new Vector3(0f, 0f, 180f);
        m_IsOpen = true;
    }

    private void InitInspector()
    {
        if (vScripy != null)
        {
            return;
        }
        vScripy = GetAttrList();

        // Expects at least ten entries in the attribute list, in a fixed order: icon, shrink
        // button, red point, effect root, new icon, bubble, fade/slide node, name sprite, effect
        // icon, open-tween node.
        List<GameObject> vObjList = vScripy.m_lstGameObj;
        // Each reference is taken from the list only when still null, so references assigned in
        // other ways are kept.
        if (m_MenuIcon == null)
            m_MenuIcon = vObjList[0].GetComponent<UISprite>();
        if (m_ShrinkBtn == null)
            m_ShrinkBtn = vObjList[1];
        if (m_RedPoint == null)
            m_RedPoint = vObjList[2];
        if (m_EffectRoot == null)
            m_EffectRoot = vObjList[3];
        if (m_NewIcon == null)
            m_NewIcon = vObjList[4];
        if (m_QiPao == null)
        {
            m_QiPao = vObjList[5];

            // The bubble object must have a child named "Label" that carries a UILabel.
            mQiPaoLab = m_QiPao.transform.Find("Label").GetComponent<UILabel>();
        }
        if (m_TweemAlpha == null)
            m_TweemAlpha = vObjList[6].GetComponent<TweenAlpha>();
        if (m_TweenPosition == null)
            m_TweenPosition = vObjList[6].GetComponent<TweenPosition>();
        if (m_NameLabelSp == null)
            m_NameLabelSp = vObjList[7].GetComponent<UISprite>();
        if (m_EffectIcon == null)
        {
            m_EffectIcon = vObjList[8];
            m_EffectIconTr = m_EffectIcon.transform;
        }

        GameObject OpenTweenObj = vObjList[9];
        m_OpenTweenPos = OpenTweenObj.GetComponent<TweenPosition>();
        m_OpenTweenAlpha = OpenTweenObj.GetComponent<TweenAlpha>();
        m_OpenTweenScale = OpenTweenObj.GetComponent<TweenScale>();
        // Needs a child named "FirstOpenIcon" that carries a TweenScale, or this line fails.
        m_FirstOpenTwennScale = this.transform.Find("FirstOpenIcon").GetComponent<TweenScale>();

        m_MenuBtn = this.gameObject.GetComponent<UIButton>();
        if (m_MenuBtn != null)
        {
            // Clears the button's existing onClick delegates before adding ItemBtnOnClick, so the
            // handler is registered once and is the only one.
            m_MenuBtn.onClick.Clear();
            m_MenuBtn.onClick.Add(new EventDelegate(ItemBtnOnClick, this.gameObject));
        }
    }

    public void InitItem(FB_TopRightMenu vData, bool bIsOpen = true)
    {
        bool isShowNewIcon = false;
        m_Data = vData;
        this.gameObject.name = vData.Name;
        // Type -1 marks the fold toggle: it gets a ClickTime of 0.2 and takes its initial open
        // state from bIsOpen. Other entries get a ClickTime of 0.05 and show their icon and name
        // sprites from the row.
        if (m_Data.Type == -1)
        {
            m_MenuBtn.ClickTime = (float)0.2;
            m_IsOpen = bIsOpen;
            if (!m_ShrinkBtn.activeSelf)
            {
                m_ShrinkBtn.SetActive(true);
            }
        }
        else
        {
            m_MenuBtn.ClickTime = (float)0.05;
            if (!m_MenuIcon.gameObject.activeSelf)
            {
                m_MenuIcon.gameObject.SetActive(true);
            }
            m_MenuIcon.spriteName = m_Data.Icon;
            m_NameLabelSp.spriteName = m_Data.NameLabel;

            // Row ID 52 is the only one that passes 1 instead of 0 as the last argument of
            // SetMainUIIcon.
            bool bHuan = m_Data.ID == 52;
            UIManager.SetMainUIIcon(m_MenuIcon,m_Data.Icon,bHuan ? 1 : 0);
            UIManager.SetMainUIIcon(m_NameLabelSp, m_Data.NameLabel, bHuan ? 1 : 0);
        }
        // A second parameter of 0 turns the glow on; any other value turns it off. ControlEffect
        // still sends the IDs 18, 9, 10, 51 and 57 to their own helpers, which also check the
        // matching "opened" flag.
        if (vData.GetParamList(1) == 0)
        {
            ControlEffect(true);
        }
        else
        {
            ControlEffect(false);
        }

        // 开服发光    首充 再充 转盘
        switch(vData.ID)
        {
            // Entries with special icons clear the static sprite and show a one-time animated
            // effect under m_EffectIcon instead.
            case 18:
                if (!GameManager.gameManager.PlayerDataPool.IsOpenKaiFuPaiHang && IsOpenRank())
                {
                    ControlEffect_KaiFuPaiHang(true);
                }

                m_MenuIcon.spriteName = null;
                if (!m_IsInitEffect)
                {
                    m_IsInitEffect = true;
                    EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_tbani_KFHD_01", m_EffectIcon, 0, "WS_UI_tbani_KFHD_01");

                    if (!m_EffectIcon.activeSelf)
                    {
                        m_EffectIcon.SetActive(true);
                    }
                }

                // If function-base row 522 is missing, InitItem stops here, so neither the bubble
                // nor the generic new-marker check runs for this entry.
                FB_FunctionBase funDataKaiFu = FB_FunctionBaseProvider.Instance.GetDataById(522);
                if (funDataKaiFu == null)
                {
                    return;
                }
                // Set before the MFId range check, so the generic new-marker logic below is always
                // skipped for this ID once row 522 exists.
                isShowNewIcon = true;
                // Only MFIds from 400 to 799 are looked up as mission flags for the new marker;
                // outside that range the marker is left as it was.
                if (funDataKaiFu.MFId >= 400 && funDataKaiFu.MFId <= 799)
                {
                    if (funDataKaiFu.IsShowNewIcon && GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((EMissionFlagId)funDataKaiFu.MFId))
                    {
                        if (!m_NewIcon.activeSelf)
                        {
                            m_NewIcon.SetActive(true);
                        }
                    }
                    else
                    {
                        if (m_NewIcon.activeSelf)
                        {
                            m_NewIcon.SetActive(false);
                        }
                    }
                }
                break;
            case 9:
                 if (!GameManager.gameManager.PlayerDataPool.IsOpenRecharge2)
                {
                    ControlEffect_FirstRecharge2(true);
                }

                // Three states, picked by mission data 01D6 and mission flag 00C5. Data 0 gives
                // the first effect and name sprite "IconName_33". Otherwise an unset flag gives
                // the second effect and "IconName_71". Otherwise the existing effect children are
                // recycled and nothing new is created.
                if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionData_01D6) == 0)
                {
                    m_MenuIcon.spriteName = null;
                    //是否首充
                    if (!m_IsInitEffect)
                    {
                        m_IsInitEffect = true;
                        EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_tbani_SC_01", m_EffectIcon, 0, "WS_UI_tbani_SC_01");

                        if (!m_EffectIcon.activeSelf)
                        {
                            m_EffectIcon.SetActive(true);
                        }
                    }
                    m_NameLabelSp.spriteName = "IconName_33";
                }
                else if(GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.EMissionFlag_00C5) == false)
                {
                    m_MenuIcon.spriteName = null;
                    //是否再冲
                    if (!m_IsInitEffect)
                    {
                        m_IsInitEffect = true;

                        // Any effect already under the icon is recycled first, so the new effect
                        // does not stack on top of an old one.
                        for (int i = 0; i < m_EffectIconTr.childCount; ++i)
                        {
                            GameManager.gameManager.ABManager.Recycle(m_EffectIconTr.GetChild(i).gameObject);
                        }

                        EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_tbani_CZZC_01", m_EffectIcon, 0, "WS_UI_tbani_CZZC_01");

                        if (!m_EffectIcon.activeSelf)
                        {
                            m_EffectIcon.SetActive(true);
                        }
                    }
                    m_NameLabelSp.spriteName = "IconName_71";
                }
                else
                {
                    //回收
                    for (int i = 0; i < m_EffectIconTr.childCount; ++i)
                    {
                        GameManager.gameManager.ABManager.Recycle(m_EffectIconTr.GetChild(i).gameObject);
                    }
                }
             break;
            case 10:
                m_MenuIcon.spriteName = null;
                if (!m_IsInitEffect)
                {
                    m_IsInitEffect = true;
                    EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_tbani_SC_01", m_EffectIcon, 0, "WS_UI_tbani_SC_01");

                    if (!m_EffectIcon.activeSelf)
                    {
                        m_EffectIcon.SetActive(true);
                    }
                }
                // The glow stays on only until IsOpenRecharge is set, which the click handler does
                // the first time this entry is clicked.
                if (!GameManager.gameManager.PlayerDataPool.IsOpenRecharge)
                {
                    ControlEffect_FirstRecharge(true);
                }
                break;
            case 57:
                m_MenuIcon.spriteName = null;

                if (!m_IsInitEffect)
                {
                    m_IsInitEffect = true;
                    EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_tbani_SC_01", m_EffectIcon, 0, "WS_UI_tbani_SC_01");

                    if (!m_EffectIcon.activeSelf)
                    {
                        m_EffectIcon.SetActive(true);
                    }
                }

                if (!GameManager.gameManager.PlayerDataPool.IsOpenRechargeNew)
                {
                    ControlEffect_FirstRechargeNew(true);
                }
                break;
            case 51:
                 if (!GameManager.gameManager.PlayerDataPool.IsOpenZhanJia)
                {
                    ControlEffect_ZhanJia(true);
                }
                break;
        }

        // Runs for every entry, but it only changes anything for ID 2.
        SetQiPao_FuLi();

        // Entries that already decided the new marker above (ID 18 with row 522 present) skip the
        // generic check.
        if (isShowNewIcon)
        {
            return;
        }

        //判断是否需要显示new标记
        FB_FunctionBase dataFunctionBase = null;
        bool isTabMenu = false;
        bool isShowTabMenuNewIcon = false;
        FB_UIInfo uiInfo = FB_UIInfoProvider.Instance.GetDataById(vData.UIInfo);
        if (uiInfo != null)
        {
            // A UI with any tab function ID other than -1 counts as a tab menu. The marker is
            // shown as soon as one tab function has IsShowNewIcon and its mission flag set, and
            // the loop stops at that tab.
            for (int i = 0; i < uiInfo.DimondTabFunctionIdListLength; i++)
            {
                if (uiInfo.GetDimondTabFunctionIdList(i) != -1)
                {
                    isTabMenu = true;
                    dataFunctionBase = FB_FunctionBaseProvider.Instance.GetDataById(uiInfo.GetDimondTabFunctionIdList(i));
                    if (dataFunctionBase != null)
                    {
                        if (dataFunctionBase.MFId >= 400 && dataFunctionBase.MFId <= 799)
                        {
                            if (dataFunctionBase.IsShowNewIcon && GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((EMissionFlagId)dataFunctionBase.MFId))
                            {
                                isShowTabMenuNewIcon = true;
                                break;
                            }
                        }
                    }
                }
            }
        }
        if (!isTabMenu)
        {
            // No function-base link (-1) hides the marker. A link to a missing row returns before
            // the final SetActive, so the marker keeps its earlier state. An MFId outside 400–799
            // leaves the flag false, which hides the marker.
            if (vData.FunctionBaseID != -1)
            {
                FB_FunctionBase funData = FB_FunctionBaseProvider.Instance.GetDataById(vData.FunctionBaseID);
                if (funData == null)
                {
                    return;
                }
                if (funData.MFId >= 400 && funData.MFId <= 799)
                {
                    if (funData.IsShowNewIcon && GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((EMissionFlagId)funData.MFId))
                    {
                        isShowTabMenuNewIcon = true;
                    }
                    else
                    {
                        isShowTabMenuNewIcon = false;
                    }
                }
            }
            else
            {
                m_NewIcon.SetActive(false);
            }
        }

        m_NewIcon.SetActive(isShowTabMenuNewIcon);

        // 运营活动
        if (vData.ID == 50)
        {
            isShowTabMenuNewIcon = false;
            List<FB_MondayLuckDrawItem> arrItemData = FB_MondayLuckDrawItemProvider.Instance.ListData;
            for (int i = 0; i < arrItemData.Count; ++i)
            {
                if (arrItemData[i].ShowNewMDId >= 1965 && arrItemData[i].ShowNewMDId <= 1982 &&
                    (GameManager.gameManager.PlayerDataPool.AttrData.Level >= arrItemData[i].UnlockLevel) &&
                    (0 == GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)arrItemData[i].ShowNewMDId)))
                {
                    isShowTabMenuNewIcon = true;
                }
            }
            m_NewIcon.SetActive(isShowTabMenuNewIcon);
        }
    }

    public void SetQiPao_FuLi()
    {
        // Only ID 2 has this bubble. Once IsOpenFuLi is set (by clicking the entry) the bubble is
        // hidden. Before that, the level-up gift text has priority over the ShenQiRenZhu text.
        // When neither applies, the bubble is left in whatever state it had.
        if (m_Data.ID == 2)
        {
            if (GameManager.gameManager.PlayerDataPool.IsOpenFuLi)
            {
                if (m_QiPao.activeSelf)
                {
                    m_QiPao.SetActive(false);
                }
            }
            else
            {
                if (IsLevelUpGift())
                {
                    if (!m_QiPao.activeSelf)
                    {
                        m_QiPao.SetActive(true);
                    }

                    mQiPaoLab.text = StrDictionary.GetClientDictionaryString(40502);
                }
                else if (IsShenQiRenZhuRed())
                {
                    if (!m_QiPao.activeSelf)
                    {
                        m_QiPao.SetActive(true);
                    }

                    mQiPaoLab.text = StrDictionary.GetClientDictionaryString(40503);
                }
            }
        }
    }

    /// <summary>
    /// The bubble text comes from the dictionary entry whose ID is the row's third parameter
    /// (GetParamList(2)). The text is only set when the bubble is being shown.
    /// </summary>
    public void SetQiPao(bool state)
    {
        if (m_QiPao.activeSelf != state)
        {
            m_QiPao.SetActive(state);
        }

        if (state)
        {
            mQiPaoLab.text = StrDictionary.GetClientDictionaryString(m_Data.GetParamList(2));
        }
    }

    private void ControlEffect_PetCrtitical(bool bIsShow)
    {
        bool weifajike;

        if (bIsShow)
        {
            weifajike = GameManager.gameManager.PlayerDataPool.PetData.IsFirstClick;
        }
        else
        {
            weifajike = false;
        }

        // Only the bIsShow argument decides the effect root's visibility here.
        if (m_EffectRoot.activeSelf != bIsShow)
        {
            m_EffectRoot.SetActive(bIsShow);
        }
    }

    /// <summary>
    /// Dispatches by row ID to the per-entry helpers, each of which also checks its "opened" flag.
    /// Every other entry toggles the effect root directly, and only when its second parameter is 0.
    /// </summary>
    private void ControlEffect(bool bIsShow)
    {
        if (m_Data.ID == 18)
        {
            ControlEffect_KaiFuPaiHang(bIsShow);
        }
        else if (9 == m_Data.ID)
        {
          ControlEffect_FirstRecharge2(bIsShow);
        }
        else if (10 == m_Data.ID)
        {
            ControlEffect_FirstRecharge(bIsShow);
        }
        else if (51 == m_Data.ID)
        {
            ControlEffect_ZhanJia(bIsShow);
        }
        else if (57 == m_Data.ID)
        {
            ControlEffect_FirstRechargeNew(bIsShow);
        }
        else
        {
            if (m_Data.GetParamList(1) == 0)
            {
                UIChecker.SetActive(m_EffectRoot, bIsShow);
            }
        }
    }

    private void ControlEffect_FirstRecharge(bool bIsShow)
    {
        // The glow shows only when it is requested and IsOpenRecharge is still false, so passing
        // false, or having clicked the entry once, keeps it hidden.
        bool isNew = bIsShow && !GameManager.gameManager.PlayerDataPool.IsOpenRecharge; 
        UIChecker.SetActive(m_EffectRoot, isNew);
    }

    private void ControlEffect_FirstRecharge2(bool bIsShow)
    {
        bool isNew = bIsShow && !GameManager.gameManager.PlayerDataPool.IsOpenRecharge2;
        UIChecker.SetActive(m_EffectRoot, isNew);
    }

    private void ControlEffect_KaiFuPaiHang(bool bIsShow)
    {
        bool isNew = bIsShow && !GameManager.gameManager.PlayerDataPool.IsOpenKaiFuPaiHang;
        UIChecker.SetActive(m_EffectRoot, isNew);
    }

    private void ControlEffect_ZhanJia(bool bIsShow)
    {
        bool isZhanJiaOpen = false;
        // Copy-scene limit row 1600 holds the mission-data ID whose value packs a refresh stamp
        // (value / 100) and a count (value % 100). The count only applies if the stamp equals the
        // current refresh time; otherwise it is taken as 0. For example, 1234503 with a matching
        // refresh time 12345 gives count 3, which is open if AttendTimes is 4 or more.
        FB_CopySceneLimit limitData = FB_CopySceneLimitProvider.Instance.GetDataById(1600);
        if (limitData != null)
        {
            int iMarkInt = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)limitData.MDId);
            int iRefreshTime = TimeCheckHelp.CheckRefreshTime(iMarkInt / 100, default(ERefreshType));
            int iCurTime = iMarkInt / 100 == iRefreshTime ? iMarkInt % 100 : 0;
            if (limitData.AttendTimes > iCurTime)
            {
                isZhanJiaOpen = true;
            }
        }

        bool bhasReward = GameManager.gameManager.PlayerDataPool.ZhanJiaData.CheckZhanJiaPaintingRewardRedPoint() || GameManager.gameManager.PlayerDataPool.ZhanJiaData.CheckZhanJiaPaintingMissionRedPoint();
        // && binds tighter than ||, so this is (bIsShow && not yet opened && attend times left) ||
        // bhasReward. A pending painting reward or mission shows the red point even when bIsShow
        // is false.
        bool isNew = bIsShow && !GameManager.gameManager.PlayerDataPool.IsOpenZhanJia && isZhanJiaOpen || bhasReward;
        UIChecker.SetActive(m_RedPoint, isNew);
    }

    private void ControlEffect_FirstRechargeNew(bool bIsShow)
    {
        bool isNew = bIsShow && !GameManager.gameManager.PlayerDataPool.IsOpenRechargeNew;
        UIChecker.SetActive(m_EffectRoot, isNew);
    }

    private bool IsOpenRank()
    {
        // The server open date is cut to midnight and moved 6 days forward. The current time is
        // built as a DateTime whose ticks are CurServerTime times TicksPerMillisecond.
        DateTime serverOpenServiceDate = new DateTime(GameManager.gameManager.ServerCfg.ServerOpenDate.Year, GameManager.gameManager.ServerCfg.ServerOpenDate.Month, GameManager.gameManager.ServerCfg.ServerOpenDate.Day);
        serverOpenServiceDate = serverOpenServiceDate.AddDays(6);
        DateTime serverNow = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
        TimeSpan timeDefferent = serverOpenServiceDate - serverNow;
        // (int) truncates toward zero, so a gap down to just over -1 day still counts. For
        // example, -0.5 days becomes 0 and returns true, while -1.04 becomes -1 and falls through
        // to CheckKaiFuPaiHang.
        if ((int)timeDefferent.TotalDays >= 0)
        {
            return true;
        }
        else
        {
            if (GameManager.gameManager.UpAndRedPointManager.CheckKaiFuPaiHang())
            {
                return true;
            }
        }

        return false;
    }

    //////////////////////////////////////////////// 小红点逻辑 ////////////////////////////////////////////////
    public void SetRedPointTrue()
    {
        // While the menu is unfolded, the fold toggle ignores red point requests; only the other
        // entries show their own point.
        if (m_Data.Type == -1 && m_IsOpen)
        {
            return;
        }

        if (!m_RedPoint.activeSelf)
        {
            // The flag is only raised when the point goes from hidden to shown, and
            // SetRedPointFalse clears it only when the point goes from shown to hidden.
            m_bShouSuoRedPoint = true;
            m_RedPoint.SetActive(true);
        }
    }

    public void SetRedPointFalse()
    {
        if (m_RedPoint.activeSelf)
        {
            m_bShouSuoRedPoint = false;
            m_RedPoint.SetActive(false);
        }
    }

    /// <summary>
    /// Only the fold toggle reacts to the menu close event. It shows its red point again if one was
    /// requested, so a pending badge stays visible while the entries are folded away.
    /// </summary>
    public void OnCloseMenu()
    {
        if (m_Data.Type != -1)
        {
            return;
        }

        m_IsOpen = false;

        if (m_bShouSuoRedPoint)
        {
            if (!m_RedPoint.activeSelf)
            {
                m_RedPoint.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Counterpart of OnCloseMenu: the toggle hides its remembered red point when the menu unfolds,
    /// but keeps m_bShouSuoRedPoint so the next fold shows it again.
    /// </summary>
    private void OnOpenMenu()
    {
        if (m_Data.Type != -1)
        {
            return;
        }

        m_IsOpen = true;

        if (m_bShouSuoRedPoint)
        {
            if (m_RedPoint.activeSelf)
            {
                m_RedPoint.SetActive(false);
            }
        }
    }

    //////////////////////////////////////////////// 点击逻辑 ////////////////////////////////////////////////
    public void ItemBtnOnClick(GameObject go)
    {
        // For ID 22 inside a ShenYu scene, a tip is shown and the click is dropped before any
        // other handling.
        if(Utils.IsInShenYu(GameManager.gameManager.PlayerDataPool.CurSceneClassId)&&m_Data.ID==22)
        {
           MessageTipManager.ShowTips( 99244);
            return;
        }

        if (XianYu_Limit_ID.Contains(m_Data.ID) && Utils.IsInOtherWorld())
        {
            return;
        }

        if (m_Data == null)
        {
            return;
        }

        // IDs 22 and 25 open fixed UIs and return at once, so the Type switch and the "opened"
        // flag updates below never run for them.
        if (m_Data.ID == 22)
        {
            UIManager.ShowUI(385);
            return;
        }

        if (m_Data.ID == 25)
        {
            UIManager.ShowUI(628);
            return;
        }

        // 在线
        if (m_Data.ID == 11)
        {
            // Clicking ID 11 clears the offline-reward red point flag and hides the badge, then
            // carries on with the normal Type handling.
            GameManager.gameManager.PlayerDataPool.IsOfflineRewardRedPoint = false;
            SetRedPointFalse();
        }

        switch (m_Data.Type)
        {
            //展开收缩菜单
            case (int)EMenumType.Type_Invalid:
                {
                    // Toggles the fold state, rotates the arrow, and fires the event every
                    // registered item handles (OnCloseMenu/OnOpenMenu). The same red point
                    // show/hide is repeated here because this item's own handler also receives the
                    // event.
                    if (m_IsOpen)
                    {
                        transform.GetChild(0).GetChild(0).eulerAngles = m_CloseRotate;
                        m_IsOpen = false;

                        CEventManager.Instance.FireEvent(EEventType.Event_OnMenuClose);

                        if (m_bShouSuoRedPoint)
                        {
                            if (!m_RedPoint.activeSelf)
                            {
                                m_RedPoint.SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        transform.GetChild(0).GetChild(0).eulerAngles = m_OpenRotate;
                        m_IsOpen = true;

                        CEventManager.Instance.FireEvent(EEventType.Event_OnMenuOpen);

                        if (m_bShouSuoRedPoint)
                        {
                            if (m_RedPoint.activeSelf)
                            {
                                m_RedPoint.SetActive(false);
                            }
                        }
                    }
                    break;
                }
            //UI界面
            case (int)EMenumType.Type_ShowUI:
                {
                    // A first parameter of -1 means the entry has no UI; only IDs 21, 23 and 27 do
                    // anything then, and every case returns before the post-click updates.
                    if (m_Data.GetParamList(0) == -1)
                    {
                        if(m_Data.ID == 21)
                        {
                            // 论坛社区
                            ChanConnector.YSDKPerformFeature("bbs");
                            return;
                        }
                        if (m_Data.ID == 23)
                        {
                            ChanConnector.LaunchOppoForum();
                            return;
                        }
                        // 活动
                        if(m_Data.ID == 27)
                        {
                            CEventManager.Instance.FireEvent(EEventType.Event_CommunityActivity);
                            return;
                        }
                        return;
                    }
                    if (m_Data.GetParamList(0) == 286)
                    {
                        // MoveTipPos casts param[0] to Vector3 and forwards it in Event_FuLiPos.
                        // Here Vector3.zero is passed as the value.
                        UIManager.ShowUI(m_Data.GetParamList(0), MoveTipPos, Vector3.zero);
                    }
                    else if(m_Data.GetParamList(0) == 469)
                    {
                        UIManager.ShowUI(m_Data.GetParamList(0));
                    }
                    else if (m_Data.GetParamList(0) == 312)
                    {
                        // Adds the local positions of the clicked object and its six nearest
                        // ancestors to get its position in the top ancestor's space. The object
                        // must therefore have at least six parents.
                        UIManager.ShowUI(m_Data.GetParamList(0), MoveTipPos, go.transform.localPosition + go.transform.parent.localPosition + go.transform.parent.parent.localPosition + go.transform.parent.parent.parent.localPosition + go.transform.parent.parent.parent.parent.localPosition + go.transform.parent.parent.parent.parent.parent.localPosition + go.transform.parent.parent.parent.parent.parent.parent.localPosition);
                    }
                    else if (m_Data.GetParamList(0) == 142)
                    {
                        UIManager.ShowUI(142, (bSync, vParam) =>
                        {
                            CEventManager.Instance.FireEvent(EEventType.Event_InitActivityItemList, 1, -1);
                        });
                    }
                    else if (m_Data.GetParamList(0) == 309)
                    {
                        // Chooses between the same states as InitItem case 9: UI 852 while mission
                        // data 01D6 is 0 or flag 00C5 is unset, otherwise the UI from the first
                        // parameter.
                        if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionData_01D6) == 0)
                        {
                            UIManager.ShowUI(852);
                        }
                        else if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.EMissionFlag_00C5) == false)
                        {
                            UIManager.ShowUI(852);
                        }
                        else
                        {
                            UIManager.ShowUI(m_Data.GetParamList(0));
                        }
                    }
                    else if (m_Data.GetParamList(0) == 319)
                    {
                        // After UI 319 opens, the callback adds cache entry 1 and fires a
                        // panel-switch event.
                        UIManager.ShowUI(319, (bSync, vParam) =>
                        {
                            UIManager.AddCacheUIInfo(1);
                            CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel);
                        });
                    }
                    else if (m_Data.GetParamList(0) == 128)
                    {
                        ShowTongTianTa();
                    }
                    else if (m_Data.GetParamList(0) == 250)
                    {
                        // 大妖来袭
                        UIManager.ShowUI(250);
                    }
                    else if (m_Data.GetParamList(0) == 232)
                    {
                        // Bit 195 of the function-open mask decides between UI 232 (bit clear) and
                        // UI 447 (bit set).
                        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 195))
                        {
                            UIManager.ShowUI(232);
                        }
                        else
                        {
                            UIManager.ShowUI(447);
                        }
                    }
                    else if (m_Data.GetParamList(0) == 631)
                    {
                        if (!Utils.IsInOtherWorld())
                        {
                            UIManager.ShowUI(631);
                        }
                    }
                    else
                    {
                        // Sets UIOfflineReward.showInfo before opening any UI that falls through
                        // to this generic branch.
                        UIOfflineReward.showInfo = true;
                        UIManager.ShowUI(m_Data.GetParamList(0));
                    }
                    break;
                }
            //通山寺报名
            case (int)EMenumType.Type_Pvp:
                {
                    // No row for the running scene, or a PvP activity row that is missing, shows
                    // tip 12021. Scenes without CanTransmit show tip 12020 instead.
                    FB_SceneClass vSceneData = FB_SceneClassProvider.Instance.GetDataById(GameManager.gameManager.RunningScene);
                    if (vSceneData == null)
                    {
                        MessageTipManager.ShowTips(12021);
                        return;
                    }

                    if (vSceneData.CanTransmit)
                    {
                        FB_ActivityBase vBaseData = FB_ActivityBaseProvider.Instance.GetDataById(PvPContestData.PVP_ACTIVITY_BASE_ID);
                        if (vBaseData == null)
                        {
                            MessageTipManager.ShowTips(12021);
                            return;
                        }

                        // Near the NPC, UI 135 opens unless the running scene is 53. Farther away,
                        // an OK/Cancel box is shown whose confirm callback starts auto-pathing to
                        // the NPC.
                        if (IsNearByPvpNpc(vBaseData.TargetNpcSceneID, vBaseData.TargetNpcPosX, vBaseData.TargetNpcPosZ))
                        {
                            if (GameManager.gameManager.RunningScene != 53)
                            {
                                UIManager.ShowUI(135);
                            }
                        }
                        else
                        {
                            string sDesc = StrDictionary.GetClientDictionaryString(12022);
                            MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(12023), sDesc, ConfirmAutoPathToPvPNpc);
                        }
                    }
                    else
                    {
                        MessageTipManager.ShowTips(12020);
                    }
                    break;
                }
            // 妖币
            case (int)EMenumType.Type_ZhuQue:
                {
                    UIManager.ShowUI(147);
                    break;
                }

            // 上浮
            case (int)EMenumType.Type_Up:
                {
                    if (GameManager.gameManager.UpAndRedPointManager.UpAndRedPointList.Count > 0)
                    {
                        // Moves the entry's world position into the first UIRoot's space, shifts
                        // it left by 1.7 widths and up by half a height, and stores it in
                        // ChatUrlPosition before UI 208 opens. With an empty list, a menu update
                        // event is fired instead.
                        Vector3 vPos = UIRoot.list[0].transform.InverseTransformPoint(this.transform.position);
                        vPos.x -= this.transform.GetComponent<UIWidget>().width * 1.7f;
                        vPos.y += this.transform.GetComponent<UIWidget>().height/2;
                        GameManager.gameManager.PlayerDataPool.ChatUrlPosition = vPos;
                        UIManager.ShowUI(208);
                    }
                    else
                    {
                        CEventManager.Instance.FireEvent(EEventType.Event_UpdateTopRightMenu);
                    }
                    break;
                }
            case (int)EMenumType.Type_WeiTianLu:
                {
                    ShowTongTianTa();
                    break;
                }
        }

        // The updates below run after the Type switch for every click that did not return early.
        // Each one sets the entry's "opened" flag and switches its effect off, which also keeps
        // InitItem from turning it back on.
        if (m_Data.ID == 16)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22031);
        }

        // 福利
        if (m_Data.ID == 2)
        {
            GameManager.gameManager.PlayerDataPool.IsOpenFuLi = true;
            SetQiPao_FuLi();
        }            

        // 主界面首充入口
        if (m_Data.ID == 9)
        {
            GameManager.gameManager.PlayerDataPool.IsOpenRecharge2 = true;
            ControlEffect_FirstRecharge2(false);
        }

        // 主界面再冲入口
        if (m_Data.ID == 10)
        {
            GameManager.gameManager.PlayerDataPool.IsOpenRecharge = true;
            ControlEffect_FirstRecharge(false);
        }

        // 主界面开服
        if (m_Data.ID == 18)
        {
            GameManager.gameManager.PlayerDataPool.IsOpenKaiFuPaiHang = true;
            ControlEffect_KaiFuPaiHang(false);
        }

        // 仙侣
        if (m_Data.ID == 6)
        {
            SetQiPao(false);
        }

        if (m_Data.ID == 51)
        {
            GameManager.gameManager.PlayerDataPool.IsOpenZhanJia = true;
            ControlEffect_ZhanJia(false);
        }

        if (m_Data.ID == 57)
        {
            GameManager.gameManager.PlayerDataPool.IsOpenRechargeNew = true;
            ControlEffect_FirstRechargeNew(false);
        }

        // For entries that are not tab menus and whose function row has MFId 400–799,
        // IsShowNewIcon and the mission flag set, the server is asked to cancel the new marker and
        // the local marker is hidden straight away.
        if (m_Data.FunctionBaseID != -1)
        {
            FB_FunctionBase funData =
                FB_FunctionBaseProvider.Instance.GetDataById(m_Data.FunctionBaseID);
            if (funData == null)
            {
                return;
            }

            bool isTab = false;
            FB_UIInfo uiInfo = FB_UIInfoProvider.Instance.GetDataById(m_Data.UIInfo);
            if (uiInfo != null)
            {
                for (int i = 0; i < uiInfo.DimondTabFunctionIdListLength; i++)
                {
                    if (uiInfo.GetDimondTabFunctionIdList(i) != -1)
                    {
                        isTab = true;
                        break;
                    }
                }
            }

            if (!isTab)
            {
                if (funData.MFId >= 400 && funData.MFId <= 799)
                {
                    if (funData.IsShowNewIcon && GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((EMissionFlagId)funData.MFId))
                    {
                        CG_CancelNewIcon_Ask msg = new CG_CancelNewIcon_Ask();
                        msg.MFId = funData.MFId;
                        NetworkSystem.Instance.SendMessage(msg);

                        if (m_NewIcon.activeSelf)
                        {
                            m_NewIcon.SetActive(false);
                        }
                    }
                }
            }
        }        
    }

    /// <summary>
    /// 点击城镇传送
    /// </summary>
    private void ShowTongTianTa()
    {
        // Inside a copy map, copy scenes of type 1 block the panel with tip 8603. Everywhere else,
        // UI 128 opens with OnShowTowerPanel as its callback.
        if (GameManager.gameManager.CheckIsSceneCopyMap())
        {
            if (FB_CopySceneLimitProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.CopySceneId).CopySceneType == 1)
            {
                MessageTipManager.ShowTips(8603);
                return;
            }
            else
            {
                UIManager.ShowUI(128, OnShowTowerPanel);
            }
        }
        else
        {
            UIManager.ShowUI(128, OnShowTowerPanel);
        }
    }

    private void OnShowTowerPanel(bool bSuccess, object[] param)
    {
        // Fires the tower guide event only while the player is in the tower guide; the success
        // flag and parameters are not used.
        if (GameManager.gameManager.PlayerDataPool.IsOnTowerGuide)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_FirstFunOpenTower);
        }
    }

    private void MoveTipPos(bool bSuccess, object[] param)
    {
        CEventManager.Instance.FireEvent<Vector3>(EEventType.Event_FuLiPos, (Vector3)param[0]);
    }

    /// <summary>
    /// 是否在pv Npc 边上
    /// </summary>
    private bool IsNearByPvpNpc(int sceneId, float x, float z)
    {
        // A different scene means not near. In the same scene the distance is measured in the XZ
        // plane only, because the target uses the player's own y, and it must be under 30 units.
        if (sceneId != GameManager.gameManager.RunningScene)
        {
            return false;
        }
        Obj_MainPlayer player = Singleton<ObjManager>.GetInstance().MainPlayer;
        return Vector3.Distance(player.Position, new Vector3(x, player.Position.y, z)) < 30.0f;
    }
    /// <summary>
    /// 寻路至Npc处
    /// </summary>
    private void ConfirmAutoPathToPvPNpc()
    {
        FB_ActivityBase vBaseData = FB_ActivityBaseProvider.Instance.GetDataById(PvPContestData.PVP_ACTIVITY_BASE_ID);
        // Uses the same PvP activity row as the click handler; the target NPC's scene and X/Z
        // become the auto-search point.
        AutoSearchPoint point = new AutoSearchPoint(vBaseData.TargetNpcSceneID, vBaseData.TargetNpcPosX, vBaseData.TargetNpcPosZ);
        point.ChangeSenceType = 2;
        GameManager.gameManager.AutoSearch.BuildPath(point,true,true);
    }

    public bool IsShenQiRenZhuRed()
    {
        // Returns false at once unless bit 145 of the function-open mask is set.
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen,
            145))
        {
            return false;
        }
        FB_ShenQiRenZhuClass first_max_data = null;
        List<FB_ShenQiRenZhuClass> arrData = FB_ShenQiRenZhuClassProvider.Instance.ListData;

        bool bCanAct = false;
        for (int i = 0; i < arrData.Count; ++i)
        {
            // Classes are scanned in table order, and the scan stops at the class after the first
            // one whose reward artifact is not activated. In effect, the first unactivated class
            // decides the result.
            FB_ShenQiRenZhuClass last_max_Data = first_max_data;

            if (last_max_Data != null && !GameManager.gameManager.PlayerDataPool.ArtifactData.IsArtifactActivated(last_max_Data.RewardId))
            {
                break;
            }

            first_max_data = arrData[i];

            if (first_max_data != null)
            {
                int iTotalIndex = 0;
                int iFIndex = 0;
                for (int j = 0; j < first_max_data.TypeIdListLength; ++j)
                {
                    if (first_max_data.GetTypeIdList(j) == -1)
                    {
                        break;
                    }

                    FB_ShenQiRenZhuType data = FB_ShenQiRenZhuTypeProvider.Instance.GetDataById(first_max_data.GetTypeIdList(j));
                    if (data == null)
                    {
                        continue;
                    }
                    iTotalIndex++;

                    if (!GameManager.gameManager.PlayerDataPool.ArtifactData.IsArtifactActivated(first_max_data.RewardId))
                    {
                        // Finished-state bits: mission data ID 998 + data.ID / 100 - 1, bit
                        // data.ID % 10. For example, type ID 203 reads mission data 999, bit 3. A
                        // set bit counts the type as done; otherwise the type's goal condition is
                        // checked and overwrites bCanAct, so the last unfinished type checked
                        // decides.
                        if (BitOperator.GetBitFlag(GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)(998 + data.ID / 100 - 1)), data.ID % 10))
                        {
                            iFIndex++;
                            continue;
                        }
                        else
                        {
                            bCanAct = ArtifactData.CheckArtifactConditionOK(data.GoalType, data.GoalNum, data.Param);
                        }
                    }
                }

                // When every counted type is done, the class counts as ready. A class with no
                // valid types also matches, because both counters stay 0.
                if (iTotalIndex == iFIndex)
                {
                    bCanAct = true;
                }
            }
        }

        return bCanAct;
    }

    public bool IsLevelUpGift()
    {
        bool curOpen = false;
        List<FB_OperationActivityList> arrActivity = FB_OperationActivityListProvider.Instance.ListData;
        for (int i = 0; i < arrActivity.Count; ++i)
        {
            var activity = arrActivity[i];
            // Only activities the player's level has reached and whose GiftType is 1 are checked.
            if (GameManager.gameManager.PlayerDataPool.AttrData.Level >= activity.OpenLevel)
            {
                if (activity.GiftType == 1)
                {
                    int getLevelUpAwardMask = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionData_01CF);
                    // Gifts of this type are gathered into a pooled list in table order. Position
                    // n in that list is both bit n of mission data 01CF (claimed) and the index
                    // for GetLvlGiftLimit.
                    List<FB_OperationActivityGift> lsOperationGift = MyListPool<FB_OperationActivityGift>.Get();
                    List<FB_OperationActivityGift> arrGiftAll = FB_OperationActivityGiftProvider.Instance.ListData;
                    for (int j = 0; j < arrGiftAll.Count; ++j)
                    {
                        if (activity.GiftType == arrGiftAll[j].Type)
                        {
                            lsOperationGift.Add(arrGiftAll[j]);
                        }
                    }

                    for (int n = 0; n < lsOperationGift.Count; ++n)
                    {
                        // A gift counts when the level reaches its Param, its claimed bit is
                        // clear, and NumLimit is -1 or not yet reached. For example, with level
                        // 25, gifts at Param 10 and 20 and mask 0b01, gift 1 qualifies.
                        if (GameManager.gameManager.PlayerDataPool.AttrData.Level >= (lsOperationGift[n].Param) && !BitOperator.GetBitFlag(getLevelUpAwardMask, n))
                        {
                            if (lsOperationGift[n].NumLimit == -1 || GameManager.gameManager.PlayerDataPool.GetLvlGiftLimit(n) < lsOperationGift[n].NumLimit)
                            {
                                curOpen = true;
                                break;
                            }
                        }
                    }
                    // The pooled list goes back to the pool after each activity. The break only
                    // leaves the inner loop, but once curOpen is true it stays true.
                    MyListPool<FB_OperationActivityGift>.Recycle(lsOperationGift);
                }
            }
        }

        return curOpen;
    }

    public void PlayFirstShowTween()
    {
        // Moves the effect icon and the menu icon under the first-open scale node so they scale
        // with it, and hides the regular open-tween node and the name until FirstOpenTweenOver
        // runs.
        m_EffectIconTr.parent = m_FirstOpenTwennScale.transform;
        m_MenuIcon.transform.parent = m_FirstOpenTwennScale.transform;
        m_FirstOpenTwennScale.ResetToBeginning();
        m_FirstOpenTwennScale.PlayForward();
        m_FirstOpenTwennScale.SetOnFinished(FirstOpenTweenOver);
        m_OpenTweenScale.gameObject.SetActive(false);
        m_NameLabelSp.gameObject.SetActive(false);
        // Turning the icon object off and on again makes Unity run its disable and enable
        // callbacks under the new parent.
        m_MenuIcon.gameObject.SetActive(false);
        m_MenuIcon.gameObject.SetActive(true);
        EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_GNKQ_01", gameObject, 0, "WS_UI_GNKQ_01", 3000);
    }

    /// <summary>
    /// Undoes PlayFirstShowTween: shows the name and the open-tween node again, moves both icons
    /// back under the open-tween node, and cycles the icon's active state once more.
    /// </summary>
    private void FirstOpenTweenOver()
    {
        m_NameLabelSp.gameObject.SetActive(true);
        m_OpenTweenScale.gameObject.SetActive(true);
        m_EffectIconTr.parent = m_OpenTweenScale.transform;
        m_MenuIcon.transform.parent = m_OpenTweenScale.transform;
        m_MenuIcon.gameObject.SetActive(false);
        m_MenuIcon.gameObject.SetActive(true);
    }
}

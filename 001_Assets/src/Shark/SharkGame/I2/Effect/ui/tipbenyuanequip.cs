/*
 * Shows a popup tip for one item: its name, level, component, quality, combat power and equipped
 * badge, plus base and miracle attribute sections and an optional action button. Awake caches the
 * child widgets. A caller then runs Init, which animates the popup and places it next to a point,
 * or Init_Compare, which takes the item directly and does no placing. Both set m_EquipItem and
 * m_Data before the Init helpers read them, and run the sizing pass last, once the attribute
 * sections and button exist. Each frame Update checks for a click or touch outside the popup and
 * closes it through ClosePopEquipUI.
 */
using Shark;
using Components;
using DataCenter;
using NetProto;
using UnityEngine;

public class TipBenYuanEquip : ComponentBase
{
    private GameObject m_BgIcon;
    /// <summary>
    /// Icon widget inside this popup; it is separate from m_ItemCtrl, which is the shared control
    /// read from the player data pool.
    /// </summary>
    private BenYuanItemCtrl m_EquipCtrl;
    private UILabel m_ItemName;
    private UILabel m_QiangHuaLvl;
    private UILabel m_BenYuanComponent;
    private UILabel m_BenYuanCombatPower;
    private UISprite m_QuailtyBg;
    private UISprite m_TopRightTitle;
    private GameObject m_BaseAttrRoot;
    private GameObject m_MiracleAttrRoot;
    private GameObject m_BaseAttrTip;
    private GameObject m_MiracleOrXiLianAttrTip;
    private UIScrollView m_EquipScrollView;
    private GameObject m_BenYuanLimitObj;
    private UILabel m_LeftLimitLabel;
    private UILabel m_RightLimitLabel;
    private GameObject m_ButtonObj;
    private ItemButtonLogic m_ButtonControl;
    private BoxCollider m_CenterBox;
    private UIWidget m_AnchorWidget;
    private Transform m_AnchorWidgetTr;
    /// <summary>
    /// Item being shown; it is set by Init or Init_Compare before any Init helper reads it.
    /// </summary>
    private SMDBenYuanItemUnit m_EquipItem;
    /// <summary>
    /// Config row looked up by m_EquipItem.Id; Init stops early when the lookup returns null.
    /// </summary>
    private FB_BenYuanItemBase m_Data;
    private BenYuanItemCtrl m_ItemCtrl;
    /// <summary>
    /// Game object of m_ItemCtrl; a click on it does not close the popup, so pressing the item
    /// again does not dismiss its own tip.
    /// </summary>
    private GameObject m_ButtonGo;
    private bool m_IsShowButton;

    /// <summary>
    /// Indices 0 to 14 must match the order of the attribute list set on the prefab; a shifted
    /// entry makes GetComponent return null, and the first text assignment then throws.
    /// </summary>
    private void SetAttributes()
    {
        m_BgIcon = transform.Find("Container/Scale/BgIcon").gameObject;
        m_BaseAttrRoot = transform.Find("Container/MainPanel/CommonInfo/Scroll View/Common/BaseAttrRoot").gameObject;
        m_MiracleAttrRoot = transform.Find("Container/MainPanel/CommonInfo/Scroll View/Common/MiracleAttrRoot").gameObject;
        m_BenYuanLimitObj = transform.Find("Container/MainPanel/ProfessionLimit").gameObject;
        m_ButtonObj = transform.Find("Container/MainPanel/Button").gameObject;

        AttributeList attr_list = GetAttrList();
        m_EquipCtrl = CheckAndAddComp<BenYuanItemCtrl>(attr_list.m_lstGameObj[0], true);
        m_ItemName = attr_list.m_lstGameObj[1].GetComponent<UILabel>();
        m_QiangHuaLvl = attr_list.m_lstGameObj[2].GetComponent<UILabel>();
        m_BenYuanComponent = attr_list.m_lstGameObj[3].GetComponent<UILabel>();
        m_BenYuanCombatPower = attr_list.m_lstGameObj[4].GetComponent<UILabel>();
        m_QuailtyBg = attr_list.m_lstGameObj[5].GetComponent<UISprite>();
        m_TopRightTitle = attr_list.m_lstGameObj[6].GetComponent<UISprite>();
        m_BaseAttrTip = attr_list.m_lstGameObj[7];
        m_MiracleOrXiLianAttrTip = attr_list.m_lstGameObj[8];
        m_EquipScrollView = attr_list.m_lstGameObj[9].GetComponent<UIScrollView>();
        m_LeftLimitLabel = attr_list.m_lstGameObj[10].GetComponent<UILabel>();
        m_RightLimitLabel = attr_list.m_lstGameObj[11].GetComponent<UILabel>();
        m_ButtonControl = CheckAndAddComp<ItemButtonLogic>(attr_list.m_lstGameObj[12], true);
        m_CenterBox = attr_list.m_lstGameObj[13].GetComponent<BoxCollider>();
        m_AnchorWidget = attr_list.m_lstGameObj[14].GetComponent<UIWidget>();
        // Cached so ScaleEffect can walk the anchor's children without looking up the transform
        // each time.
        m_AnchorWidgetTr = m_AnchorWidget.transform;
    }
    public override void Awake()
    {
        SetAttributes();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public override void Update()
    {
        CheckToClose();
    }

    /// <summary>
    /// Pins the anchor at its left or right top corner and shifts every child by half the width, so
    /// the content stays centred while the popup grows out from that side. With width 400, children
    /// move to x = 200 (right) or x = -200 (left); the width is an int, so 401 also gives 200.
    /// </summary>
    private void ScaleEffect(bool bIsRight)
    {
        if (null != m_AnchorWidget)
        {
            if (bIsRight)
            {
                m_AnchorWidget.pivot = UIWidget.Pivot.TopLeft;
                for (int n = 0; n < m_AnchorWidgetTr.childCount; n++)
                {
                    m_AnchorWidgetTr.GetChild(n).localPosition = new Vector3(m_AnchorWidget.width / 2, 0, 0);
                }
            }
            else
            {
                m_AnchorWidget.pivot = UIWidget.Pivot.TopRight;
                for (int n = 0; n < m_AnchorWidgetTr.childCount; n++)
                {
                    m_AnchorWidgetTr.GetChild(n).localPosition = new Vector3(-m_AnchorWidget.width / 2, 0, 0);
                }
            }
            // An existing TweenScale is reused, so calling Init again on the same popup does not
            // stack tween components.
            TweenScale TScale = m_AnchorWidget.gameObject.GetComponent<TweenScale>();
            if (null == TScale)
            {
                TScale = m_AnchorWidget.gameObject.AddComponent<TweenScale>();
            }
            TScale.from = Vector3.zero;
            TScale.to = new Vector3(1, 1, 1);
            TScale.style = UITweener.Style.Once;
            TScale.duration = 0.25f;
            TScale.delay = 0;
            // The tween ignores time scale, so the 0.25 s pop-in still plays while the game time
            // scale is zero.
            TScale.ignoreTimeScale = true;
            TScale.animationCurve = new AnimationCurve(new Keyframe(0, 0.001708984f, 2.513753f, 2.513753f),
                new Keyframe(0.25f, 0.65f, 2.32096f, 1.031073f), new Keyframe(1f, 1f, 0.09053117f, 0.09053117f));
        }
    }

    /// <summary>
    /// Works like Init but takes the item directly, skips the scale animation and placement, and on
    /// a null item only logs without closing. When bIsCompare is set and CanShowCombatArrow allows
    /// it, it also shows the up arrow next to combat power.
    /// </summary>
    public void Init_Compare(SMDBenYuanItemUnit vItem, bool bIsShowBtn, bool bIsCompare = false)
    {
        m_IsShowButton = bIsShowBtn;
        m_ItemCtrl = GameManager.gameManager.PlayerDataPool.BenYuanItemCtrl;
        m_EquipItem = vItem;
        if (null != m_ItemCtrl)
        {
            m_ButtonGo = m_ItemCtrl.gameObject;
        }
        else
        {
            m_ButtonGo = null;
        }

        if (null == m_EquipItem)
        {
            LogModule.ErrorLog("Error");
            return;
        }
        m_Data = FB_BenYuanItemBaseProvider.Instance.GetDataById(m_EquipItem.Id);
        if (null == m_Data)
        {
            return;
        }
        // Action buttons appear only for the player's own items, not for another player's tips or
        // an auction tip.
        if (!GameManager.gameManager.OtherPlayerData.IsOtherTips && !GameManager.gameManager.PlayerDataPool.IsAuctionTip)
        {
            if (bIsShowBtn)
            {
                ShowBtn();
            }
        }
        InitBaseInfo();
        InitAddCombatValue();
        InitBaseAttr();
        InitEquiped();
        InitMiracleAttr();

        if (bIsCompare && GameManager.gameManager.PlayerDataPool.BenYuanData.CanShowCombatArrow(vItem))
            m_BenYuanCombatPower.transform.parent.Find("arrowup").gameObject.SetActive(true);
        CheckLine();
        // Sizing runs last because it measures the scroll view bounds and reads
        // m_ButtonObj.activeSelf, and both depend on the Init helpers and ShowBtn above.
        UpdateSize_Compare();
    }

    /// <summary>
    /// Reads the item from PlayerDataPool.TipBenYuanItem, so the caller must set it first. pos is a
    /// local position, and bIsRight picks the side the popup opens toward, both for the animation
    /// pivot and for the horizontal offset in UpdateSize.
    /// </summary>
    public void Init(Vector3 pos, bool bIsRight, bool bIsShowBtn)
    {
        ScaleEffect(bIsRight);
        m_IsShowButton = bIsShowBtn;
        m_ItemCtrl = GameManager.gameManager.PlayerDataPool.BenYuanItemCtrl;
        m_EquipItem = GameManager.gameManager.PlayerDataPool.TipBenYuanItem;
        
        if (null != m_ItemCtrl)
        {
            m_ButtonGo = m_ItemCtrl.gameObject;
        }
        else
        {
            m_ButtonGo = null;
        }

        if (null == m_EquipItem)
        {
            LogModule.ErrorLog("Error");
            // Unlike Init_Compare, a missing item closes the popup at once.
            ClosePopEquipUI();
            return;
        }
        m_Data = FB_BenYuanItemBaseProvider.Instance.GetDataById(m_EquipItem.Id);
        if (null == m_Data)
        {
            // A missing config row leaves the popup open with its prefab contents.
            return;
        }
        if (!GameManager.gameManager.OtherPlayerData.IsOtherTips && !GameManager.gameManager.PlayerDataPool.IsAuctionTip)
        {
            if (bIsShowBtn)
            {
                ShowBtn();
            }
        }
        InitBaseInfo();
        InitAddCombatValue();
        InitEquiped();
        InitBaseAttr();
        InitMiracleAttr();
        CheckLine();
        UpdateSize(pos, bIsRight);
    }

    private void InitBaseInfo()
    {
        m_EquipCtrl.ChangeItem(m_EquipItem);
        m_ItemName.text = m_Data.Name;
        // Level 0 shows nothing. With MaxLevel 10, level 3 shows "+3", and level 10 or above shows
        // "(MAX)".
        if (m_EquipItem.Level > 0)
        {
            if (m_EquipItem.Level >= m_Data.MaxLevel)
            {
                m_QiangHuaLvl.text = "(MAX)";
            }
            else
            {
                m_QiangHuaLvl.text = "+" + m_EquipItem.Level;
            }
        }
        else
        {
            m_QiangHuaLvl.text = string.Empty;
        }
        m_BenYuanComponent.text = BenYuanData.GetComponentName(m_Data.Component);
        // Quality is used directly as an index into ItemQualityColor, so a quality outside that
        // table throws. Qualities above 2 get one dictionary string and the rest get another.
        m_LeftLimitLabel.text = ColorManager.ItemQualityColor[m_Data.Quality];
        if (m_Data.Quality > 2)
        {
            m_LeftLimitLabel.text += StrDictionary.GetClientDictionaryString(1662169);
        }
        else
        {
            m_LeftLimitLabel.text += StrDictionary.GetClientDictionaryString(1662170);
        }

        m_RightLimitLabel.text = BenYuanData.GetComponentName(m_Data.Component) + BenYuanData.GetJieLvl2(m_Data.Step);
    }

    /// <summary>
    /// Equipped items get sprite tipicon_15. Items that are not equipped and have a non-positive
    /// Guid get tipicon_14. Any other item hides the badge.
    /// </summary>
    private void InitEquiped()
    {
        if (GameManager.gameManager.PlayerDataPool.BenYuanData.IsEquiped(m_EquipItem.Guid))
        {
            m_TopRightTitle.gameObject.SetActive(true);
            m_TopRightTitle.spriteName = "tipicon_15";
        }
        else
        {
            if (m_EquipItem.Guid <= 0)
            {
                m_TopRightTitle.gameObject.SetActive(true);
                m_TopRightTitle.spriteName = "tipicon_14";
            }
            else
            {
                m_TopRightTitle.gameObject.SetActive(false);
            }
        }
    }

    private void InitAddCombatValue()
    {
        // Only items with a positive Guid get a computed combat power; otherwise a fixed
        // dictionary string is shown.
        if (m_EquipItem.Guid > 0)
        {
            m_BenYuanCombatPower.text = BenYuanData.GetCombatPower(m_EquipItem).ToString();
        }
        else
        {
            m_BenYuanCombatPower.text = StrDictionary.GetClientDictionaryString(1662171);
        }
    }

    /// <summary>
    /// Builds the background height from a base of 172 plus the scroll content height, plus 60,
    /// plus 90 more when the button is shown, capped at 576. For a content height of 150: 172 + 150
    /// = 322, plus 60 = 382; the button goes to y = -372; plus 90 gives 472. Content taller than
    /// 195 fixes the height at 360 before those additions and turns on dragging.
    /// </summary>
    private void UpdateSize_Compare()
    {
        int nHeight = 172;
        int nInfoHeight = 0;
        if (m_BaseAttrRoot.transform.childCount != 0)
        {
            BaseAttrTip BT = CheckAndAddComp<BaseAttrTip>(m_BaseAttrRoot.transform.GetChild(0).gameObject, true);
            nInfoHeight = nInfoHeight + BT.BaseAttrHeight;
        }

        if (m_MiracleAttrRoot.transform.childCount != 0)
        {
            // The 20 is a gap between the base section and the miracle section. nInfoHeight is
            // used only to place the miracle root; the height total uses the scroll bounds
            // instead.
            nInfoHeight += 20;
            m_MiracleAttrRoot.transform.localPosition = new Vector3(0, -nInfoHeight, 0);
            MiracleOrXiLianAttrTip MA = CheckAndAddComp<MiracleOrXiLianAttrTip>(m_MiracleAttrRoot.transform.GetChild(0).gameObject, true);
            nInfoHeight = nInfoHeight + MA.MiracleAttrHeight;
        }

        nHeight += (int)m_EquipScrollView.bounds.size.y;
        if (m_EquipScrollView.bounds.size.y > 195)
        {
            nHeight = 360;
            m_BenYuanLimitObj.transform.localPosition = new Vector3(0, -360, 0);
            m_CenterBox.center = Vector3.zero;
            m_CenterBox.size = new Vector3(m_EquipScrollView.bounds.size.x, 200, m_EquipScrollView.bounds.size.z);
            m_EquipScrollView.disableDragIfFits = false;
        }
        else
        {
            // For content 150 tall: size = 50 and center y = 25. The collider keeps the content's
            // size but is lifted by half the unused part of the 200 viewport.
            int size = 200 - (int)m_EquipScrollView.bounds.size.y;
            m_CenterBox.center = new Vector3(0, size / 2, 0);
            m_CenterBox.size = m_EquipScrollView.bounds.size;
            m_EquipScrollView.disableDragIfFits = true;
        }

        nHeight += 60;
        if (m_ButtonObj.activeSelf)
        {
            m_ButtonObj.transform.localPosition = new Vector3(0, -nHeight + 10, 0);
            nHeight += 90;
        }
        if (nHeight > 576)
        {
            nHeight = 576;
        }
        m_BgIcon.GetComponent<UISprite>().height = nHeight;
    }

    /// <summary>
    /// Runs the same height calculation as UpdateSize_Compare, then places the popup. It moves pos
    /// half the background width toward the chosen side, so with width 400, pos.x 100 and bIsRight,
    /// x becomes 300.
    /// </summary>
    private void UpdateSize(Vector3 pos, bool bIsRight)
    {
        int nHeight = 172;
        int nInfoHeight = 0;
        if (m_BaseAttrRoot.transform.childCount != 0)
        {
            BaseAttrTip BT = CheckAndAddComp<BaseAttrTip>(m_BaseAttrRoot.transform.GetChild(0).gameObject, true);
            nInfoHeight = nInfoHeight + BT.BaseAttrHeight;
        }

        if (m_MiracleAttrRoot.transform.childCount != 0)
        {
            nInfoHeight += 20;
            m_MiracleAttrRoot.transform.localPosition = new Vector3(0, -nInfoHeight, 0);
            MiracleOrXiLianAttrTip MA = CheckAndAddComp<MiracleOrXiLianAttrTip>(m_MiracleAttrRoot.transform.GetChild(0).gameObject, true);
            nInfoHeight = nInfoHeight + MA.MiracleAttrHeight;
        }

        nHeight += (int)m_EquipScrollView.bounds.size.y;
        if (m_EquipScrollView.bounds.size.y > 195)
        {
            nHeight = 360;
            m_BenYuanLimitObj.transform.localPosition = new Vector3(0, -360, 0);
            m_CenterBox.center = Vector3.zero;
            m_CenterBox.size = new Vector3(m_EquipScrollView.bounds.size.x, 200, m_EquipScrollView.bounds.size.z);
            m_EquipScrollView.disableDragIfFits = false;
        }
        else
        {
            int size = 200 - (int)m_EquipScrollView.bounds.size.y;
            m_CenterBox.center = new Vector3(0, size / 2, 0);
            m_CenterBox.size = m_EquipScrollView.bounds.size;
            m_EquipScrollView.disableDragIfFits = true;
        }

        nHeight += 60;
        if (m_ButtonObj.activeSelf)
        {
            m_ButtonObj.transform.localPosition = new Vector3(0, -nHeight + 10, 0);
            nHeight += 90;
        }
        if (nHeight > 576)
        {
            nHeight = 576;
        }
        m_BgIcon.GetComponent<UISprite>().height = nHeight;

        float nWidth = m_BgIcon.GetComponent<UISprite>().width;
        float nBgHeight = nHeight;

        //修正位置
        if (bIsRight)
        {
            pos.x += nWidth / 2;
        }
        else
        {
            pos.x -= nWidth / 2;
        }

        UIRoot root = UIRoot.list[0];
        if (root == null)
            LogModule.ErrorLog("UIRoot is null !");
        // If the popup would run past the bottom of the screen, pos.y is raised. With manualHeight
        // 640, midHeight is 320; a height of 472 at pos.y -200 gives -200 + 320 = 120 < 472, so
        // pos.y becomes 152 and the bottom edge sits at -320.
        float midHeight = root.manualHeight / 2;
        if (pos.y + midHeight < nBgHeight)
        {
            pos.y = nBgHeight - midHeight;
        }
        transform.localPosition = pos;
    }

    /// <summary>
    /// The template is copied and set up only while the root is empty, so repeated Init calls add
    /// no duplicates and leave an existing copy as it is.
    /// </summary>
    private void InitBaseAttr()
    {
        if (null != m_BaseAttrTip)
        {
            if (m_BaseAttrRoot.transform.childCount == 0)
            {
                GameObject BaseAttrTemp = NGUITools.AddChild(m_BaseAttrRoot, m_BaseAttrTip, false);
                CheckAndAddComp<BaseAttrTip>(BaseAttrTemp, true).InitBenYuanBaseAttr(m_EquipItem.Id, m_EquipItem.Level);
            }
        }
    }

    /// <summary>
    /// Calls CloseLine on the first miracle section, if one exists, before sizing measures the
    /// content.
    /// </summary>
    private void CheckLine()
    {
        if (m_MiracleAttrRoot.transform.childCount > 0)
        {
            CheckAndAddComp<MiracleOrXiLianAttrTip>(m_MiracleAttrRoot.transform.GetChild(0).gameObject, true).CloseLine();
        }
    }

    /// <summary>
    /// A non-positive Guid shows the random miracle attributes from the config row; any other item
    /// shows its own miracle attributes. As with the base section, this happens only when the root
    /// has no child yet.
    /// </summary>
    private void InitMiracleAttr()
    {
        if (null != m_MiracleOrXiLianAttrTip)
        {
            if (m_MiracleAttrRoot.transform.childCount == 0)
            {
                if (m_EquipItem.Guid <= 0)
                {
                    GameObject MiracleAttrTemp = NGUITools.AddChild(m_MiracleAttrRoot, m_MiracleOrXiLianAttrTip, false);
                    CheckAndAddComp<MiracleOrXiLianAttrTip>(MiracleAttrTemp, true).InitRandomMiracleAttr(m_Data);
                }
                else
                {
                    GameObject MiracleAttrTemp = NGUITools.AddChild(m_MiracleAttrRoot, m_MiracleOrXiLianAttrTip, false);
                    CheckAndAddComp<MiracleOrXiLianAttrTip>(MiracleAttrTemp, true).InitMiracleAttr(m_EquipItem);
                }
            }
        }
    }

    /// <summary>
    /// Without a shared item control, the flag is cleared and the button is left as the prefab has
    /// it. Otherwise the button is activated, which is what the sizing pass checks to reserve the
    /// extra 90.
    /// </summary>
    private void ShowBtn()
    {
        if (null == m_ItemCtrl)
        {
            m_IsShowButton = false;
            return;
        }
        m_ButtonObj.SetActive(true);
        bool isEquip = GameManager.gameManager.PlayerDataPool.BenYuanData.IsEquiped(m_EquipItem.Guid);
        m_ButtonControl.InitBenYuanBtn(m_EquipItem, isEquip);
    }
    /// <summary>
    /// On desktop builds, a left-button press is tested with a raycast that collects every collider
    /// along the ray from the UI camera. A hit on the background or on the shared item control's
    /// object keeps the popup open; any other press, including one that hits nothing, closes it.
    /// The background therefore needs a collider for clicks on it to count.
    /// </summary>
    public void CheckToClose()
    {
        if (EnvUtils.IsUnity_Editor() || EnvUtils.IsUNITY_STANDALONE())
        {
            if (Input.GetMouseButtonDown(0))
            {
                bool bIsClose = true;
                Vector3 clickpos = UnityEngine.Input.mousePosition;
                RaycastHit[] raycats = Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay(clickpos));
                foreach (RaycastHit hit in raycats)
                {
                    if (hit.collider.gameObject == m_BgIcon)
                    {
                        bIsClose = false;
                        break;
                    }
                    if ((null != m_ButtonGo) && (hit.collider.gameObject == m_ButtonGo))
                    {
                        bIsClose = false;
                        break;
                    }
                }
                if (bIsClose)
                {
                    ClosePopEquipUI();
                }
            }
        }
        else
        {
            if (Input.touchCount > 0)
            {
                bool bIsClose = true;
                for (int i = 0; i < UnityEngine.Input.touchCount; i++)
                {
                    Touch touch = UnityEngine.Input.GetTouch(i);
                    // Any touch that is moving, stationary or ending keeps the popup open for this
                    // frame. Only touches in the Began or Canceled phase are raycast, so a finger
                    // held still stops a tap elsewhere from closing the popup.
                    if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Ended ||
                        touch.phase == TouchPhase.Stationary)
                    {
                        bIsClose = false;
                        break;
                    }
                    RaycastHit[] raycats = Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay(touch.position));

                    foreach (RaycastHit hit in raycats)
                    {
                        if (hit.collider.gameObject == m_BgIcon)
                        {
                            bIsClose = false;
                            break;
                        }
                        if ((null != m_ButtonGo) && (hit.collider.gameObject == m_ButtonGo))
                        {
                            bIsClose = false;
                            break;
                        }
                    }
                    if (!bIsClose)
                        break;
                }
                if (bIsClose)
                {
                    ClosePopEquipUI();
                }
            }
        }
    }
    /// <summary>
    /// Deselects the shared control and clears the reference, so a second close does not deselect
    /// it again, then closes the tip's UI tab.
    /// </summary>
    public void ClosePopEquipUI()
    {
        if (null != m_ItemCtrl)
            m_ItemCtrl.SetSelect(false);
        m_ItemCtrl = null;
        UIManager.CloseUI(TabIndex.UI_TIP_BENYUAN);
    }
}

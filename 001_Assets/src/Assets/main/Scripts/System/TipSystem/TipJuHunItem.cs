/*
 * Shows the tip popup for an item that JuHunData tracks. Awake binds the widgets and starts a
 * frame timer, and Update runs CheckToClose. InitItem reads the tip item from the player data pool
 * and gets its level from the bag or the equipped list. It then fills the name, level, position,
 * attributes or decompose exp from the FB_JuHunAttr row, and calls UpdateSize and then ScaleEffect
 * to place the popup and play its pop-in tween. m_TipBgIcon and m_ButtonGo, both set during
 * InitItem, mark the only hits that keep the popup open when CheckToClose tests a click or touch.
 */
using System;
using Games.Item;
using UnityEngine;
using Shark;

public class TipJuHunItem : ComponentBase
{
    private UILabel m_JuHunName;

    /// <summary>
    /// Fixed at three labels, one per attribute slot, indexed directly by slot number in the
    /// non-decomposable branch of InitItem.
    /// </summary>
    private UILabel[] NotDeAttr = new UILabel[3];

    private GameObject CanEquip;

    private UILabel m_JuHunPos;

    private UILabel m_JuHunLevel;

    private GameObject CanNotEquip;

    private UIItemCtrl m_JuHunItemCtrl;

    private UISprite m_QualityBg;

    private GameObject CanDecompose;

    private UILabel DeAttr;

    private UILabel DeExp;

    private UILabel DeGetPath;

    private GameObject CanNotDecompose;

    private Transform NotDeGetPath;

    private UISprite m_TipBgIcon;

    private UIWidget m_AnchorWidget;

    private Transform m_AnchorWidgetTr;

    private GameObject m_RedPoint;

    private ItemButtonLogic m_ButtonControl;

    // 传入的患灵信息
    private CItem m_SelectItem;

    private GameObject m_ButtonGo;

    private UIItemCtrl m_ItemCtrl;

    /// <summary>
    /// Fixed background height that UpdateSize applies on every call; this tip does not size itself
    /// to its content.
    /// </summary>
    private int m_BgHeight = 500;

    private int m_ButtonY = -400;

    private int m_CoreOffset = 44;

    private int m_ButtonOffset = 70;
    /// <summary>
    /// Read from the global data pool on each access rather than cached, so it always reflects the
    /// current pool object.
    /// </summary>
    private JuHunData JuHunData { get { return GameManager.gameManager.PlayerDataPool.JuHunData; } }

    /// <summary>
    /// Binding must happen before the timer starts, because CheckToClose reads m_TipBgIcon on the
    /// first Update.
    /// </summary>
    public override void Awake()
    {
        InitBind();

        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public override void Update()
    {
        CheckToClose();
    }

    // UI弹出动画
    private void ScaleEffect(bool bIsRight)
    {
        // The pivot moves to the edge nearest the anchor so the tween grows out from that side.
        // Each child is shifted by half the widget width (200 for a width of 400), right for
        // TopLeft and left for TopRight, so the content stays over the widget's rect.
        if (m_AnchorWidget != null)
        {
            // 获取枢纽点坐标
            if (bIsRight)
            {
                m_AnchorWidget.pivot = UIWidget.Pivot.TopLeft;
                for (int i = 0; i < m_AnchorWidgetTr.childCount; i++)
                {
                    m_AnchorWidgetTr.GetChild(i).localPosition = new Vector3(m_AnchorWidget.width / 2, 0, 0);
                }
            }
            else
            {
                m_AnchorWidget.pivot = UIWidget.Pivot.TopRight;
                for (int i = 0; i < m_AnchorWidgetTr.childCount; i++)
                {
                    m_AnchorWidgetTr.GetChild(i).localPosition = new Vector3(-m_AnchorWidget.width / 2, 0, 0);
                }
            }

            // An existing TweenScale is reused so repeated calls do not stack components.
            // ignoreTimeScale lets the 0.25 s grow play even when Time.timeScale is 0. The curve
            // passes about 0.65 of full size at a quarter of the time and ends at exactly 1.
            var scale = m_AnchorWidget.gameObject.GetComponent<TweenScale>();
            if (scale == null)
            {
                scale = m_AnchorWidget.gameObject.AddComponent<TweenScale>();
            }
            scale.from = Vector3.zero;
            scale.to = new Vector3(1f, 1f, 1f);
            scale.style = UITweener.Style.Once;
            scale.duration = 0.25f;
            scale.delay = 0;
            scale.ignoreTimeScale = true;
            scale.animationCurve = new AnimationCurve(new Keyframe(0f, 0.001708984f, 2.513753f, 2.513753f), new Keyframe(0.25f, 0.65f, 2.32096f, 1.031073f), new Keyframe(1f, 1, 0.09053117f, 0.09053117f));
        }
    }

    /// <summary>
    /// Indices 0 to 18 of m_lstGameObj must match the order of the prefab's attribute list; any
    /// reordering binds the wrong widgets.
    /// </summary>
    private void InitBind()
    {
        var attrList = GetAttrList();
        m_attrlist = attrList;
        m_JuHunName = attrList.m_lstGameObj[0].GetComponent<UILabel>();
        CanEquip = attrList.m_lstGameObj[1];
        m_JuHunPos = attrList.m_lstGameObj[2].GetComponent<UILabel>();
        m_JuHunLevel = attrList.m_lstGameObj[3].GetComponent<UILabel>();
        CanNotEquip = attrList.m_lstGameObj[4];
        m_JuHunItemCtrl = CheckAndAddComp<UIItemCtrl>(attrList.m_lstGameObj[5], true);
        m_QualityBg = attrList.m_lstGameObj[6].GetComponent<UISprite>();
        CanDecompose = attrList.m_lstGameObj[7];
        DeAttr = attrList.m_lstGameObj[8].GetComponent<UILabel>();
        DeExp = attrList.m_lstGameObj[9].GetComponent<UILabel>();
        DeGetPath = attrList.m_lstGameObj[10].GetComponent<UILabel>();
        CanNotDecompose = attrList.m_lstGameObj[11];
        NotDeAttr[0] = attrList.m_lstGameObj[12].GetComponent<UILabel>();
        NotDeAttr[1] = attrList.m_lstGameObj[13].GetComponent<UILabel>();
        NotDeAttr[2] = attrList.m_lstGameObj[14].GetComponent<UILabel>();
        NotDeGetPath = attrList.m_lstGameObj[15].transform;
        m_TipBgIcon = attrList.m_lstGameObj[16].GetComponent<UISprite>();
        m_AnchorWidget = attrList.m_lstGameObj[17].GetComponent<UIWidget>();
        m_AnchorWidgetTr = m_AnchorWidget.transform;
        m_RedPoint = attrList.m_lstGameObj[18];
    }
    // 把值保存下来是为了刷新界面
    AttributeList m_attrlist;

    bool m_CanEquip;
    bool m_IsEquiped;
    bool m_IsCore;
    bool m_CanDecompose;

    /// <summary>
    /// Expects PlayerDataPool.TipItem to be set beforehand; vPos and bIsRight are passed on to
    /// UpdateSize and ScaleEffect.
    /// </summary>
    public void InitItem(Vector3 vPos, bool bIsRight)
    {
        // Bound again so a reused component refreshes its references before filling.
        InitBind();

        // The flags are reset because the same component can be filled again for a different item.
        m_CanEquip = false;
        m_IsEquiped = false;
        m_IsCore = false;
        m_CanDecompose = false;
        m_SelectItem = GameManager.gameManager.PlayerDataPool.TipItem;
        // 获取患灵信息
        var TowerInfo = JuHunData.GetJuHunInBagByGuid(m_SelectItem.ItemGuid);
        // The bag is searched first, then the equipped list; only a hit in the equipped list sets
        // m_IsEquiped. If neither has the GUID, TowerInfo stays null.
        if (TowerInfo == null)
        {
            TowerInfo = JuHunData.GetEquipedJuHunByGuid(m_SelectItem.ItemGuid);
            if (TowerInfo != null)
                m_IsEquiped = true;
        }

        // An item found in neither list is shown as level 1, e.g. "Lv1" on the item icon.
        int JuHunLv = TowerInfo != null ? TowerInfo.Level : 1;
        // The ItemCtrl's GameObject is stored so that CheckToClose treats clicks on it as inside
        // the tip.
        m_ItemCtrl = GameManager.gameManager.PlayerDataPool.ItemCtrl;
        if (m_ItemCtrl != null)
            m_ButtonGo = m_ItemCtrl.gameObject;
        else
            m_ButtonGo = null;


        // Without a common table row nothing is filled, and UpdateSize and ScaleEffect are also
        // skipped, so the popup is neither placed nor animated.
        if (m_SelectItem.GetCommonItemTab == null)
        {
            return;
        }

        m_JuHunItemCtrl.ChangeItem(m_SelectItem);
        m_JuHunItemCtrl.SetCountLabel("Lv" + JuHunLv);

        // The attribute row is keyed by ItemId, not by GUID; a missing row stops here, after the
        // icon and level were already set.
        var JuHunTab = FB_JuHunAttrProvider.Instance.GetDataById(m_SelectItem.ItemId);
        if (JuHunTab == null)
            return;
        // LevelupType above 0 marks the item as equippable, and Type 3 or 0 marks it as
        // decomposable; the two flags are independent.
        if (JuHunTab.LevelupType > 0)
            m_CanEquip = true;
        if (JuHunData.IsCore(JuHunTab))
            m_IsCore = true;
        if (JuHunTab.Type == 3 || JuHunTab.Type == 0)
            m_CanDecompose = true;

        //是否可以装备
        UIManager.SetLabel(m_JuHunName, m_SelectItem.GetCommonItemTab.Name);
        CanEquip.SetActive(m_CanEquip);
        CanNotEquip.SetActive(!m_CanEquip);
        // The level and position labels are written only when the equippable section is visible.
        if (m_CanEquip)
        {
            UIManager.SetLabel(m_JuHunLevel, JuHunLv.ToString());
            UIManager.SetLabel(m_JuHunPos, GetPos(m_IsCore));
        }
        //是否可以分解
        CanDecompose.SetActive(m_CanDecompose);
        CanNotDecompose.SetActive(!m_CanDecompose);

        if (m_CanDecompose)
        {
            // The decomposable view shows only slot 0; a negative attribute id replaces the value
            // with a fixed dictionary string.
            var AttrIdList = JuHunTab.GetAttrIDList(0);
            if (AttrIdList < 0)
            {
                UIManager.SetLabel(DeAttr, StrDictionary.GetClientDictionaryString(1662020));
            }
            else
            {
                // The value is base + inc×(L−1) + range×(L−1)×L/2, the last term being
                // range×(1+2+…+(L−1)). For L=3, base 100, inc 10 and range 4: 100 + 20 + 4×2×3/2 =
                // 132. The float result is truncated by the int cast.
                var value = (int)(JuHunTab.GetAttrValueList(0)
                            + JuHunTab.GetAttrValueIncList(0) * (JuHunLv - 1)
                            + JuHunTab.GetAttrValueIncRangeList(0) * (JuHunLv - 1) * (JuHunLv) / 2F);
                UIManager.SetLabel(DeAttr, StrDictionary.GetClientDictionaryString(AttrIdList) + " " + UIManager.GetAttrValueStringIncOrDel(value, (Shark.EPropertyType)AttrIdList));
            }

            // The exp shown is scaled by ItemCount as computed by JuHunData, so a stack shows its
            // total.
            UIManager.SetLabel(DeExp, JuHunData.GetJuHunDecomposeExp(m_SelectItem.ItemId, m_SelectItem.ItemCount).ToString());
        }
        else
        {
            // Every slot with an id of 0 or more is shown and counted, and negative slots are
            // hidden. count drives how far down the get-path block moves.
            int count = 0;
            for (int a = 0; a < JuHunTab.AttrIDListLength; a++)
            {
                var AttrIdList = JuHunTab.GetAttrIDList(a);
                NotDeAttr[a].gameObject.SetActive(AttrIdList >= 0);
                if (AttrIdList >= 0)
                {
                    count++;
                    var value = (int)(JuHunTab.GetAttrValueList(a)
                                + JuHunTab.GetAttrValueIncList(a) * (JuHunLv - 1)
                                + JuHunTab.GetAttrValueIncRangeList(a) * (JuHunLv - 1) * (JuHunLv) / 2F);
                    UIManager.SetLabel(NotDeAttr[a], StrDictionary.GetClientDictionaryString(AttrIdList)
                                                     + " " + UIManager.GetAttrValueStringIncOrDel(value, (Shark.EPropertyType)AttrIdList));
                }
            }


            // The get-path block sits at m_GetPathY for up to two attributes and moves m_DetalY
            // lower for each extra one: with 3 attributes, −265 + (−25) = −290.
            var offset = m_GetPathY + (m_DetalY * Math.Max(0, count - 2));
            var localPosition = NotDeGetPath.localPosition;
            localPosition.y = offset;
            NotDeGetPath.transform.localPosition = localPosition;
        }
        // The red point is hidden by default. It shows for an equipped item that can level up, or
        // for a bag item that can be equipped, and stays hidden for an item found in neither list.
        m_RedPoint.SetActive(false);
        if (TowerInfo != null)
        {
            if (m_IsEquiped)
            {
                m_RedPoint.SetActive(JuHunData.CanLevelUp(TowerInfo.Guid));
            }
            else
            {
                m_RedPoint.SetActive(JuHunData.CanEquipJuHunData(TowerInfo.Guid));
            }
        }
        // Sizing and placement run before the tween so the pivot and child offsets in ScaleEffect
        // use the final layout.
        UpdateSize(vPos, bIsRight);
        ScaleEffect(bIsRight);
    }

    /// <summary>
    /// x moves half the background width toward the open side, using integer division. y is raised
    /// when the top would lie less than the tip height above the screen bottom: with manualHeight
    /// 720 (half 360), height 500 and pos.y −200, −200 + 360 = 160 &lt; 500, so pos.y becomes 140.
    /// </summary>
    public void UpdateSize(Vector3 pos, bool bIsRight)
    {
        // 背景宽度
        int width = m_TipBgIcon.width;

        // 设置背景高度
        m_TipBgIcon.height = m_BgHeight;

        if (bIsRight)
        {
            pos.x += width / 2;
        }
        else
        {
            pos.x -= width / 2;
        }

        m_AnchorWidget.height = m_TipBgIcon.height;

        // Only the first registered UIRoot is consulted for the reference height.
        UIRoot root = UIRoot.list[0];
        if (root == null)
        {
            LogModule.ErrorLog("UIRoot is null !");
        }

        // 设置控件的中心位置
        float newY = root.manualHeight / 2;

        if (pos.y + newY < m_TipBgIcon.height)
            pos.y = m_TipBgIcon.height - newY;

        transform.localPosition = pos;

    }

    /// <summary>
    /// 检测关闭
    /// </summary>
    public void CheckToClose()
    {
        // On editor and standalone builds a left-button press is raycast through every collider
        // under the cursor. A hit on the background sprite or on m_ButtonGo keeps the tip open,
        // and anything else, including no hit at all, closes it.
        if (EnvUtils.IsUnity_Editor() || EnvUtils.IsUNITY_STANDALONE())
        {
            if (Input.GetMouseButtonDown(0))
            {
                var hitColider = true;
                var pos = Input.mousePosition;
                var info = Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay(pos));
                foreach (var hit in info)
                {
                    if (hit.collider.gameObject == m_TipBgIcon.gameObject)
                    {
                        hitColider = false;
                        break;
                    }
                    else if (m_ButtonGo != null && hit.collider.gameObject == m_ButtonGo)
                    {
                        hitColider = false;
                        break;
                    }
                }
                if (hitColider)
                {
                    ClosePopItemUI();
                    return;
                }
            }
        }
        else
        {
            // On touch devices any touch in the Began, Canceled or Stationary phase keeps the tip
            // open for that frame. Only Moved or Ended touches are raycast, and the tip closes if
            // none of them hits the background or the button.
            if (Input.touchCount > 0)
            {
                var hitColider = true;
                for (int i = 0; i < Input.touchCount; i++)
                {
                    var touch = Input.GetTouch(i);
                    if (touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Canceled || touch.phase == TouchPhase.Stationary)
                    {
                        hitColider = false;
                        break;
                    }
                    var info = Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay(touch.position));
                    foreach ( var hit in info)
                    {
                        if (hit.collider.gameObject == m_TipBgIcon.gameObject)
                        {
                            hitColider = false;
                            break;
                        }
                        else if (m_ButtonGo != null && hit.collider.gameObject == m_ButtonGo)
                        {
                            hitColider = false;
                            break;
                        }
                    }
                    if (!hitColider)
                    {
                        break;
                    }
                }
                if (hitColider)
                {
                    ClosePopItemUI();
                }
            }
        }
    }

    /// <summary>
    /// 关闭UI
    /// </summary>
    public void ClosePopItemUI()
    {
        // Closes the popup through UIManager with this tip's fixed UI id, 323; the rune tip passes
        // its own id.
        UIManager.CloseUI(323);
    }

    /// <summary>
    /// Picks one of two dictionary strings depending on whether the item counts as core in
    /// JuHunData.
    /// </summary>
    private string GetPos(bool isCore)
    {
        if (isCore)
        {
            return StrDictionary.GetClientDictionaryString(1662172);
        }
        else
        {
            return StrDictionary.GetClientDictionaryString(1662173);
        }
    }
    /// <summary>
    /// m_GetPathY is the base Y of the get-path block and m_DetalY the step per attribute beyond
    /// two, both used in InitItem.
    /// </summary>
    private int m_GetPathY = -265;
    private int m_DetalY = -25;
}

/*
 * Shows the player's equipment items whose equip-attribute row is flagged IsShenZhuang, lets the
 * player pick one, and previews its current level, per-attribute gains for the next level and the
 * currency cost before sending CG_ShenZhuangLevelUp_Ask to the server. Awake wires the generated
 * UI references, builds the attribute-label cache, binds the buttons, registers the two refresh
 * events and fills the list, then selects the first entry. The selection state (CurSelectEquip,
 * CurSelectEquipPoint, CurSelectCost) is shared by the display methods and by CanStrengthen, and
 * CurSelectEquipPoint is only written by SetStrengthenUnit. Auto mode hands StrengthenEquip to a
 * timer until CanStrengthen fails or the player cancels. Server results come back through events
 * that refresh list entries, cost, buttons and the success effect.
 */
using Shark;
using Common.Event;
using Games;
using Games.Item;
using Games.Strengthen;
using System.Collections.Generic;
using UnityEngine;



public class EquipShenZhuangStrengthenPanel : ComponentBase
{

    private UIScrollView m_EquipListScrollView;
    private UIGrid m_EquipListGrid;
    /// <summary>
    /// Computed once in InitData from Utils.GetBitNumOfItemShowTypeList(1002) and passed to
    /// ChangeItem whenever the selected-item preview is updated.
    /// </summary>
    private int m_EquipItemCtrlBitNum;

    /// <summary>
    /// One inner list per attribute-grid row, always four labels in the order left name, left
    /// value, right name, right value, which is the order GetAttrValueList produces.
    /// </summary>
    private List<List<UILabel>> m_AttrLbList;
    UIItemCtrl m_SelectEquipCtrl;
    
    /// <summary>
    /// Read through the player data pool on every access; no reference is cached in the panel.
    /// </summary>
    CItemContainer m_EquipPack
    {
        get { return GameManager.gameManager.PlayerDataPool.EquipPack; }
    }
    ShenZhuangData m_ShenZhuangData
    {
        get { return GameManager.gameManager.PlayerDataPool.ShenZhuangData; }
    }

    private CItem CurSelectEquip = null;
    /// <summary>
    /// Slot index returned by GetEquipComponetByGuId, -1 until a selection is made; used as the
    /// index into ShenZhuangLevel and sent as Component in the level-up request.
    /// </summary>
    private int CurSelectEquipPoint = -1;
    /// <summary>
    /// Cost of the next level as written by SetStrengthenCost; it is set to 0 at max level, which
    /// makes CanStrengthen skip its money check.
    /// </summary>
    private int CurSelectCost = 0;

    /// <summary>
    /// Effect group name used both when the success effect is created and when OnDestroy removes
    /// effects by group.
    /// </summary>
    private string m_FxFroupNameStr;

    /// <summary>
    /// m_EquipList holds the filtered items; m_OrderList is the sorted copy that drives the grid
    /// and the guid lookup on click.
    /// </summary>
    private List<CItem> m_EquipList = new List<CItem>();
    private List<CItem> m_OrderList = new List<CItem>();
    #region 框架代码-----非工具生成代码

    /// <summary>
    /// InitAttributes must run first because InitData and BindEvents read the references it
    /// assigns; OnEnable and Start are then invoked directly to register events and fill the list.
    /// </summary>
    public override void Awake()
    {
        InitAttributes();
        InitData();
        BindEvents();
        OnEnable();

        Start();

    }

    void InitData()
    {
        m_FxFroupNameStr = "ShenZhuangStrengthenFx";

        m_EquipItemCtrlBitNum = Utils.GetBitNumOfItemShowTypeList(1002);

        CurSelectEquip = null;
        CurSelectEquipPoint = -1;
        CurSelectCost = 0;

        m_EquipList = new List<CItem>();
        m_OrderList = new List<CItem>();

        m_SelectEquipCtrl = this.CheckAndAddComp<UIItemCtrl>(m_Item_SelectEquip);
        m_SelectEquipCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();

        m_EquipListGrid = m_Panel_EquipListGrid.GetComponent<UIGrid>();
        m_EquipListScrollView = m_Panel_EquipScrollView.GetComponent<UIScrollView>();


        // Row i of m_AttrLbList matches child i of the attribute grid, which SetStrengthenAttr
        // relies on when it activates rows by index. Every row needs children named AttrName_L,
        // AttrValue_L, AttrName_R and AttrValue_R, or Find returns null and GetComponent throws.
        m_AttrLbList = new List<List<UILabel>>();
        Transform AttrParentTran = m_Panel_AttrGrid.transform;
        for (int i = 0; i < AttrParentTran.childCount; i++)
        {
            Transform tran = AttrParentTran.GetChild(i);
            List<UILabel> lstlb = new List<UILabel>();
            lstlb.Add(tran.Find("AttrName_L").GetComponent<UILabel>());
            lstlb.Add(tran.Find("AttrValue_L").GetComponent<UILabel>());
            lstlb.Add(tran.Find("AttrName_R").GetComponent<UILabel>());
            lstlb.Add(tran.Find("AttrValue_R").GetComponent<UILabel>());
            m_AttrLbList.Add(lstlb);
        }

    }

    void Start()
    {
        UpdateShenZhuangStrengthenPanel();
    }
    #endregion
    /// <summary>
    /// Rebuilds the list before selecting so that child 0 already carries the first sorted item's
    /// guid.
    /// </summary>
    void UpdateShenZhuangStrengthenPanel()
    {
        UpdateShenZhuangList();
        SetDefaultUnit();
    }

    /// <summary>
    /// FillStrengthenListInfo names reused children in sorted order, so child 0 is the first entry
    /// of m_OrderList. A leftover child whose name parses to no guid in m_OrderList makes the click
    /// handler return without selecting anything.
    /// </summary>
    void SetDefaultUnit()
    {
        if (m_Panel_EquipListGrid.transform.childCount > 0)
        {
            OnStrengthenUnitBtnClick(m_Panel_EquipListGrid.transform.GetChild(0).gameObject);
        }
    }

    void UpdateShenZhuangList()
    {
        m_EquipList.Clear();
        List<CItem> itemList = m_EquipPack.ItemList;
        int count = itemList.Count;
        for (int i = 0; i < count; i++)
        {
            // Items with no attribute row or with IsShenZhuang false are left out of the panel.
            Shark.FB_EquipAttr equipData = FB_EquipAttrProvider.Instance.GetDataById(itemList[i].ItemId);
            if (equipData != null && equipData.IsShenZhuang == true)
            {
                m_EquipList.Add(itemList[i]);
            }
        }

        m_OrderList.Clear();
        m_OrderList.AddRange(m_EquipList);
        // List.Sort is not stable, so items with the same Component have no guaranteed relative
        // order.
        m_OrderList.Sort(CompareEquipUnit);

        SetStrengthenList();
    }

    /// <summary>
    /// Orders by Component ascending and pushes items lacking table data towards the end. Example:
    /// x.Component 3 and y.Component 1 return 2, so x sorts after y.
    /// </summary>
    int CompareEquipUnit(CItem x, CItem y)
    {
        Shark.FB_EquipAttr xequipData = FB_EquipAttrProvider.Instance.GetDataById(x.ItemId);
        if (xequipData == null)
        {
            return 1;
        }
        Shark.FB_EquipAttr yequipData = FB_EquipAttrProvider.Instance.GetDataById(y.ItemId);
        if (yequipData == null)
        {
            return -1;
        }

        if (xequipData.Component != yequipData.Component)
        {
            return xequipData.Component - yequipData.Component;
        }

        return 0;
    }

    void SetStrengthenList()
    {
        if (SetNoUnitPanel() == true)
        {
            return;
        }

        FillStrengthenListInfo();
    }

    /// <summary>
    /// Returns true when the sorted list is empty; in that case the empty-state objects are shown,
    /// the list, attributes, buttons and cost are hidden, and the preview item is cleared.
    /// </summary>
    bool SetNoUnitPanel()
    {
        bool noUnit = m_OrderList.Count <= 0;
        UIChecker.SetActive(m_Obj_NoEquip, noUnit);
        UIChecker.SetActive(m_Obj_Tip, noUnit);
        UIChecker.SetActive(m_Panel_EquipScrollView, !noUnit);
        UIChecker.SetActive(m_Panel_Attr, !noUnit);
        UIChecker.SetActive(m_Panel_Btns, !noUnit);
        UIChecker.SetActive(m_Panel_Cost, !noUnit);

        if (noUnit == true)
        {
            m_SelectEquipCtrl.ChangeItem(null);
        }
        return noUnit;
    }

    /// <summary>
    /// Reuses existing grid children by index and instantiates m_EquipTag only when it runs out.
    /// Example: with five children and three items, children 0 to 2 are reused and 3 to 4 hidden;
    /// with two children and three items, one copy is made. Each child is named with its item guid
    /// so OnStrengthenUnitBtnClick can map a click back to the item.
    /// </summary>
    void FillStrengthenListInfo()
    {
        int childIndex = 0;
        for (int i = 0; i < m_OrderList.Count; i++)
        {
            CItem item = m_OrderList[i];
            GameObject child = null;
            if (childIndex < m_Panel_EquipListGrid.transform.childCount)
            {
                child = m_Panel_EquipListGrid.transform.GetChild(childIndex).gameObject;
            }

            if (child == null)
            {
                child = GameObject.Instantiate(m_EquipTag, m_Panel_EquipListGrid.transform);
            }
            // Assignment, not +=, so reused children keep a single click handler across refreshes.
            UIEventListener.Get(child).onClick = OnStrengthenUnitBtnClick;

            childIndex++;
            child.name = item.ItemGuid.ToString();
            child.SetActive(true);
            
            this.CheckAndAddComp<EquipShenZhuangItem>(child).Init(item);
        }

        for (int j = childIndex; j < m_Panel_EquipListGrid.transform.childCount; j++)
        {
            Transform child = m_Panel_EquipListGrid.transform.GetChild(j);
            UIChecker.SetActive(child.gameObject, false);
            // Hidden children get the name "-1", which matches no guid in the list.
            child.name = "-1";
        }

        // Reposition and ResetPosition run after activation changes so the grid layout and scroll
        // offset reflect the new child count.
        m_EquipListGrid.Reposition();
        m_EquipListScrollView.ResetPosition();
    }


    /// <summary>
    /// Calls SetChangeInfo on every grid child, including hidden ones, without rebuilding or
    /// reordering the list.
    /// </summary>
    void ResetStrengthenListInfo()
    {
        GameObject child = null;
        for (int i = 0; i < m_Panel_EquipListGrid.transform.childCount; i++)
        {
            child = m_Panel_EquipListGrid.transform.GetChild(i).gameObject;

            this.CheckAndAddComp<EquipShenZhuangItem>(child).SetChangeInfo();
        }

    }

    void SetStrengthenButtonSelect(GameObject vGo, bool bSelect)
    {
        this.CheckAndAddComp<EquipShenZhuangItem>(vGo).SetButtonSelect(bSelect);
    }


    /// <summary>
    /// Clears the highlight on every child; the click handler then highlights only the clicked one.
    /// </summary>
    void ClearAllStrengthenButtonSelect()
    {
        for (int i = 0; i < m_Panel_EquipListGrid.transform.childCount; i++)
        {
            var child = m_Panel_EquipListGrid.transform.GetChild(i).gameObject;
            SetStrengthenButtonSelect(child, false);
        }
    }

    /// <summary>
    /// SetStrengthenUnit must run first because it writes CurSelectEquipPoint, which the attribute,
    /// cost and button methods read.
    /// </summary>
    void SetStrengthenPreInfo()
    {
        SetStrengthenUnit();
        SetStrengthenAttr();
        SetStrengthenCost();
        SetButton();
    }

    void SetStrengthenUnit()
    {
        if (CurSelectEquip == null)
        {
            return;
        }
        Shark.FB_EquipAttr equipData = FB_EquipAttrProvider.Instance.GetDataById(CurSelectEquip.ItemId);
        if (equipData == null)
        {
            return;
        }
        // The slot is looked up in the equip pack by guid, so it follows the item rather than its
        // position in the sorted list.
        CurSelectEquipPoint = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipComponetByGuId(CurSelectEquip.ItemGuid);

        // If the slot is out of range the preview item is left unchanged, but CurSelectEquipPoint
        // keeps the new value.
        if (CurSelectEquipPoint >= m_ShenZhuangData.ShenZhuangLevel.Count)
        {
            return;
        }
        m_SelectEquipCtrl.ChangeItem(CurSelectEquip, m_EquipItemCtrlBitNum);
    }

    void SetStrengthenAttr()
    {
        if (CurSelectEquip == null)
        {
            return;
        }
        Shark.FB_EquipAttr equipData = FB_EquipAttrProvider.Instance.GetDataById(CurSelectEquip.ItemId);
        if (equipData == null)
        {
            return;
        }

        if (equipData.Component >= m_ShenZhuangData.ShenZhuangLevel.Count)
        {
            return;
        }
        int lv = m_ShenZhuangData.ShenZhuangLevel[CurSelectEquipPoint];


        // Level-up rows are keyed by Component * 1000 + level. Example: Component 2 at level 15
        // reads row 2015 and the next level is row 2016.
        Shark.FB_ShenZhuangLevelUp data = FB_ShenZhuangLevelUpProvider.Instance.GetDataById(equipData.Component * 1000 + lv);
        if (data == null)
        {
            return;
        }

        Shark.FB_ShenZhuangLevelUp nextData = FB_ShenZhuangLevelUpProvider.Instance.GetDataById(equipData.Component * 1000 + lv + 1);
        // No row for the next level means max level: the max marker is shown and the attribute
        // block hidden.
        if (nextData == null)
        {
            UIChecker.SetActive(m_Obj_EquipMax, true);
            UIChecker.SetActive(m_Panel_AttrRoot, false);
            return;
        }
        UIChecker.SetActive(m_Obj_EquipMax, false);
        UIChecker.SetActive(m_Panel_AttrRoot, true);

        List<string> attrValues = new List<string>();
        int index = 0;
        // Row 0 shows the level on both sides, with dictionary string 5433 as its label and lv and
        // lv + 1 as the values.
        string levelStr = StrDictionary.GetClientDictionaryString(5433);
        attrValues = GetAttrValueList(levelStr, lv.ToString(), levelStr, (lv + 1).ToString());
        SetAttrDetail(index, attrValues);
        UIChecker.SetActive(m_Panel_AttrGrid.transform.GetChild(index).gameObject, true);
        index++;

        // Attribute rows start at grid index 1; list index i is read from both the current and the
        // next row. Negative IDs are skipped without using a grid row, so the shown rows stay
        // packed. Example: current value 100 and next value 130 show 100 on the left and 100 +30
        // on the right, each formatted by GetAttrValueTxt.
        for (int i = 0; i < data.AttrIDListLength; i++)
        {
            int attrID = data.GetAttrIDList(i);
            if (attrID < 0)
            {
                continue;
            }
            string attrStr = UITool.GetFormatAttrName(attrID, true);
            string valueStr = UIManager.GetAttrValueTxt(data.GetAttrValueList(i), (EPropertyType)attrID);
            string valueStr2 = UIManager.GetAttrValueTxt(nextData.GetAttrValueList(i) - data.GetAttrValueList(i), (EPropertyType)attrID);

            // Bracketed hex codes are NGUI colour tags, closed by [-].
            string valueTxt = string.Format("[FBFFFF]{0}[-]  [5FFFB9]+{1}[-]", valueStr, valueStr2);
            attrValues = GetAttrValueList(attrStr, valueStr, attrStr, valueTxt);
            SetAttrDetail(index, attrValues);
            UIChecker.SetActive(m_Panel_AttrGrid.transform.GetChild(index).gameObject, true);
            index++;
        }
        // Hides the rows past the last one written so values from a previous selection don't stay
        // on screen.
        if (index < m_Panel_AttrGrid.transform.childCount)
        {
            for (int j = index; j < m_Panel_AttrGrid.transform.childCount; j++)
            {
                UIChecker.SetActive(m_Panel_AttrGrid.transform.GetChild(j).gameObject, false);
            }
        }
    }


    List<string> GetAttrValueList(string name1, string value1, string name2, string value2)
    {
        // The colon is appended to both names here, so callers pass bare names.
        List<string> valueList = new List<string>() { name1 + ":", value1, name2 + ":", value2 };
        return valueList;
    }

    /// <summary>
    /// Copies up to four strings into the row's labels by position; with fewer strings, the
    /// remaining labels keep their old text.
    /// </summary>
    void SetAttrDetail(int index, List<string> infos)
    {
        if (index > m_AttrLbList.Count)
        {
            return;
        }
        List<UILabel> labels = m_AttrLbList[index];
        for (int i = 0; i < labels.Count; i++)
        {
            if (i < infos.Count)
            {
                labels[i].text = infos[i];
            }
        }
    }

    void SetStrengthenCost()
    {
        if (CurSelectEquip == null)
        {
            return;
        }
        Shark.FB_EquipAttr equipData = FB_EquipAttrProvider.Instance.GetDataById(CurSelectEquip.ItemId);
        if (equipData == null)
        {
            return;
        }

        if (CurSelectEquipPoint >= m_ShenZhuangData.ShenZhuangLevel.Count)
        {
            return;
        }
        int lv = m_ShenZhuangData.ShenZhuangLevel[CurSelectEquipPoint];

        Shark.FB_ShenZhuangLevelUp data = FB_ShenZhuangLevelUpProvider.Instance.GetDataById(equipData.Component * 1000 + lv);
        if (data == null)
        {
            return;
        }

        // Balance of the currency the cost is compared against, read fresh on every refresh.
        int moneyValue = GameManager.gameManager.PlayerDataPool.Money.GetMoney_ShenZhuangFenJieMoney();

        Shark.FB_ShenZhuangLevelUp nextData = FB_ShenZhuangLevelUpProvider.Instance.GetDataById(equipData.Component * 1000 + lv + 1);
        if (nextData == null)
        {
            // At max level the cost is zeroed and its panel hidden, so CanStrengthen does not
            // block on money.
            CurSelectCost = 0;
            UIChecker.SetActive(m_Panel_Cost, false);
            return;
        }
        UIChecker.SetActive(m_Panel_Cost, true);
        CurSelectCost = data.MoneyCost;

        string cost;
        // When short, only the balance is coloured with ItemQualityColor[5]; otherwise the whole
        // balance/cost string is coloured with UITextColor[3]. Example: balance 40 and cost 100
        // give a coloured "40" followed by "/100". Each pooled builder is recycled right after
        // ToString.
        if (moneyValue < data.MoneyCost)
        {
            var builder = MyStrBuilder.Get();
            builder.Append(ChatTool.SetTextColor(ColorManager.ItemQualityColor[5], moneyValue.ToString()));
            builder.Append("/");
            builder.Append(CurSelectCost);
            cost = builder.ToString();
            MyStrBuilder.Recycle(builder);
        }
        else
        {
            var builder = MyStrBuilder.Get();
            builder.Append(moneyValue);
            builder.Append("/");
            builder.Append(CurSelectCost);
            var coststr = builder.ToString();
            MyStrBuilder.Recycle(builder);
            cost = ChatTool.SetTextColor(ColorManager.UITextColor[3], coststr);
        }
        UIManager.SetLabel(m_Lb_CostValue, cost);
    }


    void SetDecomposeEffect()
    {

    }

    void SetStrengthenEffect()
    {
        ShowOrHideSuccessFx(true);
    }

    /// <summary>
    /// Rejects in order: no selection, no attribute row, slot out of range, no next level (tip
    /// 7205), and not enough currency (tip 7201). The money check uses CurSelectCost as last
    /// written by SetStrengthenCost, so the cost must be refreshed for the current selection first.
    /// </summary>
    bool CanStrengthen()
    {
        if (CurSelectEquip == null)
        {
            return false;
        }
        Shark.FB_EquipAttr equipData = FB_EquipAttrProvider.Instance.GetDataById(CurSelectEquip.ItemId);
        if (equipData == null)
        {
            return false;
        }

        if (CurSelectEquipPoint >= m_ShenZhuangData.ShenZhuangLevel.Count || CurSelectEquipPoint < 0)
        {
            return false;
        }
        int lv = m_ShenZhuangData.ShenZhuangLevel[CurSelectEquipPoint];

        Shark.FB_ShenZhuangLevelUp nextData = FB_ShenZhuangLevelUpProvider.Instance.GetDataById(equipData.Component * 1000 + lv + 1);
        if (nextData == null)
        {
            MessageTipManager.ShowTips(7205);
            return false;
        }

        int moneyValue = GameManager.gameManager.PlayerDataPool.Money.GetMoney_ShenZhuangFenJieMoney();
        if (CurSelectCost > moneyValue && CurSelectCost != 0)
        {
            MessageTipManager.ShowTips(7201);
            return false;
        }

        return true;
    }

    /// <summary>
    /// Returns true only when every lookup succeeds and the next-level row is missing; any missing
    /// data gives false, so OnCancelAutoUpBtnClick then shows the buttons.
    /// </summary>
    bool IsMaxStrengthenLv()
    {
        if (CurSelectEquip == null)
        {
            return false;
        }
        Shark.FB_EquipAttr equipData = FB_EquipAttrProvider.Instance.GetDataById(CurSelectEquip.ItemId);
        if (equipData == null)
        {
            return false;
        }

        if (CurSelectEquipPoint >= m_ShenZhuangData.ShenZhuangLevel.Count || CurSelectEquipPoint < 0)
        {
            return false;
        }
        int lv = m_ShenZhuangData.ShenZhuangLevel[CurSelectEquipPoint];

        Shark.FB_ShenZhuangLevelUp nextData = FB_ShenZhuangLevelUpProvider.Instance.GetDataById(equipData.Component * 1000 + lv + 1);
        if (nextData == null)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Handler for Event_UpdateShenZhuangPoint: refreshes list entries, cost and buttons without
    /// reselecting or rebuilding the list.
    /// </summary>
    void UpdataDecomposeInfo()
    {
        ResetStrengthenListInfo();
        SetStrengthenCost();
        SetButton();
        SetDecomposeEffect();
    }

    /// <summary>
    /// Handler for Event_UpdateShenZhuangStrengthenInfo: refreshes list entries and the full
    /// preview, then plays the success effect.
    /// </summary>
    void UpdataStrengthenInfo()
    {
        ResetStrengthenListInfo();
        SetStrengthenPreInfo();
        SetStrengthenEffect();
    }

    /// <summary>
    /// While auto mode runs, button visibility is left alone so a level-up result does not bring
    /// back the manual buttons mid-run; the red point is updated in either case.
    /// </summary>
    void SetButton()
    {
        if (CurSelectEquip == null)
        {
            return;
        }
        Shark.FB_EquipAttr equipData = FB_EquipAttrProvider.Instance.GetDataById(CurSelectEquip.ItemId);
        if (equipData == null)
        {
            return;
        }

        if (CurSelectEquipPoint >= m_ShenZhuangData.ShenZhuangLevel.Count)
        {
            return;
        }
        int lv = m_ShenZhuangData.ShenZhuangLevel[CurSelectEquipPoint];

        Shark.FB_ShenZhuangLevelUp data = FB_ShenZhuangLevelUpProvider.Instance.GetDataById(equipData.Component * 1000 + lv);
        if (data == null)
        {
            return;
        }
        if (m_IsAutoStrengthen == false)
        {
            bool bFull = FB_ShenZhuangLevelUpProvider.Instance.GetDataById(equipData.Component * 1000 + lv + 1) == null;
            UIChecker.SetActive(m_Btn_AutoStrengthen.gameObject, !bFull);
            UIChecker.SetActive(m_Btn_Decompose.gameObject, !bFull);
            UIChecker.SetActive(m_Btn_Strengthen.gameObject, !bFull);
        }
        SetUpBtnRedPoint();
    }

    void SetUpBtnRedPoint()
    {
        if (CurSelectEquip == null)
        {
            UIChecker.SetActive(m_Obj_RedPoint, false);
            return;
        }
        UIChecker.SetActive(m_Obj_RedPoint, m_ShenZhuangData.CanShowStrengthenUnitRedPoint(CurSelectEquip));
    }
    #region ClickAction

    /// <summary>
    /// The clicked object's name holds the item guid written by FillStrengthenListInfo; the item is
    /// found by a linear search of m_OrderList. Changing the selection also leaves auto mode before
    /// the preview is rebuilt.
    /// </summary>
    void OnStrengthenUnitBtnClick(GameObject go)
    {
        long vId = -1;
        if (!long.TryParse(go.name, out vId))
        {
            return;
        }

        CItem selectEquip = null;
        for (int i = 0; i < m_OrderList.Count; i++)
        {
            if (m_OrderList[i].ItemGuid == vId)
            {
                selectEquip = m_OrderList[i];
                break;
            }
        }


        if (selectEquip == null)
        {
            return;
        }
        CurSelectEquip = selectEquip;

        ClearAllStrengthenButtonSelect();
        SetStrengthenButtonSelect(go, true);

        OnCancelAutoUpBtnClick();
        SetStrengthenPreInfo();
    }
    /// <summary>
    /// Id of the auto-mode timer, -1 until one is created.
    /// </summary>
    int m_AutoTimerId = -1;
    /// <summary>
    /// Timer callback for auto mode: sends one request per call while CanStrengthen passes; the
    /// first failure leaves auto mode, and CanStrengthen has already shown its tip.
    /// </summary>
    public void StrengthenEquip(object obj)
    {
        if (CanStrengthen() == true)
        {
            CG_ShenZhuangLevelUp_Ask vNetMsg = new CG_ShenZhuangLevelUp_Ask();
            vNetMsg.Component = CurSelectEquipPoint;
            NetworkSystem.Instance.SendMessage(vNetMsg);
        }
        else
        {
            OnCancelAutoUpBtnClick();
        }
    }

    /// <summary>
    /// Restores the manual button state: all three buttons are hidden at max level and shown
    /// otherwise, the cancel button and inactive cover are hidden, the auto flag is cleared and the
    /// auto timer removed.
    /// </summary>
    void OnCancelAutoUpBtnClick()
    {
        if (IsMaxStrengthenLv())
        {
            UIChecker.SetActive(m_Btn_AutoStrengthen.gameObject, false);
            UIChecker.SetActive(m_Btn_Strengthen.gameObject, false);
            UIChecker.SetActive(m_Btn_Decompose.gameObject, false);
        }
        else
        {
            UIChecker.SetActive(m_Btn_AutoStrengthen.gameObject, true);
            UIChecker.SetActive(m_Btn_Strengthen.gameObject, true);
            UIChecker.SetActive(m_Btn_Decompose.gameObject, true);
        }
        UIChecker.SetActive(m_Obj_StrengthenBtnUnActive, false);
        UIChecker.SetActive(m_Btn_AutoStrengthenCanel.gameObject, false);
        m_IsAutoStrengthen = false;
        RemoveTimer(m_AutoTimerId);
    }
    /// <summary>
    /// True between a successful auto start and the next cancel; SetButton reads it to leave button
    /// visibility alone.
    /// </summary>
    bool m_IsAutoStrengthen = false;

    #endregion

    /// <summary>
    /// Always hides the effect root first, so the default false only hides it. The effect and its
    /// sound are created only when the root has no children, so later successes just reactivate the
    /// existing effect.
    /// </summary>
    void ShowOrHideSuccessFx(bool isShow = false)
    {
        UIChecker.SetActive(m_Obj_SuccessEffect, false);
        if (!isShow)
            return;
        if (m_Obj_SuccessEffect.transform.childCount == 0)
        {
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_QHCG_01", m_Obj_SuccessEffect, 0, m_FxFroupNameStr, 1000, null, false);
            GameManager.gameManager.SoundManager.PlaySoundEffect(22036);
        }
        UIChecker.SetActive(m_Obj_SuccessEffect, true);
    }

    /// <summary>
    /// Removes effects of this panel's group, clears the generated references, then unregisters the
    /// events through OnDisable.
    /// </summary>
    public override void OnDestroy()
    {
        EffectManager.Instance.RemoveByGroupName(m_FxFroupNameStr);
        PartMemberDispose();
        OnDisable();
    }

    /// <summary>
    /// Awake also calls this directly, so the refresh events are registered before the first Start.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateShenZhuangPoint, UpdataDecomposeInfo);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateShenZhuangStrengthenInfo, UpdataStrengthenInfo);
        ShowOrHideSuccessFx(false);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateShenZhuangPoint, UpdataDecomposeInfo);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateShenZhuangStrengthenInfo, UpdataStrengthenInfo);
    }
    /// <summary>
    /// Sends one level-up request for the current slot; on failure CanStrengthen has already shown
    /// the matching tip.
    /// </summary>
    private void Btn_Strengthen_OnClick()
    {
        if (CanStrengthen() == false)
        {
            return;
        }

        CG_ShenZhuangLevelUp_Ask vNetMsg = new CG_ShenZhuangLevelUp_Ask();
        vNetMsg.Component = CurSelectEquipPoint;
        NetworkSystem.Instance.SendMessage(vNetMsg);
    }

    /// <summary>
    /// Only when CanStrengthen passes, swaps to the auto state (cancel button and inactive cover
    /// shown, strengthen buttons hidden) and creates a timer that calls StrengthenEquip.
    /// </summary>
    private void Btn_AutoStrengthen_OnClick()
    {
        if (CanStrengthen() == true)
        {
            m_IsAutoStrengthen = true;

            UIChecker.SetActive(m_Btn_AutoStrengthen.gameObject, false);
            UIChecker.SetActive(m_Btn_AutoStrengthenCanel.gameObject, true);
            UIChecker.SetActive(m_Btn_Strengthen.gameObject, false);
            UIChecker.SetActive(m_Obj_StrengthenBtnUnActive, true);
            m_AutoTimerId = CreateAndAddTimer(0, 0.2f, -1, false, StrengthenEquip);
        }
    }

    private void Btn_AutoStrengthenCanel_OnClick()
    {
        OnCancelAutoUpBtnClick();
    }


    /// <summary>
    /// Opens DecomposeSelectPanel; this panel refreshes afterwards through
    /// Event_UpdateShenZhuangPoint.
    /// </summary>
    private void Btn_Decompose_OnClick()
    {
        UIManager.ShowUI(UIName.DecomposeSelectPanel);
    }

    #region 工具生成代码
    ////以下是工具生成代码
    private GameObject m_Obj_NoEquip;
    private GameObject m_Panel_EquipScrollView;
    private GameObject m_Panel_EquipListGrid;
    private GameObject m_Obj_Tip;
    private GameObject m_Item_SelectEquip;
    private GameObject m_Obj_SuccessEffect;
    private GameObject m_Obj_MaxLevelEffectRoot;
    private GameObject m_Panel_Attr;
    private GameObject m_Panel_AttrRoot;
    private GameObject m_Panel_AttrGrid;
    private GameObject m_Obj_EquipMax;
    private GameObject m_Panel_Cost;
    private GameObject m_Panel_Btns;
    private GameObject m_Obj_RedPoint;
    private GameObject m_Obj_StrengthenBtnUnActive;
    private GameObject m_EquipTag;
    private UILabel m_Lb_CostValue;
    private UIButton m_Btn_Strengthen;
    private UIButton m_Btn_AutoStrengthen;
    private UIButton m_Btn_AutoStrengthenCanel;
    private UIButton m_Btn_Decompose;
    private UISprite m_Sp_CostIcon;

    /// <summary>
    /// The indices must match the element order in the AttributeList component on this object;
    /// reordering those lists reassigns every reference.
    /// </summary>
    void InitAttributes()
    {
        var attributeList = transform.GetComponent<AttributeList>();
        m_Obj_NoEquip = attributeList.m_lstGameObj[0];
        m_Panel_EquipScrollView = attributeList.m_lstGameObj[1];
        m_Panel_EquipListGrid = attributeList.m_lstGameObj[2];
        m_Obj_Tip = attributeList.m_lstGameObj[3];
        m_Item_SelectEquip = attributeList.m_lstGameObj[4];
        m_Obj_SuccessEffect = attributeList.m_lstGameObj[5];
        m_Obj_MaxLevelEffectRoot = attributeList.m_lstGameObj[6];
        m_Panel_Attr = attributeList.m_lstGameObj[7];
        m_Panel_AttrRoot = attributeList.m_lstGameObj[8];
        m_Panel_AttrGrid = attributeList.m_lstGameObj[9];
        m_Obj_EquipMax = attributeList.m_lstGameObj[10];
        m_Panel_Cost = attributeList.m_lstGameObj[11];
        m_Panel_Btns = attributeList.m_lstGameObj[12];
        m_Obj_RedPoint = attributeList.m_lstGameObj[13];
        m_Obj_StrengthenBtnUnActive = attributeList.m_lstGameObj[14];
        m_EquipTag = attributeList.m_lstGameObj[15];
        m_Lb_CostValue = attributeList.m_lstLabel[0];
        m_Btn_Strengthen = attributeList.m_lstUIButton[0];
        m_Btn_AutoStrengthen = attributeList.m_lstUIButton[1];
        m_Btn_AutoStrengthenCanel = attributeList.m_lstUIButton[2];
        m_Btn_Decompose = attributeList.m_lstUIButton[3];
        m_Sp_CostIcon = attributeList.m_lstSprite[0];
    }

    /// <summary>
    /// Each button gets one delegate here; Awake is the only caller in this class.
    /// </summary>
    void BindEvents()
    {
        m_Btn_Strengthen.onClick.Add(new EventDelegate(Btn_Strengthen_OnClick));
        m_Btn_AutoStrengthen.onClick.Add(new EventDelegate(Btn_AutoStrengthen_OnClick));
        m_Btn_AutoStrengthenCanel.onClick.Add(new EventDelegate(Btn_AutoStrengthenCanel_OnClick));
        m_Btn_Decompose.onClick.Add(new EventDelegate(Btn_Decompose_OnClick));
   }

    /// <summary>
    /// Clears the references set by InitAttributes.
    /// </summary>
    void PartMemberDispose()
    {
        m_Obj_NoEquip = null;
        m_Panel_EquipScrollView = null;
        m_Panel_EquipListGrid = null;
        m_Obj_Tip = null;
        m_Item_SelectEquip = null;
        m_Obj_SuccessEffect = null;
        m_Obj_MaxLevelEffectRoot = null;
        m_Panel_Attr = null;
        m_Panel_AttrRoot = null;
        m_Panel_AttrGrid = null;
        m_Obj_EquipMax = null;
        m_Panel_Cost = null;
        m_Panel_Btns = null;
        m_Obj_RedPoint = null;
        m_Obj_StrengthenBtnUnActive = null;
        m_EquipTag = null;
        m_Lb_CostValue = null;
        m_Btn_Strengthen = null;
        m_Btn_AutoStrengthen = null;
        m_Btn_AutoStrengthenCanel = null;
        m_Btn_Decompose = null;
        m_Sp_CostIcon = null;
    }
    #endregion
}

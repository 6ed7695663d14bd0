/*
 * Drives a two-level menu panel built from the player's equipment and inlay data. InitPanel makes
 * one main tag per equipment point found in the equip pack, sorted by enum value. Clicking a main
 * tag opens a sub grid of that point's diamonds, filtered by VIP level, by DiamondLevel of at
 * least 4 and by a positive CuiLian count. Picking a sub tag sets m_SubDiaId, and InitMid fills
 * four item slots from the inlay data; the button sends a CG_DiamondChaiJie_Ask, and the success
 * event rebuilds the sub grid and slots. The selection fields m_MainTagItem, m_SubTagItem,
 * m_MainDiaIndex and m_SubDiaId are shared by every handler and are reset in OnDisable.
 */
using System.Collections.Generic;
using UnityEngine;
using Shark;

/// <summary>
/// InitSpec binds fourteen widgets by fixed index from GetAttrList, so reordering that attribute
/// list breaks the binding.
/// </summary>
public class DiaChaiJie : ComponentBase
{
    private UIScrollView m_Scroll;
    private UIGrid m_MainGrid;
    private UIGrid m_SubGrid;
    private GameObject m_MainType;
    private GameObject m_SubType;
    private UIItemCtrl m_Item1;
    private UIItemCtrl m_Item2;
    private UIItemCtrl m_Item3;
    private UIItemCtrl m_Item4;
    private GameObject m_NoDiaTips;
    private GameObject m_CurrentAttr;
    private GameObject m_NextAttr;
    private GameObject m_CuiLianBtn;
    private GameObject m_EffectRoot;

    /// <summary>
    /// Item ids looked up in the ChaiJieGetItem result; whether m_highMaterial is present decides
    /// which material goes into slots 3 and 4.
    /// </summary>
    private int m_lowMaterial = 103055001;
    private int m_highMaterial = 103055002;
    /// <summary>
    /// m_SubDiaId is a slot index within the selected point (-1 means none) and m_MainDiaIndex is
    /// the EEquipPoint value as int; together they index the inlay data lists.
    /// </summary>
    private int m_SubDiaId = -1;
    private int m_MainDiaIndex = -1;
    /// <summary>
    /// Display bit numbers for UIItemCtrl.ChangeItem: slots 1 and 2 use m_bitNum1, slots 3 and 4
    /// use m_bitNum2.
    /// </summary>
    private int m_bitNum1 = -1;
    private int m_bitNum2 = -1;

    /// <summary>
    /// Holder nodes passed with each grid to NGUITools.HideChildren and GetChild; created on demand
    /// when null.
    /// </summary>
    GameObject itemRoot01;
    GameObject itemRoot02;
    GameObject m_CenterObj;
    GameObject m_RightObj;

    /// <summary>
    /// Equipment points shown as main tags, refilled by InitVariables.
    /// </summary>
    List<EEquipPoint> vEquipPoint;
    InlayData m_inlayData;
    DiaCuiLianTag m_MainTagItem;
    CuiLianSubTag m_SubTagItem;
    /// <summary>
    /// Main tags in build order; ShiftMainDiamondTypeItemPosit treats a tag's Index as its child
    /// position in the main grid.
    /// </summary>
    List<DiaCuiLianTag> m_MainTypeList;
    List<Games.Item.CItem> m_equipList;

    /// <summary>
    /// Bit numbers and inlay data are set before InitSpec and OnEnable because InitMid, reached
    /// from OnEnable, reads both.
    /// </summary>
    public override void Awake()
    {
        m_bitNum1 = Utils.GetBitNumOfItemShowTypeList(EMailboxType.ECan_Diamond_1);
        m_bitNum2 = Utils.GetBitNumOfItemShowTypeList(EMailboxType.ECan_Diamond_2);

        m_inlayData = GameManager.gameManager.PlayerDataPool.InlayData;

        InitSpec();
        OnEnable();
    }

    /// <summary>
    /// Binds widgets by attribute-list index; entries 5, 6, 7 and 12 are containers whose
    /// SquareItemBig child gets a UIItemCtrl.
    /// </summary>
    private void InitSpec()
    {
        vEquipPoint = new List<EEquipPoint>();
        if(itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        if (itemRoot02 == null)
        {
            itemRoot02 = UIManager.CreateEmptyNode(gameObject);
        }

        var tAttr = GetAttrList();

        m_Scroll = tAttr.m_lstGameObj[0].GetComponent<UIScrollView>();

        m_MainGrid = tAttr.m_lstGameObj[1].GetComponent<UIGrid>();
        m_SubGrid = tAttr.m_lstGameObj[2].GetComponent<UIGrid>();

        m_MainType = tAttr.m_lstGameObj[3];
        m_SubType = tAttr.m_lstGameObj[4];

        m_Item1 = CheckAndAddComp<UIItemCtrl>(tAttr.m_lstGameObj[5].transform.Find("SquareItemBig").gameObject);
        m_Item2 = CheckAndAddComp<UIItemCtrl>(tAttr.m_lstGameObj[6].transform.Find("SquareItemBig").gameObject);
        m_Item3 = CheckAndAddComp<UIItemCtrl>(tAttr.m_lstGameObj[7].transform.Find("SquareItemBig").gameObject);
        m_NoDiaTips = tAttr.m_lstGameObj[8];

        m_CurrentAttr = tAttr.m_lstGameObj[9];
        m_NextAttr = tAttr.m_lstGameObj[10];

        m_CuiLianBtn = tAttr.m_lstGameObj[11];
        m_Item4 = CheckAndAddComp<UIItemCtrl>(tAttr.m_lstGameObj[12].transform.Find("SquareItemBig").gameObject);

        m_EffectRoot = tAttr.m_lstGameObj[13];
        // Added only here, and InitSpec runs from Awake, so re-enabling the panel does not stack
        // click handlers.
        m_CuiLianBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(OnChaiJieBtnOnClick));

        m_MainTypeList = new List<DiaCuiLianTag>();
        m_equipList = GameManager.gameManager.PlayerDataPool.EquipPack.ItemList;
    }

    /// <summary>
    /// Collects the Component of each equip pack item other than 10 as an EEquipPoint; duplicates
    /// are kept, so two items with the same Component give two main tags.
    /// </summary>
    private void InitVariables()
    {
        m_MainTagItem = null;
        vEquipPoint.Clear();
        List<Games.Item.CItem> tempList = GameManager.gameManager.PlayerDataPool.EquipPack.ItemList;
        for (int i = 0; i < tempList.Count; i++)
        {
            if (tempList[i].m_vEquipInfo.Component != 10)
            {
                vEquipPoint.Add((Shark.EEquipPoint)GameManager.gameManager.PlayerDataPool.EquipPack.ItemList[i].m_vEquipInfo.Component);
            }
        }
    }

    /// <summary>
    /// Rebuilds the main list and resets the slots, then registers the two events that OnDisable
    /// unregisters.
    /// </summary>
    public override void OnEnable()
    {
        InitPanel();
        InitMid();

        CEventManager.Instance.RegisterEvent(EEventType.Event_DiamondChaiJieSuccess, ChaiJieSuccess);
        CEventManager.Instance.RegisterEvent(EEventType.Event_DiamondCuiLianMain, InitPanel);
    }

    /// <summary>
    /// Clears the selection and hides the sub grid so the next enable starts collapsed.
    /// </summary>
    public override void OnDisable()
    {
        m_MainTagItem = null;
        m_SubGrid.gameObject.SetActive(false);

        m_MainDiaIndex = -1;
        m_SubDiaId = -1;

        CEventManager.Instance.UnRegisterEvent(EEventType.Event_DiamondChaiJieSuccess, ChaiJieSuccess);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_DiamondCuiLianMain, InitPanel);
    }

    /// <summary>
    /// Clears both tag references, then runs OnDisable to unregister the events.
    /// </summary>
    public override void OnDestroy()
    {
        m_MainTagItem = null;
        m_SubTagItem = null;
        OnDisable();
    }

    /// <summary>
    /// Hides the main grid's existing children, then for each sorted point takes a tag object from
    /// GetChild, names it, resets it to unselected and gives it Index i.
    /// </summary>
    void InitPanel()
    {
        InitVariables();

        m_MainTypeList.Clear();
        if (itemRoot01 == null) itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        NGUITools.HideChildren(m_MainGrid, itemRoot01);
        // Ascending by enum value, e.g. points 3, 1, 2 become 1, 2, 3.
        vEquipPoint.Sort((EEquipPoint x, EEquipPoint y)=> { return SortMain(x, y); });
        for (int i = 0; i < vEquipPoint.Count; i++)
        {
            EEquipPoint point = vEquipPoint[i];
            GameObject tType = NGUITools.GetChild(m_MainGrid.gameObject, itemRoot01, m_MainType);

            DiaCuiLianTag temp = CheckAndAddComp<DiaCuiLianTag>(tType);
            temp.SetName(MainTypeName(point));

            // After the loop this holds the last point in sorted order until InitSubGrid sets it
            // for a clicked tag.
            m_MainDiaIndex = (int)point;

            // MainTypeOnClick parses this name back with int.Parse to choose the point for
            // InitSubGrid.
            tType.name = ((int)point).ToString();
            temp.Selected = false;
            temp.SetBgState(false);
            temp.IsSingle = false;
            if(temp.IsSingle)
            {
                temp.m_arrow.SetActive(false);
            }

            m_MainTypeList.Add(temp);
            m_MainTypeList[i].Index = i;

            UIEventListener.Get(tType).onClick = MainTypeOnClick;
        }

        m_MainGrid.Reposition();
        m_Scroll.ResetPosition();
    }

    /// <summary>
    /// The difference of the two enum values: negative, zero or positive, giving ascending order.
    /// </summary>
    int SortMain(EEquipPoint point1, EEquipPoint point2)
    {
        return (int)point1 - (int)point2;
    }

    /// <summary>
    /// Every click first clears m_SubDiaId and locks the four slots through InitMid. Then there are
    /// three cases: clicking the selected, expanded tag collapses it; clicking the current tag
    /// while collapsed opens it again without rebuilding the sub grid; clicking another tag
    /// deselects the old one, selects the new one and rebuilds the sub grid for its point.
    /// </summary>
    void MainTypeOnClick(GameObject go)
    {
        m_SubDiaId = -1;
        InitMid();
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        if (go == null) return;

        // Collapse: the sub selection is dropped too, and Reposition puts the main tags back at
        // normal spacing.
        if (m_MainTagItem != null && m_MainTagItem.Selected && m_MainTagItem.gameObject == go && !m_MainTagItem.IsSingle)
        {
            m_MainTagItem.Selected = false;
            m_MainTagItem.SetBgState(true);
            m_SubGrid.gameObject.SetActive(false);
            if (m_SubTagItem!= null)
            {
                m_SubTagItem.SetBgState(false);
                m_SubDiaId = -1;
                m_SubTagItem = null;
            }
            m_MainGrid.Reposition();
        }
        else if (m_MainTagItem != null && m_MainTagItem.gameObject == go && !m_MainTagItem.IsSingle)
        {
            m_MainTagItem.Selected = true;
            m_MainTagItem.SetBgState(true);
            m_SubGrid.gameObject.SetActive(true);
            ShiftMainDiamondTypeItemPosit(m_MainTagItem, true);
        }
        else
        {
            if (m_MainTagItem != null)
            {
                m_MainTagItem.Selected = false;
                m_MainTagItem.SetBgState(false);
                if(!m_MainTagItem.IsSingle)
                    m_SubGrid.gameObject.SetActive(false);
            }

            // CheckAndAddComp returns the DiaCuiLianTag on the clicked object, adding one if
            // absent.
            m_MainTagItem = CheckAndAddComp<DiaCuiLianTag>(go);
            m_MainTagItem.Selected = true;
            m_MainTagItem.SetBgState(true);
            m_MainGrid.Reposition();

            if (!m_MainTagItem.IsSingle)
            {
                m_SubGrid.gameObject.SetActive(true);
                InitSubGrid(int.Parse(go.name));
                // Runs after InitSubGrid because the shift is computed from the sub grid's child
                // count.
                ShiftMainDiamondTypeItemPosit(m_MainTagItem, true);
            }
        }
    }

    List<int> GetMenuItemIdList(DiaCuiLianTag vTypeItem)
    {
        List<int> tResult = new List<int>();
        DiaCuiLianTag tMainTagItem = m_MainTagItem;
        return tResult;
    }

    void CheckExpand()
    {
        SpringPanel.Begin(m_Scroll.gameObject, m_Scroll.transform.localPosition, 10f);
    }

    /// <summary>
    /// Repositions both grids, then, when expanding, moves every main child after
    /// m_MainTagItem.Index down by the sub grid height plus 6. Example: 3 sub children with
    /// cellHeight 40 move later tags down by 3*40+6 = 126. The offset uses m_MainTagItem, not
    /// vTypeItem.
    /// </summary>
    void ShiftMainDiamondTypeItemPosit(DiaCuiLianTag vTypeItem, bool bExpand)
    {
        m_SubGrid.Reposition();
        m_MainGrid.Reposition();

        if (bExpand)
        {
            Transform tParent = m_MainGrid.transform;
            Transform tItem = m_SubGrid.transform;
            for (int i = m_MainTagItem.Index + 1, tCount = tParent.childCount; i < tCount; i++)
            {
                tParent.GetChild(i).localPosition += new Vector3(0, -1 * tItem.childCount * m_SubGrid.cellHeight - 6);
            }
        }
    }

    /// <summary>
    /// Maps each listed equipment point to a client dictionary string; any other point gives an
    /// empty name.
    /// </summary>
    string MainTypeName(EEquipPoint nPoint)
    {
        string sName = "";
        switch (nPoint)
        {
            case EEquipPoint.Weapon://武器
                sName = StrDictionary.GetClientDictionaryString(2003220);
                break;
            case EEquipPoint.Ring://戒指
                sName = StrDictionary.GetClientDictionaryString(2003221);
                break;
            case EEquipPoint.Cap://头盔
                sName = StrDictionary.GetClientDictionaryString(2003222);
                break;
            case EEquipPoint.Cloth://衣服
                sName = StrDictionary.GetClientDictionaryString(2003223);
                break;
            case EEquipPoint.Cuff://护腕
                sName = StrDictionary.GetClientDictionaryString(2003224);
                break;
            case EEquipPoint.CuffBack://护腕反
                sName = StrDictionary.GetClientDictionaryString(2003225);
                break;
            case EEquipPoint.Necklace://项链
                sName = StrDictionary.GetClientDictionaryString(2003226);
                break;
            case EEquipPoint.Pants://裤子
                sName = StrDictionary.GetClientDictionaryString(2003227);
                break;
            case EEquipPoint.Belt://腰带
                sName = StrDictionary.GetClientDictionaryString(2003228);
                break;
            case EEquipPoint.Shoe://鞋子
                sName = StrDictionary.GetClientDictionaryString(2003229);
                break;
        }
        return sName;
    }

    /// <summary>
    /// Returns early on a negative point. It makes one sub tag per slot whose id is found in both
    /// item tables, with DiamondLevel at least 4 and a positive CuiLianArray entry. Each tag stores
    /// the slot index i, not its grid position, so m_SubDiaId indexes the inlay lists directly;
    /// e.g. if only slots 0 and 2 qualify, the tags get Index 0 and 2.
    /// </summary>
    void InitSubGrid(int vPoint)
    {
        if (vPoint < 0) return;
        if (itemRoot02 == null) itemRoot02 = UIManager.CreateEmptyNode(gameObject);
        NGUITools.HideChildren(m_SubGrid, itemRoot02);
        List<int> tList = GetDiaListByVip(vPoint);

        m_MainDiaIndex = vPoint;

        for (int i = 0; i < tList.Count; i++)
        {
            Shark.FB_CommonItem temp = Shark.FB_CommonItemProvider.Instance.GetDataById(tList[i]);
            if (null != temp)
            {
                Shark.FB_DiamondBase tData = Shark.FB_DiamondBaseProvider.Instance.GetDataById(temp.Id);
                if (tData != null)
                {
                    // CuiLianArray is read at the same index as the slot list, so the two arrays
                    // run in parallel, one entry per slot.
                    if (tData.DiamondLevel >= 4 && m_inlayData.m_Data[vPoint].CuiLianArray[i] > 0)
                    {
                        GameObject tMenuItem = NGUITools.GetChild(m_SubGrid.gameObject, itemRoot02, m_SubType);
                        CuiLianSubTag menuItemTemp = CheckAndAddComp<CuiLianSubTag>(tMenuItem);
                        UIEventListener.Get(tMenuItem).onClick = SubTypeOnClick;

                        menuItemTemp.SetName(temp.Name);
                        menuItemTemp.Index = i;
                    }
                }
            }
        }
        // Places the sub grid one cell below the selected main tag.
        m_SubGrid.transform.localPosition = m_MainTagItem.transform.localPosition - new Vector3(0, m_SubGrid.cellHeight);
        m_SubGrid.Reposition();
    }

    /// <summary>
    /// Copies the point's SlotArray and sets to 0 the slots the VIP level leaves closed: below 5,
    /// slots 3 and 4; at 5 or 6, slot 4 only; at 7 and above, none. Writing indexes 3 and 4 needs
    /// at least five entries.
    /// </summary>
    List<int> GetDiaListByVip(int point)
    {
        List<int> list = new List<int>();
        List<int> diaIdList = m_inlayData.m_Data[point].SlotArray;
        list.Clear();
        list.AddRange(diaIdList);
        if (GameManager.gameManager.PlayerDataPool.VipLvl < 5)
        {
            list[3] = 0;
            list[4] = 0;
        }
        else if (GameManager.gameManager.PlayerDataPool.VipLvl >= 5 && GameManager.gameManager.PlayerDataPool.VipLvl < 7)
        {
            list[4] = 0;
        }
        return list;
    }

    /// <summary>
    /// Clicking the selected sub tag again just returns; a re-click never deselects it. Clicking a
    /// different tag deselects the old one, stores the new Index as m_SubDiaId and refreshes the
    /// slots.
    /// </summary>
    void SubTypeOnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        if (go == null) return;
        if (m_SubTagItem != null && m_SubTagItem.Selected && m_SubTagItem.gameObject == go)
        {
            m_SubTagItem.Selected = true;
            return;
        }
        else if (m_SubTagItem != null && m_SubTagItem.gameObject == go)
        {
            m_SubTagItem.Selected = true;
        }
        else
        {
            if (m_SubTagItem != null) m_SubTagItem.Selected = false;

            m_SubTagItem = CheckAndAddComp<CuiLianSubTag>(go);
            m_SubTagItem.Selected = true;
            m_SubDiaId = m_SubTagItem.Index;
        }
        InitMid();
    }

    /// <summary>
    /// With no slot selected, all four slots are emptied and locked. Otherwise slots 1 and 2 show
    /// the selected diamond, and slot 1 shows its CuiLian count times 5 as a percent (3 gives 15%).
    /// If ChaiJieGetItem's result holds m_highMaterial, slot 3 shows it and slot 4 shows
    /// m_lowMaterial. If not, slot 3 shows m_lowMaterial as bound and slot 4 stays empty and
    /// locked.
    /// </summary>
    void InitMid()
    {
        if(m_SubDiaId < 0)
        {
            m_Item1.ChangeItem(null, m_bitNum1);
            m_Item1.SetLock(true);
            m_Item2.ChangeItem(null, m_bitNum1);
            m_Item2.SetLock(true);
            m_Item3.ChangeItem(null, m_bitNum2);
            m_Item3.SetLock(true);
            m_Item4.ChangeItem(null, m_bitNum2);
            m_Item4.SetLock(true);

            return;
        }
        // Every slot is emptied first, so a slot that a later branch skips does not keep the
        // previous selection's item.
        m_Item1.ChangeItem(null, m_bitNum1);
        m_Item1.SetLock(false);
        m_Item2.ChangeItem(null, m_bitNum1);
        m_Item2.SetLock(false);
        m_Item3.ChangeItem(null, m_bitNum2);
        m_Item3.SetLock(false);
        m_Item4.ChangeItem(null, m_bitNum2);
        m_Item4.SetLock(false);

        Dictionary<int, int> chaiJieGetItemDic = m_inlayData.ChaiJieGetItem(m_MainDiaIndex, m_SubDiaId);
        // Both lists are indexed by slot, so m_SubDiaId must be a valid slot of m_MainDiaIndex.
        int nCuiLian = m_inlayData.GetCuiLianList(m_MainDiaIndex)[m_SubDiaId];
        int id = m_inlayData.GetDiamondList(m_MainDiaIndex)[m_SubDiaId];
        Games.Item.CItem tempItem = new Games.Item.CItem();
        tempItem.ItemId = id;

        m_Item1.ChangeItem(tempItem,m_bitNum1);
        m_Item1.m_MoneyDesc.text = (nCuiLian * 5)+"%";
        m_Item1.m_MoneyDesc.gameObject.SetActive(true);
        m_Item1.m_Bind.SetActive(true);
        m_Item1.SetBtnOnClickNoneBtnAndNoneGetPath();

        Games.Item.CItem tempItem2 = new Games.Item.CItem();
        tempItem2.ItemId = id;
        m_Item2.ChangeItem(tempItem2, m_bitNum1);
        m_Item2.m_MoneyDesc.gameObject.SetActive(false);
        m_Item2.m_Bind.SetActive(true);
        m_Item2.SetBtnOnClickNoneBtnAndNoneGetPath();

        // The material counts are read by key; each branch expects m_lowMaterial to be a key of
        // the dictionary.
        if (chaiJieGetItemDic.ContainsKey(m_highMaterial))
        {
            if (null != Shark.FB_CommonItemProvider.Instance.GetDataById(m_highMaterial))
            {
                Games.Item.CItem highMaterialItem = new Games.Item.CItem();
                highMaterialItem.ItemId = m_highMaterial;
                highMaterialItem.ItemCount = chaiJieGetItemDic[m_highMaterial];

                m_Item3.ChangeItem(highMaterialItem, m_bitNum2);
                m_Item3.m_Bind.SetActive(true);
                m_Item3.SetBtnOnClickNoneBtnAndNoneGetPath();

            }
            if (null != Shark.FB_CommonItemProvider.Instance.GetDataById(m_lowMaterial))
            {
                Games.Item.CItem lowMaterialItem = new Games.Item.CItem();
                lowMaterialItem.ItemId = m_lowMaterial;
                lowMaterialItem.ItemCount = chaiJieGetItemDic[m_lowMaterial];

                m_Item4.ChangeItem(lowMaterialItem, m_bitNum2);
                m_Item4.m_Bind.SetActive(true);
                m_Item4.SetBtnOnClickNoneBtnAndNoneGetPath();

                
            }
        }
        else 
        {
            if (null != Shark.FB_CommonItemProvider.Instance.GetDataById(m_lowMaterial))
            {
                Games.Item.CItem lowMaterialItem = new Games.Item.CItem();
                lowMaterialItem.ItemId = m_lowMaterial;
                lowMaterialItem.ItemCount = chaiJieGetItemDic[m_lowMaterial];
                lowMaterialItem.BindFlag = true;

                m_Item3.ChangeItem(lowMaterialItem, m_bitNum2);
                m_Item3.m_Bind.SetActive(true);
                m_Item3.SetBtnOnClickNoneBtnAndNoneGetPath();
            }
            m_Item4.ChangeItem(null, m_bitNum2);
            m_Item4.SetLock(true);
        }
    }

    /// <summary>
    /// Sends nothing until both a point and a slot are selected. The request carries the diamond
    /// id, the point and the slot index; DiamondGuid is read from a new CItem that has only its
    /// ItemId set.
    /// </summary>
    void OnChaiJieBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);

        if (m_SubDiaId < 0 || m_MainDiaIndex < 0) return;

        int nDiaomodID = m_inlayData.GetDiamondList(m_MainDiaIndex)[m_SubDiaId];
        Games.Item.CItem diaomodInfo = new Games.Item.CItem();
        diaomodInfo.ItemId = nDiaomodID;
        CG_DiamondChaiJie_Ask tAsk = new CG_DiamondChaiJie_Ask();
        tAsk.DiamondId = nDiaomodID;
        tAsk.EquipPoint = m_MainDiaIndex;
        tAsk.SlotIndex = m_SubDiaId;
        tAsk.DiamondGuid = -1;
        tAsk.DiamondGuid = diaomodInfo.ItemGuid;
        NetworkSystem.Instance.SendMessage(tAsk);
    }
    private int nPoint = -1;
    bool IsSuccess = false;
    /// <summary>
    /// Plays the effect, then replays the click on the current main tag, which takes the collapse
    /// or reopen branch and clears m_SubDiaId. It then hides the sub grid, rebuilds it for
    /// m_MainDiaIndex from the updated inlay data and locks the slots again. m_MainTagItem must be
    /// set when this event arrives.
    /// </summary>
    void ChaiJieSuccess()
    {
        EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_DiamondChaiJie_01_chaijie", m_EffectRoot, effectName: "WS_UI_DiamondChaiJie_01_chaijie");
        MainTypeOnClick(m_MainTagItem.gameObject);
        m_SubGrid.gameObject.SetActive(false);
        IsSuccess = true;
        InitSubGrid(m_MainDiaIndex);
        InitMid();
    }
}

/// <summary>
/// Main menu tag. Awake binds five widgets by attribute index. Selected only turns the arrow (180
/// degrees when selected) and SetBgState only swaps the backgrounds, so callers set both.
/// </summary>
public class DiaCuiLianTag : ComponentBase
{
    public int Index { get; set; }

    public GameObject m_selectedBg;
    public GameObject m_unSelectedBg;
    public UILabel m_selectedNameLabel;
    public UILabel m_unSelectedNameLabel;
    public GameObject m_arrow;
    private bool m_bSelected = false;

    /// <summary>
    /// When true, MainTypeOnClick does not open or close the sub grid for this tag.
    /// </summary>
    public bool IsSingle { get;set; }

    public override void Awake()
    {
        SetAttributes();
    }

    void SetAttributes()
    {
        var tAttr = GetAttrList();
        m_selectedBg = tAttr.m_lstGameObj[0];
        m_unSelectedBg = tAttr.m_lstGameObj[1];

        m_selectedNameLabel = tAttr.m_lstGameObj[2].GetComponent<UILabel>();
        m_unSelectedNameLabel = tAttr.m_lstGameObj[3].GetComponent<UILabel>();

        m_arrow = tAttr.m_lstGameObj[4];
    }

    public bool Selected
    {
        get { return m_bSelected; }
        set
        {
            m_bSelected = value;
            if (value == true)
            {
                m_arrow.transform.rotation = Quaternion.Euler(0, 0, 180);
            }
            else
            {
                m_arrow.transform.rotation = Quaternion.Euler(0, 0, 0);
            }
        }
    }

    public void SetBgState(bool state)
    {
        m_selectedBg.SetActive(state);
        m_unSelectedBg.SetActive(!state);
    }

    public void SetName(string sName)
    {
        m_selectedNameLabel.text = sName;
        m_unSelectedNameLabel.text = sName;
    }

    /// <summary>
    /// Looks up the RedPoint child by name on every call.
    /// </summary>
    public void ShowRedPoint(bool bShow)
    {
        transform.Find("RedPoint").gameObject.SetActive(bShow);
    }
}

/// <summary>
/// Sub menu tag. Unlike DiaCuiLianTag, setting Selected also swaps the backgrounds, and RedPoint is
/// cached in Awake.
/// </summary>
public class CuiLianSubTag : ComponentBase
{
    public int Index { get; set; }

    public GameObject m_selectedBg;
    public GameObject m_unSelectedBg;
    public UILabel m_selectedNameLabel;
    public UILabel m_unSelectedNameLabel;
    public GameObject m_RedPoint;
    private bool m_bSelected = false;
    /// <summary>
    /// Public slot for an item; nothing in this component reads it.
    /// </summary>
    public Games.Item.CItem m_equipInfo;

    public override void Awake()
    {
        SetAttributes();
    }

    void SetAttributes()
    {
        var tAttr = GetAttrList();
        m_selectedBg = tAttr.m_lstGameObj[0];
        m_unSelectedBg = tAttr.m_lstGameObj[1];

        m_selectedNameLabel = tAttr.m_lstGameObj[2].GetComponent<UILabel>();
        m_unSelectedNameLabel = tAttr.m_lstGameObj[3].GetComponent<UILabel>();

        m_RedPoint = transform.Find("RedPoint").gameObject;
    }

    public bool Selected
    {
        get { return m_bSelected; }
        set
        {
            m_bSelected = value;
            m_selectedBg.SetActive(m_bSelected);
            m_unSelectedBg.SetActive(!m_bSelected);
        }
    }

    public void SetBgState(bool state)
    {
        m_selectedBg.SetActive(state);
        m_unSelectedBg.SetActive(!state);
    }

    public void SetName(string sName)
    {
        m_selectedNameLabel.text = sName;
        m_unSelectedNameLabel.text = sName;
    }

    public void ShowRedPoint(bool bShow)
    {
        m_RedPoint.gameObject.SetActive(bShow);
    }
}

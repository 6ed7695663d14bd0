/*
 * Shows the treasure warehouse: a recycled scrolling grid of stored items and a table of past
 * treasure records, where each record is a rich-text line with clickable item links. Awake fills
 * widget references by index, builds the pooled item cells and calls OnEnable. OnEnable registers
 * InitRecord and UpdateRedPoint on event-manager events and sends an open-warehouse request.
 * InitRecord rebuilds the record rows from the list it receives and then re-sorts the stored
 * items. Only nActualCount cell objects exist, and OnGotoBack refills a cell with the item at the
 * logical index it now shows; RecordOnClick parses the link under a click to open tips.
 */
using Games.GlobeDefine;
using Games.Item;
using NG2.Animation;
using NG2.Item;
using Shark;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
public class ItemTreasureWarehousePanel : ComponentBase
{
    /// <summary>
    /// Latest record list passed to InitRecord; GetTreasureWarehouseRecordUrl reads records from it
    /// by index, so it must be assigned before any link is built.
    /// </summary>
    List<SMDTreasureRecord> TreasureRecordList = new List<SMDTreasureRecord>();

    public UIScrollView m_RecordScrollView;
    public UITable m_RecordTable;
    /// <summary>
    /// 物品显示
    /// </summary>
    public UIScrollView m_ItemScrollView;
    public UIGrid m_ItemGrid;
    public GameObject m_TreasureWarehouseItem;
    public GameObject m_TreasureWarehouseRecord;
    public GameObject m_CutSprite;
    public GameObject m_RedPoint;
    public GameObject m_NoRecord;
    GameObject itemRoot01;
    GameObject itemRoot02;
    GameObject itemRoot03;
    public GameObject m_DownBtn;

    #region 对记录中的物品进行换色
    /// <summary>
    /// NGUI color tags in [RRGGBBAA] form; ColorEnd pops the most recent color, so the text after
    /// it returns to the previous color.
    /// </summary>
    const string Green = "[5FFFB9FF]"; //标准绿
    const string ColorEnd = "[-]";
    const string Gray = "[FBFFFFFF]";
    const string ItemColor = "[B8D7FFFF]";
    #endregion

    #region 循环Item
    /// <summary>
    /// Settings for ItemWrapScrollViewContent: cell size, the number of logical slots (100), and
    /// the number of real cell objects (40) that are reused while scrolling.
    /// </summary>
    private int nItemSize = 87;
    private int nTotleCount = 100;
    private int nActualCount = 40;
    /// <summary>
    /// WrapSVContent is attached to WrapSVContentObj, which Awake sets to the same object as
    /// m_ItemGrid.
    /// </summary>
    ItemWrapScrollViewContent WrapSVContent;
    GameObject WrapSVContentObj;
    #endregion


    #region 生命周期
    /// <summary>
    /// Fills references from the AttributeList by position, so entries 0 to 9 must stay in this
    /// order on the prefab. It then hooks the two bottom buttons by child name, creates three empty
    /// nodes, builds the recycled item cells and runs OnEnable directly.
    /// </summary>
    public override void Awake()
    {
        List<GameObject> RefAttriBute = GetAttrList().m_lstGameObj;
        m_RecordScrollView = RefAttriBute[0].GetComponent<UIScrollView>();
        m_RecordTable = RefAttriBute[1].GetComponent<UITable>();
        m_ItemScrollView = RefAttriBute[2].GetComponent<UIScrollView>();
        m_ItemGrid = RefAttriBute[3].GetComponent<UIGrid>();
        m_TreasureWarehouseItem = RefAttriBute[4];
        m_TreasureWarehouseRecord = RefAttriBute[5];
        m_CutSprite = RefAttriBute[6];
        m_RedPoint = RefAttriBute[7];
        m_NoRecord = RefAttriBute[8];
        m_DownBtn = RefAttriBute[9];

        // The item grid object also hosts the wrap content component.
        WrapSVContentObj = RefAttriBute[3];

        UIEventListener.Get(m_DownBtn.transform.Find("AllGetBtn").gameObject).onClick = OnClickAllGetItem;
        UIEventListener.Get(m_DownBtn.transform.Find("SortBtn").gameObject).onClick = SortItemList;
        // itemRoot03 is the node that InitRecord passes to NGUITools.HideChildren and GetChild for
        // the record rows.
        if (itemRoot01 == null) itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        if (itemRoot02 == null) itemRoot02 = UIManager.CreateEmptyNode(gameObject);
        if (itemRoot03 == null) itemRoot03 = UIManager.CreateEmptyNode(gameObject);
        InitLoopItemList();
        OnEnable();
    }

    /// <summary>
    /// Registers for record and red-point updates, refreshes the red point from the current data,
    /// then requests fresh warehouse data.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<List<SMDTreasureRecord>>(EEventType.Event_UpdateTreasureWarehouse, InitRecord);
        CEventManager.Instance.RegisterEvent(EEventType.Event_TreasureWarehouseRedPoint, UpdateRedPoint);
        UpdateRedPoint();
        OnShow();
    }

    /// <summary>
    /// Removes the same two handlers that OnEnable registered; OnDestroy reuses this.
    /// </summary>
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<List<SMDTreasureRecord>>(EEventType.Event_UpdateTreasureWarehouse, InitRecord);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_TreasureWarehouseRedPoint, UpdateRedPoint);
    }

    public override void OnDestroy()
    {
        OnDisable();
    }
    #endregion

    public void OnShow()
    {
        // Resets this PlayerDataPool page value to -1 before the open request is sent.
        GameManager.gameManager.PlayerDataPool.HunJiangXunBaoPage = -1;
        CG_OpenTreasureWarehouse_Ask msgInfo = new CG_OpenTreasureWarehouse_Ask();
        NetworkSystem.Instance.SendMessage(msgInfo);
    }

    /// <summary>
    /// Rebuilds the record table on each call: resets the item scroll, hides the old rows, and adds
    /// one row per record. It then sizes the click colliders, lays out the table, toggles the
    /// empty-state object and re-sorts the stored items.
    /// </summary>
    public void InitRecord(List<SMDTreasureRecord> vTreasureRecordList)
    {
        Reposition();
        //清除原来的数据
        NGUITools.HideChildren(m_RecordTable, itemRoot03);

        // Stored so that GetTreasureWarehouseRecordUrl can index the same list with i.
        TreasureRecordList = vTreasureRecordList;
        // Walks the list from last to first, so rows are added in the reverse of the received
        // order.
        for (int i = vTreasureRecordList.Count - 1; i >= 0; i--)
        {
            GameObject recordItem = NGUITools.GetChild(m_RecordTable.gameObject,itemRoot03, m_TreasureWarehouseRecord);

            TreasureWarehouseRecord recordCtrl = CheckAndAddComp<TreasureWarehouseRecord>(recordItem);
            string type = "";
            // Maps the record type to a dictionary text; a type not listed leaves the text empty,
            // and the row still shows the time, the name and the links.
            switch (vTreasureRecordList[i].RecordTpye)
            {
                case (int)ItemTreasureRecordtType.EquipCell_Head:
                case (int)ItemTreasureRecordtType.EquipCell_Height:
                case (int)ItemTreasureRecordtType.EquipCell_Low:
                    type = StrDictionary.GetClientDictionaryString(2003000);
                    break;
                case (int)ItemTreasureRecordtType.EquipSoul_Head:
                case (int)ItemTreasureRecordtType.EquipSoul_Height:
                    type = StrDictionary.GetClientDictionaryString(2003001);
                    break;
                case (int)ItemTreasureRecordtType.Linbao_Head:
                case (int)ItemTreasureRecordtType.Linbao_Low:
                    type = StrDictionary.GetClientDictionaryString(2003002);
                    break;
                case (int)ItemTreasureRecordtType.Perfect:
                    type = StrDictionary.GetClientDictionaryString(2003003);
                    break;
                case (int)ItemTreasureRecordtType.SuperHead:
                    type = StrDictionary.GetClientDictionaryString(30200014);
                    break;
                case (int)ItemTreasureRecordtType.SuperLow:
                    type = StrDictionary.GetClientDictionaryString(30200026);
                    break;
            }

            string linkUrl = GetTreasureWarehouseRecordUrl(vTreasureRecordList[i], i);

            // Row text: a gray timestamp "MM-dd HH:mm:ss " closed with [-], a line break, the
            // player name in green, the type in gray, a color close, and then the item links.
            recordCtrl.Init((string.Format("{0}{1}[-]\n{2}{3}[-]{4}{5}{6}", Gray, LongToData(vTreasureRecordList[i].OptTime).ToString("MM-dd HH:mm:ss "), Green, GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.RoleName, Gray, type,
                 ColorEnd + linkUrl)));

            UIEventListener.Get(recordItem).onClick = RecordOnClick;

            // Adds a separator after every row except the one for index 0, which is added last, so
            // separators sit only between rows.
            if (i != 0)
            {
                NGUITools.GetChild(m_RecordTable.gameObject, itemRoot03,m_CutSprite).SetActive(true);
            }
        }

        //适配lable的位置

        for (int i = 0; i < m_RecordTable.GetChildList().Count; i++)
        {
            // Gives each label row a BoxCollider that covers its text, so RecordOnClick receives
            // clicks. For a label sized 550 by 40, the center becomes (275, -20) and the size
            // becomes (550, 64), which is 24 taller than the text.
            UILabel label = m_RecordTable.GetChildList()[i].GetComponent<UILabel>();
            if (label != null)
            {
                label.multiLine = label.multiLine;

                
                BoxCollider box = label.gameObject.GetComponent<BoxCollider>();
                if (box == null)
                {
                    box = label.gameObject.AddComponent<BoxCollider>();
                }

                Vector3 size = new Vector3(275,- label.localSize.y / 2);
                Vector3 fefsize = label.localSize + new Vector2(0, 24);
                box.center = size;
                box.size = fefsize;
            }
        }

        // Lays out all the rows once every one of them exists.
        m_RecordTable.Reposition();

        if (vTreasureRecordList.Count == 0)
        {
            m_NoRecord.SetActive(true);
        }
        else
        {
            m_NoRecord.SetActive(false);
        }

        // SortItemList ignores its argument; the SortBtn object is passed only to fit the
        // click-handler signature.
        GameObject vobj = m_DownBtn.transform.Find("SortBtn").gameObject;
        SortItemList(vobj);
    }

    /// <summary>
    /// Opens tips for a clicked item cell. The TreasureItem lives on the clicked object's parent.
    /// The tip position is that parent's position in the first UIRoot's space, shifted by half the
    /// widget width minus 85 and up by half its height; an 80×80 widget gives x −45 and y +40,
    /// using integer division. Items without an equip-attribute entry get common item tips and all
    /// others get equipment tips, both with only the take-out button.
    /// </summary>
    public void onItemOnClick(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        TreasureItem temItemCtrl = CheckAndAddComp<TreasureItem>(vObj.transform.parent.gameObject);
        Vector3 temVec = UIRoot.list[0].transform.InverseTransformPoint(temItemCtrl.transform.position);
        temVec.x += vObj.GetComponent<UIWidget>().width / 2-85;
        temVec.y += vObj.GetComponent<UIWidget>().height / 2;

        CItem cItem = temItemCtrl.m_ItemCtrl.Item;

        if (FB_EquipAttrProvider.Instance.GetDataById(cItem.ItemId) == null)
        {
            List<WarehouseBtnType> m_BtnTypeList = new List<WarehouseBtnType>();
            m_BtnTypeList.Add(WarehouseBtnType.ID_Warehouse_GetOut);
            Singleton<TipsManager>.Instance.ShowCommonItemTips(cItem, false, temVec, true, false, true, m_BtnTypeList);
        }
        else
        {
            List<WarehouseBtnType> m_BtnTypeList = new List<WarehouseBtnType>();
            m_BtnTypeList.Add(WarehouseBtnType.ID_Warehouse_GetOut);
            Singleton<TipsManager>.Instance.ShowCommonEquipTips(temVec, false, cItem, true, true, m_BtnTypeList);
        }
    }

    /// <summary>
    /// Treats lTimes as milliseconds counted from the start of year 1. Because the start value's
    /// kind is already Local, ToLocalTime returns the value unchanged.
    /// </summary>
    private DateTime LongToData(long lTimes)
    {
        DateTime startTime = new DateTime(1, 1, 1, 0, 0, 0, DateTimeKind.Local);
        return startTime.AddMilliseconds(lTimes).ToLocalTime();
    }

    /// <summary>
    /// Builds the clickable item list for one record from TreasureRecordList[nIndex], first sorting
    /// that record's ItemId list in place. Duplicates are counted in two parallel lists that keep
    /// first-seen order: a sorted list [7, 7, 9] gives IdList [7, 9] and NumList [2, 1]. Ids
    /// missing from the common item table are left out.
    /// </summary>
    private string GetTreasureWarehouseRecordUrl(SMDTreasureRecord vTreasureRecord,int nIndex)
    {
        List<int> IdList = new List<int>();
        List<int> NumList = new List<int>();
        TreasureRecordList[nIndex].ItemId.Sort(ItemTool.CompareTab);
        for (int i = 0; i < TreasureRecordList[nIndex].ItemId.Count; i++)
        {
            if (!IdList.Contains(TreasureRecordList[nIndex].ItemId[i]))
            {
                IdList.Add(TreasureRecordList[nIndex].ItemId[i]);
                NumList.Add(1);
            }
            else
            {
                int indexInt = IdList.IndexOf(TreasureRecordList[nIndex].ItemId[i]);
                if (indexInt < NumList.Count)
                {
                    NumList[indexInt] += 1;
                }
            }
        }
        string temStr = "";
        StringBuilder strBuilder = MyStrBuilder.Get();
        for (int i = 0; i < IdList.Count; i++)
        {
            FB_CommonItem commonItemTab = FB_CommonItemProvider.Instance.GetDataById(IdList[i]);
            if (commonItemTab != null)
            {
                temStr = Utils.GetFellowNameColor(commonItemTab.Quality);
                // Equipment links use the prefix "1_" and other items use "2_", which
                // RecordOnClick splits on "_" to choose the tip type. Each entry reads [url=1_ID],
                // the quality color, the name in brackets, [-][/url], then a green "*count" and
                // [-].
                if (commonItemTab.ClassID == (int)ItemClassID.EquipClass)
                {
                    strBuilder.Append("[url=1_");
                    strBuilder.Append(IdList[i]);
                    strBuilder.Append("]");
                    strBuilder.Append(temStr);
                    strBuilder.Append("[");
                    strBuilder.Append(commonItemTab.Name);
                    strBuilder.Append("]");
                    strBuilder.Append(ColorEnd);
                    strBuilder.Append("[/url]");
                    strBuilder.Append(Green);
                    strBuilder.Append("*");
                    strBuilder.Append(NumList[i]);
                    strBuilder.Append(ColorEnd);
                }
                else
                {
                    strBuilder.Append("[url=2_");
                    strBuilder.Append(IdList[i]);
                    strBuilder.Append("]");
                    strBuilder.Append(temStr);
                    strBuilder.Append("[");
                    strBuilder.Append(commonItemTab.Name);
                    strBuilder.Append("]");
                    strBuilder.Append(ColorEnd);
                    strBuilder.Append("[/url]");
                    strBuilder.Append(Green);
                    strBuilder.Append("*");
                    strBuilder.Append(NumList[i]);
                    strBuilder.Append(ColorEnd);
                }
            }
        }
        
        // The string is taken before Recycle returns the builder to the pool.
        string str = strBuilder.ToString();
        MyStrBuilder.Recycle(strBuilder);

        return str;
    }

    /// <summary>
    /// Sets up NGUIText's shared state from the label with markup enabled, colored symbols and a
    /// rectangle 1000000 wide, so text measured afterwards does not wrap.
    /// </summary>
    public void SetUpNGUIText(UILabel nLabel)
    {
        if (nLabel == null) return;
        nLabel.UpdateNGUIText();
        NGUIText.encoding = true;
        NGUIText.symbolStyle = NGUIText.SymbolStyle.Colored;
        NGUIText.rectWidth = 1000000;
    }

    /// <summary>
    /// Handles a click on a record row. It finds the link under the last touch position and splits
    /// "1_1001" into kind 1 and id 1001, then shows equipment tips for kind 1 or item tips for kind
    /// 2. Links with fewer than two parts, or with another kind, do nothing; int.Parse throws on
    /// parts that are not numeric.
    /// </summary>
    private void RecordOnClick(GameObject vObj)
    {
        Vector3 lastWorldPos = UICamera.lastWorldPosition;
        string urlName = vObj.GetComponent<UILabel>().GetUrlAtPosition(lastWorldPos);
        if (string.IsNullOrEmpty(urlName) == false)
        {

            string[] urlObj = urlName.Split(new char[] { '_' });
            if (urlObj.Length >= 2)
            {
                if (int.Parse(urlObj[0]) == 1)
                {
                    int ItemID = int.Parse(urlObj[1]);
                    // Only ItemId is set; the name and quality come from the item's common item
                    // table entry.
                    CItem cItem = new CItem();
                    cItem.ItemId = ItemID;
                    GameManager.gameManager.PlayerDataPool.ItemCtrl = null;
                    Vector3 temVec = Vector3.zero;
                    string temStr = Utils.GetFellowNameColor(cItem.GetCommonItemTab.Quality);
                    // Rebuilds the exact link markup that GetTreasureWarehouseRecordUrl writes,
                    // without the count, so that ChatTool can find where the link sits in the
                    // label. The two must stay identical for the lookup to succeed.
                    StringBuilder strBuilder = MyStrBuilder.Get();
                    strBuilder.Append("[url=1_");
                    strBuilder.Append(ItemID);
                    strBuilder.Append("]");
                    strBuilder.Append(temStr);
                    strBuilder.Append("[");
                    strBuilder.Append(cItem.GetCommonItemTab.Name);
                    strBuilder.Append("]");
                    strBuilder.Append(ColorEnd);
                    strBuilder.Append("[/url]");
                    string URLStr = strBuilder.ToString();
                    MyStrBuilder.Recycle(strBuilder);
                    if (ChatTool.GetUrlPositionInLabel(vObj.GetComponent<UILabel>(), URLStr, out temVec))
                    {
                        // Converts the link's label-local position into the first UIRoot's space.
                        temVec =  UIRoot.list[0].transform.InverseTransformPoint(vObj.GetComponent<UILabel>().cachedTransform.TransformPoint(temVec));
                    }
                    GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
                    Vector3 temCenterRoot = UIRoot.list[0].transform.InverseTransformPoint(vObj.GetComponent<UILabel>().transform.position);
                    // Keeps the link's x but uses the y of the label's origin.
                    temVec.y = temCenterRoot.y;
                    Singleton<TipsManager>.Instance.ShowCommonEquipTips(temVec, true, cItem, false, null, false);
                }
                else if (int.Parse(urlObj[0]) == 2)
                {
                    int ItemID = int.Parse(urlObj[1]);
                    CItem cItem = new CItem();
                    cItem.ItemId = ItemID;
                    Vector3 temVec = Vector3.zero;
                    string temStr = Utils.GetFellowNameColor(cItem.GetCommonItemTab.Quality);
                    StringBuilder strBuilder = MyStrBuilder.Get();
                    strBuilder.Append("[url=2_");
                    strBuilder.Append(ItemID);
                    strBuilder.Append("]");
                    strBuilder.Append(temStr);
                    strBuilder.Append("[");
                    strBuilder.Append(cItem.GetCommonItemTab.Name);
                    strBuilder.Append("]");
                    strBuilder.Append(ColorEnd);
                    strBuilder.Append("[/url]");
                    string URLStr = strBuilder.ToString();
                    MyStrBuilder.Recycle(strBuilder);
                    if (ChatTool.GetUrlPositionInLabel(vObj.GetComponent<UILabel>(), URLStr, out temVec))
                    {
                        temVec = UIRoot.list[0].transform.InverseTransformPoint(vObj.GetComponent<UILabel>().cachedTransform.TransformPoint(temVec));
                    }
                    GameManager.gameManager.PlayerDataPool.ItemCtrl = null;
                    GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
                    Vector3 temCenterRoot = UIRoot.list[0].transform.InverseTransformPoint(vObj.GetComponent<UILabel>().transform.position);
                    temVec.y = temCenterRoot.y;
                    Singleton<TipsManager>.Instance.ShowCommonItemTips(cItem, true, temVec, false, false,-1);
                }
            }
        }
    }

    /// <summary>
    /// Sorts the stored-item list in place and returns the item scroll to its first entry. An empty
    /// list leaves everything untouched, IsSort included.
    /// </summary>
    public void SortItemList(GameObject vObj)
    {
        List<CItem> mLst = GameManager.gameManager.PlayerDataPool.TreasureWarehouseData.m_WarehouseList.GetList();
        if (mLst.Count == 0) return;
        GameManager.gameManager.PlayerDataPool.TreasureWarehouseData.IsSort = true;
        ItemTool.ItemSort(mLst);
        Reposition();
    }

    /// <summary>
    /// With no stored items, shows message tip 7907; otherwise asks the server to take everything
    /// out with type EquipMeteorite.
    /// </summary>
    public void OnClickAllGetItem(GameObject vObj)
    {
        if (GameManager.gameManager.PlayerDataPool.TreasureWarehouseData.m_WarehouseList.GetList().Count == 0)
        {
            MessageTipManager.ShowTips(7907);
            return;
        }
        //发送全部取出指令
        CG_OutTreasureWarehouse_Ask vOutMsgInfo = new CG_OutTreasureWarehouse_Ask();
        vOutMsgInfo.Type = (int)ItemTreasureWarehouseMsgType.EquipMeteorite;
        NetworkSystem.Instance.SendMessage(vOutMsgInfo);
    }

    public void UpdateRedPoint()
    {
        // The red point shows whenever the warehouse holds at least one item.
        if (GameManager.gameManager.PlayerDataPool.TreasureWarehouseData.m_WarehouseList.GetList().Count >= 1)
            m_RedPoint.SetActive(true);
        else
            m_RedPoint.SetActive(false);
    }

    /// <summary>
    /// Attaches the wrap component with OnGotoBack as both callbacks, then creates the 40 real
    /// cells.
    /// </summary>
    private void InitLoopItemList()
    {
        WrapSVContent = CheckAndAddComp<ItemWrapScrollViewContent>(WrapSVContentObj, true);
        WrapSVContent.Init(nItemSize, nTotleCount, nActualCount, OnGotoBack, OnGotoBack);
        CreateItemObj(nActualCount);
    }

    /// <summary>
    /// 根据数量创建物品Item
    /// </summary>
    /// <param name="nCount"></param>
    private void CreateItemObj(int nCount)
    {
        // Sorts the data first, so the initial cells show the same order that later refills read
        // through ComItem.
        List<CItem> cLst = GameManager.gameManager.PlayerDataPool.TreasureWarehouseData.GetItemList();
        if (cLst.Count != 0)
        {
            GameManager.gameManager.PlayerDataPool.TreasureWarehouseData.IsSort = true;
            ItemTool.ItemSort(cLst);
        }

        // Each clone is named by its index and placed under the wrap content. Cells past the data
        // count are reset to empty, and CalChild runs once all clones exist.
        for (int i = 0; i < nCount; i++)
        {
            GameObject go = GameObject.Instantiate(m_TreasureWarehouseItem);
            go.name = i.ToString();
            go.transform.parent = WrapSVContent.transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localRotation = Quaternion.identity;
            go.transform.localScale = Vector3.one;
            TreasureItem Scipt = CheckAndAddComp<TreasureItem>(go);

            if (i < cLst.Count)
            {
                Scipt.Init(cLst[i], i, onItemOnClick);
            }
            else
            {
                Scipt.Reset();
            }
        }
        WrapSVContent.CalChild(WrapSVContent.transform);
    }


    /// <summary>
    /// 获取对应容器内物品
    /// </summary>
    private List<CItem> ComItem
    {
        // Read on every access, so refills always use the current list.
        get
        {
            return GameManager.gameManager.PlayerDataPool.TreasureWarehouseData.GetItemList();
        }
    }
    /// <summary>
    /// 对物品的回放函数
    /// </summary>
    /// <param name="nRealIndex"></param>
    /// <param name="go"></param>
    private void OnGotoBack(int nRealIndex, GameObject go)
    {
        // The bound 100 matches nTotleCount, and indices outside 0 to 99 leave the cell untouched.
        // Inside the range, the cell is activated and filled with item nRealIndex, or reset when
        // that slot is empty; for example, with 12 items, index 15 shows an empty cell.
        if (nRealIndex >= 0 && nRealIndex < 100)
        {
            if (go.activeSelf == false)
                go.SetActive(true);

            TreasureItem Scipt =CheckAndAddComp<TreasureItem>(go);
            if (Scipt == null)
            {
                return;
            }

            if (nRealIndex < ComItem.Count)
            {
                CItem citem = ComItem[nRealIndex];
                Scipt.Init(citem, nRealIndex, onItemOnClick);
            }
            else
            {
                Scipt.Reset();
            }
        }
    }

    void Reposition()
    {
        // Scrolls the recycled content back to index 0.
        WrapSVContent.ResetPosition(0);
    }


}

/*
 * Builds the inlaid-diamond section of an equipment tooltip. Init picks the slot contents: the
 * player's own inlay data, another player's shown equipment, or all-empty slots when comparing an
 * item that is not equipped. It orders those slots with GetSortedSlotList, then fills the slot
 * objects. An inlaid slot gets a name line plus one line per attribute, an empty unlocked slot
 * gets a placeholder line, locked slots 3 and 4 get a lock line, and any other locked slot is
 * hidden. Slots are stacked downward from m_Diamond1, and ContentHeight and AddCombatPower expose
 * the resulting height and power.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Shark;

public class DiamondInlayedTips : ComponentBase
{
    /// <summary>
    /// The five slot objects. m_Diamond5 is bound from attribute index 7, not 4.
    /// </summary>
    public GameObject m_Diamond1;
    public GameObject m_Diamond2;
    public GameObject m_Diamond3;
    public GameObject m_Diamond4;
    public GameObject m_Diamond5;
    /// <summary>
    /// Template that NGUITools.AddChild clones whenever a slot's grid has fewer label rows than it
    /// needs.
    /// </summary>
    public GameObject m_prfbPropertyLineLabel;
    public GameObject m_Line;
    private GameObject m_HideLine;
    private InlayData inlayData;
    /// <summary>
    /// Height of the laid-out section. It starts at 28, grows by one grid cellHeight per visible
    /// line, and is 0 when no slots are listed.
    /// </summary>
    public float ContentHeight
    {
        get;
        set;
    }
    /// <summary>
    /// Sum of MyUtility.CalcCombatPowerByAdd over every attribute line of every shown inlaid
    /// diamond.
    /// </summary>
    public float AddCombatPower
    {
        get;
        set;
    }
    public override void Awake()
    {
        this.SetAttributes();
    }

    private void SetAttributes()
    {
        AttributeList attributeList = this.GetAttrList();

        m_Diamond1 = attributeList.m_lstGameObj[0];
        m_Diamond2 = attributeList.m_lstGameObj[1];
        m_Diamond3 = attributeList.m_lstGameObj[2];
        m_Diamond4 = attributeList.m_lstGameObj[3];
        m_Diamond5 = attributeList.m_lstGameObj[7];

        m_prfbPropertyLineLabel = attributeList.m_lstGameObj[4];

        m_Line = attributeList.m_lstGameObj[5];
        m_HideLine = attributeList.m_lstGameObj[6];
    }
    /// <summary>
    /// nVipLvl_Other is forwarded to the slot-unlock checks, and OtherItem is only used to choose
    /// the slot contents.
    /// </summary>
    public void Init(Games.Item.CItem vEquipItem,bool bIsCompare = false, int nVipLvl_Other = 0, ShowItem OtherItem = null)
    {
        ContentHeight = 28.0f;
        AddCombatPower = 0;
        inlayData = GameManager.gameManager.PlayerDataPool.InlayData;

        int nEquipPoint = inlayData.AdjustEquipPoint(vEquipItem);

        // With no diamond set row for the equipment point, Init returns after resetting the height
        // to 28 and the power to 0, and leaves the slot objects unchanged.
        Shark.FB_DiamondSet diamondSetInfo = FB_DiamondSetProvider.Instance.GetDataById(nEquipPoint);


        if (diamondSetInfo == null)
        {
            return;
        }

        List<int> plistSlot = new List<int>();
        GetSlotArray(vEquipItem, nEquipPoint, OtherItem, out plistSlot);

        //初始化一系列镶嵌的数据
        int nCount = 0;
        Shark.FB_DiamondSet vinfo = diamondSetInfo;

        GameObject[] diamondArray = new GameObject[Mathf.Max(vinfo.SlotNum, 5)];
        diamondArray[nCount++] = m_Diamond1;
        diamondArray[nCount++] = m_Diamond2;
        diamondArray[nCount++] = m_Diamond3;
        diamondArray[nCount++] = m_Diamond4;
        diamondArray[nCount++] = m_Diamond5;

        Shark.FB_CommonItem CommonItemInfo = null;
        Shark.FB_DiamondBase DiamondBaseInfo = null;
        int nValidNum = 0;
        GrayUISprite itemIcon;
        UIGrid grid;
        UILabel tempLabel = null;
        GameObject tempGo, go, slotGo;

        List<KeyValuePair<int, int>> sortedSlotList = null;

        // When no slot data was found, five empty slots (0) are assumed.
        if (plistSlot == null)
        {
            plistSlot = new List<int>();
            for (int i = 0; i < 5; ++i)
            {
                plistSlot.Add(0);
            }
        }

        // Without OtherItem, an item whose guid GetEquipComponetByGuId does not find (-1) is
        // treated as a comparison.
        if(OtherItem == null && GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipComponetByGuId(vEquipItem.ItemGuid) == -1)
        {
            bIsCompare = true;
        }

        
        // A negative guid or comparison mode lays out five empty slots, so the section shows which
        // slots are open without the diamonds from plistSlot.
        if (vEquipItem.ItemGuid < 0 | bIsCompare)
        {
            List<int> lstCurrentEquipSlot = new List<int>();

            for (int i = 0; i < 5; ++i)
            {
                lstCurrentEquipSlot.Add(0);
            }
            sortedSlotList = GetSortedSlotList(vEquipItem, nEquipPoint, null, lstCurrentEquipSlot, nVipLvl_Other);
        }
        else
        {
            sortedSlotList = GetSortedSlotList(vEquipItem, nEquipPoint, null, plistSlot, nVipLvl_Other);
        }


        StringBuilder sb = new StringBuilder();

        int count = sortedSlotList.Count;

        float tempContentHeight = 0.0f;

        if (count > 0)
        {
            for (int j = 0; j < count; ++j)
            {
                // Slot objects are filled in sorted order, so diamondArray[j] shows the j-th
                // sorted slot, not slot index j.
                slotGo = diamondArray[j];
                tempGo = slotGo.transform.Find("Grid").gameObject;
                grid = tempGo.GetComponent<UIGrid>();
                itemIcon = slotGo.transform.Find("ItemIcon").GetComponent<GrayUISprite>();

                // Existing label rows are hidden before reuse. Rows are created only when needed
                // and kept between calls.
                for (int i = 0; i < grid.transform.childCount; ++i)
                {
                    grid.transform.GetChild(i).gameObject.SetActive(false);
                }

                // The unlock check uses the sorted slot index and the other player's VIP level.
                if (InlayData.IsSlotUnLock(vEquipItem, nEquipPoint, sortedSlotList[j].Key, null, nVipLvl_Other))
                {
                    nValidNum++;

                    // A non-zero value is a diamond item id, and 0 means the slot is open but
                    // empty.
                    if (sortedSlotList[j].Value != 0)
                    {
                        CommonItemInfo = FB_CommonItemProvider.Instance.GetDataById(sortedSlotList[j].Value);
                        DiamondBaseInfo = FB_DiamondBaseProvider.Instance.GetDataById(CommonItemInfo.Id);

                        if (CommonItemInfo != null && DiamondBaseInfo != null)
                        {
                            // Row 0 holds the diamond name and attribute k uses row k + 1, with
                            // rows created when the grid is short.
                            if (grid.transform.childCount == 0)
                            {
                                go = NGUITools.AddChild(grid.gameObject, m_prfbPropertyLineLabel, false);
                            }
                            else
                            {
                                go = grid.transform.GetChild(0).gameObject;
                            }

                            go.SetActive(true);

                            tempLabel = go.GetComponent<UILabel>();
                            tempLabel.text = CommonItemInfo.Name;

                            // The icon and name colour depend on the hundred-thousands digit of
                            // the id. For example, 1203005 % 1000000 = 203005, and / 100000 = 2,
                            // so it takes the second branch. Only a digit of 0 takes the first.
                            if (CommonItemInfo.Id % 1000000 / 100000 == 0)
                            {
                                itemIcon.spriteName = "tipicon_11";
                                tempLabel.color = Utils.GetColorByString("5FFFB9");
                            }
                            else
                            {
                                itemIcon.spriteName = "tipicon_12";
                                tempLabel.color = Utils.GetColorByString("FF5D6B");
                            }
                            // Attribute entries of -1 are skipped, so their rows stay hidden while
                            // later attributes keep their own row index.
                            int nLength = inlayData.GetPropertyCount(DiamondBaseInfo);
                            for (int k = 0; k < nLength; ++k)
                            {
                                if (DiamondBaseInfo.GetAttributeIDList(k) != -1)
                                {
                                    if ((k + 1) < grid.transform.childCount)
                                    {
                                        go = grid.transform.GetChild(k + 1).gameObject;
                                    }
                                    else
                                    {
                                        go = NGUITools.AddChild(grid.gameObject, m_prfbPropertyLineLabel, false);
                                    }

                                    go.SetActive(true);

                                    tempLabel = go.GetComponent<UILabel>();
                                    sb.Remove(0, sb.Length);
                                    string desc = StrDictionary.GetClientDictionaryString(DiamondBaseInfo.GetAttributeIDList(k));
                                    sb.Remove(0, sb.Length);
                                    // Each line is the attribute's dictionary name, a plus sign,
                                    // and the value after GetTeQuanAttrValue adjusts it for the
                                    // BaoShi privilege tag. Combat power below is added from the
                                    // unadjusted table value.
                                    sb.Append(desc)
                                        .Append("+")
                                        .Append(UIManager.GetAttrValueTxt(Utils.GetTeQuanAttrValue((Shark.EPropertyType)DiamondBaseInfo.GetAttributeIDList(k), DiamondBaseInfo.GetAttributeValueList(k), Games.GlobeDefine.EPrivilegeTagType.BaoShi),
                                        (Shark.EPropertyType)DiamondBaseInfo.GetAttributeIDList(k), 0));
                                    tempLabel.text = sb.ToString();

                                    AddCombatPower += MyUtility.CalcCombatPowerByAdd(DiamondBaseInfo.GetAttributeValueList(k), DiamondBaseInfo.GetAttributeIDList(k));
                                }
                            }

                        }
                    }
                    else
                    {
                        // An empty unlocked slot shows one placeholder line and hides its item
                        // icon.
                        if (grid.transform.childCount > 0)
                        {
                            go = grid.transform.GetChild(0).gameObject;
                        }
                        else
                        {
                            go = NGUITools.AddChild(grid.gameObject, m_prfbPropertyLineLabel, false);
                        }
                        
                        go.SetActive(true);
                        tempLabel = go.GetComponent<UILabel>();
                        tempLabel.text = StrDictionary.GetClientDictionaryString(1667110);
                        UIManager.SetLabelColor(tempLabel, "[d8e4e5]");


                        itemIcon.gameObject.SetActive(false);
                    }
                    // Each shown slot sits below m_Diamond1 by the height of all lines placed
                    // before it. For example, with a cellHeight of 30, a first slot with three
                    // lines pushes the next slot 90 units down.
                    slotGo.transform.localPosition = m_Diamond1.transform.localPosition - new Vector3(0, tempContentHeight);
                }
                else if (sortedSlotList[j].Key == 3)
                {
                    if (grid.transform.childCount > 0)
                    {
                        go = grid.transform.GetChild(0).gameObject;
                       
                    }
                    else
                    {
                        go = NGUITools.AddChild(grid.gameObject, m_prfbPropertyLineLabel, false);
                    }

                    go.SetActive(true);

                    tempLabel = go.GetComponent<UILabel>();
                    tempLabel.text = StrDictionary.GetClientDictionaryString(1667110);
                    go.transform.Find("V5Label").gameObject.SetActive(true);
                    go.transform.Find("V7Label").gameObject.SetActive(false);
                    slotGo.transform.Find("Lock").gameObject.SetActive(true);
                    UIManager.SetLabelColor(tempLabel, "[c4c4c4FF]");
                    itemIcon.gameObject.SetActive(false);
                    slotGo.transform.localPosition = m_Diamond1.transform.localPosition - new Vector3(0, tempContentHeight);
                }
                else if (sortedSlotList[j].Key == 4)
                {
                    if (grid.transform.childCount > 0)
                    {
                        go = grid.transform.GetChild(0).gameObject;
                       
                    }
                    else
                    {
                        go = NGUITools.AddChild(grid.gameObject, m_prfbPropertyLineLabel, false);
                    }

                    go.SetActive(true);

                    tempLabel = go.GetComponent<UILabel>();
                    tempLabel.text = StrDictionary.GetClientDictionaryString(1667110);
                    go.transform.Find("V5Label").gameObject.SetActive(false);
                    go.transform.Find("V7Label").gameObject.SetActive(true);
                    slotGo.transform.Find("Lock").gameObject.SetActive(true);
                    UIManager.SetLabelColor(tempLabel, "[c4c4c4FF]");
                    itemIcon.gameObject.SetActive(false);
                    slotGo.transform.localPosition = m_Diamond1.transform.localPosition - new Vector3(0, tempContentHeight);
                }
                else
                {
                    // Any other locked slot is hidden and adds no height.
                    slotGo.SetActive(false);
                }

                // Only active label rows count toward the height.
                if (slotGo.activeSelf)
                {
                    for (int i = 0; i < grid.transform.childCount; ++i)
                    {
                        if (grid.transform.GetChild(i).gameObject.activeSelf)
                        {
                            tempContentHeight += grid.cellHeight;
                        }
                    }
                }

                grid.Reposition();
            }

            tempContentHeight -= 10;

            tempContentHeight += 10;

            // The accumulated line height is added to the starting 28, and both divider lines are
            // placed just under the content.
            ContentHeight += tempContentHeight;

            m_Line.transform.localPosition = new Vector3(0, -ContentHeight, 0);
            m_HideLine.transform.localPosition = new Vector3(0, -ContentHeight, 0);
        }
        else
        {
            // With no slots listed, the whole section is hidden and reports zero height and power.
            ContentHeight = 0;
            AddCombatPower = 0;
            this.gameObject.SetActive(false);
        }
        sb = null;
    }

    //菱形的显示格子排序，原则上有孔的先排，无孔的次之
    private List<KeyValuePair<int, int>> GetSortedSlotList(Games.Item.CItem vEquipItem, int nEquipPoint, ShowItem vItem, List<int> lstSlot, int nVipLvl_Other = 0)
    {
        // Builds the display order in three groups, each in index order: unlocked slots holding a
        // diamond, then unlocked empty slots, then every remaining index. Each slot index is
        // paired with its content (a diamond item id or 0). For example, contents [0, 5, 0, 0, 0]
        // with slots 0-2 unlocked give keys 1, 0, 2, 3, 4.
        List<int> sortedNoUnlockSlotList = new List<int>();
        int i = 0;
        for (i = 0; i < lstSlot.Count; ++i)
        {
            if (lstSlot[i] !=  0 && InlayData.IsSlotUnLock(vEquipItem, nEquipPoint, i, null))
            {
                sortedNoUnlockSlotList.Add(i);
            }
        }
        for (i = 0; i < lstSlot.Count; ++i)
        {
            if (lstSlot[i] == 0 && InlayData.IsSlotUnLock(vEquipItem, nEquipPoint, i, null))
            {
                sortedNoUnlockSlotList.Add(i);
            }
        }
        for (i = 0; i < lstSlot.Count; ++i)
        {
            if (sortedNoUnlockSlotList.IndexOf(i) == -1)
            {
                sortedNoUnlockSlotList.Add(i);
            }
        }
        // The pairs are collected again, this time using vItem and the VIP level for the unlock
        // check, which the ordering above does not use. Slots unlocked this way and slot 3 come
        // first in the order above, followed by the remaining locked slots, so a locked slot 3
        // precedes other locked slots.
        Dictionary<int, int> tempDic = new Dictionary<int, int>();
        for (i = 0; i < sortedNoUnlockSlotList.Count; ++i)
        {
            if (InlayData.IsSlotUnLock(vEquipItem, nEquipPoint, sortedNoUnlockSlotList[i], vItem, nVipLvl_Other) || sortedNoUnlockSlotList[i] == 3)
            {
                tempDic.Add(sortedNoUnlockSlotList[i], lstSlot[sortedNoUnlockSlotList[i]]);
            }
        }
        for (i = 0; i < sortedNoUnlockSlotList.Count; ++i)
        {
            if (!InlayData.IsSlotUnLock(vEquipItem, nEquipPoint, sortedNoUnlockSlotList[i], vItem, nVipLvl_Other) && !tempDic.ContainsKey(sortedNoUnlockSlotList[i]))
            {
                tempDic.Add(sortedNoUnlockSlotList[i], lstSlot[sortedNoUnlockSlotList[i]]);
            }
        }
        return tempDic.ToList();
    }

    /// <summary>
    /// Chooses whose slot contents to show. With no vItem, it uses the player's own inlay data for
    /// the equipment point. For the player's own shown item, it uses that item's Diamond list when
    /// present. Otherwise it uses the guid-matching entry in the other player's shown equipment, or
    /// vItem.Diamond when that list is empty. lstSlot stays null when there is no diamond set row
    /// or no guid matches, and Init then substitutes five empty slots.
    /// </summary>
    private void GetSlotArray(Games.Item.CItem vEquipItem, int nEquipPoint, ShowItem vItem, out List<int> lstSlot)
    {
        Shark.FB_DiamondSet diamondSetInfo = FB_DiamondSetProvider.Instance.GetDataById(nEquipPoint);
        lstSlot = null;
        if (diamondSetInfo != null)
        {
            if (vItem == null)
            {
                InlayData data = GameManager.gameManager.PlayerDataPool.InlayData;
                lstSlot = (vItem == null) ? data.m_Data[nEquipPoint].SlotArray : vItem.Diamond;
            }
            else
            {
                if (vItem.Equip.IsMyEquip())
                {
                    InlayData data = GameManager.gameManager.PlayerDataPool.InlayData;
                    lstSlot = (vItem == null || vItem.Diamond == null) ? data.m_Data[nEquipPoint].SlotArray : vItem.Diamond;
                }
                else
                {
                    List<Shark.ChatShowEquip> lstOtherShowEquip = GameManager.gameManager.OtherPlayerData.ShowEquipList;
                    if (lstOtherShowEquip != null && lstOtherShowEquip.Count > 0)
                    {
                        for (int i = 0; i < lstOtherShowEquip.Count; ++i)
                        {
                            if (lstOtherShowEquip[i].Equip.ItemGuid == vEquipItem.ItemGuid)
                            {
                                Shark.ChatShowEquip tempEquip = lstOtherShowEquip[i];
                                lstSlot = tempEquip.EquipInlayUnit.SlotArray;
                                break;
                            }
                        }
                    }
                    else
                    {
                        if (vItem != null)
                        {
                            lstSlot = vItem.Diamond;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Hides only m_Line, leaving m_HideLine in its current state.
    /// </summary>
    public  void CloseLine()
    {
        m_Line.SetActive(false);
    }
}

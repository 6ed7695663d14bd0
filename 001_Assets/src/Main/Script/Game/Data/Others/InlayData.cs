/*
 * Holds the client's copy of gem inlay state for each equipment point, applies the server's inlay,
 * take-off, compound and level-up replies to it, and fires events so the panels refresh. m_Data is
 * indexed by equipment point. Each entry pairs SlotArray, the gem id in each slot with 0 meaning
 * empty, with CuiLianArray, the temper level of the same slot. CleanUp must run before the other
 * members, because it creates m_Data, QCDataDict and the resonance level list that the queries
 * index into. Red-point checks combine this state with the bag, the equip pack, VIP level and
 * function-open flags. They read gem, temper and resonance config rows, always taking the next
 * level of a row to be the row whose id is one higher.
 */
using System.Collections.Generic;
using System;
using Shark;
using UnityEngine;
using System.Text;
using Games.Item;
using Games.GlobeDefine;
using Games.LogicObj;
using ScriptableFramework;
using StKitV2;
using UI.FileBrowser.Demos;
using Shark.Duck;

public class InlayData
{
    /// <summary>
    /// One entry per equipment point, read by index; the handlers below write SlotArray entries in
    /// place. The list is null until CleanUp creates it.
    /// </summary>
    public List<SMDEquipInlayUnit> m_Data;

    public const int DEFAULT_COMPOUND_1STLVL_DIAMOND_ID = 109000001;

    /// <summary>
    /// -1 means nothing is selected, the value ClearSelections sets.
    /// </summary>
    public int SelectedEquipIndex { get; set; }

    public int SelectedSlotIndex { get; set; }

    public bool IsGoToQuickCompound { get; set; }

    public bool IsGoToShopFromNormalCompound { get; set; }

    public bool IsGoToShopFromQuickCompound { get; set; }

    /// <summary>
    /// -1 means no item, the value CleanUp restores.
    /// </summary>
    public int CurrentItemId = -1;

    /// <summary>
    /// Keyed by eQCDataIndex, so each quick-compound value has a fixed key; null until CleanUp
    /// creates it.
    /// </summary>
    public Dictionary<eQCDataIndex, int> QCDataDict { get; set; }

    public bool PropsCompoundNoMoreWarningFlag { get; set; }

    //newui
    private List<int> m_GongZhenLevelList = null;

    /// <summary>
    /// Caches the string form of each equipment point for CanGongZhen, so the table match does not
    /// format the number again on each call; it is created lazily there and CleanUp does not clear
    /// it.
    /// </summary>
    private Dictionary<int, string> mEquipDict = null;

    /// <summary>
    /// Resonance level per equipment point, indexed by point in CanGongZhen and summed by
    /// GetGongZhenAllLevel; null until CleanUp or this setter assigns a list.
    /// </summary>
    public List<int> GongZhenLevelList
    {
        get { return m_GongZhenLevelList; }
        set { m_GongZhenLevelList = value; }
    }
    /// <summary>
    /// Keys into QCDataDict; the explicit values fix each field's key.
    /// </summary>
    public enum eQCDataIndex : int
    {
        DiamonId = 0,
        SourceType = 1,
        EquipPoint = 2,
        SlotIndex = 3,
    }

    public void ClearSelections()
    {
        SelectedEquipIndex = -1;
        SelectedSlotIndex = -1;
    }

    public int GetTattooLevel()
    {
        return GameManager.gameManager.PlayerDataPool.TattoolLvl;
    }

    /// <summary>
    /// The next level of a gem is taken to be the row with the following id, so a gem with id 2005
    /// levels up to row 2006.
    /// </summary>
    public FB_DiamondBase GetLevelUpDiamondDataByCurrId(int diamondId)
    {
        return FB_DiamondBaseProvider.Instance.GetDataById(diamondId + 1);
    }
    /// <summary>
    /// Resets all session state to fresh, empty containers; it must run before any handler or query
    /// that indexes m_Data, QCDataDict or GongZhenLevelList, which are null until then. mEquipDict
    /// and gongzhenIndex keep their values.
    /// </summary>
    public void CleanUp()
    {
        m_Data = new List<SMDEquipInlayUnit>();
        IsGoToQuickCompound = false;
        IsGoToShopFromNormalCompound = false;
        IsGoToShopFromQuickCompound = false;
        CurrentItemId = -1;
        PropsCompoundNoMoreWarningFlag = false;
        QCDataDict = new Dictionary<eQCDataIndex, int>();
        m_GongZhenLevelList = new List<int>();
        ClearSelections();
    }

    /// <summary>
    /// Shows the tip at most once, when the item's component still holds a gem in any slot; the
    /// break stops the scan at the first non-zero slot. The component value is used directly as the
    /// m_Data index.
    /// </summary>
    public void CheckEquipAndUnEquipForInlayTips(CItem equipInfo)
    {
        if (equipInfo.GetEquipAttrTab.Component != 10) //10是神装界面
        {
            List<int> diamondIdList = m_Data[equipInfo.GetEquipAttrTab.Component].SlotArray;
            for (int i = 0; i < diamondIdList.Count; i++)
            {
                if (diamondIdList[i] != 0)
                {
                    MessageTipManager.ShowTips(1624);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// The server's target gem is written into the slot only on success, with posit 1 and an
    /// equipment point from 0 to 15. The event fires for every reply, failures included, so
    /// listeners get the result code too.
    /// </summary>
    public void QuickCompound(GC_DiamondQuickCompound_Ret vMsg)
    {
        if (vMsg.result == 0)
        {
            if (vMsg.posit == 1)
            {
                if (vMsg.equipPoint > -1 && vMsg.equipPoint < 16)
                {
                    m_Data[vMsg.equipPoint].SlotArray[vMsg.slotIndex] = vMsg.targetDiamondId;
                }
            }
        }

        CEventManager.Instance.FireEvent(EEventType.Event_UpdateQuickCompoundByResult, vMsg);
    }

    public void NormalCompound(GC_DiamondNormalCompound_Ret vMsg)
    {
        // Result codes index this table by position. Code 0 is success and shows no tip, because
        // the check below starts at 1; a code past the table, such as 9 with nine entries, shows
        // nothing.
        List<int> resultStrIds = MyListPool<int>.Get();
        resultStrIds.Add(1524);
        resultStrIds.Add(1510);
        resultStrIds.Add(1511);
        resultStrIds.Add(1512);
        resultStrIds.Add(1522);
        resultStrIds.Add(1528);
        resultStrIds.Add(1526);
        resultStrIds.Add(1527);
        resultStrIds.Add(1529);

        if (vMsg.result > 0 && vMsg.result < resultStrIds.Count)
        {
            MessageTipManager.ShowTips(resultStrIds[vMsg.result]);
        }

        if (vMsg.result == 0)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateNormalCompoundInfo, vMsg);
        }

        // The pooled list goes back to the pool on every path, so it must not be kept after this
        // call.
        MyListPool<int>.Recycle(resultStrIds);
    }
    public void Inlay(GC_DiamondInlay_Ret vMsg)
    {
        // Unlike NormalCompound, code 0 also has a tip here, index 0 of the table; each of codes 0
        // to 7 shows exactly one tip.
        List<int> resultStrIds = MyListPool<int>.Get();
        resultStrIds.Add(1610);
        resultStrIds.Add(1611);
        resultStrIds.Add(1612);
        resultStrIds.Add(1613);
        resultStrIds.Add(1614);
        resultStrIds.Add(1615);
        resultStrIds.Add(1616);
        resultStrIds.Add(1617);
        if (vMsg.result >= 0 && vMsg.result < resultStrIds.Count)
        {
            MessageTipManager.ShowTips(resultStrIds[vMsg.result]);
        }

        // Only success changes state: the slot takes the new gem id, listeners are told, then
        // equipment red points are rechecked if the manager exists.
        if (vMsg.result == 0)
        {
            m_Data[vMsg.equipPoint].SlotArray[vMsg.slotIndex] = vMsg.diamondId;
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateDiamondInlayInfo, vMsg);

            if (GameManager.gameManager.UpAndRedPointManager != null)
            {
                GameManager.gameManager.UpAndRedPointManager.CheckEquipRedPoint();
            }
        }

        MyListPool<int>.Recycle(resultStrIds);
    }

    public void TakeOff(GC_DiamondTakeOff_Ret vMsg)
    {
        // The result code indexes this table; on success, code 0, the tip is formatted with the
        // removed gem's name from the common item table.
        List<int> resultStrIds = MyListPool<int>.Get();
        resultStrIds.Add(1622);
        resultStrIds.Add(1614);
        resultStrIds.Add(1615);
        resultStrIds.Add(1619);
        resultStrIds.Add(1617);
        resultStrIds.Add(1620);
        resultStrIds.Add(1621);
        if (vMsg.result >= 0 && vMsg.result < resultStrIds.Count)
        {
            if (vMsg.result == 0)
            {
                FB_CommonItem diamondBase = FB_CommonItemProvider.Instance.GetDataById(vMsg.diamondId);
                MessageTipManager.ShowTips(resultStrIds[vMsg.result], diamondBase.Name);
            }
            else
            {
                MessageTipManager.ShowTips(resultStrIds[vMsg.result]);
            }
        }

        if (vMsg.result == 0)
        {
            // The slot goes back to 0, the empty marker used throughout this class, and the inlay
            // panel and the quick-compound panel each get their own event.
            m_Data[vMsg.equipPoint].SlotArray[vMsg.slotIndex] = 0;
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateDiamondTakeOffInfoForInlayPanel, vMsg);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateDiamondTakeOffInfoForQuickCompoundPanel, vMsg);

            if (GameManager.gameManager.UpAndRedPointManager != null)
            {
                GameManager.gameManager.UpAndRedPointManager.CheckEquipRedPoint();
            }
        }

        MyListPool<int>.Recycle(resultStrIds);
    }

    /// <summary>
    /// 映射伤害类型缺少的类型
    /// </summary>
    /// <param name="diamondMountType"></param>
    /// <returns></returns>
    public int AdjustDiamondType(int diamondMountType)
    {
        return diamondMountType;
    }

    /// <summary>
    /// Scans the bag for a gem whose MountType equals the requested type and whose SetType equals
    /// AdjustDiamondType of it, which returns its input unchanged, so both fields must hold the
    /// same value. Returns on the first hit.
    /// </summary>
    public bool IsBagHasThisTypeDiamond(int diamondMountType)
    {
        FB_DiamondBase temp = null;
        int typeTemp;
        List<CItem> items = GameManager.gameManager.PlayerDataPool.m_oBackPack.m_Items;
        for (int i = 0; i < items.Count; i++)
        {
            if (items[i].m_bIsDiamond)
            {
                temp = FB_DiamondBaseProvider.Instance.GetDataById(items[i].m_nItemId);
                if (temp != null && temp.MountType == diamondMountType)
                {
                    typeTemp = AdjustDiamondType(diamondMountType);
                    if (temp.SetType == typeTemp)
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }
    /// <summary>
    /// 是否有更高等级的需要替换
    /// </summary>
    /// <param name="curDiamondId"></param>
    /// <param name="moreHighDiamondId"></param>
    /// <returns></returns>
    public bool IsHasMoreHighLvlToReplace(int curDiamondId, out int moreHighDiamondId)
    {
        FB_DiamondBase curTb = FB_DiamondBaseProvider.Instance.GetDataById(curDiamondId);

        moreHighDiamondId = -1;

        int startId = curDiamondId + 1;
        for (; FB_DiamondBaseProvider.Instance.GetDataById(startId) != null;) { startId++; }
        startId--;
        for (; startId > curDiamondId; startId--)
        {
            if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(startId) > 0)
            {
                moreHighDiamondId = startId;
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 镶嵌槽是否解锁
    /// </summary>
    /// <param name="nEquipPoint"></param>
    /// <param name="nSlotIndex"></param>
    /// <returns></returns>
    public static bool IsSlotUnLock(CItem vEquipItem, int nEquipPoint, int nSlotIndex, ShowItem vShowItem = null, int nVipLvl_Other = 0)
    {
        FB_DiamondSet vData = FB_DiamondSetProvider.Instance.GetDataById(nEquipPoint);
        if (vData != null)
        {
            if (nSlotIndex == 3 || nSlotIndex == 4)
            {
                int nSetUnLockVipLvl = 0;
                if (nSlotIndex == 3)
                {
                    nSetUnLockVipLvl = vData.UnlockGodVIPLevel;
                }
                else if (nSlotIndex == 4)
                {
                    nSetUnLockVipLvl = vData.UnlockGodVIP7Level;
                }

                if (GameManager.gameManager.m_OtherPlayerData.IsOtherTips)
                {
                    if (vEquipItem.IsMyEquip())
                    {
                        return GameManager.gameManager.PlayerDataPool.m_VipLvl >= nSetUnLockVipLvl;
                    }
                    else
                    {
                        if (vShowItem != null)
                        {
                            return vShowItem.m_VipLvl >= nSetUnLockVipLvl;
                        }
                        else
                        {
                            return nVipLvl_Other >= nSetUnLockVipLvl;
                        }
                    }
                }
                return GameManager.gameManager.PlayerDataPool.m_VipLvl >= nSetUnLockVipLvl;
            }
            if (nSlotIndex == 1 || nSlotIndex == 2)
            {
                if (Utils.IsTeQuanBought(EPrivilegeTagType.BaoShi))
                {
                    return true;
                }
            }

            //神装镶嵌类型共用解锁等级
            if (vEquipItem.GetEquipAttrTab.IsShenZhuang)
            {
                // This check comes before the m_vEquipInfo check, so god-equipment items use the
                // god-equipment unlock list even when they carry equip info.
                return vEquipItem.GetEquipAttrTab.JieLvl >= vData.GetShenZhuangUnLockLevelList(nSlotIndex);
            }

            //有神铸物品也是用神铸解锁条件
            if (vEquipItem.m_vEquipInfo != null)
            {
                // The step level is read from m_vEquipInfo when present, else from the attribute
                // table, but both are compared against the same unlock list.
                return vEquipItem.m_vEquipInfo.JieLvl >= vData.GetUnlockGodWordLevelList(nSlotIndex);
            }
            //不满足神装类型都按这个处理
            return vEquipItem.GetEquipAttrTab.JieLvl >= vData.GetUnlockGodWordLevelList(nSlotIndex);
        }
        return false;
    }

    public bool IsEnoughDiamondForLevelUp(FB_DiamondBase nextLvlData, int equipPoint, int slotIndex)
    {
        return false;
    }

    //    红点------begin
    /// <summary>
    /// 检查有没有可镶嵌的钻石，有满级钻石
    /// </summary>
    public bool CheckShowHints()
    {
        //商店是否开启
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.m_FunctionOpen, (int)EFunctionOpen.E_FUNC_VIP_GIVE))
        {
            return false;
        }

        // For each worn item, a slot earns a hint when it is unlocked and is either empty while
        // the bag has a gem of the slot's type, or filled with a gem that
        // IsHasMoreHighLvlToReplace can upgrade. The first hit fires the show event and breaks
        // both loops; with no hit the hide event fires. The red point manager is updated on every
        // call that passes the function-open gate.
        CItemContainer equips = GameManager.gameManager.PlayerDataPool.m_oEquipPack;

        int adjustPoint;
        FB_DiamondSet diamondSetTb = null;

        bool isHint = false;
        for (int i = 0; i < equips.m_Items.Count; i++)
        {
            adjustPoint = AdjustEquipPoint(equips.m_Items[i]);
            if (adjustPoint == 10)
            {
                continue;
            }

            diamondSetTb = FB_DiamondSetProvider.Instance.GetDataById(adjustPoint);

            if (diamondSetTb != null)
            {
                // The slot count comes from the stored SlotArray, while the slot's gem type is
                // read from the set table by the same index.
                for (int j = 0; j < m_Data[adjustPoint].SlotArray.Count; j++)
                {
                    if (IsSlotUnLock(equips.m_Items[i], adjustPoint, j, null, 0))  //已解锁，那会不会存在物品未穿戴，背包肯定没钻石的情况
                    {
                        int diamondId = m_Data[adjustPoint].SlotArray[j];
                        if (0 == diamondId)
                        {
                            if (IsBagHasThisTypeDiamond(diamondSetTb.GetSlotTypeList(j)))
                            {
                                isHint = true;
                                CEventManager.Instance.FireEvent(EEventType.Event_InlayTabShowRedPoint, true);
                                break;
                            }
                        }
                        else
                        {
                            int newDiamondId = -1;
                            if (IsHasMoreHighLvlToReplace(diamondId, out newDiamondId))
                            {
                                isHint = true;
                                CEventManager.Instance.FireEvent(EEventType.Event_InlayTabShowRedPoint, true);
                                break;
                            }
                        }
                    }
                }

                // Breaks the outer loop as well, so at most one show event fires per call.
                if (isHint)
                {
                    break;
                }
            }
        }

        if (!isHint)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_InlayTabShowRedPoint, false);
        }

        GameManager.gameManager.m_UpAndRedPointManager.AddOrDelDiamondRedPoint(isHint);

        return isHint;
    }
    //    红点-------end

    /// <summary>
    /// 获取钻石最低等级的Cfg Id
    /// </summary>
    /// <param name="tgtDiamondId"></param>
    /// <returns></returns>
    public int Get1stLvlDiamondId(int tgtDiamondId)
    {
        int easiest = tgtDiamondId - 1;
        for (; FB_DiamondBaseProvider.Instance.GetDataById(easiest) != null;) { easiest--; }
        easiest++;
        return easiest;
    }

    /// <summary>
    /// The same 0 to 15 bound as QuickCompound guards the write; the event fires even when the
    /// point is out of range.
    /// </summary>
    public void DiamondLevelUp(GC_DiamondLevelUp_Ret vMsg)
    {
        if (vMsg.equipPoint > -1 && vMsg.equipPoint < 16)
        {
            m_Data[vMsg.equipPoint].SlotArray[vMsg.slotIndex] = vMsg.curDiamondId;
        }

        CEventManager.Instance.FireEvent(EEventType.Event_DiamondLevelUp, vMsg);
    }

    /// <summary>
    /// Fills one attribute row: the name comes from the client dictionary, and the value is
    /// adjusted by the gem privilege and formatted for the property type, both coloured with NGUI
    /// [RRGGBB]...[-] tags. The row and its New marker are toggled only when their active state
    /// differs.
    /// </summary>
    public void InitOnePropertyLine(Transform vTransform, int nPropertyId, int nValue, bool bIsNew)
    {
        if (!vTransform.gameObject.activeSelf)
        {
            vTransform.gameObject.SetActive(true);
        }
        UILabel text = vTransform.GetComponent<UILabel>();
        StringBuilder strbuld = MyStrBuilder.Get();
        strbuld.Append("#{").Append(nPropertyId).Append("}");
        string skillInfo = StrDictionary.GetClientDictionaryString(nPropertyId);
        strbuld.Remove(0, strbuld.Length);
        string diamondValue = UIManager.GetAttrValueTxt(Utils.GetTeQuanAttrValue((EPropertyType)nPropertyId, nValue, EPrivilegeTagType.BaoShi), (EPropertyType)nPropertyId);
        strbuld.Append("[B8D7FF]").Append(skillInfo).Append(" [-]").Append("[FBFFFF]").Append("+").Append(diamondValue).Append("[-]");
        Transform newFlag = vTransform.Find("New");
        if (bIsNew)
        {
            if (null != newFlag && !newFlag.gameObject.activeSelf)
            {
                newFlag.gameObject.SetActive(true);
            }
        }
        else
        {
            if (null != newFlag && newFlag.gameObject.activeSelf)
            {
                newFlag.gameObject.SetActive(false);
            }
        }

        text.text = strbuld.ToString();
        MyStrBuilder.Recycle(strbuld);
    }

    /// <summary>
    /// Attribute slots holding -1 are skipped, so a list of 4 with one -1 gives 3; a null base
    /// counts 0.
    /// </summary>
    public int GetPropertyCount(FB_DiamondBase vDiamondBase)
    {
        if (vDiamondBase == null)
            return 0;

        int size = vDiamondBase.AttributeIDListLength;
        int nPropertyCount = 0;
        for (int i = 0; i < size; i++)
        {
            if (vDiamondBase.GetAttributeIDList(i) != -1)
                nPropertyCount++;
        }

        return nPropertyCount;
    }


    /// <summary>
    /// 部位映射
    /// </summary>
    public int AdjustEquipPoint(CItem vEquip)
    {
        if (vEquip == null)
        {
            return 0;
        }
        if (vEquip.m_vEquipInfo == null && vEquip.GetEquipAttrTab == null)
        {
            return 0;
        }

        if (vEquip.m_vEquipInfo.Component == 8 || vEquip.m_vEquipInfo.Component == 9)
        {
            return vEquip.m_vEquipInfo.Component + GameManager.gameManager.PlayerDataPool.m_oEquipPack.GetEquipRingIdx(vEquip);
        }
        else
        {
            return vEquip.m_vEquipInfo.Component;
        }
    }
    /// 合成

    public void MenPiao_Compound(GC_NewCompound_Ret vMsg)
    {
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateMenPiaoCompoundResult, vMsg);
    }

    /// <summary>
    /// Uses the same event as a successful NormalCompound, so the same listeners handle both kinds
    /// of reply.
    /// </summary>
    public void Diamond_Compound(GC_NewCompound_Ret vMsg)
    {
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateNormalCompoundInfo, vMsg);
    }

    public void PeiShi_Compound(GC_NewCompound_Ret vMsg)
    {
        CEventManager.Instance.FireEvent(EEventType.Event_UpdatePeiShiCompoundInfo, vMsg);
    }

    /// <summary>
    /// 是否为满级
    /// </summary>
    /// <param name="vDiamondBase"></param>
    /// <returns></returns>
    public static bool IsDiamondMaxLevel(FB_DiamondBase vDiamondBase)
    {
        if (vDiamondBase == null)
        {
            return false;
        }

        FB_DiamondBase vGBDiamond = FB_DiamondBaseProvider.Instance.GetDataById(vDiamondBase.Id + 1);

        if (vDiamondBase != null)
        {
            if (vGBDiamond == null || !vGBDiamond.IsOpen)
            {
                return true;
            }
        }
        return false;
    }

    //newui
    public Dictionary<int, int> GetDiamondList(int point)
    {
        // Maps slot index to gem id for filled slots whose gem row has level 4 or higher; the
        // result is empty when nothing qualifies or m_Data is null.
        Dictionary<int, int> dict = new Dictionary<int, int>();
        if (m_Data != null && m_Data[point] != null)
        {
            List<int> list = m_Data[point].SlotArray;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i] > 0)
                {
                    var info = FB_DiamondBaseProvider.Instance.GetDataById(list[i]);//用上号ID去配置里面找类型只能4和5
                    if (info != null && info.DiamondLevel >= 4)
                    {
                        dict.Add(i, list[i]);
                    }
                }
            }
        }
        return dict;
    }

    /// <summary>
    /// Returns the stored list itself, so changes made by callers alter m_Data; null when there is
    /// no data.
    /// </summary>
    public List<int> GetCuiLianList(int point)
    {
        if (m_Data != null && m_Data[point] != null)
        {
            return m_Data[point].CuiLianArray;
        }
        return null;
    }

    /// <summary>
    /// Builds the temper table id from the slot's gem as SetType*100000 + DiamondLevel*1000 +
    /// temper level. Example: SetType 3, level 5, temper 2 gives 305002. Returns -1 when the slot's
    /// gem id has no base row.
    /// </summary>
    public int GetCuiLianID(int point, int index)
    {
        int id = -1;
        if (m_Data != null && m_Data[point] != null)
        {
            int diamondID = m_Data[point].SlotArray[index];//槽里钻石的ID
            int cuilian = m_Data[point].CuiLianArray[index];//槽里的淬炼等级
            var info = FB_DiamondBaseProvider.Instance.GetDataById(diamondID);
            if (info != null)
            {
                id = info.SetType * 100000 + info.DiamondLevel * 1000 + cuilian;
            }
        }
        return id;
    }

    /// <summary>
    /// Totals the cost of every temper step taken so far: starting at the slot's current temper id,
    /// it walks down while rows exist and adds CostItemNum per CostItemId. Example: at 305002, with
    /// rows 305000 to 305002 present, the costs of all three rows are summed per item; the walk
    /// stops only at the first missing id.
    /// </summary>
    public Dictionary<int, int> ChaiJieGetItem(int point, int index)
    {
        Dictionary<int, int> dict = new Dictionary<int, int>();
        int nextID = GetCuiLianID(point, index);//是钻石类型拼接钻石类型+钻石等级+淬炼等级-1

        List<int> tempList = MyListPool<int>.Get();
        while (FB_DiamondCuiLianProvider.Instance.GetDataById(nextID) != null)
        {
            tempList.Add(nextID);
            nextID -= 1;
        }
        for (int i = 0; i < tempList.Count; i++)
        {
            var data = FB_DiamondCuiLianProvider.Instance.GetDataById(tempList[i]);
            if (!dict.ContainsKey(data.CostItemId))
            {
                dict.Add(data.CostItemId, data.CostItemNum);
            }
            else
            {
                dict[data.CostItemId] += data.CostItemNum;
            }
        }
        MyListPool<int>.Recycle(tempList);
        return dict;
    }

    /// <summary>
    /// Sums the Rate of the current temper row for each slot with temper above 0; the ids come from
    /// GetCuiLianIdList, whose pooled list is given back to the pool here.
    /// </summary>
    public int GetGongZhenXiShu(int point)
    {
        int xishu = 0;
        if (m_Data != null && m_Data[point] != null)
        {
            List<int> idList = GetCuiLianIdList(point);
            for (int i = 0; i < idList.Count; i++)
            {
                var tb = FB_DiamondCuiLianProvider.Instance.GetDataById(idList[i]);
                if (tb != null)
                {
                    xishu += tb.Rate;
                }
            }
            MyListPool<int>.Recycle(idList);
        }
        return xishu;
    }

    /// <summary>
    /// Returns a list taken from MyListPool that the caller owns and must recycle. Slots with
    /// temper 0, or with a gem that has no base row, add nothing.
    /// </summary>
    private List<int> GetCuiLianIdList(int point)
    {
        List<int> idList = MyListPool<int>.Get();
        if (m_Data != null && m_Data[point] != null)
        {
            for (int i = 0; i < m_Data[point].CuiLianArray.Count; i++)
            {
                if (m_Data[point].CuiLianArray[i] > 0)
                {
                    //当前槽里的钻石
                    int diamondID = m_Data[point].SlotArray[i];
                    var diamonCfg = FB_DiamondBaseProvider.Instance.GetDataById(diamondID);
                    if (diamonCfg != null)
                    {
                        int cuilianByID = diamonCfg.SetType * 100000 + diamonCfg.DiamondLevel * 1000 + m_Data[point].CuiLianArray[i];
                        idList.Add(cuilianByID);
                    }
                }
            }
        }
        return idList;
    }

    /// <summary>
    /// Total resonance level across all points; it needs GongZhenLevelList to be set, which CleanUp
    /// does.
    /// </summary>
    public int GetGongZhenAllLevel()
    {
        int level = 0;
        for (int i = 0; i < GongZhenLevelList.Count; i++)
        {
            level += GongZhenLevelList[i];
        }
        return level;
    }

    /// <summary>
    /// The next temper step is the row at the current temper id plus one. It is possible only if
    /// that row exists and the bag holds at least its CostItemNum of CostItemId; at the top temper
    /// level no row follows, so the answer is false.
    /// </summary>
    public bool CanCuiLian(int point, int index)
    {
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.m_FunctionOpen, (int)EFunctionOpen.UI_FUNC_DIAMONDCUILIAN))
        {
            return false;
        }
        int equipID = GetCuiLianID(point, index);
        var data = FB_DiamondCuiLianProvider.Instance.GetDataById(equipID + 1);
        if (data != null)
        {
            if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(data.CostItemId) < data.CostItemNum)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// True when any slot of the point can take its next temper step.
    /// </summary>
    public bool CanCuiLian(int point)
    {
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.m_FunctionOpen, (int)EFunctionOpen.UI_FUNC_DIAMONDCUILIAN))
        {
            return false;
        }
        List<int> list = null;
        if (m_Data != null && m_Data[point] != null)
        {
            list = m_Data[point].SlotArray;
        }
        if (list == null || list.Count <= 0) return false;
        for (int i = 0; i < list.Count; i++)
        {
            if (CanCuiLian(point, i))
            {
                return CanCuiLian(point, i);
            }
        }
        return false;
    }

    /// <summary>
    /// Only equipment points 0 to 9 are collected, each looked up in the equip pack by the item's
    /// guid.
    /// </summary>
    public bool CheckCuiLianRedPoint()
    {
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.m_FunctionOpen, (int)EFunctionOpen.UI_FUNC_DIAMONDCUILIAN))
        {
            return false;
        }
        List<EEquipPoint> pointList = MyListPool<EEquipPoint>.Get();
        List<CItem> tempList = GameManager.gameManager.PlayerDataPool.EquipPack.GetList();
        for (int i = 0; i < tempList.Count - 1; i++)
        {
            int equipPoint = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipComponetByGuId(tempList[i].ItemGuid);
            if (equipPoint >= 0 && equipPoint <= 9)//神铸也 要镶嵌，所以10可以不加这个
            {
                pointList.Add((EEquipPoint)equipPoint);
            }
        }
        bool isShow = false;
        for (int i = 0; i < pointList.Count; i++)
        {
            if (CanCuiLian((int)pointList[i]))
            {
                isShow = true;
                break;
            }
        }
        MyListPool<EEquipPoint>.Recycle(pointList);
        return isShow;
    }

    /// <summary>
    /// Finds the resonance row whose Components contains the point's string and whose Lv equals the
    /// point's current resonance level; when several rows match, the last one is kept. A row at
    /// Id+1 means a higher level exists, and the answer then depends on whether the bag holds the
    /// matched row's CostItemNum of its CostItemId.
    /// </summary>
    public bool CanGongZhen(int equiped)
    {
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.m_FunctionOpen, (int)EFunctionOpen.UI_FUNC_DIAMONDCUILIAN))
        {
            return false;
        }
        if (null == mEquipDict)
        {
            mEquipDict = new Dictionary<int, string>();
        }
        string equipString = string.Empty;
        mEquipDict.TryGetValue(equiped, out equipString);
        if (string.IsNullOrEmpty(equipString))
        {
            equipString = equiped.ToString();
            mEquipDict[equiped] = equipString;
        }

        // The stored resonance level is read by equipment point, so GongZhenLevelList must have an
        // entry for every point passed in.
        int level = GongZhenLevelList[equiped];//当前的等级

        var table = FB_DiamondGongZhenProvider.Instance.ListData;
        FB_DiamondGongZhen dbTable = null;
        for (int i = 0; i < table.Count; i++)
        {
            if (table[i].Components.Contains(equipString) && table[i].Lv == level)//找到匹配的宝石表
            {
                dbTable = table[i];//当前
            }
        }
        //拿当前宝石下一个等级需要的材料数量
        var data = FB_DiamondGongZhenProvider.Instance.GetDataById(dbTable.Id + 1);//Id+1表示去取用下一级的数据
        if (data != null)
        {
            if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(dbTable.CostItemId) < dbTable.CostItemNum)
            {
                return false;
            }
            else
            {
                //可以升级
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Resonance is allowed once any slot of the point has temper level 2 or more. GetCuiLianList
    /// must return a list here, so m_Data needs an entry for the point.
    /// </summary>
    public bool CanGongZhenByInlay(int equiped)
    {
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.m_FunctionOpen, (int)EFunctionOpen.UI_FUNC_DIAMONDCUILIAN))
        {
            return false;
        }

        List<int> gongLevelList = GetCuiLianList(equiped);
        bool isCanGongZhen = false;
        for (int i = 0; i < gongLevelList.Count; i++)
        {
            if (gongLevelList[i] >= 2)
            {
                isCanGongZhen = true;
                break;
            }
        }

        return isCanGongZhen;
    }


    //DiamondGongZhenEnum
    public bool CheckGongZhenRedPoint()
    {
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.m_FunctionOpen, (int)EFunctionOpen.UI_FUNC_DIAMONDCUILIAN))
        {
            return false;
        }
        List<EEquipPoint> pointList = MyListPool<EEquipPoint>.Get();
        List<CItem> tempList = GameManager.gameManager.PlayerDataPool.EquipPack.ItemList;
        for (int i = 0; i < tempList.Count; i++)
        {
            if (tempList[i].m_vEquipInfo.Component != 10)
            {
                pointList.Add((EEquipPoint)GameManager.gameManager.PlayerDataPool.EquipPack.ItemList[i].m_vEquipInfo.Component);
            }
        }
        bool isShow = false;
        for (int i = 0; i < pointList.Count; i++)
        {
            if (CanGongZhen((int)pointList[i]) && CanGongZhenByInlay((int)pointList[i]))
            {
                isShow = true;
                break;
            }
        }
        MyListPool<EEquipPoint>.Recycle(pointList);
        return isShow;
    }

    public int gongzhenIndex = -1;

    /// <summary>
    /// Takes the head of the sorted list when its temper level meets the row's ConditionCuilianLv
    /// and removes it, so the next row sees the following gem. Otherwise it returns null and leaves
    /// the list unchanged; an empty list also returns null.
    /// </summary>
    public GC_DiamondObj SelectDiamondForPosGongZhen(FB_DiamondGongZhenEnum tabEnum, List<GC_DiamondObj> listDiamond)
    {
        if (listDiamond.Count <= 0)
        {
            return null;
        }
        if (listDiamond[0].level >= tabEnum.ConditionCuilianLv)//判断条件对不对
        {
            GC_DiamondObj diamondObj = listDiamond[0];
            listDiamond.RemoveAt(0);
            return diamondObj;
        }
        return null;
    }

    /// <summary>
    /// Builds one entry per resonance enum row, walking the rows from last to first. Candidates are
    /// unlocked slots holding both a gem and a temper level above 0, sorted from high to low
    /// temper. Example: temper levels 3, 1, 2 sort to 3, 2, 1; with three rows that each need 2,
    /// the result holds the gems at 3 and 2, then null, because the head, 1, fails. Returns null
    /// when the point has no data and an empty list when no slot qualifies.
    /// </summary>
    public List<GC_DiamondObj> GetDiamondGongZhenSortArray(CItem equiped, int equipPoint)
    {
        if (m_Data == null || m_Data[equipPoint] == null)
        {
            return null;
        }
        List<GC_DiamondObj> list = new List<GC_DiamondObj>();//凡是解锁过得都能显示

        List<GC_DiamondObj> diamondObjList = new List<GC_DiamondObj>();//没有可用钻石的情况下返回空列表

        //SlotArray 是服务器钻石，CuiLianArray是服务器下发钻石等级
        for (int i = 0; i < m_Data[equipPoint].CuiLianArray.Count; i++)
        {
            if (IsSlotUnLock(equiped, equipPoint, i, null, 0))//过滤
            {
                int diamondId = m_Data[equipPoint].SlotArray[i];
                int diamondLevel = m_Data[equipPoint].CuiLianArray[i];
                if (diamondId > 0 && diamondLevel > 0)//大于0有表示已经镶嵌
                {
                    GC_DiamondObj diamondObj = new GC_DiamondObj();
                    diamondObj.idDamond = diamondId;
                    diamondObj.level = diamondLevel;
                    diamondObj.indexBase = i;
                    diamondObj.equipPoint = equipPoint;
                    list.Add(diamondObj);
                }
            }
        }

        if (list.Count <= 0)
        {
            return diamondObjList;
        }

        // Sorts by temper level, highest first. List.Sort is not stable, so slots with equal
        // levels may come in any order.
        list.Sort((GC_DiamondObj a, GC_DiamondObj b) =>//每个槽的钻石按照淬炼等级排序谁是1，谁是2谁是3
        {
            if (a.level == b.level)
            {
                return 0;
            }
            return b.level - a.level;
        });

        for (int i = FB_DiamondGongZhenEnumProvider.Instance.ListData.Count - 1; i >= 0; i--)
        {
            FB_DiamondGongZhenEnum ft = FB_DiamondGongZhenEnumProvider.Instance.ListData[i];
            diamondObjList.Add(SelectDiamondForPosGongZhen(ft, list));
        }
        return diamondObjList;
    }
}

/*
 * Opens tip, compare, select-list and bulk-buy windows on behalf of item, equipment, skill and
 * attribute panels, reached through the singleton TipsManager.Instance. Each public Show or ToPop
 * method packs its arguments, in order, into a List<object> (mostly taken from
 * MyListPool<object>). It then asks UIManager.ShowUI to open a window by numeric id and passes the
 * list as the only element of the callback's params array. The matching private callback checks
 * whether loading succeeded, fetches the window's GameObject with the same id, and gets its logic
 * component through ComponentFactory.Inst.CheckAndCreateComponent. It then unboxes the list
 * entries by index into that component's Init method and recycles the list. Where several Show
 * methods share one callback, the callback tells them apart by list.Count or by a type tag at
 * index 0, so the number and order of Add calls is the contract between each Show method and its
 * callback.
 */
using Games.Item;
using hotfix.FB;
using Shark;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// Has no fields: each call builds its own argument list, so overlapping requests share no state
/// inside this class. Each window id is written twice, once in the Show method and once in its
/// callback, so changing an id means changing both places.
/// </summary>
public class TipsManager : Singleton<TipsManager>
{
    /// <summary>
    /// Packs six values that OnShowCommonZhanJiaItemTips recognizes by count 6 and passes to
    /// InitZhanJia on window 470. The order vItem, isRight, nPos, bNeedBtn, seasonId, zhanJiaItem
    /// must match the casts at indices 0 to 5 there.
    /// </summary>
    public void ShowCommonItemTipsForZhanJia(Games.Item.CItem vItem, bool isRight, UnityEngine.Vector3 nPos, bool bNeedBtn, int seasonId, SMDShenWangEquip zhanJiaItem)
    {
        // Borrowed from the pool; the callback hands it back with MyListPool<object>.Recycle on
        // both the failure and the success path.
        List<object> list = MyListPool<object>.Get();
        list.Add(vItem);
        list.Add(isRight);
        list.Add(nPos);
        list.Add(bNeedBtn);
        list.Add(seasonId);
        list.Add(zhanJiaItem);
        // The list is wrapped in a one-element object array, which arrives in the callback as
        // param, so the callback reads the list back from param[0].
        UIManager.ShowUI(470, new UILoadTask.OnOpenUIDelegate(this.OnShowCommonZhanJiaItemTips), new object[]
        {
            list
        });
    }

    /// <summary>
    /// Items whose table ClassID is 17 or 25 go to ShowStarSoulTips on window 485 instead, with
    /// bShowGetPath forced to true and no warehouse buttons. Other items open window 470 with a
    /// five-entry list, which OnShowCommonItemTips handles as case 5.
    /// </summary>
    public void ShowCommonItemTips(Games.Item.CItem vItem, bool isRight, UnityEngine.Vector3 nPos, bool bNeedBtn = false, UIItemCtrl target = null)
    {
        if (vItem.GetCommonItemTab.ClassID == 17 || vItem.GetCommonItemTab.ClassID == 25)
        {
            TipsManager.Instance.ShowStarSoulTips(vItem, isRight, nPos, bNeedBtn, true, false, null, target);
            return;
        }
        List<object> list = MyListPool<object>.Get();
        list.Add(vItem);
        list.Add(isRight);
        list.Add(nPos);
        list.Add(bNeedBtn);
        // target is stored last, at index 4. The callback assigns it to closeSelectItem after Init
        // instead of passing it into Init.
        list.Add(target);
        UIManager.ShowUI(470, new UILoadTask.OnOpenUIDelegate(this.OnShowCommonItemTips), new object[]
        {
            list
        });
    }

    /// <summary>
    /// Seven-entry variant: bShowGetPath and getPathItemId land in case 7 of OnShowCommonItemTips
    /// and become Init's fifth and sixth arguments. getPathItemId is -1 when the caller leaves it
    /// out.
    /// </summary>
    public void ShowCommonItemTips(Games.Item.CItem vItem, bool isRight, UnityEngine.Vector3 nPos, bool bNeedBtn, bool bShowGetPath, int getPathItemId = -1, UIItemCtrl target = null)
    {
        // Same ClassID 17/25 detour as the other overloads, passing this call's bShowGetPath
        // through. getPathItemId is not forwarded on the star-soul path.
        if (vItem.GetCommonItemTab.ClassID == 17 || vItem.GetCommonItemTab.ClassID == 25)
        {
            TipsManager.Instance.ShowStarSoulTips(vItem, isRight, nPos, bNeedBtn, bShowGetPath, false, null, target);
            return;
        }
        List<object> list = MyListPool<object>.Get();
        list.Add(vItem);
        list.Add(isRight);
        list.Add(nPos);
        list.Add(bNeedBtn);
        list.Add(bShowGetPath);
        list.Add(getPathItemId);
        list.Add(target);
        UIManager.ShowUI(470, new UILoadTask.OnOpenUIDelegate(this.OnShowCommonItemTips), new object[]
        {
            list
        });
    }

    /// <summary>
    /// Eight-entry variant with warehouse options. OnShowCommonItemTips has no case 8, so these
    /// lists fall to its default branch, which reads indices 0 to 7 in exactly this order. Adding
    /// or removing an entry here or in the other overloads can move a layout onto a different
    /// branch.
    /// </summary>
    public void ShowCommonItemTips(Games.Item.CItem vItem, bool isRight, UnityEngine.Vector3 nPos, bool bNeedBtn, bool bShowGetPath, bool bWarehouse, List<WarehouseBtnType> warehouseList = null, UIItemCtrl target = null)
    {
        if (vItem.GetCommonItemTab.ClassID == 17 || vItem.GetCommonItemTab.ClassID == 25)
        {
            TipsManager.Instance.ShowStarSoulTips(vItem, isRight, nPos, bNeedBtn, bShowGetPath, bWarehouse, warehouseList, target);
            return;
        }
        List<object> list = MyListPool<object>.Get();
        list.Add(vItem);
        list.Add(isRight);
        list.Add(nPos);
        list.Add(bNeedBtn);
        list.Add(bShowGetPath);
        list.Add(bWarehouse);
        // warehouseList may be null; it is stored as a null entry, and the cast back to
        // List<WarehouseBtnType> lets a null reference through.
        list.Add(warehouseList);
        list.Add(target);
        UIManager.ShowUI(470, new UILoadTask.OnOpenUIDelegate(this.OnShowCommonItemTips), new object[]
        {
            list
        });
    }

    /// <summary>
    /// Initializes the window only for the six-entry layout. With any other count the window is
    /// left as loaded, but the list is still recycled.
    /// </summary>
    private void OnShowCommonZhanJiaItemTips(bool bSuccess, params object[] param)
    {
        // The as cast yields null if param[0] is not a List<object>; every Show method that
        // targets this callback supplies one.
        List<object> list = param[0] as List<object>;
        if (!bSuccess)
        {
            MyListPool<object>.Recycle(list);
            return;
        }
        // Looks the window up by the same id, 470, that ShowCommonItemTipsForZhanJia opened.
        GameObject uIByUIInfo = UIManager.GetUIByUIInfo(470);
        if (uIByUIInfo != null)
        {
            // The component is resolved from the window object on every opening; nothing is cached
            // in this class.
            CommonItemTipsUILogic commonItemTipsUILogic = ComponentFactory.Inst.CheckAndCreateComponent<CommonItemTipsUILogic>(uIByUIInfo, true);
            if (null != commonItemTipsUILogic)
            {
                int count = list.Count;
                if (count == 6)
                {
                    commonItemTipsUILogic.InitZhanJia((Games.Item.CItem)list[0], (bool)list[1], (UnityEngine.Vector3)list[2], (bool)list[3], (int)list[4], (SMDShenWangEquip)list[5]);
                }
            }
        }
        // Reached after success whether or not the window or component was found, so the list
        // returns to the pool exactly once on every path.
        MyListPool<object>.Recycle(list);
    }

    /// <summary>
    /// Uses list.Count to tell the three ShowCommonItemTips overloads apart. There are 5 entries
    /// for item, side, position, button flag and target; 7 when the get-path flag and item id are
    /// added; and any other count is treated as the 8-entry warehouse layout. Example:
    /// ShowCommonItemTips(item, true, pos) adds 5 entries, so case 5 calls the four-argument Init
    /// and sets closeSelectItem from list[4].
    /// </summary>
    private void OnShowCommonItemTips(bool bSuccess, params object[] param)
    {
        List<object> list = param[0] as List<object>;
        if (!bSuccess)
        {
            MyListPool<object>.Recycle(list);
            return;
        }
        GameObject uIByUIInfo = UIManager.GetUIByUIInfo(470);
        if (uIByUIInfo != null)
        {
            CommonItemTipsUILogic commonItemTipsUILogic = ComponentFactory.Inst.CheckAndCreateComponent<CommonItemTipsUILogic>(uIByUIInfo, true);
            if (null != commonItemTipsUILogic)
            {
                switch (list.Count)
                {
                case 5:
                    // These casts unbox, so each entry must hold exactly the stated type; storing,
                    // say, an int where a bool is read throws InvalidCastException.
                    commonItemTipsUILogic.Init((Games.Item.CItem)list[0], (bool)list[1], (UnityEngine.Vector3)list[2], (bool)list[3]);
                    commonItemTipsUILogic.closeSelectItem = (UIItemCtrl)list[4];
                    break;
                case 7:
                    commonItemTipsUILogic.Init((Games.Item.CItem)list[0], (bool)list[1], (UnityEngine.Vector3)list[2], (bool)list[3], (bool)list[4], (int)list[5]);
                    commonItemTipsUILogic.closeSelectItem = (UIItemCtrl)list[6];
                    break;
                // Expects exactly the eight-entry layout from the warehouse overload: the item,
                // side, position and three flags, then warehouseList at 6 and target at 7.
                default:
                    commonItemTipsUILogic.Init((Games.Item.CItem)list[0], (bool)list[1], (UnityEngine.Vector3)list[2], (bool)list[3], (bool)list[4], (bool)list[5], (List<WarehouseBtnType>)list[6]);
                    commonItemTipsUILogic.closeSelectItem = (UIItemCtrl)list[7];
                    break;
                }
            }
        }
        MyListPool<object>.Recycle(list);
    }

    /// <summary>
    /// Takes no item. Sends position, side and flags to window 471, where InitZhanJia reads indices
    /// 0 to 4 and closeSelectItem comes from index 5. bOnlyShow is added before closeItem, although
    /// it comes after it in the parameter list.
    /// </summary>
    public void ShowZhanJiaEquipTips(UnityEngine.Vector3 nPos, bool isRight, bool bNeedBtn = false, bool bIsEquiped = false, UIItemCtrl closeItem = null, bool bOnlyShow = false)
    {
        List<object> list = MyListPool<object>.Get();
        list.Add(nPos);
        list.Add(isRight);
        list.Add(bNeedBtn);
        list.Add(bIsEquiped);
        list.Add(bOnlyShow);
        list.Add(closeItem);
        UIManager.ShowUI(471, new UILoadTask.OnOpenUIDelegate(this.OnShowZhanJiaTips), new object[]
        {
            list
        });
    }

    /// <summary>
    /// Reads the list from param[0] only once the component exists. The Recycle call sits inside
    /// that block, after InitZhanJia and closeSelectItem are set.
    /// </summary>
    private void OnShowZhanJiaTips(bool bSuccess, params object[] param)
    {
        if (!bSuccess)
        {
            MyListPool<object>.Recycle(param[0] as List<object>);
            return;
        }
        GameObject uIByUIInfo = UIManager.GetUIByUIInfo(471);
        if (uIByUIInfo != null)
        {
            CommonEquipTipsUILogic commonEquipTipsUILogic = ComponentFactory.Inst.CheckAndCreateComponent<CommonEquipTipsUILogic>(uIByUIInfo, true);
            if (null != commonEquipTipsUILogic)
            {
                List<object> list = param[0] as List<object>;
                commonEquipTipsUILogic.InitZhanJia((UnityEngine.Vector3)list[0], (bool)list[1], (bool)list[2], (bool)list[3], (bool)list[4]);
                commonEquipTipsUILogic.closeSelectItem = (UIItemCtrl)list[5];
                MyListPool<object>.Recycle(list);
            }
        }
    }

    /// <summary>
    /// Opens the same window, 471, as the other equipment tips but routes to InitShenShou. nUnitId
    /// defaults to -1 and sits at index 4, with closeItem at index 5.
    /// </summary>
    public void ShowShenShouEquipTips(UnityEngine.Vector3 nPos, bool isRight, bool bNeedBtn = false, bool bIsEquiped = false, int nUnitId = -1, UIItemCtrl closeItem = null)
    {
        List<object> list = MyListPool<object>.Get();
        list.Add(nPos);
        list.Add(isRight);
        list.Add(bNeedBtn);
        list.Add(bIsEquiped);
        list.Add(nUnitId);
        list.Add(closeItem);
        UIManager.ShowUI(471, new UILoadTask.OnOpenUIDelegate(this.OnShowShenShouTips), new object[]
        {
            list
        });
    }

    /// <summary>
    /// Same unpacking pattern as OnShowZhanJiaTips, with nUnitId read as an int from index 4.
    /// </summary>
    private void OnShowShenShouTips(bool bSuccess, params object[] param)
    {
        if (!bSuccess)
        {
            MyListPool<object>.Recycle(param[0] as List<object>);
            return;
        }
        GameObject uIByUIInfo = UIManager.GetUIByUIInfo(471);
        if (uIByUIInfo != null)
        {
            CommonEquipTipsUILogic commonEquipTipsUILogic = ComponentFactory.Inst.CheckAndCreateComponent<CommonEquipTipsUILogic>(uIByUIInfo, true);
            if (null != commonEquipTipsUILogic)
            {
                List<object> list = param[0] as List<object>;
                commonEquipTipsUILogic.InitShenShou((UnityEngine.Vector3)list[0], (bool)list[1], (bool)list[2], (bool)list[3], (int)list[4]);
                commonEquipTipsUILogic.closeSelectItem = (UIItemCtrl)list[5];
                MyListPool<object>.Recycle(list);
            }
        }
    }

    /// <summary>
    /// Seven entries: isHeCheng at index 5 becomes InitWarPet's last argument, and closeItem at
    /// index 6 is assigned afterwards.
    /// </summary>
    public void ShowWarPetEquipTips(UnityEngine.Vector3 nPos, bool isRight, bool bNeedBtn = false, bool bIsEquiped = false, int nUnitId = -1, bool isHeCheng = false, UIItemCtrl closeItem = null)
    {
        List<object> list = MyListPool<object>.Get();
        list.Add(nPos);
        list.Add(isRight);
        list.Add(bNeedBtn);
        list.Add(bIsEquiped);
        list.Add(nUnitId);
        list.Add(isHeCheng);
        list.Add(closeItem);
        UIManager.ShowUI(471, new UILoadTask.OnOpenUIDelegate(this.OnShowWarPetTips), new object[]
        {
            list
        });
    }

    /// <summary>
    /// Mirrors OnShowShenShouTips with one more flag; Recycle again happens only inside the
    /// component check.
    /// </summary>
    private void OnShowWarPetTips(bool bSuccess, params object[] param)
    {
        if (!bSuccess)
        {
            MyListPool<object>.Recycle(param[0] as List<object>);
            return;
        }
        GameObject uIByUIInfo = UIManager.GetUIByUIInfo(471);
        if (uIByUIInfo != null)
        {
            CommonEquipTipsUILogic commonEquipTipsUILogic = ComponentFactory.Inst.CheckAndCreateComponent<CommonEquipTipsUILogic>(uIByUIInfo, true);
            if (null != commonEquipTipsUILogic)
            {
                List<object> list = param[0] as List<object>;
                commonEquipTipsUILogic.InitWarPet((UnityEngine.Vector3)list[0], (bool)list[1], (bool)list[2], (bool)list[3], (int)list[4], (bool)list[5]);
                commonEquipTipsUILogic.closeSelectItem = (UIItemCtrl)list[6];
                MyListPool<object>.Recycle(list);
            }
        }
    }

    /// <summary>
    /// Builds the equipment parameter list from tables. The item's FB_CommonItem row gives
    /// TipEquipDataList, and that id selects an FB_TipsEquipList row. That row's UseParamList is
    /// copied out and filtered by Utils.RejectDefaultOnList, and the result travels at index 2.
    /// Seven entries are added, so OnShowCommonEquipTips takes case 7, reading closeItem from index
    /// 5 and isCollect from index 6.
    /// </summary>
    public void ShowCommonEquipTips(UnityEngine.Vector3 nPos, bool isRight, Games.Item.CItem nCItem, bool bNeedBtn = false, UIItemCtrl closeItem = null, bool isCollect = false)
    {
        // Needs a non-null nCItem; only the ten-entry overload below falls back to another source
        // for the table row.
        FB_CommonItem commonItemTab = nCItem.GetCommonItemTab;
        FB_TipsEquipList dataById = FB_TipsEquipListProvider.Instance.GetDataById(commonItemTab.TipEquipDataList);
        // Reads UseParamList through the row's getter and its length into a List<int>.
        List<int> list = hotfix.FB.FBTools.GetListInt(new hotfix.FB.FBTools.DelegateGetListValue(dataById.GetUseParamList), dataById.UseParamListLength);
        list = Utils.RejectDefaultOnList(list);
        // list2 is the pooled container. The List<int> built above is placed inside it and is not
        // itself returned to the pool.
        List<object> list2 = MyListPool<object>.Get();
        list2.Add(nPos);
        list2.Add(isRight);
        list2.Add(list);
        list2.Add(nCItem);
        list2.Add(bNeedBtn);
        list2.Add(closeItem);
        list2.Add(isCollect);
        UIManager.ShowUI(471, new UILoadTask.OnOpenUIDelegate(this.OnShowCommonEquipTips), new object[]
        {
            list2
        });
    }

    /// <summary>
    /// Eight entries, so the callback's case 8 passes bWarehouse and warehouseList to
    /// InitCommoneEquip and reads closeItem from index 7. This layout has no isCollect.
    /// </summary>
    public void ShowCommonEquipTips(UnityEngine.Vector3 nPos, bool isRight, Games.Item.CItem nCItem, bool bNeedBtn, bool bWarehouse, List<WarehouseBtnType> warehouseList, UIItemCtrl closeItem = null)
    {
        FB_CommonItem commonItemTab = nCItem.GetCommonItemTab;
        FB_TipsEquipList dataById = FB_TipsEquipListProvider.Instance.GetDataById(commonItemTab.TipEquipDataList);
        List<int> list = hotfix.FB.FBTools.GetListInt(new hotfix.FB.FBTools.DelegateGetListValue(dataById.GetUseParamList), dataById.UseParamListLength);
        list = Utils.RejectDefaultOnList(list);
        List<object> list2 = MyListPool<object>.Get();
        list2.Add(nPos);
        list2.Add(isRight);
        list2.Add(list);
        list2.Add(nCItem);
        list2.Add(bNeedBtn);
        list2.Add(bWarehouse);
        list2.Add(warehouseList);
        list2.Add(closeItem);
        UIManager.ShowUI(471, new UILoadTask.OnOpenUIDelegate(this.OnShowCommonEquipTips), new object[]
        {
            list2
        });
    }

    /// <summary>
    /// Ten-entry overload that can also show another player's equipment. The table row comes from
    /// nCItem when present, otherwise from nOtherItem.Equip. nCItem is stored at index 3 even when
    /// null, and the callback's default branch reads all ten entries, including bIsOther and
    /// nOtherItem.
    /// </summary>
    public void ShowCommonEquipTips(UnityEngine.Vector3 nPos, bool isRight, Games.Item.CItem nCItem, bool bNeedBtn, bool bWarehouse, List<WarehouseBtnType> warehouseList, bool bIsOther, ShowItem nOtherItem = null, UIItemCtrl closeItem = null)
    {
        FB_CommonItem fb_CommonItem = null;
        if (nCItem != null)
        {
            fb_CommonItem = nCItem.GetCommonItemTab;
        }
        else if (nOtherItem != null && nOtherItem.Equip != null)
        {
            fb_CommonItem = nOtherItem.Equip.GetCommonItemTab;
        }
        // With no row from either source nothing opens. This return comes before MyListPool.Get,
        // so the early exit leaves nothing to recycle.
        if (fb_CommonItem == null)
        {
            return;
        }
        FB_TipsEquipList dataById = FB_TipsEquipListProvider.Instance.GetDataById(fb_CommonItem.TipEquipDataList);
        List<int> list = hotfix.FB.FBTools.GetListInt(new hotfix.FB.FBTools.DelegateGetListValue(dataById.GetUseParamList), dataById.UseParamListLength);
        list = Utils.RejectDefaultOnList(list);
        List<object> list2 = MyListPool<object>.Get();
        list2.Add(nPos);
        list2.Add(isRight);
        list2.Add(list);
        list2.Add(nCItem);
        list2.Add(bNeedBtn);
        list2.Add(bWarehouse);
        list2.Add(warehouseList);
        list2.Add(bIsOther);
        list2.Add(nOtherItem);
        list2.Add(closeItem);
        UIManager.ShowUI(471, new UILoadTask.OnOpenUIDelegate(this.OnShowCommonEquipTips), new object[]
        {
            list2
        });
    }

    /// <summary>
    /// Serves four layouts by count. A count of 5 comes from ShowCustomPosCommonEquipTips and goes
    /// to InitCustomPosCommoneEquip. Counts 7 and 8 come from the first two ShowCommonEquipTips
    /// overloads, and any other count is treated as the ten-entry layout. Example: the first
    /// overload adds nPos, isRight, params, item, bNeedBtn, closeItem, isCollect, giving 7.
    /// InitCommoneEquip then gets list[4] as the button flag and list[6] as isCollect, while
    /// list[5] goes to closeSelectItem.
    /// </summary>
    private void OnShowCommonEquipTips(bool bSuccess, params object[] param)
    {
        List<object> list = param[0] as List<object>;
        // Success work is nested inside this check, and the single Recycle at the end covers both
        // outcomes.
        if (bSuccess)
        {
            GameObject uIByUIInfo = UIManager.GetUIByUIInfo(471);
            if (uIByUIInfo != null)
            {
                CommonEquipTipsUILogic commonEquipTipsUILogic = ComponentFactory.Inst.CheckAndCreateComponent<CommonEquipTipsUILogic>(uIByUIInfo, true);
                if (null != commonEquipTipsUILogic)
                {
                    int count = list.Count;
                    if (count != 5)
                    {
                        switch (count)
                        {
                        case 7:
                            commonEquipTipsUILogic.InitCommoneEquip((UnityEngine.Vector3)list[0], (bool)list[1], (List<int>)list[2], (Games.Item.CItem)list[3], (bool)list[4], (bool)list[6]);
                            commonEquipTipsUILogic.closeSelectItem = (UIItemCtrl)list[5];
                            break;
                        case 8:
                            commonEquipTipsUILogic.InitCommoneEquip((UnityEngine.Vector3)list[0], (bool)list[1], (List<int>)list[2], (Games.Item.CItem)list[3], (bool)list[4], (bool)list[5], (List<WarehouseBtnType>)list[6]);
                            commonEquipTipsUILogic.closeSelectItem = (UIItemCtrl)list[7];
                            break;
                        // Ten-entry layout from the overload that accepts nOtherItem: bIsOther at
                        // 7, the other item at 8 and closeItem at 9.
                        default:
                            commonEquipTipsUILogic.InitCommoneEquip((UnityEngine.Vector3)list[0], (bool)list[1], (List<int>)list[2], (Games.Item.CItem)list[3], (bool)list[4], (bool)list[5], (List<WarehouseBtnType>)list[6], (bool)list[7], (ShowItem)list[8]);
                            commonEquipTipsUILogic.closeSelectItem = (UIItemCtrl)list[9];
                            break;
                        }
                    }
                    else
                    {
                        commonEquipTipsUILogic.InitCustomPosCommoneEquip((UnityEngine.Vector3)list[0], (bool)list[1], (List<int>)list[2], (Games.Item.CItem)list[3]);
                        commonEquipTipsUILogic.closeSelectItem = (UIItemCtrl)list[4];
                    }
                }
            }
        }
        MyListPool<object>.Recycle(list);
    }

    /// <summary>
    /// Two entries, left and right, read back as list[0] and list[1] by InitZhanJiaCompare on
    /// window 471. Compare tips set no closeSelectItem.
    /// </summary>
    public void ShowZhanJiaCompareTips(SMDShenWangEquip vLeft, SMDShenWangEquip vRight)
    {
        List<object> list = MyListPool<object>.Get();
        list.Add(vLeft);
        list.Add(vRight);
        UIManager.ShowUI(471, new UILoadTask.OnOpenUIDelegate(this.OnShowZhanJiaCompare), new object[]
        {
            list
        });
    }

    /// <summary>
    /// Recycles only after InitZhanJiaCompare has run, inside the component check.
    /// </summary>
    private void OnShowZhanJiaCompare(bool bSuccess, params object[] param)
    {
        if (!bSuccess)
        {
            MyListPool<object>.Recycle(param[0] as List<object>);
            return;
        }
        GameObject uIByUIInfo = UIManager.GetUIByUIInfo(471);
        if (uIByUIInfo != null)
        {
            CommonEquipTipsUILogic commonEquipTipsUILogic = ComponentFactory.Inst.CheckAndCreateComponent<CommonEquipTipsUILogic>(uIByUIInfo, true);
            if (null != commonEquipTipsUILogic)
            {
                List<object> list = param[0] as List<object>;
                commonEquipTipsUILogic.InitZhanJiaCompare((SMDShenWangEquip)list[0], (SMDShenWangEquip)list[1]);
                MyListPool<object>.Recycle(list);
            }
        }
    }

    /// <summary>
    /// Three entries: both sides plus nUnitId at index 2, passed straight to InitShenShouCompare.
    /// </summary>
    public void ShowShenShouCompareTips(SMDShenShouItem vLeft, SMDShenShouItem vRight, int nUnitId)
    {
        List<object> list = MyListPool<object>.Get();
        list.Add(vLeft);
        list.Add(vRight);
        list.Add(nUnitId);
        UIManager.ShowUI(471, new UILoadTask.OnOpenUIDelegate(this.OnShowShenShouCompare), new object[]
        {
            list
        });
    }

    private void OnShowShenShouCompare(bool bSuccess, params object[] param)
    {
        if (!bSuccess)
        {
            MyListPool<object>.Recycle(param[0] as List<object>);
            return;
        }
        GameObject uIByUIInfo = UIManager.GetUIByUIInfo(471);
        if (uIByUIInfo != null)
        {
            CommonEquipTipsUILogic commonEquipTipsUILogic = ComponentFactory.Inst.CheckAndCreateComponent<CommonEquipTipsUILogic>(uIByUIInfo, true);
            if (null != commonEquipTipsUILogic)
            {
                List<object> list = param[0] as List<object>;
                commonEquipTipsUILogic.InitShenShouCompare((SMDShenShouItem)list[0], (SMDShenShouItem)list[1], (int)list[2]);
                MyListPool<object>.Recycle(list);
            }
        }
    }

    /// <summary>
    /// Same three-entry shape as the ShenShou compare, with SMDWarPetEquipData on both sides.
    /// </summary>
    public void ShowWarPetEquipCompareTips(SMDWarPetEquipData vLeft, SMDWarPetEquipData vRight, int nUnitId)
    {
        List<object> list = MyListPool<object>.Get();
        list.Add(vLeft);
        list.Add(vRight);
        list.Add(nUnitId);
        UIManager.ShowUI(471, new UILoadTask.OnOpenUIDelegate(this.OnShowWarPetEquipCompare), new object[]
        {
            list
        });
    }

    private void OnShowWarPetEquipCompare(bool bSuccess, params object[] param)
    {
        if (!bSuccess)
        {
            MyListPool<object>.Recycle(param[0] as List<object>);
            return;
        }
        GameObject uIByUIInfo = UIManager.GetUIByUIInfo(471);
        if (uIByUIInfo != null)
        {
            CommonEquipTipsUILogic commonEquipTipsUILogic = ComponentFactory.Inst.CheckAndCreateComponent<CommonEquipTipsUILogic>(uIByUIInfo, true);
            if (null != commonEquipTipsUILogic)
            {
                List<object> list = param[0] as List<object>;
                commonEquipTipsUILogic.InitWarPetEquipCompare((SMDWarPetEquipData)list[0], (SMDWarPetEquipData)list[1], (int)list[2]);
                MyListPool<object>.Recycle(list);
            }
        }
    }

    /// <summary>
    /// Four-entry overload. OnShowCommonEquipCompose matches count 4 and calls the four-argument
    /// InitCompose, with isCollect as its last argument.
    /// </summary>
    public void ShowCommonEquipCompose(Games.Item.CItem nCItemSelf, Games.Item.CItem nCItem, bool bNeedBtn, bool isCollect)
    {
        List<object> list = MyListPool<object>.Get();
        list.Add(nCItemSelf);
        list.Add(nCItem);
        list.Add(bNeedBtn);
        list.Add(isCollect);
        UIManager.ShowUI(471, new UILoadTask.OnOpenUIDelegate(this.OnShowCommonEquipCompose), new object[]
        {
            list
        });
    }

    /// <summary>
    /// Six-entry overload, chosen for calls with two or three arguments or with warehouse data. A
    /// call with exactly four arguments binds to the overload above, because C# prefers the
    /// candidate that needs no default values, so there the fourth bool means isCollect, not
    /// bWarehouse.
    /// </summary>
    public void ShowCommonEquipCompose(Games.Item.CItem nCItemSelf, Games.Item.CItem nCItem, bool bNeedBtn = false, bool bWarehouse = false, List<WarehouseBtnType> warehouseList = null, bool isCollect = false)
    {
        List<object> list = MyListPool<object>.Get();
        list.Add(nCItemSelf);
        list.Add(nCItem);
        list.Add(bNeedBtn);
        list.Add(bWarehouse);
        list.Add(warehouseList);
        list.Add(isCollect);
        UIManager.ShowUI(471, new UILoadTask.OnOpenUIDelegate(this.OnShowCommonEquipCompose), new object[]
        {
            list
        });
    }

    /// <summary>
    /// Only counts 4 and 6 initialize the window. A list of any other size is recycled without
    /// initializing anything.
    /// </summary>
    private void OnShowCommonEquipCompose(bool bSuccess, params object[] param)
    {
        List<object> list = param[0] as List<object>;
        if (!bSuccess)
        {
            MyListPool<object>.Recycle(list);
            return;
        }
        GameObject uIByUIInfo = UIManager.GetUIByUIInfo(471);
        if (uIByUIInfo != null)
        {
            CommonEquipTipsUILogic commonEquipTipsUILogic = ComponentFactory.Inst.CheckAndCreateComponent<CommonEquipTipsUILogic>(uIByUIInfo, true);
            if (null != commonEquipTipsUILogic)
            {
                int count = list.Count;
                if (count != 4)
                {
                    if (count == 6)
                    {
                        commonEquipTipsUILogic.InitCompose((Games.Item.CItem)list[0], (Games.Item.CItem)list[1], (bool)list[2], (bool)list[3], (List<WarehouseBtnType>)list[4], (bool)list[5]);
                    }
                }
                else
                {
                    commonEquipTipsUILogic.InitCompose((Games.Item.CItem)list[0], (Games.Item.CItem)list[1], (bool)list[2], (bool)list[3]);
                }
            }
        }
        MyListPool<object>.Recycle(list);
    }

    /// <summary>
    /// The item is not put in the list. It is handed to PlayerDataPool.SetTipItemNoPop before the
    /// window is requested, and the list carries only position, side and level.
    /// </summary>
    public void ToPopShenQiEquipTip(Games.Item.CItem item_pop, UnityEngine.Vector3 pos, bool bIsRight, int nLevel)
    {
        GameManager.gameManager.PlayerDataPool.SetTipItemNoPop(item_pop);
        List<object> list = MyListPool<object>.Get();
        list.Add(pos);
        list.Add(bIsRight);
        list.Add(nLevel);
        UIManager.ShowUI(358, new UILoadTask.OnOpenUIDelegate(this.OnShowShenQiEquipTip), new object[]
        {
            list
        });
    }

    /// <summary>
    /// Init takes position, side and level from indices 0 to 2. The Recycle call sits inside the
    /// window check, after the component step.
    /// </summary>
    private void OnShowShenQiEquipTip(bool bSuccess, params object[] param)
    {
        if (!bSuccess)
        {
            MyListPool<object>.Recycle(param[0] as List<object>);
            return;
        }
        List<object> list = param[0] as List<object>;
        GameObject uIByUIInfo = UIManager.GetUIByUIInfo(358);
        if (uIByUIInfo != null)
        {
            TipShenQi tipShenQi = ComponentFactory.Inst.CheckAndCreateComponent<TipShenQi>(uIByUIInfo, true);
            if (null != tipShenQi)
            {
                tipShenQi.Init((UnityEngine.Vector3)list[0], (bool)list[1], (int)list[2]);
            }
            MyListPool<object>.Recycle(list);
        }
    }

    /// <summary>
    /// Maps a level in 1 to 35 to a quality, in bands. Levels 1 to 10 give 0; after that, each
    /// block of five levels steps up by one, starting at 2, so 11 to 15 give 2 and 31 to 35 give 6.
    /// No level yields 1, and anything outside 1 to 35, including 0 and negatives, returns -1.
    /// Example: level 17 falls in 16 to 20 and returns 3.
    /// </summary>
    public int GetShenQiQuality(int nLevel)
    {
        switch (nLevel)
        {
        case 1:
        case 2:
        case 3:
        case 4:
        case 5:
        case 6:
        case 7:
        case 8:
        case 9:
        case 10:
            return 0;
        case 11:
        case 12:
        case 13:
        case 14:
        case 15:
            return 2;
        case 16:
        case 17:
        case 18:
        case 19:
        case 20:
            return 3;
        case 21:
        case 22:
        case 23:
        case 24:
        case 25:
            return 4;
        case 26:
        case 27:
        case 28:
        case 29:
        case 30:
            return 5;
        case 31:
        case 32:
        case 33:
        case 34:
        case 35:
            return 6;
        default:
            return -1;
        }
    }

    /// <summary>
    /// Builds the name by appending the quality number to a fixed prefix, using a StringBuilder
    /// borrowed from MyStrBuilder. Only 0 to 9 produce a name; for example, 3 gives
    /// "tips_qualityNew_3". Out-of-range values, such as the -1 from GetShenQiQuality, return
    /// string.Empty.
    /// </summary>
    public string GetQualityBg(int nQuality)
    {
        string result = string.Empty;
        if (0 <= nQuality && nQuality < 10)
        {
            StringBuilder builder = MyStrBuilder.Get();
            builder.Append("tips_qualityNew_");
            builder.Append(nQuality.ToString());
            // ToString is taken before Recycle, so the resulting string does not depend on the
            // builder once it goes back to the pool.
            string result2 = builder.ToString();
            MyStrBuilder.Recycle(builder);
            result = result2;
        }
        return result;
    }

    /// <summary>
    /// Same rule as GetQualityBg with the other prefix: 3 gives "tips_quality_3", and values
    /// outside 0 to 9 give string.Empty.
    /// </summary>
    public string GetQualityBgOld(int nQuality)
    {
        string result = string.Empty;
        if (0 <= nQuality && nQuality < 10)
        {
            StringBuilder builder = MyStrBuilder.Get();
            builder.Append("tips_quality_");
            builder.Append(nQuality.ToString());
            string result2 = builder.ToString();
            MyStrBuilder.Recycle(builder);
            result = result2;
        }
        return result;
    }

    /// <summary>
    /// Packs seven entries in a fixed order for window 327: type, position, skill id, nBoolMixId,
    /// destinyType, isMingHunSkill, nCondition. The type decides what OnShowCommoneSkillTips reads.
    /// NormalSkill reads indices 1 and 2; BoolSkillTip, DestinySkill and others add index 3;
    /// DestinyNatalChart reads indices 2 to 5; and PassiveSkill reads nCondition at index 6.
    /// </summary>
    public void ShowCommonSkillTips(SkillTipType type, UnityEngine.Vector3 nPos, int nSkillId, int nBoolMixId = -1, int destinyType = 1, bool isMingHunSkill = false, string nCondition = "")
    {
        List<object> list = MyListPool<object>.Get();
        list.Add(type);
        list.Add(nPos);
        list.Add(nSkillId);
        list.Add(nBoolMixId);
        list.Add(destinyType);
        list.Add(isMingHunSkill);
        list.Add(nCondition);
        UIManager.ShowUI(327, new UILoadTask.OnOpenUIDelegate(this.OnShowCommoneSkillTips), new object[]
        {
            list
        });
    }

    /// <summary>
    /// Same layout and callback as ShowCommonSkillTips, but nBoolMixId has no default. The callback
    /// branches on the type argument, not on which method was called; the ChickenLittleSkill branch
    /// reads only position and skill id.
    /// </summary>
    public void ShowChickenLittleSkillTips(SkillTipType type, UnityEngine.Vector3 nPos, int nSkillId, int nBoolMixId, int destinyType = 1, bool isMingHunSkill = false, string nCondition = "")
    {
        List<object> list = MyListPool<object>.Get();
        list.Add(type);
        list.Add(nPos);
        list.Add(nSkillId);
        list.Add(nBoolMixId);
        list.Add(destinyType);
        list.Add(isMingHunSkill);
        list.Add(nCondition);
        UIManager.ShowUI(327, new UILoadTask.OnOpenUIDelegate(this.OnShowCommoneSkillTips), new object[]
        {
            list
        });
    }

    /// <summary>
    /// Six-entry layout for the DestinyTemper branch, which reads selectId and index as ints at 2
    /// and 3, and canUnLock and isUnLock as bools at 4 and 5. With another type tag, the callback
    /// would unbox these entries by that type's layout instead.
    /// </summary>
    public void ShowNatalChartTmperTips(SkillTipType type, UnityEngine.Vector3 nPos, int selectId, int index, bool canUnLock, bool isUnLock)
    {
        List<object> list = MyListPool<object>.Get();
        list.Add(type);
        list.Add(nPos);
        list.Add(selectId);
        list.Add(index);
        list.Add(canUnLock);
        list.Add(isUnLock);
        UIManager.ShowUI(327, new UILoadTask.OnOpenUIDelegate(this.OnShowCommoneSkillTips), new object[]
        {
            list
        });
    }

    /// <summary>
    /// Only the ChangeJob branch reads strings at indices 2 to 5; other branches unbox ints there.
    /// This method therefore has to be paired with SkillTipType.ChangeJob.
    /// </summary>
    public void ShowChangeJobSkillTips(SkillTipType type, UnityEngine.Vector3 nPos, string nSkillName, string nSkillIcon, string nDesc, string nCondition)
    {
        List<object> list = MyListPool<object>.Get();
        list.Add(type);
        list.Add(nPos);
        list.Add(nSkillName);
        list.Add(nSkillIcon);
        list.Add(nDesc);
        list.Add(nCondition);
        UIManager.ShowUI(327, new UILoadTask.OnOpenUIDelegate(this.OnShowCommoneSkillTips), new object[]
        {
            list
        });
    }

    /// <summary>
    /// Callback for window 591, used by ShowWarPetSkillTips. Handles two tags, WarPetPassiveSkill
    /// and WarPetRandomSkill, each reading position, skill id and nCondition from index 6. Other
    /// tags leave the window uninitialized, and the list is still recycled once the component
    /// exists.
    /// </summary>
    private void OnWarPetSkillTips(bool bSuccess, params object[] param)
    {
        if (!bSuccess)
        {
            MyListPool<object>.Recycle(param[0] as List<object>);
            return;
        }
        GameObject uIByUIInfo = UIManager.GetUIByUIInfo(591);
        if (uIByUIInfo != null)
        {
            SkillTips skillTips = ComponentFactory.Inst.CheckAndCreateComponent<SkillTips>(uIByUIInfo, true);
            if (null != skillTips)
            {
                List<object> list = param[0] as List<object>;
                SkillTipType skillTipType = (SkillTipType)list[0];
                if (skillTipType != SkillTipType.WarPetPassiveSkill)
                {
                    if (skillTipType == SkillTipType.WarPetRandomSkill)
                    {
                        skillTips.InitWarPetRandomSkill((UnityEngine.Vector3)list[1], (int)list[2], (string)list[6]);
                    }
                }
                else
                {
                    skillTips.InitWarPetPassiveSkill((UnityEngine.Vector3)list[1], (int)list[2], (string)list[6]);
                }
                MyListPool<object>.Recycle(list);
            }
        }
    }

    /// <summary>
    /// Shared by the five Show methods that open window 327. list[0] is the SkillTipType tag and
    /// decides how the remaining entries are unboxed. Tags without a case drop out of the switch
    /// without initializing the window, and the list is recycled once at the end on every success
    /// path.
    /// </summary>
    private void OnShowCommoneSkillTips(bool bSuccess, params object[] param)
    {
        List<object> list = param[0] as List<object>;
        if (!bSuccess)
        {
            MyListPool<object>.Recycle(list);
            return;
        }
        GameObject uIByUIInfo = UIManager.GetUIByUIInfo(327);
        if (uIByUIInfo != null)
        {
            SkillTips skillTips = ComponentFactory.Inst.CheckAndCreateComponent<SkillTips>(uIByUIInfo, true);
            if (null != skillTips)
            {
                switch ((SkillTipType)list[0])
                {
                case SkillTipType.NormalSkill:
                    skillTips.InitNormalTips((UnityEngine.Vector3)list[1], (int)list[2]);
                    break;
                case SkillTipType.BoolSkillTip:
                    skillTips.InitBloodSkill((UnityEngine.Vector3)list[1], (int)list[2], (int)list[3]);
                    break;
                case SkillTipType.StarSoulTip:
                    skillTips.InitStarSoulSkill((UnityEngine.Vector3)list[1], (int)list[2]);
                    break;
                case SkillTipType.PassiveSkill:
                    skillTips.InitPassiveSkill((UnityEngine.Vector3)list[1], (int)list[2], (string)list[6]);
                    break;
                case SkillTipType.ShengLingSkill:
                    // Reads the layout from ShowShengLingSkillTips: index 2 is the lock flag, and
                    // index 3 is the FB_ShengLingSkill row.
                    skillTips.InitShengLingSkill((UnityEngine.Vector3)list[1], (bool)list[2], (FB_ShengLingSkill)list[3]);
                    break;
                case SkillTipType.StarSoulJiBan:
                    skillTips.InitStarSoulJiBanSkill((UnityEngine.Vector3)list[1], (int)list[2], (int)list[3]);
                    break;
                case SkillTipType.DestinySkill:
                    skillTips.InitDestinyBloodSkill((UnityEngine.Vector3)list[1], (int)list[2], (int)list[3]);
                    break;
                case SkillTipType.ShenWangDianFetterSkill:
                    skillTips.InitShenWangDianSkill((UnityEngine.Vector3)list[1], (int)list[2], (int)list[3]);
                    break;
                case SkillTipType.DestinyNatalChart:
                    // Reads destinyType at index 4 and isMingHunSkill at index 5 from the
                    // seven-entry layout built by ShowCommonSkillTips.
                    skillTips.InitDestinyNatalChartSkill((UnityEngine.Vector3)list[1], (int)list[2], (int)list[3], (int)list[4], (bool)list[5]);
                    break;
                case SkillTipType.DestinyTemper:
                    skillTips.InitDestinyTemper((UnityEngine.Vector3)list[1], (int)list[2], (int)list[3], (bool)list[4], (bool)list[5]);
                    break;
                case SkillTipType.ChangeJob:
                    skillTips.InitChangeJobSkill((UnityEngine.Vector3)list[1], (string)list[2], (string)list[3], (string)list[4], (string)list[5]);
                    break;
                case SkillTipType.ShenTongSkill:
                    skillTips.InitShenTongSkill((UnityEngine.Vector3)list[1], (int)list[2]);
                    break;
                case SkillTipType.ChickenLittleSkill:
                    skillTips.InitChickenLittleTips((UnityEngine.Vector3)list[1], (int)list[2]);
                    break;
                }
            }
        }
        MyListPool<object>.Recycle(list);
    }

    /// <summary>
    /// Four-entry layout meant for the ShengLingSkill branch. The lock flag sits at index 2, where
    /// the other layouts keep an int.
    /// </summary>
    public void ShowShengLingSkillTips(SkillTipType eType, UnityEngine.Vector3 nPos, bool bIsLock, FB_ShengLingSkill nData)
    {
        List<object> list = MyListPool<object>.Get();
        list.Add(eType);
        list.Add(nPos);
        list.Add(bIsLock);
        list.Add(nData);
        UIManager.ShowUI(327, new UILoadTask.OnOpenUIDelegate(this.OnShowCommoneSkillTips), new object[]
        {
            list
        });
    }

    /// <summary>
    /// Same seven-entry layout as ShowCommonSkillTips, but sent to window 591 and
    /// OnWarPetSkillTips, which reads only indices 1, 2 and 6.
    /// </summary>
    public void ShowWarPetSkillTips(SkillTipType type, UnityEngine.Vector3 nPos, int nSkillId, int nBoolMixId = -1, int destinyType = 1, bool isMingHunSkill = false, string nCondition = "")
    {
        List<object> list = MyListPool<object>.Get();
        list.Add(type);
        list.Add(nPos);
        list.Add(nSkillId);
        list.Add(nBoolMixId);
        list.Add(destinyType);
        list.Add(isMingHunSkill);
        list.Add(nCondition);
        UIManager.ShowUI(591, new UILoadTask.OnOpenUIDelegate(this.OnWarPetSkillTips), new object[]
        {
            list
        });
    }

    /// <summary>
    /// Two entries for window 843. The callback calls NewSkillIcon.Init only when the tag is
    /// SkillTipType.NewSkillTips.
    /// </summary>
    public void ShowNewSkillTips(SkillTipType type, int nId)
    {
        List<object> list = MyListPool<object>.Get();
        list.Add(type);
        list.Add(nId);
        UIManager.ShowUI(843, new UILoadTask.OnOpenUIDelegate(this.OnShowNewSkillTips), new object[]
        {
            list
        });
    }

    private void OnShowNewSkillTips(bool bSuccess, params object[] param)
    {
        if (!bSuccess)
        {
            MyListPool<object>.Recycle(param[0] as List<object>);
            return;
        }
        GameObject uIByUIInfo = UIManager.GetUIByUIInfo(843);
        if (uIByUIInfo != null)
        {
            NewSkillIcon newSkillIcon = ComponentFactory.Inst.CheckAndCreateComponent<NewSkillIcon>(uIByUIInfo, true);
            if (null != newSkillIcon)
            {
                List<object> list = param[0] as List<object>;
                SkillTipType skillTipType = (SkillTipType)list[0];
                // Any other tag skips Init, but the list is still recycled below.
                if (skillTipType == SkillTipType.NewSkillTips)
                {
                    newSkillIcon.Init((int)list[1]);
                }
                MyListPool<object>.Recycle(list);
            }
        }
    }

    /// <summary>
    /// Two entries for window 474: position first, then the item.
    /// </summary>
    public void ShowOnlyGetPathTips(UnityEngine.Vector3 nPos, Games.Item.CItem nCItem)
    {
        List<object> list = MyListPool<object>.Get();
        list.Add(nPos);
        list.Add(nCItem);
        UIManager.ShowUI(474, new UILoadTask.OnOpenUIDelegate(this.OnShowOnlyGetPathTips), new object[]
        {
            list
        });
    }

    public void OnShowOnlyGetPathTips(bool bSuccess, params object[] param)
    {
        if (!bSuccess)
        {
            MyListPool<object>.Recycle(param[0] as List<object>);
            return;
        }
        GameObject uIByUIInfo = UIManager.GetUIByUIInfo(474);
        if (uIByUIInfo != null)
        {
            OnlyGetPathTipsUILogic onlyGetPathTipsUILogic = ComponentFactory.Inst.CheckAndCreateComponent<OnlyGetPathTipsUILogic>(uIByUIInfo, true);
            List<object> list = param[0] as List<object>;
            onlyGetPathTipsUILogic.Init((UnityEngine.Vector3)list[0], (Games.Item.CItem)list[1]);
            MyListPool<object>.Recycle(list);
        }
    }

    /// <summary>
    /// Three entries for window 476: position, the FB_PropertyIntro row and IsOtherPlayer.
    /// </summary>
    public void ShowPropertyIntroTips(UnityEngine.Vector3 nPos, FB_PropertyIntro vPropertyInfo, bool IsOtherPlayer)
    {
        List<object> list = MyListPool<object>.Get();
        list.Add(nPos);
        list.Add(vPropertyInfo);
        list.Add(IsOtherPlayer);
        UIManager.ShowUI(476, new UILoadTask.OnOpenUIDelegate(this.OnShowPropertyIntorTips), new object[]
        {
            list
        });
    }

    private void OnShowPropertyIntorTips(bool bSuccess, params object[] param)
    {
        if (!bSuccess)
        {
            MyListPool<object>.Recycle(param[0] as List<object>);
            return;
        }
        GameObject uIByUIInfo = UIManager.GetUIByUIInfo(476);
        if (uIByUIInfo != null)
        {
            PropertyDetailInfo propertyDetailInfo = ComponentFactory.Inst.CheckAndCreateComponent<PropertyDetailInfo>(uIByUIInfo, true);
            List<object> list = param[0] as List<object>;
            propertyDetailInfo.Init((UnityEngine.Vector3)list[0], (FB_PropertyIntro)list[1], (bool)list[2]);
            MyListPool<object>.Recycle(list);
        }
    }

    /// <summary>
    /// Two overloads share window 477 but differ in element types. The int/long version goes to
    /// OnShowAttrTips and AttrInit; the string version goes to OnShowStringAttrTips and
    /// StrAttrInit. The lists are stored by reference, so the window receives the caller's own list
    /// objects.
    /// </summary>
    public void ShowAttrTips(UnityEngine.Vector3 nPos, List<int> nAllAttr, List<long> nAllAttrNum, string nNameStr)
    {
        List<object> list = MyListPool<object>.Get();
        list.Add(nPos);
        list.Add(nAllAttr);
        list.Add(nAllAttrNum);
        list.Add(nNameStr);
        UIManager.ShowUI(477, new UILoadTask.OnOpenUIDelegate(this.OnShowAttrTips), new object[]
        {
            list
        });
    }

    public void ShowAttrTips(UnityEngine.Vector3 nPos, List<string> nAllAttr, List<string> nAllAttrNum, string nNameStr)
    {
        List<object> list = MyListPool<object>.Get();
        list.Add(nPos);
        list.Add(nAllAttr);
        list.Add(nAllAttrNum);
        list.Add(nNameStr);
        UIManager.ShowUI(477, new UILoadTask.OnOpenUIDelegate(this.OnShowStringAttrTips), new object[]
        {
            list
        });
    }

    /// <summary>
    /// Recycles at the end whether or not the window was found.
    /// </summary>
    private void OnShowAttrTips(bool bSuccess, params object[] param)
    {
        List<object> list = param[0] as List<object>;
        if (!bSuccess)
        {
            MyListPool<object>.Recycle(list);
            return;
        }
        GameObject uIByUIInfo = UIManager.GetUIByUIInfo(477);
        if (uIByUIInfo != null)
        {
            TipsAttrUILogic tipsAttrUILogic = ComponentFactory.Inst.CheckAndCreateComponent<TipsAttrUILogic>(uIByUIInfo, true);
            tipsAttrUILogic.AttrInit((UnityEngine.Vector3)list[0], (List<int>)list[1], (List<long>)list[2], (string)list[3]);
        }
        MyListPool<object>.Recycle(list);
    }

    /// <summary>
    /// String counterpart of OnShowAttrTips. Here the Recycle call happens only inside the window
    /// check.
    /// </summary>
    private void OnShowStringAttrTips(bool bSuccess, params object[] param)
    {
        if (!bSuccess)
        {
            MyListPool<object>.Recycle(param[0] as List<object>);
            return;
        }
        GameObject uIByUIInfo = UIManager.GetUIByUIInfo(477);
        if (uIByUIInfo != null)
        {
            TipsAttrUILogic tipsAttrUILogic = ComponentFactory.Inst.CheckAndCreateComponent<TipsAttrUILogic>(uIByUIInfo, true);
            List<object> list = param[0] as List<object>;
            tipsAttrUILogic.StrAttrInit((UnityEngine.Vector3)list[0], (List<string>)list[1], (List<string>)list[2], (string)list[3]);
            MyListPool<object>.Recycle(list);
        }
    }

    /// <summary>
    /// Same four-entry layout as the int/long ShowAttrTips, but opens window 484 and calls
    /// BossAttrInit.
    /// </summary>
    public void ShowBossAttrTips(UnityEngine.Vector3 nPos, List<int> nAllAttr, List<long> nAllAttrNum, string nNameStr)
    {
        List<object> list = MyListPool<object>.Get();
        list.Add(nPos);
        list.Add(nAllAttr);
        list.Add(nAllAttrNum);
        list.Add(nNameStr);
        UIManager.ShowUI(484, new UILoadTask.OnOpenUIDelegate(this.OnShowAttrBossTips), new object[]
        {
            list
        });
    }

    private void OnShowAttrBossTips(bool bSuccess, params object[] param)
    {
        List<object> list = param[0] as List<object>;
        if (!bSuccess)
        {
            MyListPool<object>.Recycle(list);
            return;
        }
        GameObject uIByUIInfo = UIManager.GetUIByUIInfo(484);
        if (uIByUIInfo != null)
        {
            TipsAttrUILogic tipsAttrUILogic = ComponentFactory.Inst.CheckAndCreateComponent<TipsAttrUILogic>(uIByUIInfo, true);
            tipsAttrUILogic.BossAttrInit((UnityEngine.Vector3)list[0], (List<int>)list[1], (List<long>)list[2], (string)list[3]);
        }
        MyListPool<object>.Recycle(list);
    }

    /// <summary>
    /// Every select-list request puts a SelectListType tag at index 0, then the owning panel and
    /// its item info. OnShowSelectListTips uses the tag to pick which panel component to attach to
    /// window 482. This overload and the pet and war-pet ones share a name and are resolved by
    /// parameter types.
    /// </summary>
    public void ShowSelectListTips(EquipCompoundPanel vParent, EquipItemInfo vEquipItemInfo)
    {
        List<object> list = MyListPool<object>.Get();
        list.Add(TipsManager.SelectListType.SelectEquipList);
        list.Add(vParent);
        list.Add(vEquipItemInfo);
        UIManager.ShowUI(482, new UILoadTask.OnOpenUIDelegate(this.OnShowSelectListTips), new object[]
        {
            list
        });
    }

    /// <summary>
    /// Same three-entry shape, tagged SelectShenZhuangEquipList.
    /// </summary>
    public void ShowSelectShenZhuangListTips(RoleShenZhuangHeChengPanel vParent, ShenZhuangHeChengItemInfo vEquipItemInfo)
    {
        List<object> list = MyListPool<object>.Get();
        list.Add(TipsManager.SelectListType.SelectShenZhuangEquipList);
        list.Add(vParent);
        list.Add(vEquipItemInfo);
        UIManager.ShowUI(482, new UILoadTask.OnOpenUIDelegate(this.OnShowSelectListTips), new object[]
        {
            list
        });
    }

    /// <summary>
    /// Same three-entry shape, tagged SelectGuShenEquipList.
    /// </summary>
    public void ShowSelectGuShenListTips(GuShenEquipCompoundPanel vParent, GuShenEquipItemInfo vGuShenItemInfo)
    {
        List<object> list = MyListPool<object>.Get();
        list.Add(TipsManager.SelectListType.SelectGuShenEquipList);
        list.Add(vParent);
        list.Add(vGuShenItemInfo);
        UIManager.ShowUI(482, new UILoadTask.OnOpenUIDelegate(this.OnShowSelectListTips), new object[]
        {
            list
        });
    }

    public void ShowSelectListTips(PetEquipCompoundPanel vParent, PetEquipItemInfo vEquipItemInfo)
    {
        List<object> list = MyListPool<object>.Get();
        list.Add(TipsManager.SelectListType.SelectPetEquipList);
        list.Add(vParent);
        list.Add(vEquipItemInfo);
        UIManager.ShowUI(482, new UILoadTask.OnOpenUIDelegate(this.OnShowSelectListTips), new object[]
        {
            list
        });
    }

    public void ShowSelectListTips(WarPetEquipCompoundPanel vParent, WarPetEquipItemInfo vEquipItemInfo)
    {
        List<object> list = MyListPool<object>.Get();
        list.Add(TipsManager.SelectListType.SelectWarPetEquipList);
        list.Add(vParent);
        list.Add(vEquipItemInfo);
        UIManager.ShowUI(482, new UILoadTask.OnOpenUIDelegate(this.OnShowSelectListTips), new object[]
        {
            list
        });
    }

    /// <summary>
    /// The diamond variant carries four values after the tag: set type, diamond id, the equipment
    /// and the slot index, in the order SelectDiamondListPane.Init takes them.
    /// </summary>
    public void ShowSelectListTips(int nDiamondSetType, int nDiamondId, Games.Item.CItem vEquip, int nSlotIndex)
    {
        List<object> list = MyListPool<object>.Get();
        list.Add(TipsManager.SelectListType.SelectDimondList);
        list.Add(nDiamondSetType);
        list.Add(nDiamondId);
        list.Add(vEquip);
        list.Add(nSlotIndex);
        UIManager.ShowUI(482, new UILoadTask.OnOpenUIDelegate(this.OnShowSelectListTips), new object[]
        {
            list
        });
    }

    /// <summary>
    /// Adds nQuality at index 3, which StarSoulEquipListPanel.Init receives as an int.
    /// </summary>
    public void ShowStarSoulEquipListTips(StarSoulRongLianPanel vPanel, StarSoulEquipInfo vEquipInfo, int nQuality)
    {
        List<object> list = MyListPool<object>.Get();
        list.Add(TipsManager.SelectListType.SelectStarSoulList);
        list.Add(vPanel);
        list.Add(vEquipInfo);
        list.Add(nQuality);
        UIManager.ShowUI(482, new UILoadTask.OnOpenUIDelegate(this.OnShowSelectListTips), new object[]
        {
            list
        });
    }

    /// <summary>
    /// Five entries: the tag, then panel, equip info, nQuality and isSkillTab at index 4.
    /// </summary>
    public void ShowWarPetEquipListTips(CombatPetCompoundLogic vPanel, WarPetEquipInfo vEquipInfo, int nQuality, bool isSkillTab)
    {
        List<object> list = MyListPool<object>.Get();
        list.Add(TipsManager.SelectListType.SelectWarPetList);
        list.Add(vPanel);
        list.Add(vEquipInfo);
        list.Add(nQuality);
        list.Add(isSkillTab);
        UIManager.ShowUI(482, new UILoadTask.OnOpenUIDelegate(this.OnShowSelectListTips), new object[]
        {
            list
        });
    }

    /// <summary>
    /// Unboxes list[0] as SelectListType and attaches the matching panel component. Each case casts
    /// the following entries to the types its own Show method stored, so a tag paired with another
    /// layout throws InvalidCastException. Recycle happens only inside the window check.
    /// </summary>
    private void OnShowSelectListTips(bool bSuccess, params object[] param)
    {
        if (!bSuccess)
        {
            MyListPool<object>.Recycle(param[0] as List<object>);
            return;
        }
        GameObject uIByUIInfo = UIManager.GetUIByUIInfo(482);
        if (uIByUIInfo != null)
        {
            List<object> list = param[0] as List<object>;
            switch ((TipsManager.SelectListType)list[0])
            {
            case TipsManager.SelectListType.SelectEquipList:
                ComponentFactory.Inst.CheckAndCreateComponent<SelectEquipListPanel>(uIByUIInfo, true).Init((EquipCompoundPanel)list[1], (EquipItemInfo)list[2]);
                break;
            case TipsManager.SelectListType.SelectDimondList:
                ComponentFactory.Inst.CheckAndCreateComponent<SelectDiamondListPane>(uIByUIInfo, true).Init((int)list[1], (int)list[2], (Games.Item.CItem)list[3], (int)list[4]);
                break;
            case TipsManager.SelectListType.SelectPetEquipList:
                ComponentFactory.Inst.CheckAndCreateComponent<PetSelectEquipListPanel>(uIByUIInfo, true).Init((PetEquipCompoundPanel)list[1], (PetEquipItemInfo)list[2]);
                break;
            case TipsManager.SelectListType.SelectStarSoulList:
                ComponentFactory.Inst.CheckAndCreateComponent<StarSoulEquipListPanel>(uIByUIInfo, true).Init((StarSoulRongLianPanel)list[1], (StarSoulEquipInfo)list[2], (int)list[3]);
                break;
            case TipsManager.SelectListType.SelectWarPetList:
                ComponentFactory.Inst.CheckAndCreateComponent<WarPetEquipListPanel>(uIByUIInfo, true).Init((CombatPetCompoundLogic)list[1], (WarPetEquipInfo)list[2], (int)list[3], (bool)list[4]);
                break;
            case TipsManager.SelectListType.SelectWarPetEquipList:
                ComponentFactory.Inst.CheckAndCreateComponent<WarPetSelectEquipListPanel>(uIByUIInfo, true).Init((WarPetEquipCompoundPanel)list[1], (WarPetEquipItemInfo)list[2]);
                break;
            case TipsManager.SelectListType.SelectShenZhuangEquipList:
                ComponentFactory.Inst.CheckAndCreateComponent<SelectShenZhuangEquipListPanel>(uIByUIInfo, true).Init((RoleShenZhuangHeChengPanel)list[1], (ShenZhuangHeChengItemInfo)list[2]);
                break;
            case TipsManager.SelectListType.SelectGuShenEquipList:
                ComponentFactory.Inst.CheckAndCreateComponent<SelectGuShenEquipListPanel>(uIByUIInfo, true).Init((GuShenEquipCompoundPanel)list[1], (GuShenEquipItemInfo)list[2]);
                break;
            }
            MyListPool<object>.Recycle(list);
        }
    }

    /// <summary>
    /// Also reached from the ShowCommonItemTips overloads for table ClassID 17 or 25. Always stores
    /// eight entries, which OnShowStarSoulTips reads in full for the seven-argument Init on window
    /// 485.
    /// </summary>
    public void ShowStarSoulTips(Games.Item.CItem vItem, bool isRight, UnityEngine.Vector3 nPos, bool bNeedBtn, bool bShowGetPath, bool bWarehouse = false, List<WarehouseBtnType> warehouseList = null, UIItemCtrl target = null)
    {
        List<object> list = MyListPool<object>.Get();
        list.Add(vItem);
        list.Add(isRight);
        list.Add(nPos);
        list.Add(bNeedBtn);
        list.Add(bShowGetPath);
        list.Add(bWarehouse);
        list.Add(warehouseList);
        list.Add(target);
        UIManager.ShowUI(485, new UILoadTask.OnOpenUIDelegate(this.OnShowStarSoulTips), new object[]
        {
            list
        });
    }

    private void OnShowStarSoulTips(bool bSuccess, params object[] param)
    {
        if (!bSuccess)
        {
            MyListPool<object>.Recycle(param[0] as List<object>);
            return;
        }
        GameObject uIByUIInfo = UIManager.GetUIByUIInfo(485);
        if (uIByUIInfo != null)
        {
            CommonItemTipsUILogic commonItemTipsUILogic = ComponentFactory.Inst.CheckAndCreateComponent<CommonItemTipsUILogic>(uIByUIInfo, true);
            if (null != commonItemTipsUILogic)
            {
                List<object> list = param[0] as List<object>;
                commonItemTipsUILogic.Init((Games.Item.CItem)list[0], (bool)list[1], (UnityEngine.Vector3)list[2], (bool)list[3], (bool)list[4], (bool)list[5], (List<WarehouseBtnType>)list[6]);
                // Assigns closeSelectItem only when a target was given; a null target leaves the
                // component's current value unchanged.
                if (list[7] != null)
                {
                    commonItemTipsUILogic.closeSelectItem = (UIItemCtrl)list[7];
                }
                MyListPool<object>.Recycle(list);
            }
        }    
    }

    /// <summary>
    /// Five entries for window 517: the BulkBuyType tag, then shop id, price, item id and maximum
    /// count as ints, in the order BulkBuyTipsUILogic.Init takes them.
    /// </summary>
    public void ShowBulkBuyTips(BulkBuyType eType, int nShopId, int nPrice, int nItemId, int nMaxNum)
    {
        List<object> list = MyListPool<object>.Get();
        list.Add(eType);
        list.Add(nShopId);
        list.Add(nPrice);
        list.Add(nItemId);
        list.Add(nMaxNum);
        UIManager.ShowUI(517, new UILoadTask.OnOpenUIDelegate(this.OnShowBulkBuyTips), new object[]
        {
            list
        });
    }

    /// <summary>
    /// Recycles once at the end whether or not the window or component was found.
    /// </summary>
    private void OnShowBulkBuyTips(bool bSuccess, params object[] param)
    {
        List<object> list = param[0] as List<object>;
        if (!bSuccess)
        {
            MyListPool<object>.Recycle(list);
            return;
        }
        GameObject uIByUIInfo = UIManager.GetUIByUIInfo(517);
        if (uIByUIInfo != null)
        {
            BulkBuyTipsUILogic bulkBuyTipsUILogic = ComponentFactory.Inst.CheckAndCreateComponent<BulkBuyTipsUILogic>(uIByUIInfo, true);
            if (null != bulkBuyTipsUILogic)
            {
                bulkBuyTipsUILogic.Init((BulkBuyType)list[0], (int)list[1], (int)list[2], (int)list[3], (int)list[4]);
            }
        }
        MyListPool<object>.Recycle(list);
    }

    /// <summary>
    /// Returns before borrowing a list when nItem is null, so a null item opens nothing. Five
    /// entries go to InitCommonJieYuanTips on window 471.
    /// </summary>
    public void ShowCommonJieYuanTips(UnityEngine.Vector3 nPos, bool isRight, SMDJieYuanItemUnit nItem, bool bNeedBtn = false, bool bIsGetPath = false)
    {
        if (nItem == null)
        {
            return;
        }
        List<object> list = MyListPool<object>.Get(); 
        list.Add(nPos);
        list.Add(isRight);
        list.Add(nItem);
        list.Add(bNeedBtn);
        list.Add(bIsGetPath);
        UIManager.ShowUI(471, new UILoadTask.OnOpenUIDelegate(this.ShowJieYuanTips), new object[]
        {
            list
        });
    }

    private void ShowJieYuanTips(bool bSuccess, params object[] param)
    {
        if (!bSuccess)
        {
            MyListPool<object>.Recycle(param[0] as List<object>);
            return;
        }
        GameObject uIByUIInfo = UIManager.GetUIByUIInfo(471);
        if (uIByUIInfo != null)
        {
            List<object> list = param[0] as List<object>;
            ComponentFactory.Inst.CheckAndCreateComponent<CommonEquipTipsUILogic>(uIByUIInfo, true).InitCommonJieYuanTips((UnityEngine.Vector3)list[0], (bool)list[1], (SMDJieYuanItemUnit)list[2], (bool)list[3], (bool)list[4]);
            MyListPool<object>.Recycle(list);
        }
    }

    /// <summary>
    /// Both sides must be non-null or nothing opens. The public method and its callback share the
    /// name ShowJieYuanCompose, and the delegate picks the private (bool, params object[]) overload
    /// by its signature.
    /// </summary>
    public void ShowJieYuanCompose(SMDJieYuanItemUnit vItemSelf, SMDJieYuanItemUnit vItemOther, bool bNeedBtn, bool bIsGetPath)
    {
        if (vItemSelf == null || vItemOther == null)
        {
            return;
        }
        List<object> list = MyListPool<object>.Get();
        list.Add(vItemSelf);
        list.Add(vItemOther);
        list.Add(bNeedBtn);
        list.Add(bIsGetPath);
        UIManager.ShowUI(471, new UILoadTask.OnOpenUIDelegate(this.ShowJieYuanCompose), new object[]
        {
            list
        });
    }

    private void ShowJieYuanCompose(bool bSuccess, params object[] param)
    {
        if (!bSuccess)
        {
            MyListPool<object>.Recycle(param[0] as List<object>);
            return;
        }
        GameObject uIByUIInfo = UIManager.GetUIByUIInfo(471);
        if (uIByUIInfo != null)
        {
            List<object> list = param[0] as List<object>;
            ComponentFactory.Inst.CheckAndCreateComponent<CommonEquipTipsUILogic>(uIByUIInfo, true).InitJieYuanCompose((SMDJieYuanItemUnit)list[0], (SMDJieYuanItemUnit)list[1], (bool)list[2], (bool)list[3]);
            MyListPool<object>.Recycle(list);
        }
    }

    /// <summary>
    /// Window 409; three entries, position, side and item, with the same null check as
    /// ShowCommonJieYuanTips.
    /// </summary>
    public void ShowJieYuanJingHuaTips(UnityEngine.Vector3 nPos, bool isRight, SMDJieYuanItemUnit nItem)
    {
        if (nItem == null)
        {
            return;
        }
        List<object> list = MyListPool<object>.Get();
        list.Add(nPos);
        list.Add(isRight);
        list.Add(nItem);
        UIManager.ShowUI(409, new UILoadTask.OnOpenUIDelegate(this.ShowJieYuanJingHua), new object[]
        {
            list
        });
    }

    private void ShowJieYuanJingHua(bool bSuccess, params object[] param)
    {
        if (!bSuccess)
        {
            MyListPool<object>.Recycle(param[0] as List<object>);
            return;
        }
        GameObject uIByUIInfo = UIManager.GetUIByUIInfo(409);
        if (uIByUIInfo != null)
        {
            List<object> list = param[0] as List<object>;
            ComponentFactory.Inst.CheckAndCreateComponent<JieYuanJingHuaItemTips>(uIByUIInfo, true).Init((UnityEngine.Vector3)list[0], (bool)list[1], (SMDJieYuanItemUnit)list[2]);
            MyListPool<object>.Recycle(list);
        }
    }

    /// <summary>
    /// Five entries, so OnShowCommonEquipTips takes its count-5 branch and calls
    /// InitCustomPosCommoneEquip instead of InitCommoneEquip. The parameter list comes from the
    /// tables exactly as in ShowCommonEquipTips. Changing the entry count would move this call onto
    /// another layout's branch.
    /// </summary>
    public void ShowCustomPosCommonEquipTips(UnityEngine.Vector3 nPos, bool isRight, Games.Item.CItem nCItem, UIItemCtrl closeItem = null)
    {
        FB_CommonItem commonItemTab = nCItem.GetCommonItemTab;
        FB_TipsEquipList dataById = FB_TipsEquipListProvider.Instance.GetDataById(commonItemTab.TipEquipDataList);
        List<int> list = hotfix.FB.FBTools.GetListInt(new hotfix.FB.FBTools.DelegateGetListValue(dataById.GetUseParamList), dataById.UseParamListLength);
        list = Utils.RejectDefaultOnList(list);
        List<object> list2 = MyListPool<object>.Get();
        list2.Add(nPos);
        list2.Add(isRight);
        list2.Add(list);
        list2.Add(nCItem);
        list2.Add(closeItem);
        UIManager.ShowUI(471, new UILoadTask.OnOpenUIDelegate(this.OnShowCommonEquipTips), new object[]
        {
            list2
        });
    }

    /// <summary>
    /// Uses a new List&lt;object&gt; rather than the pool. OnShowTipGuShenItem never calls Recycle,
    /// so the list is left to garbage collection.
    /// </summary>
    public void ToPopGuShenItemTip(UnityEngine.Vector3 pos, bool bIsRight, bool bIsGetPath, bool bIsShowButton = true)
    {
        List<object> list = new List<object>();
        list.Add(pos);
        list.Add(bIsRight);
        list.Add(bIsGetPath);
        list.Add(bIsShowButton);
        UIManager.ShowUI(658, new UILoadTask.OnOpenUIDelegate(this.OnShowTipGuShenItem), new object[]
        {
            list
        });
    }

    /// <summary>
    /// On failure it simply returns, since nothing pooled was handed over.
    /// </summary>
    private void OnShowTipGuShenItem(bool bSuccess, params object[] param)
    {
        if (!bSuccess)
        {
            return;
        }
        List<object> list = param[0] as List<object>;
        GameObject uIByUIInfo = UIManager.GetUIByUIInfo(658);
        if (uIByUIInfo != null)
        {
            TipGuShenItem tipGuShenItem = ComponentFactory.Inst.CheckAndCreateComponent<TipGuShenItem>(uIByUIInfo, true);
            if (null != tipGuShenItem)
            {
                tipGuShenItem.Init((UnityEngine.Vector3)list[0], (bool)list[1], (bool)list[2], (bool)list[3]);
            }
        }
    }

    /// <summary>
    /// Window 656; three entries, also in a plain new list that is not recycled.
    /// </summary>
    public void ToPopGuShenEquipTip(UnityEngine.Vector3 pos, bool bIsRight, bool bIsShowBtn)
    {
        List<object> list = new List<object>();
        list.Add(pos);
        list.Add(bIsRight);
        list.Add(bIsShowBtn);
        UIManager.ShowUI(656, new UILoadTask.OnOpenUIDelegate(this.OnShowTipGuShenEquip), new object[]
        {
            list
        });
    }

    private void OnShowTipGuShenEquip(bool bSuccess, params object[] param)
    {
        if (!bSuccess)
        {
            return;
        }
        List<object> list = param[0] as List<object>;
        GameObject uIByUIInfo = UIManager.GetUIByUIInfo(656);
        if (uIByUIInfo != null)
        {
            TipGuShenEquip tipGuShenEquip = ComponentFactory.Inst.CheckAndCreateComponent<TipGuShenEquip>(uIByUIInfo, true);
            if (null != tipGuShenEquip)
            {
                tipGuShenEquip.Init((UnityEngine.Vector3)list[0], (bool)list[1], (bool)list[2]);
            }
        }
    }

    /// <summary>
    /// Window 662. A fixed -1 is placed at index 0, ahead of the caller's values, and reaches
    /// TipGuShenDiamondEquip.Init as its first int argument, which shifts position and the flags to
    /// indices 1 to 3.
    /// </summary>
    public void ToPopGuShenDiamondEquipTip(UnityEngine.Vector3 pos, bool bIsRight, bool bIsShowBtn)
    {
        List<object> list = new List<object>();
        list.Add(-1);
        list.Add(pos);
        list.Add(bIsRight);
        list.Add(bIsShowBtn);
        UIManager.ShowUI(662, new UILoadTask.OnOpenUIDelegate(this.OnShowTipGuShenDiamondEquip), new object[]
        {
            list
        });
    }

    /// <summary>
    /// Reads the four entries in the order ToPopGuShenDiamondEquipTip added them; no pooled list is
    /// involved.
    /// </summary>
    private void OnShowTipGuShenDiamondEquip(bool bSuccess, params object[] param)
    {
        if (!bSuccess)
        {
            return;
        }
        List<object> list = param[0] as List<object>;
        GameObject uIByUIInfo = UIManager.GetUIByUIInfo(662);
        if (uIByUIInfo != null)
        {
            TipGuShenDiamondEquip tipGuShenDiamondEquip = ComponentFactory.Inst.CheckAndCreateComponent<TipGuShenDiamondEquip>(uIByUIInfo, true);
            if (null != tipGuShenDiamondEquip)
            {
                tipGuShenDiamondEquip.Init((int)list[0], (UnityEngine.Vector3)list[1], (bool)list[2], (bool)list[3]);
            }
        }
    }

    /// <summary>
    /// Tag stored at index 0 of each select-list request; members take the implicit values 0 to 7
    /// in declaration order. Being private, only this class's Show methods produce the tags that
    /// OnShowSelectListTips reads back.
    /// </summary>
    private enum SelectListType
    {
        SelectDimondList,
        SelectEquipList,
        SelectPetEquipList,
        SelectStarSoulList,
        SelectWarPetList,
        SelectWarPetEquipList,
        SelectShenZhuangEquipList,
        SelectGuShenEquipList
    }
}

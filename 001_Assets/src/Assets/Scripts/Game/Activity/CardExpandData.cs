/*
 * Keeps one progress record per book tab and answers level queries by linear search, with 0
 * meaning no record. Red-point checks join those levels with config rows keyed by bookId * 1000 +
 * level + 1, backpack item counts and player money. Decompose helpers pick backpack items for
 * batch breakdown. Lists taken from MyListPool must go back through Recycle, and
 * GeteBatchAlreadyUnLockItemList hands that duty to its caller.
 */
using Common.Data;
using Games.Item;
using Shark;
using System;
using System.Collections.Generic;

/// <summary>
/// 仙玉之弈 关键字SMD
/// 记录所有相关的数据
/// </summary>
public class CardExpandData
{
    /// <summary>
    /// SetSMDXianYuZhiYiData keeps TabId unique, but Init may store any list; lookups return the
    /// first match.
    /// </summary>
    List<SMDXianYuZhiYiData> xianYuZhiYiDatas;
    public CardExpandData()
    {
        // Starts with an empty list so lookups return 0 instead of throwing before Init runs.
        CleanUp();
    }

    public void Init(List<SMDXianYuZhiYiData> datas)
    {
        // Stores the caller's list itself, not a copy, so later upserts change that same list.
        xianYuZhiYiDatas = datas;
    }

    public void CleanUp()
    {
        // Assigns a new list; a list given earlier through Init is left as it was.
        xianYuZhiYiDatas = new List<SMDXianYuZhiYiData>();
    }

    /// <summary>
    /// Returns the UnlockLevel of the first record with this TabId, or 0 when there is none.
    /// </summary>
    public int GetLockBookLevel(int tabId)
    {  // 已解锁的阶级
        for (int i = 0; i < xianYuZhiYiDatas.Count; i++)
        {
            if (xianYuZhiYiDatas[i].TabId == tabId)
            {
                return xianYuZhiYiDatas[i].UnlockLevel;
            }
        }
        return 0;
    }

    /// <summary>
    /// Returns PerceptionLevel; the red-point code treats a value above 0 as an unlocked book and 0
    /// as still locked.
    /// </summary>
    public int GetUnLockBookLevel(int tabId)
    {  // 已激活的等级 
        for (int i = 0; i < xianYuZhiYiDatas.Count; i++)
        {
            if (xianYuZhiYiDatas[i].TabId == tabId)
            {
                return xianYuZhiYiDatas[i].PerceptionLevel;
            }
        }
        return 0;
    }

    /// <summary>
    /// Counts the chapter's books with a perception level above 0; for example, book levels 0, 2
    /// and 1 give 2.
    /// </summary>
    public int GetUnLockBookCount(int tabId)
    {
        int count = 0;
        FB_XianYuZhiYiChapterBase chapterBase = FB_XianYuZhiYiChapterBaseProvider.Instance.GetDataById(tabId);
        for (int i = 0; i < chapterBase.BookIDListLength; i++)
        {
            if (GetUnLockBookLevel(chapterBase.GetBookIDList(i)) > 0)
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// 添加或更新书籍解锁数据
    /// </summary>
    /// <param name="smdXianYuZhiYiData"></param>
    public void SetSMDXianYuZhiYiData(SMDXianYuZhiYiData smdXianYuZhiYiData)
    {
        // Collects the existing ids first to choose between replacing and appending.
        List<int> ba = new List<int>();
        for (int i = 0; i < xianYuZhiYiDatas.Count; i++)
        {
            ba.Add(xianYuZhiYiDatas[i].TabId);
        }

        if (ba.Contains(smdXianYuZhiYiData.TabId))
        {
            for (int j = 0; j < xianYuZhiYiDatas.Count; j++)
            {
                if (xianYuZhiYiDatas[j].TabId == smdXianYuZhiYiData.TabId)
                {
                    // Overwrites every entry with a matching TabId, not just the first.
                    xianYuZhiYiDatas[j] = smdXianYuZhiYiData;
                }
            }
        }
        else
        {
            // A new TabId is appended, so the list grows by one.
            xianYuZhiYiDatas.Add(smdXianYuZhiYiData);
        }
    }

    // 分解背包里的解锁道具
    public List<CItem> GetDecomposeItemList()
    {
        List<CItem> fB_CommonItems = new List<CItem>();
        var itemDataList = GameManager.gameManager.PlayerDataPool.BackPack.GetList();
        if (itemDataList != null)
        {
            for (int i = 0; i < itemDataList.Count; i++)
            {
                var temp = FB_CommonItemProvider.Instance.GetDataById(itemDataList[i].ItemId);
                if (EnvUtils.IsDEVELOPMENT_BUILD() || EnvUtils.IsUnity_Editor())
                {
                    LogModule.DebugLog($" CommonItem表不包含ID:{itemDataList[i].ItemId}");
                }

                // Keeps only items whose CommonItem row has UseLogicId 89; items without a row are
                // skipped.
                if (temp != null && temp.UseLogicId == 89)
                {
                    fB_CommonItems.Add(itemDataList[i]);
                }
            }
        }

        return fB_CommonItems;
    }

    /// <summary>
    /// Sorts the caller's list in place, highest quality first.
    /// </summary>
    public void SortFenJieItem(List<CItem> vList)
    {
        vList.Sort(delegate (CItem FB_1, CItem FB_2)
        {
            return SortFenJieItem(FB_1, FB_2);
        });
    }

    int SortFenJieItem(CItem FB_1, CItem FB_2)
    {
        // Subtracting gives descending order; qualities 5 and 3 return 3 - 5 = -2, so the quality
        // 5 item sorts first.
        return FB_2.GetCommonItemTab.Quality - FB_1.GetCommonItemTab.Quality;
    }

    // 是否包含未解锁书籍的解锁道具
    public bool ContionsUnLockDataMoeny(List<UIItemCtrl> m_SelectList)
    {
        // Gathers the books whose perception level is still 0.
        List<int> unlockBook = new List<int>();
        var baseDatas = FB_XianYuZhiYiBaseProvider.Instance.ListData;
        for (int i = 0; i < baseDatas.Count; i++)
        {
            if (GetUnLockBookLevel(baseDatas[i].ID) == 0)
            {
                unlockBook.Add(baseDatas[i].ID);
            }
        }

        List<int> soureId = new List<int>();
        for (int i = 0; i < unlockBook.Count; i++)
        {
            // Key id * 1000 + 1 is each locked book's first unlock row; book 7 looks up 7001.
            FB_XianYuZhiYiUnlockLevelUp temp = FB_XianYuZhiYiUnlockLevelUpProvider.Instance.GetDataById(unlockBook[i] * 1000 + 1);
            soureId.Add(temp.UnlockItemId);
        }

        // True on the first selected item whose id is an unlock item of a still-locked book.
        for (int i = 0; i < m_SelectList.Count; i++)
        {
            if (soureId.Contains(m_SelectList[i].Item.ItemId))
            {
                return true;
            }
        }
        return false;
    }

    public bool CheckRedPointOfMainIcon()
    {
        // Short-circuits, so later checks run only when earlier ones are false.
        return CheckRedPointOfUnLockBook() ||
            CheckRedPointOfBookLevelUp() ||
            ShowBatchRedPoint();
    }

    public bool CheckRedPointOfUnLockBook()
    {
        bool show = false;
        // Pooled list; the break below still reaches Recycle.
        var list = MyListPool<int>.Get();
        List<FB_XianYuZhiYiBase> baseDatas = FB_XianYuZhiYiBaseProvider.Instance.ListData;
        for (int i = 0; i < baseDatas.Count; i++)
        {
            if (GetUnLockBookLevel(baseDatas[i].ID) == 0)
            {
                list.Add(baseDatas[i].ID);
            }
        }
        for (int i = 0; i < list.Count; i++)
        {
            var nextlevel = GetLockBookLevel(list[i]);
            // Only lock levels below 4 are checked; book 12 at lock level 2 looks up row 12003.
            if (nextlevel < 4)
            {
                FB_XianYuZhiYiUnlockLevelUp nexdata = FB_XianYuZhiYiUnlockLevelUpProvider.Instance.GetDataById(list[i] * 1000 + nextlevel + 1);
                if (nexdata != null)
                {
                    // Shows when the backpack holds at least UnlockItemNum of UnlockItemId.
                    if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(nexdata.UnlockItemId) >= nexdata.UnlockItemNum)
                    {
                        show = true;
                        break;
                    }
                }
            }
        }
        MyListPool<int>.Recycle(list);
        return show;
    }

    public bool CheckRedPointOfBookLevelUp()
    {
        // The finally block returns the pooled list on early return or exception; an exception is
        // logged and gives false.
        var list = MyListPool<int>.Get();
        try
        {
            List<FB_XianYuZhiYiBase> baseDatas = FB_XianYuZhiYiBaseProvider.Instance.ListData;
            for (int i = 0; i < baseDatas.Count; i++)
            {
                if (GetUnLockBookLevel(baseDatas[i].ID) > 0)
                {
                    list.Add(baseDatas[i].ID);
                }
            }
            for (int i = 0; i < list.Count; i++)
            {
                var nextlevel = GetUnLockBookLevel(list[i]);
                // Reads the next level's row; book 5 at level 3 reads 5004, and a missing row
                // gives no red point.
                FB_XianYuZhiYiLevelUp nexdata = FB_XianYuZhiYiLevelUpProvider.Instance.GetDataById(list[i] * 1000 + nextlevel + 1);
                if (nexdata != null)
                {
                    // A CostCardScore of -1 skips the money type 8 check; otherwise either
                    // currency check alone is enough.
                    if (nexdata.CostCardScore != -1)
                    {
                        if (GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(8) >= nexdata.CostCardScore)
                        {
                            return true;
                        }
                    }
                    if (GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(nexdata.CostMoneyType) >= nexdata.CostMoneyNum)
                    {
                        return true;
                    }
                }
            }
        }
        catch (Exception e)
        {
            LogModule.ErrorLog($"{e}");
        }
        finally
        {
            MyListPool<int>.Recycle(list);
        }

        return false;
    }

    /// <summary>
    /// Uses the unlock rule when perception level is 0 and the level-up rule otherwise.
    /// </summary>
    public bool CheckRedPointOfBookItem(int bookId)
    {
        int bookLv = GetUnLockBookLevel(bookId);
        //是否可以解锁
        if (bookLv == 0)
        {
            int bookLock = GetLockBookLevel(bookId);
            FB_XianYuZhiYiUnlockLevelUp nexdata = FB_XianYuZhiYiUnlockLevelUpProvider.Instance.GetDataById(bookId * 1000 + bookLock + 1);
            if (nexdata != null)
            {
                if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(nexdata.UnlockItemId) >= nexdata.UnlockItemNum)
                {
                    return true;
                }
            }
        }
        else
        {
            //是否可以升级
            FB_XianYuZhiYiLevelUp nexdata = FB_XianYuZhiYiLevelUpProvider.Instance.GetDataById(bookId * 1000 + bookLv + 1);
            if (nexdata != null)
            {
                if (nexdata.CostCardScore != -1)
                {
                    if (GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(8) >= nexdata.CostCardScore)
                    {
                        return true;
                    }
                }
                if (GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(nexdata.CostMoneyType) >= nexdata.CostMoneyNum)
                {
                    return true;
                }
            }
        }
        return false;
    }

    //已解锁书籍的红点
    public bool CheckRedPointOfBookLevelUp(int bookId)
    {
        // Same level-up rule as CheckRedPointOfBookItem, but always false for locked books.
        int bookLv = GetUnLockBookLevel(bookId);
        if (bookLv > 0)
        {
            FB_XianYuZhiYiLevelUp nexdata = FB_XianYuZhiYiLevelUpProvider.Instance.GetDataById(bookId * 1000 + bookLv + 1);
            if (nexdata != null)
            {
                if (nexdata.CostCardScore != -1)
                {
                    if (GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(8) >= nexdata.CostCardScore)
                    {
                        return true;
                    }
                }
                if (GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(nexdata.CostMoneyType) >= nexdata.CostMoneyNum)
                {
                    return true;
                }
            }
        }
        return false;
    }

    //未解锁的书籍的红点
    public bool CheckRedPointOfBookUnLock(int bookId)
    {
        // Same unlock rule as CheckRedPointOfBookItem, but always false for unlocked books.
        int bookLv = GetUnLockBookLevel(bookId);
        //是否可以解锁
        if (bookLv == 0)
        {
            int bookLock = GetLockBookLevel(bookId);
            FB_XianYuZhiYiUnlockLevelUp nexdata = FB_XianYuZhiYiUnlockLevelUpProvider.Instance.GetDataById(bookId * 1000 + bookLock + 1);
            if (nexdata != null)
            {
                if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(nexdata.UnlockItemId) >= nexdata.UnlockItemNum)
                {
                    return true;
                }
            }
        }
        return false;
    }

    public void RecycleBatchAlreadyUnLockItemList(List<int> vLst)
    {
        // Expects the list from GeteBatchAlreadyUnLockItemList; it must not be used after this
        // call.
        MyListPool<int>.Recycle(vLst);
    }
    // 返回道具id列表
    public List<int> GeteBatchAlreadyUnLockItemList()
    {
        // Pooled list owned by the caller, who must pass it to RecycleBatchAlreadyUnLockItemList.
        var vResultLst = MyListPool<int>.Get();

        List<FB_XianYuZhiYiBase> baseDatas = FB_XianYuZhiYiBaseProvider.Instance.ListData;
        for (int i = 0; i < baseDatas.Count; i++)
        {
            if (GetUnLockBookLevel(baseDatas[i].ID) > 0) // 获得已解锁的书籍的解锁道具id
            {
                // Always reads the first unlock row, id * 1000 + 1, whatever the current lock
                // level is.
                FB_XianYuZhiYiUnlockLevelUp nexdata = FB_XianYuZhiYiUnlockLevelUpProvider.Instance.GetDataById(baseDatas[i].ID * 1000 + 1);
                if (nexdata != null)
                {
                    vResultLst.Add(nexdata.UnlockItemId);
                }
            }
        }

        return vResultLst;
    }

    // 显示一键分解的红点
    public bool ShowBatchRedPoint()
    {
        // True when any backpack item is an unlocked book's unlock item or has UseLogicId 89.
        bool show = false;
        var idList = GeteBatchAlreadyUnLockItemList();
        //物品里面找到和我id一致的
        for (int j = 0; j < GameManager.gameManager.PlayerDataPool.BackPack.ItemList.Count; j++)
        {
            var temp = GameManager.gameManager.PlayerDataPool.BackPack.ItemList[j];
            // With no CommonItem row, ?. yields null, which is not equal to 89.
            if (idList.Contains(temp.ItemId) || FB_CommonItemProvider.Instance.GetDataById(temp.ItemId)?.UseLogicId == 89)  //已经激活保底道具   or 本就是保底道具
            {
                show = true;
                break;
            }
        }

        // Returns the pooled id list before the result is given back.
        RecycleBatchAlreadyUnLockItemList(idList);
        return show;
    }
}

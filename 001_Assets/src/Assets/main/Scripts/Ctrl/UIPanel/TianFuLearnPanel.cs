/*
 * Drives a war pet talent relearn panel. The left grid shows up to eight of the pet's non-fixed
 * talents, and some of them can be marked as locked. The right grid lists every table talent that
 * has a cost item, ordered by whether that item is held and whether the pet already has the
 * talent. Init fills both sides for one pet guid and keeps that guid for the learn request and for
 * refilling after a result. The lock and unlock buttons act on the left slot stored in
 * CurSeletIndex and keep SelectCount and NeedCount in step. The learn button sends the selected
 * right talent and the locked slot ids; the Event_GetWarPetTianFu reply runs a highlight sweep
 * that ends on the returned slot index and then rebuilds the panel.
 */
using System.Collections.Generic;
using Shark;
using UnityEngine;
using System.Collections;

public class TianFuLearnPanel : ComponentBase
{
    UIGrid m_ActiveTianFuGrid;
    Transform m_ActiveTianFuGridTr;
    GameObject m_TianFuPrefab;
    UILabel m_TianFuName;
    UILabel m_TianFuDesc;
    UILabel m_CanUnLockCount;
    UILabel m_NeedCount;
    UIButton m_TianFuLockBtn;
    UIButton m_TianFuUnLockBtn;
    UIButton m_TianFuLearnBtn;

    UIGrid m_LearnGrid;
    GameObject m_LearnTianFuPrefab;
    UIScrollView m_LearnSc;
    UILabel m_RightName;
    UILabel m_RightDesc;
    GameObject m_SquareItem;
    UILabel m_BookName;
    GameObject m_CanNotLearnBtn;

    /// <summary>
    /// Read on every access rather than cached, so it reflects whatever the player data pool holds
    /// at that moment.
    /// </summary>
    WarPetData WarPetData => GameManager.gameManager.PlayerDataPool.WarPetData;

    /// <summary>
    /// Last clicked left slot; its Select child is cleared before the next slot is highlighted.
    /// </summary>
    GameObject LastSelectTianfu;
    GameObject LastSelectLearnTianfu;
    /// <summary>
    /// Number of left slots currently marked locked; capped by CanLockCount in TianFuLockBtnClick
    /// and mapped to NeedCount by UpdateNeedCount.
    /// </summary>
    private int SelectCount;
    /// <summary>
    /// Count of the lock cost item required for the current locks; learning is refused when the
    /// backpack holds fewer.
    /// </summary>
    public int NeedCount;
    /// <summary>
    /// Child index of the selected left slot; the lock and unlock buttons act on this slot.
    /// </summary>
    int CurSeletIndex;
    /// <summary>
    /// How many slots may be locked: the number of non-fixed talents above four, or zero.
    /// </summary>
    int CanLockCount;

    private long WarPetGuid;
    /// <summary>
    /// Value passed to UIItemCtrl.ChangeItem when showing the cost item; computed once in Awake.
    /// </summary>
    private int m_BitNum;
    public override void Awake()
    {

        // Widgets are bound by position in the attribute lists, so the order here must match the
        // order configured on the panel object.
        AttributeList attrList = GetAttrList();
        m_ActiveTianFuGrid = attrList.m_lstGameObj[0].GetComponent<UIGrid>();
        m_ActiveTianFuGridTr = m_ActiveTianFuGrid.transform;
        m_TianFuPrefab = attrList.m_lstGameObj[1];
        m_LearnGrid = attrList.m_lstGameObj[2].GetComponent<UIGrid>();
        m_LearnTianFuPrefab = attrList.m_lstGameObj[3];
        m_LearnSc = attrList.m_lstGameObj[4].GetComponent<UIScrollView>();
        m_SquareItem = attrList.m_lstGameObj[5];
        m_CanNotLearnBtn = attrList.m_lstGameObj[6];

        m_TianFuName = attrList.m_lstLabel[0];
        m_TianFuDesc = attrList.m_lstLabel[1];
        m_CanUnLockCount = attrList.m_lstLabel[2];
        m_NeedCount = attrList.m_lstLabel[3];
        m_RightName = attrList.m_lstLabel[4];
        m_RightDesc = attrList.m_lstLabel[5];
        m_BookName = attrList.m_lstLabel[6];
        m_TianFuLockBtn = attrList.m_lstUIButton[0];
        m_TianFuUnLockBtn = attrList.m_lstUIButton[1];
        m_TianFuLearnBtn = attrList.m_lstUIButton[2];

        m_TianFuLockBtn.onClick.Add(new EventDelegate(TianFuLockBtnClick));
        m_TianFuUnLockBtn.onClick.Add(new EventDelegate(TianFuUnLockBtnClick));
        m_TianFuLearnBtn.onClick.Add(new EventDelegate(TianFuLearnkBtnClick));
        // Registers the Event_GetWarPetTianFu listener once the buttons are wired; OnDisable
        // removes it.
        OnEnable();
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(11000);
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_GetWarPetTianFu, GetTianFuResult);
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_GetWarPetTianFu, GetTianFuResult);
    }

    /// <summary>
    /// Entry point for showing a pet; DelayShowResult also calls it to refresh after a learn
    /// result.
    /// </summary>
    public void Init(long guid)
    {
        WarPetGuid = guid;
        InitLeft(guid);
        InitRight(guid);
    }

    void InitLeft(long guid)
    {
        // Fixed talents are filtered out; only the rest fill the left slots, in list order.
        List<SMDWarPetTalentData> lst = WarPetData.GetTianFuList(guid);
        List<SMDWarPetTalentData> unLocklst = new List<SMDWarPetTalentData>();
        for (int i = 0; i < lst.Count; i++)
        {
            if (!lst[i].IsFixed)
            {
                unLocklst.Add(lst[i]);
            }
        }

        GameObject item = null;
        int count = 0;
        // Always lays out exactly eight slots, reusing existing children and instantiating only
        // when fewer exist; slots past the talent count show as empty.
        for (int i = 0; i < 8; i++)
        {
            item = null;
            if (count < m_ActiveTianFuGridTr.childCount)
            {
                item = m_ActiveTianFuGridTr.GetChild(count).gameObject;
            }
            else
            {
                item = Instantiate(m_TianFuPrefab, m_ActiveTianFuGridTr);
            }

            if (item != null)
            {
                item.SetActive(true);
                item.transform.Find("Select").gameObject.SetActive(false);
                // Clearing the handler first leaves empty slots unclickable; SetUnLockTianFuItem
                // reassigns it for filled ones.
                UIEventListener.Get(item).onClick = null;
                if (i < unLocklst.Count)
                {
                    item.transform.Find("Select").gameObject.SetActive(false);
                    // The slot name holds the talent tab id; the click handler and the learn
                    // request parse it back.
                    item.name = unLocklst[i].TalentTabId.ToString();
                    SetUnLockTianFuItem(item, unLocklst[i]);
                }
                else
                {
                    SetLockTianFuItem(item);
                }
            }
            count++;
        }
        m_ActiveTianFuGrid.Reposition();
        CanLockCount = 0;
        // For example, six non-fixed talents give CanLockCount 2; four or fewer give 0, so nothing
        // can be locked.
        if (unLocklst.Count > 4)
            CanLockCount = unLocklst.Count - 4;

        UIManager.SetLabel(m_CanUnLockCount, StrDictionary.GetClientDictionaryString(30008010, SelectCount, CanLockCount));
        if (unLocklst.Count > 0)
        {
            // Auto-selects the first slot, which sets CurSeletIndex to 0 and shows its name,
            // description and matching lock button.
            UnLockTianFuItemOnClick(m_ActiveTianFuGridTr.GetChild(0).gameObject);
        }
        else
        {
            UIManager.SetLabel(m_TianFuName, "");
            UIManager.SetLabel(m_TianFuDesc, "");
        }
    }

    void InitRight(long guid)
    {
        // Each entry gets a child, reused where one exists; children beyond the list count are
        // left as they are.
        List<SortItem> lst = GetWarPetCanLearnTalentDatas(guid);
        GameObject item = null;
        int count = 0;
        for (int i = 0; i < lst.Count; i++)
        {
            item = null;
            if (count < m_LearnGrid.transform.childCount)
            {
                item = m_LearnGrid.transform.GetChild(count).gameObject;
            }
            else
            {
                item = Instantiate(m_LearnTianFuPrefab, m_LearnGrid.transform);
            }

            if (item != null)
            {
                item.SetActive(true);
                SetLearnTianFuItem(item, lst[i]);
            }
            count++;
        }
        m_LearnGrid.Reposition();
        // Selects the first listed talent so the right details and cost item are filled.
        TianFuLeranItemClick(m_LearnGrid.transform.GetChild(0).gameObject);
    }

    /// <summary>
    /// Shows one right-side entry: type 1 plain, 2 with AlreadyLearn, 3 with Mask, 4 with both; the
    /// name is set to the tab id for TianFuLeranItemClick.
    /// </summary>
    void SetLearnTianFuItem(GameObject go, SortItem sortItem)
    {
        // Adding UIDragScrollView once and pointing it at m_LearnSc lets drags on the entry scroll
        // the list.
        if (go.GetComponent<UIDragScrollView>() == null)
        {
            go.AddComponent<UIDragScrollView>();
        }
        go.GetComponent<UIDragScrollView>().scrollView = m_LearnSc;
        FB_WarPetTalent warPetTalent = FB_WarPetTalentProvider.Instance.GetDataById(sortItem.tabId);
        UIManager.SetSkillIcon(go.transform.Find("Icon").GetComponent<UISprite>(), warPetTalent.Icon,0);
        GameObject alreayGo = go.transform.Find("AlreadyLearn").gameObject;
        GameObject maskGo = go.transform.Find("Mask").gameObject;
        alreayGo.SetActive(false);
        maskGo.SetActive(false);
        go.name = sortItem.tabId.ToString();
        UIEventListener.Get(go).onClick = this.TianFuLeranItemClick;
        switch (sortItem.type)
        {
            case 1:
                break;
            case 2:
                alreayGo.SetActive(true);
                break;
            case 3:
                maskGo.SetActive(true);
                break;
            case 4:
                maskGo.SetActive(true);
                alreayGo.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Fills the right details for the clicked talent and its cost item square; m_CanNotLearnBtn is
    /// shown when no cost item is held or the entry is marked already learned.
    /// </summary>
    void TianFuLeranItemClick(GameObject go)
    {
        GameManager.Instance.SoundManager.PlaySoundEffect(22021, 1f);
        int id = -1;
        if (int.TryParse(go.name, out id))
        {
            if (LastSelectLearnTianfu != null)
                LastSelectLearnTianfu.transform.Find("Select").gameObject.SetActive(false);

            FB_WarPetTalent warPetTalent = FB_WarPetTalentProvider.Instance.GetDataById(id);
            UIManager.SetLabel(m_RightName, warPetTalent.Name);
            UIManager.SetLabel(m_RightDesc, StrDictionary.GetClientDictionaryString(warPetTalent.SkillDesc));

            GameObject select = go.transform.Find("Select").gameObject;
            // The previous selection is cleared before toggling, so clicking the same entry again
            // ends with it selected: first set false, then toggled back to true.
            select.SetActive(!select.activeSelf);

            m_CanNotLearnBtn.SetActive(false);

            // A fresh CItem with only ItemId set drives the cost item square.
            Games.Item.CItem cItem = new Games.Item.CItem();
            cItem.ItemId = warPetTalent.CostItemId;
            UIItemCtrl uiItemCtrl = this.CheckAndAddComp<UIItemCtrl>(m_SquareItem, true);
            uiItemCtrl.ChangeItem(cItem,m_BitNum);
            uiItemCtrl.m_ItemName.gameObject.SetActive(false);
            uiItemCtrl.SetBtnOnClickNoneBtn();
            //设置下方
            int haveCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(warPetTalent.CostItemId);
            // One cost item is needed per learn, so the label shows the held count against 1,
            // using one of two dictionary strings depending on whether at least one is held.
            if (haveCount >= 1)
            {
                uiItemCtrl.m_AddSprite.SetActive(false);
                UIManager.SetLabel(uiItemCtrl.m_ItemCount, StrDictionary.GetClientDictionaryString(30008033, haveCount, 1));
            }
            else
            {
                m_CanNotLearnBtn.SetActive(true);
                uiItemCtrl.m_AddSprite.SetActive(true);
                UIManager.SetLabel(uiItemCtrl.m_ItemCount, StrDictionary.GetClientDictionaryString(30008034, haveCount, 1));
            }

            // Checked after the item count so an already-learned talent shows the blocking button
            // even when the item is held.
            if (go.transform.Find("AlreadyLearn").gameObject.activeSelf)
            {
                m_CanNotLearnBtn.SetActive(true);
            }

            UIManager.SetLabel(m_BookName, FB_CommonItemProvider.Instance.GetDataById(warPetTalent.CostItemId).Name);
            LastSelectLearnTianfu = go;
        }
    }

    /// <summary>
    /// Right-side entry: tabId is the talent table id; type orders and marks it (1 item held and
    /// pet lacks the talent, 2 item held and pet has it, 3 item missing and pet lacks it, 4 item
    /// missing and pet has it).
    /// </summary>
    class SortItem
    {
        public int tabId;
        public int type;
    }

    /// <summary>
    /// Talents with CostItemId -1 are left out. The rest are split by whether the backpack holds at
    /// least one cost item, then by whether the pet already has the talent, and appended as types
    /// 1, 2, 3, 4, keeping table order within each group. Example: talents A (item held, pet
    /// lacks), B (item held, pet has), C (no item, pet lacks) give A type 1, B type 2, C type 3.
    /// </summary>
    List<SortItem> GetWarPetCanLearnTalentDatas(long guid)
    {
        List<int> warPetHaveTanFuTabId = new List<int>();
        List<int> canMaybeTanFuTabId = new List<int>();
        List<int> canLearnTanFuTabId = new List<int>();
        List<int> costItemLearnNotTabId = new List<int>();
        List<int> costItemNotHaveTabId = new List<int>();
        List<SMDWarPetTalentData> lstdata = WarPetData.GetTianFuList(guid);
        List<FB_WarPetTalent> lstWarpetTablenSkills = FB_WarPetTalentProvider.Instance.ListData;
        for (int i = 0; i < lstdata.Count; i++)
        {
            warPetHaveTanFuTabId.Add(lstdata[i].TalentTabId);
        }

        for (int i = 0; i < lstWarpetTablenSkills.Count; i++)
        {
            if (lstWarpetTablenSkills[i].CostItemId != -1)
            {
                if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(lstWarpetTablenSkills[i].CostItemId) >= 1)
                {
                    canLearnTanFuTabId.Add(lstWarpetTablenSkills[i].ID);
                }
                else
                {
                    costItemNotHaveTabId.Add(lstWarpetTablenSkills[i].ID);
                }
            }
        }
        for (int i = 0; i < canLearnTanFuTabId.Count; i++)
        {
            if (!warPetHaveTanFuTabId.Contains(canLearnTanFuTabId[i]))
            {
                canMaybeTanFuTabId.Add(canLearnTanFuTabId[i]);
            }
        }

        for (int i = 0; i < costItemNotHaveTabId.Count; i++)
        {
            if (!warPetHaveTanFuTabId.Contains(costItemNotHaveTabId[i]))
            {
                costItemLearnNotTabId.Add(costItemNotHaveTabId[i]);
            }
        }

        List<SortItem> lst = new List<SortItem>();

        for (int i = 0; i < canMaybeTanFuTabId.Count; i++)
        {
            SortItem item = new SortItem();
            item.tabId = canMaybeTanFuTabId[i];
            item.type = 1;
            lst.Add(item);
        }

        for (int i = 0; i < canLearnTanFuTabId.Count; i++)
        {
            if (!canMaybeTanFuTabId.Contains(canLearnTanFuTabId[i]))
            {
                SortItem item = new SortItem();
                item.tabId = canLearnTanFuTabId[i];
                item.type = 2;
                lst.Add(item);
            }
        }

        for (int i = 0; i < costItemLearnNotTabId.Count; i++)
        {
            SortItem item = new SortItem();
            item.tabId = costItemLearnNotTabId[i];
            item.type = 3;
            lst.Add(item);
        }

        for (int i = 0; i < costItemNotHaveTabId.Count; i++)
        {
            if (!costItemLearnNotTabId.Contains(costItemNotHaveTabId[i]))
            {
                SortItem item = new SortItem();
                item.tabId = costItemNotHaveTabId[i];
                item.type = 4;
                lst.Add(item);
            }
        }
        return lst;
    }

    void SetUnLockTianFuItem(GameObject go, SMDWarPetTalentData data)
    {
        // Child 0 is the icon sprite; it is shown here and hidden by SetLockTianFuItem for empty
        // slots.
        Transform item = go.transform.GetChild(0);
        item.gameObject.SetActive(true);
        FB_WarPetTalent warPetTalent = FB_WarPetTalentProvider.Instance.GetDataById(data.TalentTabId);
        UIManager.SetSkillIcon(item.GetComponent<UISprite>(), warPetTalent.Icon,0);
        UIEventListener.Get(go).onClick = this.UnLockTianFuItemOnClick;
    }

    void SetLockTianFuItem(GameObject go)
    {
        Transform item = go.transform.GetChild(0);
        item.gameObject.SetActive(false);
    }

    /// <summary>
    /// Clears every slot's Lock marker, zeroes the lock counters, blanks the need label and stops a
    /// running result animation.
    /// </summary>
    public void ResetTianFuLeranPanel()
    {
        for (int i = 0; i < m_ActiveTianFuGridTr.childCount; i++)
        {
            m_ActiveTianFuGrid.GetChild(i).Find("Lock").gameObject.SetActive(false);
        }
        SelectCount = 0;
        NeedCount = 0;
        UIManager.SetLabel(m_NeedCount, "");
        if (showResultCoroutine != null)
            StartCoroutineManager.inst.StopCor(showResultCoroutine);
    }

    /// <summary>
    /// Shows the clicked slot's talent, highlights it, picks the lock or unlock button from its
    /// Lock state, and stores its child index in CurSeletIndex for those buttons.
    /// </summary>
    void UnLockTianFuItemOnClick(GameObject go)
    {
        GameManager.Instance.SoundManager.PlaySoundEffect(22021, 1f);
        int id = -1;
        if (int.TryParse(go.name, out id))
        {
            FB_WarPetTalent warPetTalent = FB_WarPetTalentProvider.Instance.GetDataById(id);
            UIManager.SetLabel(m_TianFuName, warPetTalent.Name);
            UIManager.SetLabel(m_TianFuDesc, StrDictionary.GetClientDictionaryString(warPetTalent.SkillDesc));

            if (LastSelectTianfu != null)
                LastSelectTianfu.transform.Find("Select").gameObject.SetActive(false);
            GameObject select = go.transform.Find("Select").gameObject;
            select.SetActive(!select.activeSelf);
            // A locked slot offers only unlocking, and an unlocked one only locking.
            if (go.transform.Find("Lock").gameObject.activeSelf)
            {
                m_TianFuUnLockBtn.gameObject.SetActive(true);
                m_TianFuLockBtn.gameObject.SetActive(false);
            }
            else
            {
                m_TianFuUnLockBtn.gameObject.SetActive(false);
                m_TianFuLockBtn.gameObject.SetActive(true);
            }
            for (int i = 0; i < m_ActiveTianFuGridTr.childCount; i++)
            {
                if (go == m_ActiveTianFuGridTr.GetChild(i).gameObject)
                {
                    CurSeletIndex = i;
                    break;
                }
            }
            LastSelectTianfu = go;
        }
    }




    //========================================================================

    void TianFuLearnkBtnClick()
    {
        // Checks the lock cost item against NeedCount first; with no locks NeedCount is 0, so the
        // check passes.
        int haveCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(109200001);
        if (haveCount < NeedCount)
        {
            MessageTipManager.ShowTips(30008062);
            return;
        }
        if (LastSelectLearnTianfu != null)
        {
            int tabId = -1;
            if (int.TryParse(LastSelectLearnTianfu.name, out tabId))
            {

                List<int> lst = new List<int>();
                // Locked slots are found from their Lock child state, and their names give the
                // talent ids sent as the lock list; an unparsable name is skipped.
                for (int i = 0; i < m_ActiveTianFuGridTr.childCount; i++)
                {
                    GameObject go = m_ActiveTianFuGridTr.GetChild(i).gameObject;
                    if (go.transform.Find("Lock").gameObject.activeSelf)
                    {
                        int id;
                        if (int.TryParse(go.name, out id))
                        {
                            lst.Add(id);
                        }
                    }
                }

                // Nothing on the panel changes here; it refreshes only when GetTianFuResult
                // receives Event_GetWarPetTianFu.
                CG_WarPetTalentLearn msg = new CG_WarPetTalentLearn();
                msg.Guid = WarPetGuid;
                msg.TalentId = tabId;
                msg.TalentLockList = lst;
                NetworkSystem.Instance.SendMessage(msg);
            }
        }
    }

    /// <summary>
    /// Plays the use effect on the cost item square and restarts the result animation, stopping any
    /// earlier one so two sweeps never run at once.
    /// </summary>
    void GetTianFuResult(int index)
    {
        EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_djshiyong_01_Tip", m_SquareItem, 0, "djshiyong", 1000, null, false);
        if (showResultCoroutine != null)
            StartCoroutineManager.inst.StopCor(showResultCoroutine);
        showResultCoroutine = StartCoroutineManager.inst.ProcessFun(DelayShowResult(index));
    }

    /// <summary>
    /// Handle of the running result animation, kept so a new result or ResetTianFuLeranPanel can
    /// stop it.
    /// </summary>
    private Coroutine showResultCoroutine;

    /// <summary>
    /// Two sweeps over the left slots, lighting each for 0.1 s: the first passes every slot, the
    /// second stops at index, plays the landing effect, waits 0.5 s, then rebuilds through Init and
    /// refreshes the counts. Example: index 2 with eight slots lights 8 + 3 slots, about 1.1 s,
    /// before the pause. If index is outside the slot range, the second sweep ends without
    /// rebuilding.
    /// </summary>
    IEnumerator DelayShowResult(int index)
    {
        for (int i = 0; i < m_ActiveTianFuGridTr.childCount; i++)
        {
            GameObject go = m_ActiveTianFuGridTr.GetChild(i).gameObject;
            GameObject select = go.transform.Find("Select").gameObject;
            select.SetActive(true);
            GameManager.Instance.SoundManager.PlaySoundEffect(22012, 1f);
            yield return new WaitForSeconds(0.1f);
            select.SetActive(false);
        }

        for (int i = 0; i < m_ActiveTianFuGridTr.childCount; i++)
        {
            GameObject go = m_ActiveTianFuGridTr.GetChild(i).gameObject;
            GameObject select = go.transform.Find("Select").gameObject;
            select.SetActive(true);
            GameManager.Instance.SoundManager.PlaySoundEffect(22012, 1f);
            yield return new WaitForSeconds(0.1f);
            select.SetActive(false);
            if (i == index)
            {
                GameManager.Instance.SoundManager.PlaySoundEffect(21004, 1f);
                EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_ZC_tfxx_01", m_ActiveTianFuGrid.GetChild(i).gameObject, 0, "tfxx_01", 2000, null, false);
                yield return new WaitForSeconds(0.5f);
                Init(WarPetGuid);
                UpdateNeedCount();
                yield break;
            }
        }
        yield return null;
    }

    void TianFuLockBtnClick()
    {
        // Rejects with a tip once SelectCount reaches CanLockCount; with CanLockCount 0 no lock is
        // allowed.
        if (SelectCount >= CanLockCount)
        {
            MessageTipManager.ShowTips(30008056);
            return;
        }

        // Acts on the slot chosen in UnLockTianFuItemOnClick; its Lock marker is flipped and the
        // buttons swap to unlocking.
        GameObject go = m_ActiveTianFuGridTr.GetChild(CurSeletIndex).gameObject.transform.Find("Lock").gameObject;
        go.SetActive(!go.activeSelf);

        m_TianFuUnLockBtn.gameObject.SetActive(true);
        m_TianFuLockBtn.gameObject.SetActive(false);
        SelectCount++;
        UpdateNeedCount();
    }

    void TianFuUnLockBtnClick()
    {
        // This button is shown only when the selected slot is locked, so flipping the marker
        // clears it and the count drops by one.
        GameObject go = m_ActiveTianFuGridTr.GetChild(CurSeletIndex).gameObject.transform.Find("Lock").gameObject;
        go.SetActive(!go.activeSelf);

        m_TianFuUnLockBtn.gameObject.SetActive(false);
        m_TianFuLockBtn.gameObject.SetActive(true);
        SelectCount--;
        UpdateNeedCount();
    }

    /// <summary>
    /// Maps lock count to cost: 0→0, 1→1, 2→2, 3→4, 4→7; any other count leaves NeedCount
    /// unchanged. The need label is blank at zero, otherwise it shows held against needed with one
    /// of two strings by whether enough are held; for example, 3 locks with 5 held show 5 against
    /// 4.
    /// </summary>
    private void UpdateNeedCount()
    {
        switch (SelectCount)
        {
            case 0:
                NeedCount = 0;
                break;
            case 1:
                NeedCount = 1;
                break;
            case 2:
                NeedCount = 2;
                break;
            case 3:
                NeedCount = 4;
                break;
            case 4:
                NeedCount = 7;
                break;
        }
        string str = "";
        if (NeedCount > 0)
        {
            int haveCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(109200001);
            if (haveCount >= NeedCount)
            {
                str = StrDictionary.GetClientDictionaryString(30008033, haveCount, NeedCount);
            }
            else
            {
                str = StrDictionary.GetClientDictionaryString(30008034, haveCount, NeedCount);
            }
        }
        UIManager.SetLabel(m_NeedCount, str);
        UIManager.SetLabel(m_CanUnLockCount, StrDictionary.GetClientDictionaryString(30008010, SelectCount, CanLockCount));
    }

}

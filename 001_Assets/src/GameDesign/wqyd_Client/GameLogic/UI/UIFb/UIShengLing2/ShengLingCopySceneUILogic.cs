/*
 * Runs the copy-scene screen: a dropdown of active scene types, the boss grid for the current
 * type, a drop preview, two description lines and the go button. OnEnable registers two events,
 * picks the default type, builds the boss grid, restores or auto-picks selected bosses and fills
 * the bottom text, in that order. Selected boss ids live in m_BossList. Apart from being cleared,
 * that list changes only in SetShengLingTarget, which reacts to the boss items' events. The drop
 * preview and the count text are rebuilt from this list. GtoToCopyScene sends the type and ids to
 * the server and caches them in PetData so SetDefaultSelect can reselect them next time.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 当前文件依赖的资源：
/// 资源路径：AssetBundles/Prefabs/UI/UIFb/UIShengLing/UIShengLingCopySceneUI.prefab
/// Lua对应界面为：LuaFramework/Lua/GameLogic/UI/UIFb/UIShengLing/UIShengLingCopySceneUILogic.lua
/// 
/// 文件功能描述：时光洞府副本的UI界面的逻辑文件
/// </summary>
public class ShengLingCopySceneUILogic : ComponentBase
{
    #region UI引用
    private UILabel m_SelectName = null;
    private GameObject m_SelectArrow = null;
    private GameObject m_SelectPanel = null;
    private UIGrid m_SelectGrid = null;
    private UIGrid m_BossGrid = null;
    private GameObject m_DropRoot = null;
    private UILabel m_Desc1 = null;
    private UILabel m_Desc2 = null;
    private UILabel m_RightTitle = null;
    #endregion

    #region 成员变量
    /// <summary>
    /// Currently shown scene type; null until InitTop, and the go and all-drops handlers return
    /// early while it is null.
    /// </summary>
    private Shark.FB_ShengLingCopySceneType m_TypeData = null;
    /// <summary>
    /// Selected boss ids in selection order with no duplicates; sent unchanged in the enter
    /// message.
    /// </summary>
    private List<int> m_BossList = new List<int>();
    /// <summary>
    /// Display type passed to every UIItemCtrl.ChangeItem call in the drop slots.
    /// </summary>
    private int m_BitNum = 1;                   //Item的显示类型
    #endregion

    #region 通用逻辑
    /// <summary>
    /// Reads UI references by position, including the title from the tenth entry, then binds four
    /// buttons in list order.
    /// </summary>
    private void InitInspector()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(6801);

        AttributeList attribute_list_component = transform.GetComponent<AttributeList>();
        List<GameObject> attribute_list = attribute_list_component.m_lstGameObj;
        int index = 0;
        m_SelectName = attribute_list[index++].GetComponent<UILabel>();
        m_SelectArrow = attribute_list[index++];
        m_SelectPanel = attribute_list[index++];
        m_SelectGrid = attribute_list[index++].GetComponent<UIGrid>();
        m_BossGrid = attribute_list[index++].GetComponent<UIGrid>();
        m_DropRoot = attribute_list[index++];
        m_Desc1 = attribute_list[index++].GetComponent<UILabel>();
        m_Desc2 = attribute_list[index++].GetComponent<UILabel>();
        m_RightTitle = attribute_list[index++].GetComponent<UILabel>();
        m_Title = this.CheckAndAddComp<UICommonTitle>(attribute_list[index++]);

        //赋值按钮响应
        int button_index = 0;
        attribute_list_component.m_lstUIButton[button_index++].onClick.Add(new EventDelegate(ShowSelectPanel));
        attribute_list_component.m_lstUIButton[button_index++].onClick.Add(new EventDelegate(CloseSelectPanel));
        attribute_list_component.m_lstUIButton[button_index++].onClick.Add(new EventDelegate(GoBtnOnClick));
        attribute_list_component.m_lstUIButton[button_index++].onClick.Add(new EventDelegate(AllDropBtnOnClick));

        //标题
        m_Title.Init(418, true, false, (Shark.MONEYTYPE)2, Shark.MONEYTYPE.MT_LIJIAN, Shark.MONEYTYPE.MT_DIAMOND);
	}

	private UICommonTitle m_Title;
	public override void Awake()
    {
        InitInspector();
        OnEnable();
    }
    public override void OnEnable()
    {
        // Handlers are registered before the list is built so the selection events fired during
        // SetDefaultSelect reach SetShengLingTarget.
        CEventManager.Instance.RegisterEvent<Shark.FB_ShengLingCopySceneType>(EEventType.Event_UpdateShengLingBossList, UpdateShengLingBossList);
        CEventManager.Instance.RegisterEvent<int, bool>(EEventType.Event_SetShengLingTarget, SetShengLingTarget);

        //初始化上下左右
        InitTop();
        // Depends on InitTop having just set m_TypeData, since UpdateShengLingBossList reads the
        // argument's fields without a null check.
        UpdateShengLingBossList(m_TypeData);
        SetDefaultSelect();
        InitBottom();        
        m_RightTitle.text = StrDictionary.GetClientDictionaryString(16016);
    }
    public override void OnDisable()
    {
        // Mirrors the registrations in OnEnable so a hidden screen stops reacting to boss and type
        // events.
        CEventManager.Instance.UnRegisterEvent<Shark.FB_ShengLingCopySceneType>(EEventType.Event_UpdateShengLingBossList, UpdateShengLingBossList);
        CEventManager.Instance.UnRegisterEvent<int, bool>(EEventType.Event_SetShengLingTarget, SetShengLingTarget);
    }

    /// <summary>
    /// 初始化上面
    /// </summary>
    private void InitTop()
    {
        m_TypeData = Games.Pet.PetData.GetDefaultLevel();
        m_SelectName.text = m_TypeData.TypeName;

        List<Shark.FB_ShengLingCopySceneType> dataList = new List<Shark.FB_ShengLingCopySceneType>();
        List<Shark.FB_ShengLingCopySceneType> tmpData = Shark.FB_ShengLingCopySceneTypeProvider.Instance.ListData;
        for (int i = 0; i < tmpData.Count; ++i)
        {
            // Inactive types are left out, and the rest are ordered by Id ascending to fill the
            // dropdown slots.
            if (!tmpData[i].IsActive) { continue; }
            dataList.Add(tmpData[i]);
        }
        dataList.Sort((Shark.FB_ShengLingCopySceneType left, Shark.FB_ShengLingCopySceneType right) =>
        { return left.Id - right.Id; });

        // Slots past the number of types are hidden; types beyond the slot count are never shown.
        for (int i = 0; i < m_SelectGrid.transform.childCount; ++i)
        {
            Transform t = m_SelectGrid.GetChild(i);
            if (i < dataList.Count)
            {
                t.gameObject.SetActive(true);
                this.CheckAndAddComp<ShengLingSelectItem>(t.gameObject)
                    .InitItem(dataList[i]);
            }
            else
            {
                t.gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// 打开选择面板
    /// </summary>
    public void ShowSelectPanel()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        m_SelectPanel.SetActive(true);
        // The arrow is flipped 180 degrees while the panel is open; CloseSelectPanel turns it back
        // to zero.
        m_SelectArrow.transform.localRotation = Quaternion.Euler(0, 0, 180f);
    }
    /// <summary>
    /// 关闭选择面板
    /// </summary>
    public void CloseSelectPanel()
    {
        m_SelectPanel.SetActive(false);
        m_SelectArrow.transform.localRotation = Quaternion.Euler(0, 0, 0f);
    }

    /// <summary>
    /// 更新Boss列表
    /// </summary>
    /// <param name="vData"></param>
    private void UpdateShengLingBossList(Shark.FB_ShengLingCopySceneType vData)
    {
        m_TypeData = vData;
        m_SelectName.text = m_TypeData.TypeName;

        // The selection is cleared because every boss item is reinitialised unselected below; the
        // drop slots are emptied to match and the dropdown closes.
        m_BossList.Clear();
        ClearDropList();
        CloseSelectPanel();

        // 获取时光洞府数据
        List<Shark.FB_ShengLingCopyScene> dataList = new List<Shark.FB_ShengLingCopyScene>();
        List<Shark.FB_ShengLingCopyScene> tmpData = Shark.FB_ShengLingCopySceneProvider.Instance.ListData;
        for (int i = 0; i < tmpData.Count; ++i)
        {
            // Keeps only bosses whose Type equals the chosen type's Id, ordered by Id.
            if (tmpData[i].Type != vData.Id) { continue; }
            dataList.Add(tmpData[i]);
        }
        dataList.Sort((Shark.FB_ShengLingCopyScene left, Shark.FB_ShengLingCopyScene right) =>
        { return left.Id - right.Id; });

        for (int i = 0; i < m_BossGrid.transform.childCount; ++i)
        {
            Transform t = m_BossGrid.GetChild(i);
            // The slot index is passed on so the item in slot 7 gets its own frame.
            t.gameObject.SetActive(i < dataList.Count);
            if (i < dataList.Count)
            {
                this.CheckAndAddComp<ShengLingBossItem>(t.gameObject).
                    InitItem(dataList[i], i, this);
            }
        }

        // Shows 0 of max after the clear; drop slots stay empty until a selection event arrives.
        UpdateDesc1();
    }
    /// <summary>
    /// 设置默认选择
    /// </summary>
    private void SetDefaultSelect()
    {
        // count is the number of bosses that may be picked; with zero nothing is preselected.
        int count = Games.Pet.PetData.GetShengLingBossCount();
        if (count > 0)
        {
            //缓存
            if (GameManager.gameManager.PlayerDataPool.PetData.CacheShengLingCopySceneType != -1)
            {
                // The cache exists once a run has been entered; cached ids are replayed as clicks,
                // so lock and cap rules apply and each selection fires its event.
                m_BossList.Clear();
                List<int> list = GameManager.gameManager.PlayerDataPool.PetData.CacheShengLingSelectBossList;
                for (int i = 0; i < list.Count; i++)
                {
                    int id = list[i];
                    for (int j = 0; j < m_BossGrid.transform.childCount; j++)
                    {
                        ShengLingBossItem logic = this.CheckAndAddComp<ShengLingBossItem>(
                            m_BossGrid.GetChild(j).gameObject);
                        if (logic.ID == id)
                        {
                            logic.ItemBtnOnClick();
                        }
                    }
                }
                UpdateDesc1();
            }
            else
            {
                // With no cache, unlocked items are clicked from the last slot backwards until
                // count runs out. Example: count 2 with all eight slots unlocked selects slots 7
                // and 6.
                for (int i = m_BossGrid.transform.childCount - 1; i >= 0; --i)
                {
                    if (count == 0)
                    {
                        break;
                    }

                    ShengLingBossItem logic = this.CheckAndAddComp<ShengLingBossItem>(
                        m_BossGrid.GetChild(i).gameObject);
                    if (logic.IsLock)
                    {
                        continue;
                    }

                    logic.ItemBtnOnClick();
                    --count;
                }
            }

        }
    }
    /// <summary>
    /// 设置时光洞府Boss
    /// </summary>
    /// <param name="nId">ID</param>
    /// <param name="bIsInsert">true时为插入，false时为删除</param>
    private void SetShengLingTarget(int nId, bool bIsInsert)
    {
        // Insert ignores an id already present and remove ignores one that is absent, then the
        // count text and drop slots are refreshed.
        if (bIsInsert)
        {
            if (!m_BossList.Contains(nId))
            {
                m_BossList.Add(nId);
            }
        }
        else
        {
            if (m_BossList.Contains(nId))
            {
                m_BossList.Remove(nId);
            }
        }

        UpdateDesc1();
        UpdateDropList();
    }
    /// <summary>
    /// 获取选择的Boss数量
    /// </summary>
    public int GetSelectBossCout()
    {
        // Read by ShengLingBossItem to enforce the selection cap.
        return m_BossList.Count;
    }
    /// <summary>
    /// 清理掉落列表
    /// </summary>
    private void ClearDropList()
    {
        for (int i = 0; i < m_DropRoot.transform.childCount; ++i)
        {
            UIItemCtrl logic = this.CheckAndAddComp<UIItemCtrl>(
                m_DropRoot.transform.GetChild(i).gameObject);
            // Every slot is emptied and locked, whatever its previous content.
            logic.ChangeItem(null, m_BitNum);
            logic.SetBtnOnClickNoneBtnAndNoneGetPath();
            logic.SetLock(true);
        }
    }
    /// <summary>
    /// 更新掉落列表
    /// </summary>
    private void UpdateDropList()
    {
        // 把id放入列表中
        List<int> dropList = new List<int>();
        // Builds the union of drop ids across selected bosses in selection order, skipping -1 and
        // repeats. Example: [101,102,-1] and [102,103] give [101,102,103].
        for (int i = 0; i < m_BossList.Count; ++i)
        {
            Shark.FB_ShengLingCopyScene data = Shark.FB_ShengLingCopySceneProvider.Instance.GetDataById(m_BossList[i]);
            for (int j = 0; j < data.ItemListLength; j++)
            {
                int id = data.GetItemList(j);
                if (id == -1)
                {
                    continue;
                }

                if (dropList.Contains(id))
                {
                    continue;
                }

                dropList.Add(id);
            }
        }

        // 数据不足时用空白物品补充
        for (int i = 0; i < m_DropRoot.transform.childCount; ++i)
        {
            UIItemCtrl logic = this.CheckAndAddComp<UIItemCtrl>(
                m_DropRoot.transform.GetChild(i).gameObject);
            logic.SetBtnOnClickNoneBtnAndNoneGetPath();
            if (i < dropList.Count)
            {
                Games.Item.CItem item = new Games.Item.CItem();
                item.ItemId = dropList[i];
                logic.ChangeItem(item, m_BitNum);
                logic.SetLock(false);
            }
            else
            {
                logic.ChangeItem(null, m_BitNum);
                logic.SetLock(true);
            }
        }
    }
    /// <summary>
    /// 更新第一行文本
    /// </summary>
    private void UpdateDesc1()
    {
        int max = Games.Pet.PetData.GetShengLingBossCount();
        // Formats the selected count against the maximum through dictionary entry 16006.
        m_Desc1.text = StrDictionary.GetClientDictionaryString(16006, m_BossList.Count, max);
    }
    /// <summary>
    /// 初始化下面
    /// </summary>
    private void InitBottom()
    {
        int count = Games.Pet.PetData.GetShengLingBossCount();
        // At count 4 the line is empty. Otherwise the limit row for count+1 is read, so count 3
        // reads row 4.
        if (count == 4)
        {
            m_Desc2.text = string.Empty;
        }
        else
        {
            var limit = Shark.FB_ShengLingCopySceneLimitProvider.Instance.GetDataById(count + 1);
            // Count 2 always uses text 16008; other counts use 16007 only when that row is active.
            // Both show the row's unlock level and BossCount.
            if (count == 2)
            {
                //解锁时的文本提示
                string str = StrDictionary.GetClientDictionaryString(16008,
                    Utils.GetLvlString(limit.GetUnLockParamList(0), true),
                    limit.BossCount);
                m_Desc2.text = str;
            }
            else
            {
                if (limit.IsActive == true)
                {
                    //解锁时的文本提示
                    string str = StrDictionary.GetClientDictionaryString(16007,
                        Utils.GetLvlString(limit.GetUnLockParamList(0), true),
                        limit.BossCount);
                    m_Desc2.text = str;
                }
                else                        //状态都不对时，也是最大人物数量
                {
                    m_Desc2.text = string.Empty;
                }
            }
        }
    }
    /// <summary>
    /// 点击了全部掉落的响应
    /// </summary>
    public void AllDropBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        if (m_TypeData == null)
        {
            return;
        }

        // Gathers drops of every boss of the current type, not only the selected ones,
        // deduplicated the same way as UpdateDropList.
        List<int> dropAllId = new List<int>();
        List<Shark.FB_ShengLingCopyScene> vData = Shark.FB_ShengLingCopySceneProvider.Instance.ListData;
        for (int i = 0; i < vData.Count; i++)
        {
            Shark.FB_ShengLingCopyScene item = vData[i];
            if (item.Type != m_TypeData.Id)
                continue;

            for (int j = 0; j < item.ItemListLength; j++)
            {
                if (item.GetItemList(j) == -1)
                {
                    continue;
                }

                if (dropAllId.Contains(item.GetItemList(j)))
                {
                    continue;
                }

                dropAllId.Add(item.GetItemList(j));
            }
        }

        // The list is fired from the ShowUI callback, after the window for id 419 has been shown.
        UIManager.ShowUI(419, (bool bSync2, object[] vParam) =>
        {
            CEventManager.Instance.FireEvent<List<int>>(EEventType.Event_InitShengLingAllDropList, dropAllId);
        });
    }
    /// <summary>
    /// 出发按钮
    /// </summary>
    public void GoBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        if (m_TypeData == null)
        {
            return;
        }

        // No selection blocks entry with a tip; fewer than the maximum asks for confirmation, with
        // GtoToCopyScene as the OK action; a full selection enters directly.
        if (m_BossList.Count == 0)
        {
            MessageTipManager.ShowTips(1662357);
            return;
        }

        int count = Games.Pet.PetData.GetShengLingBossCount();
        if (m_BossList.Count < count)
        {
            string str = StrDictionary.GetClientDictionaryString(16010);
            MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(16011, m_BossList.Count, count)
                , str, GtoToCopyScene);
        }
        else
        {
            GtoToCopyScene();
        }
    }

    /// <summary>
    /// 进入副本场景
    /// </summary>
    private void GtoToCopyScene()
    {
        // Stores the count in preferences, sends the type with the ids, then overwrites the cache
        // that SetDefaultSelect replays on the next open.
        PlayerPreferenceData.ShengLingSelectBossCount = m_BossList.Count;
        var vMsg = new Shark.CG_ShengLingCopyScen();
        vMsg.TypeId = m_TypeData.Id;
        vMsg.BossList.AddRange(m_BossList);
        Shark.NetworkSystem.Instance.SendMessage(vMsg);
        //缓存
        GameManager.gameManager.PlayerDataPool.PetData.CacheShengLingCopySceneType = m_TypeData.Id;
        GameManager.gameManager.PlayerDataPool.PetData.CacheShengLingSelectBossList.Clear();
        GameManager.gameManager.PlayerDataPool.PetData.CacheShengLingSelectBossList.AddRange(m_BossList);
    }
    #endregion
}

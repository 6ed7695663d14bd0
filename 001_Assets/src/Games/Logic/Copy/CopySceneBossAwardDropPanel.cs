/*
 * Shows the world-boss drop preview and boss kill target for a few copy scenes. On enable it
 * subscribes to the boss target board events and fills the panel from the player's pending
 * world-boss id. Later init and update events rebuild the drop grid from the boss's world-boss
 * table row and rewrite the target label. The `isBitboss` latch keeps the label from being
 * rewritten on every HP update while the boss is alive. Each drop is built either as a common item
 * cell or as a ShenShou equipment cell, depending on its item class.
 */
using Games.GlobeDefine;
using Games.Item;
using Games.LogicObj;
using Shark;
using UnityEngine;

internal class CopySceneBossAwardDropPanel : ComponentBase
{
    private UILabel m_LabelTarget;
    private UILabel m_Title;
    private UIScrollView m_ScrollView;
    private UIGrid m_Grid;
    private GameObject m_SquareItemBig;
    private GameObject m_ShenShouItem;

    /// <summary>
    /// Set once a target-board update reports the boss with HP left. While it stays true, later
    /// updates for a living boss skip the label rewrite. `InitBossTargetBoard` clears it before
    /// refreshing.
    /// </summary>
    private bool isBitboss = false;

    /// <summary>
    /// Positions in the boss's show-item list that are displayed for bosses whose id is outside the
    /// 140xx range.
    /// </summary>
    private byte[] itemIndexs;

    public override void Awake()
    {
        InitInspector();
        InitVar();
        // `Awake` calls `OnEnable` itself, so the event subscription and first fill happen as soon
        // as the component is set up.
        OnEnable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<Obj_Character, long, long, long>(EEventType.Event_InitBossTargetBoard, InitBossTargetBoard);
        CEventManager.Instance.RegisterEvent<Obj_Character, long, long, long>(EEventType.Event_UpdateBossTargetBoard, RefreshBitBossNum);
        InitPanel();
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<Obj_Character, long, long, long>(EEventType.Event_InitBossTargetBoard, InitBossTargetBoard);
        CEventManager.Instance.UnRegisterEvent<Obj_Character, long, long, long>(EEventType.Event_UpdateBossTargetBoard, RefreshBitBossNum);
    }

    public override void OnDestroy()
    {
        // `ResetVar` nulls `itemIndexs`, so `InitDropAward` must not run for a non-140xx boss
        // after destroy.
        ResetInspector();
        ResetVar();
    }

    private void InitInspector()
    {
        AttributeList att = GetAttrList();
        m_Title = att.m_lstLabel[0];
        m_LabelTarget = att.m_lstLabel[1];
        m_ScrollView = att.m_lstGameObj[0].GetComponent<UIScrollView>();
        m_Grid = att.m_lstGameObj[1].GetComponent<UIGrid>();
        m_SquareItemBig = att.m_lstGameObj[2];
        m_ShenShouItem = att.m_lstGameObj[3];
    }

    private void InitVar()
    {
        isBitboss = false;
        itemIndexs = new byte[]
        {
            0,
            2,
            4,
        };
    }

    private void ResetInspector()
    {
        m_Title = null;
        m_LabelTarget = null;
        m_ScrollView = null;
        m_Grid = null;
    }

    private void ResetVar()
    {
        isBitboss = false;
        itemIndexs = null;
    }

    /// <summary>
    /// Maps a copy scene id to the string dictionary key used for the target text; scenes 413 and
    /// 1701 share a key. 0 means the scene has no target text, and both callers stop before
    /// touching the label.
    /// </summary>
    private int GetStrDicIdx(int nCopySceneId)
    {
        switch (nCopySceneId)
        {
            case 413:
                return 2020208;
            case 416:
                return 2020206;
            case 1701:
                return 2020208;
            default:
                return 0;
        }
    }

    private void InitPanel()
    {
        PlayerData pPlayerData = GameManager.gameManager.PlayerDataPool;
        if (pPlayerData == null)
        {
            return;
        }

        // The boss is looked up from the world-boss id the player is heading to, not from a boss
        // object in the scene.
        FB_WorldBoss data = FB_WorldBossProvider.Instance.GetDataById(pPlayerData.WorldBossData.GoToBossId);
        if (data != null)
        {
            InitDropAward(data);
            FB_RoleBaseAttr bossData = FB_RoleBaseAttrProvider.Instance.GetDataById(data.Param);
            if (bossData != null)
            {
                int dicIdx = GetStrDicIdx(GameManager.gameManager.PlayerDataPool.CopySceneId);
                // Returning here also skips setting the title below, so a scene with an unmapped
                // id keeps whatever title the label already had.
                if (dicIdx == 0) 
                {
                    return;
                }
                // The second argument is rendered as a red 0, the same not-yet-killed text that
                // `RefreshBitBossNum` writes while the boss has HP.
                UIManager.SetLabel(m_LabelTarget, StrDictionary.GetClientDictionaryString(dicIdx, bossData.Name, "[FF5D6B]" + 0 + "[-]"));
            }
        }

        FB_CopySceneLimit sceneLimit = FB_CopySceneLimitProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.CopySceneId);
        if (sceneLimit != null)
        {
            UIManager.SetLabel(m_Title, sceneLimit.Name);
        }
    }

    private void InitBossTargetBoard(Obj_Character vObj, long nOldHp, long nCurHp, long nMaxhp)
    {
        // Events arrive even while the panel is hidden; they are ignored then, and `InitPanel`
        // fills the panel again on the next enable.
        if (!gameObject.activeInHierarchy)
        {
            return;
        }
        FB_RoleBaseAttr cata = FB_RoleBaseAttrProvider.Instance.GetDataById(vObj.BaseAttr.RoleBaseID);

        // Here the world-boss row comes from the boss character's own role data (`WorldBossType`),
        // unlike `InitPanel`, which uses the player's pending boss id.
        FB_WorldBoss data = FB_WorldBossProvider.Instance.GetDataById(cata.WorldBossType);
        if (data != null)
        {
            InitDropAward(data);
        }

        FB_CopySceneLimit sceneLimit = FB_CopySceneLimitProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.CopySceneId);
        if (sceneLimit != null)
        {
            UIManager.SetLabel(m_Title, sceneLimit.Name);
        }
        isBitboss = false;
        RefreshBitBossNum(vObj, nOldHp, nCurHp, nMaxhp);
    }

    private void RefreshBitBossNum(Obj_Character vObj, long nOldHp, long nCurHp, long nMaxhp)
    {
        if (!gameObject.activeInHierarchy)
        {
            return;
        }
        FB_RoleBaseAttr cata = FB_RoleBaseAttrProvider.Instance.GetDataById(vObj.BaseAttr.RoleBaseID);
        // Current HP expressed in name-board bars. For example, max HP 1000 with `ShowNameBoard`
        // 10 gives 100 HP per bar, so 350 HP gives 3.5. Any value above 0 counts as alive, and 0
        // HP gives 0.
        double hpBarCount = nCurHp / (nMaxhp / (double)cata.ShowNameBoard);
        // While the boss is alive the label is written only on the first update after the latch is
        // cleared. Once HP reaches 0 this check no longer applies and the kill text is written.
        if (hpBarCount > 0 && isBitboss)
        {
            return;
        }
        if (hpBarCount > 0)
        {
            isBitboss = true;
        }

        int dicIdx = GetStrDicIdx(GameManager.gameManager.PlayerDataPool.CopySceneId);
        if (dicIdx == 0)
        {
            return;
        }

        // Red 0 while the boss has HP, green 1 once it is dead.
        string IsDieSTR = hpBarCount > 0 ?
             "[FF5D6B]" + 0 + "[-]" :
             "[5FFFB9]" + 1 + "[-]";
        UIManager.SetLabel(m_LabelTarget, StrDictionary.GetClientDictionaryString(dicIdx, vObj.BaseAttr.RoleName, IsDieSTR));
    }

    private void InitDropAward(FB_WorldBoss data)
    {
        if (data == null)
        {
            return;
        }

        // Old drop cells are removed first, so repeated init events do not stack duplicate items
        // in the grid.
        ComponentTools.DestroyChildrenComponents(m_Grid.transform, this);
        // Integer division selects boss ids 14000 to 14099. These bosses show up to the first
        // three list entries, skipping positions past the list length and negative item ids.
        if (data.Id / 100 == 140)
        {
            for (int i = 0; i < 3; i++)
            {
                if (i >= data.ShowItemIDListLength)
                {
                    continue;
                }
                int itemId = data.GetShowItemIDList(i);
                if(itemId < 0)
                {
                    continue;
                }
                InitComItem(itemId);
            }
        }
        else
        {
            // Other bosses read positions 0, 2 and 4 with no length or negative-id check, so their
            // show-item list must have at least five entries.
            for (int i = 0; i < itemIndexs.Length; i++)
            {
                int itemId = data.GetShowItemIDList(itemIndexs[i]);
                if (ItemTool.GetItemClass(itemId) == EItemClass.EIC_PSJ)
                {
                    InitShowShouItem(itemId);
                }
                else
                {
                    InitComItem(itemId);
                }
            }
        }
        // Runs after every child is added, so the grid lays out the new cells.
        m_Grid.Reposition();
    }

    /// <summary>
    /// Builds a cell holding only the item id. The cell's button action and its get-way hint are
    /// turned off, so it only displays.
    /// </summary>
    private void InitComItem(int nItemId)
    {
        GameObject itemObj = NGUITools.AddChild(m_Grid.gameObject, m_SquareItemBig, false);
        UIItemCtrl btct = this.CheckAndAddComp<UIItemCtrl>(itemObj);
        CItem item = new CItem();
        item.ItemId = nItemId;
        btct.ChangeItem(item, Utils.GetBitNumOfItemShowTypeList(3301));
        btct.SetBtnOnClickNoneBtnAndNoneGetPath();
        btct.SetShowGetWay(false);
    }

    private void InitShowShouItem(int nItemId)
    {
        // Items with no ShenShou equipment row produce no cell at all.
        FB_ShenShouEquipBase data = FB_ShenShouEquipBaseProvider.Instance.GetDataById(nItemId);
        if (data == null)
        {
            return;
        }

        GameObject itemObj = NGUITools.AddChild(m_Grid.gameObject, m_ShenShouItem, false);
        ShenShouItemCtrl btct = this.CheckAndAddComp<ShenShouItemCtrl>(itemObj);
        UIButton uiButt = itemObj.GetComponent<UIButton>();
        btct.SetItem(nItemId);
        btct.SetBtnOnCkickNone();
        // Clearing first leaves the preview as the cell's only click handler.
        uiButt.onClick.Clear();
        uiButt.onClick.Add(new EventDelegate(btct.PreviewBtnOnClick));
    }
}

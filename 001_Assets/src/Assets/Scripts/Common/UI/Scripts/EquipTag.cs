/*
 * Drives one equipment tab on the strengthen screen. Awake binds its widgets from the component's
 * attribute list, and Init then fills in the item's name, its quality colour, its slot and that
 * slot's strengthen level from the player data pool. The strengthen level is stored per slot, so
 * the slot index found from the item GUID is the key for both the level lookup and the red-point
 * table row. Clicking the tab sends the item and its slot level out through CEventManager. The
 * highlight, the cancel tip and the quick-strengthen effect are switched by the public setters.
 */
using UnityEngine;
using Games.Item;
using Shark;

public class EquipTag : ComponentBase {
    public UILabel EquipName; //装备名字
    public UILabel StrengthenLevelTitle; //强化等级标题
    public UILabel StrengthenLevel; //强化等级
    public UIItemCtrl CItemCtrl;
    public GameObject ActivityBg; //高亮
    public GameObject MySelf; //自己
    public GameObject CancelEquipTips; //卸下装备提示
    public GameObject RedPoint;

    /// <summary>
    /// Value from Utils for the equip-tips show type. Awake computes it once and Init hands it to
    /// ChangeItem.
    /// </summary>
    private int m_ItemBitNum;
    private int nStrengthenlevel;
    public int nEquipType;        //5个装备部件
    public int nEquip;            //3个分类标签
    public int nEquipLevel;
    /// <summary>
    /// The item this tag shows, set by Init. UpdateRedPoint and the click events read it without a
    /// null check, so Init must run before them.
    /// </summary>
    public CItem vItemCtrl;
    public int nIndex;
    private GameObject m_quickStrengthenEffectRoot;
    private GameObject m_quickStrengthenEffectPrefab;

    public override void Awake()
    {
        // Computed before InitInspector, but used only later in Init.
        m_ItemBitNum = Utils.GetBitNumOfItemShowTypeList((int)DataType.DT_EquipTips); //装备小Tips上暂时屏蔽精炼属性
        InitInspector();
    }

    //初始化组件
    private void InitInspector()
    {
        // Widgets are taken by fixed index, so the prefab's lists must keep this order. Labels are
        // name, title and level. Objects are icon, highlight, cancel tip, red point, self, effect
        // root and effect prefab.
        AttributeList attrList = GetAttrList();
        var lstGO = attrList.m_lstGameObj;
        var lstLabel = attrList.m_lstLabel;
        EquipName = lstLabel[0];
        StrengthenLevelTitle = lstLabel[1];
        StrengthenLevel = lstLabel[2];
        CItemCtrl = CheckAndAddComp<UIItemCtrl>(lstGO[0]);
        ActivityBg = lstGO[1];
        CancelEquipTips = lstGO[2];
        RedPoint = lstGO[3];
        MySelf = lstGO[4];
        m_quickStrengthenEffectRoot = lstGO[5];
        // The root is hidden before the prefab copy is added as its child, so the effect stays off
        // until PlayQuickStrengthenEffect.
        m_quickStrengthenEffectRoot.SetActive(false);
        m_quickStrengthenEffectPrefab = lstGO[6];
        UIEventListener.Get(MySelf).onClick = OnTagClick;
        // The prefab is instantiated under the root only once, here. Later plays only toggle the
        // root.
        NGUITools.AddChild(m_quickStrengthenEffectRoot, m_quickStrengthenEffectPrefab);
    }

    //初始化控件
    public void Init(CItem vItem, int nMark, bool IsClick, int Index)
    {
        nIndex = Index;
        // On an unknown item id the method logs and returns before any field is set, so the tag's
        // previous content and red point stay unchanged.
        Shark.FB_CommonItem commonData = FB_CommonItemProvider.Instance.GetDataById(vItem.ItemId);
        if (commonData == null)
        {
            LogModule.ErrorLog("ItemId" + vItem.ItemId);
            return;
        }
        var strColor = Utils.GetItemNameColor(vItem.GetQuality());
        EquipName.color = Utils.GetColorByString(strColor);
        EquipName.text = commonData.Name.ToString();
        // The slot index, not the item, keys EquipStrengthenLvl, so the shown level belongs to the
        // slot.
        nEquipType = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipComponetByGuId(vItem.ItemGuid);
        PlayerData pd = GameManager.gameManager.PlayerDataPool;
        nEquipLevel = pd.EquipStrengthenLvl[nEquipType];
        StrengthenLevel.text = nEquipLevel.ToString();
        nEquip = nMark;
        CItemCtrl.ChangeItem(vItem, m_ItemBitNum);
        CItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
        vItemCtrl = vItem;
        // CurXiLianStrengthenEquip holds a slot to preselect, with -1 meaning any slot. A matching
        // tag built with IsClick true fires a click and then sets the value back to -1, so later
        // tags built with IsClick true also pass.
        if ((GameManager.gameManager.PlayerDataPool.CurXiLianStrengthenEquip == nEquipType || GameManager.gameManager.PlayerDataPool.CurXiLianStrengthenEquip == -1) && IsClick)
        {
            OnTagClick(null);
            GameManager.gameManager.PlayerDataPool.CurXiLianStrengthenEquip = -1;
        }
        UpdateRedPoint();
    }

    /// <summary>
    /// Re-reads the slot and level after a strengthen without touching the red point.
    /// UpdateRedPoint must be called separately for that.
    /// </summary>
    public void UpdateTagLevel()
    {
        if (vItemCtrl != null)
        {
            nEquipType = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipComponetByGuId(vItemCtrl.ItemGuid);
            nEquipLevel = GameManager.gameManager.PlayerDataPool.EquipStrengthenLvl[nEquipType];
            StrengthenLevel.text = nEquipLevel.ToString();
        }
    }

    public void UpdateRedPoint()
    {
        RedPoint.GetComponent<UISprite>().MakePixelPerfect();
        // The row id packs slot and level as slot*1000+level; for example, slot 2 at level 15
        // reads row 2015. When no row is returned, the red point is hidden.
        var data = FB_EquipSlotStrengthenProvider.Instance.GetDataById(nEquipType * 1000 + GameManager.gameManager.PlayerDataPool.EquipStrengthenLvl[nEquipType]);
        if (data != null)
        {
            // Divine equipment uses ShenZhuangNeedLevel. Other items use LowEquipNeedLevel below
            // quality 5 and HighEquipNeedLevel from 5 up. In every branch the red point shows only
            // when JieLvl reaches the needed value and the money covers both the row's cost and a
            // floor.
            if (vItemCtrl.GetEquipAttrTab.IsShenZhuang)
            {
                if (data.ShenZhuangNeedLevel <= vItemCtrl.GetEquipAttrTab.JieLvl) //精練到神裝階數才展示
                {
                    long curHaveNum = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(data.MoneyType); //增加到达顶级时
                    // The floor is max(1,000,000, (level-50)*20000). Level 120 needs 1,400,000,
                    // while level 80 gives 600,000 and so falls back to 1,000,000.
                    if (curHaveNum >= data.MoneyNum &&
                        curHaveNum >= Mathf.Max(1000000, (GameManager.gameManager.PlayerDataPool.AttrData.Level - 50) * 20000))
                    {
                        RedPoint.SetActive(true);
                    }
                    else
                    {
                        RedPoint.SetActive(false);
                    }
                }
                else
                {
                    RedPoint.SetActive(false);
                }

            }
            else
            {
                if(vItemCtrl.GetCommonItemTab.Quality < 5)
                {
                    if (data.LowEquipNeedLevel <= vItemCtrl.GetEquipAttrTab.JieLvl) //精炼到紫装阶数才展示
                    {
                        long curHaveNum = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(data.MoneyType); //增加到达顶级时的小红点提示
                        if (curHaveNum >= data.MoneyNum &&
                            curHaveNum >= Mathf.Max(1000000, (GameManager.gameManager.PlayerDataPool.AttrData.Level - 50) * 20000))
                        {
                            RedPoint.SetActive(true);
                        }
                        else
                        {
                            RedPoint.SetActive(false);
                        }
                    }
                    else
                    {
                        RedPoint.SetActive(false);
                    }
                }
                else
                {
                    if (data.HighEquipNeedLevel <= vItemCtrl.GetEquipAttrTab.JieLvl) //精炼到紫装阶数才展示
                    {
                        long curHaveNum = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(data.MoneyType); //增加到达顶级时的小红点提示
                        if (curHaveNum >= data.MoneyNum &&
                            curHaveNum >= Mathf.Max(1000000, (GameManager.gameManager.PlayerDataPool.AttrData.Level - 50) * 20000))
                        {
                            RedPoint.SetActive(true);
                        }
                        else
                        {
                            RedPoint.SetActive(false);
                        }
                    }
                    else
                    {
                        RedPoint.SetActive(false);
                    }
                }
            }
        }
        else
        {
            RedPoint.SetActive(false);
        }
    }

    /// <summary>
    /// SetActiveBtn and SetInActiveBtn work as a pair: they show or hide the background and switch
    /// both level labels between two fixed colours.
    /// </summary>
    public void SetActiveBtn()
    {
        ActivityBg.SetActive(true);
        UIManager.SetLabelColor(StrengthenLevelTitle, "[2D303CFF]");
        UIManager.SetLabelColor(StrengthenLevel, "[2D303CFF]");
    }

    public void SetInActiveBtn()
    {
        ActivityBg.SetActive(false);
        UIManager.SetLabelColor(StrengthenLevelTitle, "[B8D7FFFF]");
        UIManager.SetLabelColor(StrengthenLevel, "[FBFFFFFF]");
    }

    public void OnTagClick(GameObject m_Go)
    {
        // While the flag is false, a click only sets it and plays no sound, as with the automatic
        // click from Init. Clicks after that play the sound.
        if (GameManager.gameManager.PlayerDataPool.IsPlayStrengthenEquipTagSound)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1);
        }
        else
        {
            GameManager.gameManager.PlayerDataPool.IsPlayStrengthenEquipTagSound = true;
        }
        // Listeners receive the item first, then the slot, the level and false.
        CEventManager.Instance.FireEvent<CItem>(EEventType.Event_EquipItemUpdate, vItemCtrl);
        CEventManager.Instance.FireEvent<int, int, bool>(EEventType.Event_UpdateEquipStrengthenTagInfo, nEquipType, nEquipLevel, false);
    }

    /// <summary>
    /// Plays the click sound and shows the cancel-equip tip, which OnCancelEquipTips hides again.
    /// </summary>
    public void OnClickItemIcon(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1);
        Vector3 vTargetPos = UIRoot.list[0].transform.InverseTransformPoint(go.transform.position);
        vTargetPos.x += go.GetComponent<UISprite>().width / 2;
        vTargetPos.y += go.GetComponent<UISprite>().height / 2 + 3.5f;
        CancelEquipTips.SetActive(true);
    }

    public void OnCancelEquipTips()
    {
        CancelEquipTips.SetActive(false);
    }

    public void PlayQuickStrengthenEffect()
    {
        // Turning the root off first means a play while it is already on still re-runs the enable
        // callbacks, which restarts the effect.
        m_quickStrengthenEffectRoot.SetActive(false);
        m_quickStrengthenEffectRoot.SetActive(true);
    }

    public void SetQucickStrengthenEffectFalse()
    {
        m_quickStrengthenEffectRoot.SetActive(false);
    }
}

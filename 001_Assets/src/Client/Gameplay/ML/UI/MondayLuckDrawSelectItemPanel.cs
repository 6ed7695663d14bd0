/*
 * Lets the player choose one special reward and two first rewards for the draw, then sends all
 * three ids on confirm. The three id fields, with -1 meaning an empty slot, are the shared state.
 * UpdateItems fills them from mission data or base-table defaults on each enable, and the entries
 * change them through SetRollItem and SetEmpty. Every change is followed by refreshing the slot
 * icons, the title count and the confirm button. Two tabs switch between the grids of RewardType 0
 * and RewardType 1 rows, and each tab click rebuilds that grid's entries. Tab new markers are
 * recomputed on enable and whenever the new-icon event fires.
 */
using Games.Item;
using Shark;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

class MondayLuckDrawSelectItemPanel : ComponentBase
{
    /// <summary>
    /// Only SpecialReward and FirstReward are used below, as the two tab states.
    /// </summary>
    public enum RewardState
    {
        SpecialReward = 0,//特殊獎勵
        FirstReward = 1,//第二抽獎勵
        SeconedReward = 2,//第三抽獎勵
        ThirdReward = 3,//第四抽獎勵
    }

    #region 界面组件
    private GameObject m_SpecialTabBtn;
    private GameObject m_SpecialNewIcon;
    private GameObject m_FirstTabBtn;
    private GameObject m_FirstNewIcon;

    private GameObject m_SpecialRoot;
    private UIGrid m_SpecialItemRoot;

    private GameObject m_FirstRoot;
    private UIGrid m_FirstItemRoot;

    private Transform m_itemRoot;
    /// <summary>
    /// Selected item ids, -1 meaning empty. MondayLuckDrawSelectItem reads these directly to find a
    /// free slot, so -1 must stay the empty marker.
    /// </summary>
    public int m_specialRewardId = -1;
    public int m_firstRewardId1 = -1;
    public int m_firstRewardId2 = -1;
    private GameObject m_SpecialItem;
    private GameObject m_SpecialEmptyItem;
    private GameObject m_FirstItem1;
    private GameObject m_FirstEmptyItem1;
    private GameObject m_FirstItem2;
    private GameObject m_FirstEmptyItem2;

    private GameObject m_SelectItemPref;

    private UILabel m_TitleLabel;

    private GameObject m_ConfirmBtn;
    #endregion

    private RewardState m_curState;

    /// <summary>
    /// Both counts are rebuilt from zero on every UpdateTitleLabel call.
    /// </summary>
    private int m_specialRewardSelectedCount;
    private int m_firstRewardSelectedCount;

    private int m_BitNum;

    /// <summary>
    /// Extra node created once under this panel and passed to every grid's HideChildren and
    /// GetChild call. The null check keeps it from being created again.
    /// </summary>
    GameObject itemRoot01;
    public override void Awake()
    {
        if (itemRoot01 == null)
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(7601);
        var attr = GetAttrList();
        // Attribute list order is fixed by the prefab: objects 0–1 are the tabs, 2–3 the grids,
        // 4–5 their roots, 6 the fixed item row, 7–12 the item/placeholder pair for each slot, 13
        // the entry prefab, 14 confirm, and 15–16 the tab markers.
        m_SpecialTabBtn = attr.m_lstGameObj[0];
        m_FirstTabBtn = attr.m_lstGameObj[1];
        m_SpecialItemRoot = attr.m_lstGameObj[2].GetComponent<UIGrid>();
        m_FirstItemRoot = attr.m_lstGameObj[3].GetComponent<UIGrid>();
        m_SpecialRoot = attr.m_lstGameObj[4];
        m_FirstRoot = attr.m_lstGameObj[5];
        m_itemRoot = attr.m_lstGameObj[6].transform;
        m_SpecialItem = attr.m_lstGameObj[7];
        m_SpecialEmptyItem = attr.m_lstGameObj[8];
        m_FirstItem1 = attr.m_lstGameObj[9];
        m_FirstEmptyItem1 = attr.m_lstGameObj[10];
        m_FirstItem2 = attr.m_lstGameObj[11];
        m_FirstEmptyItem2 = attr.m_lstGameObj[12];
        m_SelectItemPref = attr.m_lstGameObj[13];
        m_ConfirmBtn = attr.m_lstGameObj[14];
        m_SpecialNewIcon = attr.m_lstGameObj[15];
        m_FirstNewIcon = attr.m_lstGameObj[16];

        m_TitleLabel = attr.m_lstLabel[0];

        // Buttons 0, 1 and 2 are close, special tab and first tab.
        UIEventListener.Get(attr.m_lstUIButton[0].gameObject).onClick = OnClickClose;
        UIEventListener.Get(attr.m_lstUIButton[1].gameObject).onClick = OnSpecialTabClick;
        UIEventListener.Get(attr.m_lstUIButton[2].gameObject).onClick = OnFirstTabClick;
        UIEventListener.Get(m_ConfirmBtn).onClick = OnClickConfirm;

        OnEnable();
    }

    public override void OnEnable()
    {
        // Each enable reloads the ids from mission data or defaults, so choices that were never
        // confirmed are replaced when the panel is enabled again.
        Init();
        // Paired with the UnRegisterEvent in OnDisable, which OnDestroy also calls.
        CEventManager.Instance.RegisterEvent(EEventType.Event_MondayLuckDrawSelectItemNewIcon, CheckNewIcon);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_MondayLuckDrawSelectItemNewIcon, CheckNewIcon);
    }

    public override void OnDestroy()
    {
        OnDisable();
    }

    /// <summary>
    /// UpdateItems must come before the pools, because the pools tick entries by comparing against
    /// the three ids. m_curState must be set before SetPanel, because its UpdateTitleLabel reads
    /// it.
    /// </summary>
    private void Init()
    {
        UpdateItems();
        InitSpecialItemPool();
        InitFirstItemPool();
        m_curState = RewardState.SpecialReward;
        SetPanel(RewardState.SpecialReward);
        UpdateBtnState();
        CheckNewIcon();
    }

    /// <summary>
    /// A tab marker shows if any row of its type is unlocked, has ShowNewMDId within 1965–1982, and
    /// still has that mission data at 0. Rows of any other RewardType are ignored.
    /// </summary>
    private void CheckNewIcon()
    {
        bool showSpecial = false;
        bool showFirst = false;

        List<FB_MondayLuckDrawItem> data = FB_MondayLuckDrawItemProvider.Instance.ListData;
        for (int i = 0; i < data.Count; i++)
        {
            if (data[i].ShowNewMDId >= 1965 && data[i].ShowNewMDId <= 1982 && GameManager.gameManager.PlayerDataPool.AttrData.Level >= data[i].UnlockLevel &&
                GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)data[i].ShowNewMDId) == 0)
            {
                if (data[i].RewardType == 0)
                {
                    showSpecial = true;
                }

                if (data[i].RewardType == 1)
                {
                    showFirst = true;
                }
            }
        }

        m_SpecialNewIcon.SetActive(showSpecial);
        m_FirstNewIcon.SetActive(showFirst);
    }
    
    private void UpdateItems()
    {
        // Base row 1 supplies the default slot ids and the fixed item list. Without it the ids
        // keep their current values and nothing is drawn.
        FB_MondayLuckDrawBase baseData = FB_MondayLuckDrawBaseProvider.Instance.GetDataById(1);
        if (baseData == null)
        {
            return;
        }

        // Each slot takes its mission data (1841, 1842, 1843) when nonzero, else the base list
        // entry at index 0, 1 or 2. Example: 1842 still 0 gives m_firstRewardId1 = GetItemList(1).
        if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)1841) == 0)
        {
            m_specialRewardId = baseData.GetItemList(0);
        }
        else
        {
            m_specialRewardId = (int)GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)1841);
        }

        if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)1842) == 0)
        {
            m_firstRewardId1 = baseData.GetItemList(1);
        }
        else
        {
            m_firstRewardId1 = (int)GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)1842);
        }

        if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)1843) == 0)
        {
            m_firstRewardId2 = baseData.GetItemList(2);
        }
        else
        {
            m_firstRewardId2 = (int)GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)1843);
        }

        #region 道具
        // Base list indices 0–2 are the slot defaults, so the fixed item row starts at child 3,
        // using the list entry at the same index.
        for (int i = 3; i < m_itemRoot.childCount; i++)
        {
            CItem item = new CItem();
            item.ItemId = baseData.GetItemList(i);
            var defaultItem = FB_MondayLuckDrawItemProvider.Instance.GetDataById(item.ItemId);
            if (defaultItem == null)
            {
                // A missing item row ends UpdateItems at once, which skips the remaining children
                // and UpdateSelectItems as well.
                return;
            }
            item.ItemCount = defaultItem.ItemCount;
            GameObject itemGo = m_itemRoot.GetChild(i).gameObject;
            CheckAndAddComp<UIItemCtrl>(itemGo).ChangeItem(item, m_BitNum);
            CheckAndAddComp<UIItemCtrl>(itemGo).SetBtnOnClickNoneBtnAndNoneGetPath();
        }
        #endregion
        UpdateSelectItems();
    }

    /// <summary>
    /// Each slot shows its item with the table's count when its id is set, or the placeholder when
    /// it is -1. An id with no table row stops the method and leaves the later slots as they were.
    /// </summary>
    private void UpdateSelectItems()
    {
        FB_MondayLuckDrawItem defaultItem = null;

        CItem special = new CItem();
        if (m_specialRewardId != -1)
        {
            defaultItem = FB_MondayLuckDrawItemProvider.Instance.GetDataById(m_specialRewardId);
            if (defaultItem == null)
            {
                return;
            }
            special.ItemId = m_specialRewardId;
            special.ItemCount = defaultItem.ItemCount;
            CheckAndAddComp<UIItemCtrl>(m_SpecialItem).ChangeItem(special, m_BitNum);
            CheckAndAddComp<UIItemCtrl>(m_SpecialItem).SetBtnOnClickNoneBtnAndNoneGetPath();
            m_SpecialItem.SetActive(true);
            m_SpecialEmptyItem.SetActive(false);
        }
        else
        {
            m_SpecialItem.SetActive(false);
            m_SpecialEmptyItem.SetActive(true);
        }

        CItem first1 = new CItem();
        if (m_firstRewardId1 != -1)
        {
            defaultItem = FB_MondayLuckDrawItemProvider.Instance.GetDataById(m_firstRewardId1);
            if (defaultItem == null)
            {
                return;
            }
            first1.ItemId = m_firstRewardId1;
            first1.ItemCount = defaultItem.ItemCount;
            CheckAndAddComp<UIItemCtrl>(m_FirstItem1).ChangeItem(first1, m_BitNum);
            CheckAndAddComp<UIItemCtrl>(m_FirstItem1).SetBtnOnClickNoneBtnAndNoneGetPath();
            m_FirstItem1.SetActive(true);
            m_FirstEmptyItem1.SetActive(false);
        }
        else
        {
            m_FirstItem1.SetActive(false);
            m_FirstEmptyItem1.SetActive(true);
        }

        CItem first2 = new CItem();
        if (m_firstRewardId2 != -1)
        {
            defaultItem = FB_MondayLuckDrawItemProvider.Instance.GetDataById(m_firstRewardId2);
            if (defaultItem == null)
            {
                return;
            }
            first2.ItemId = m_firstRewardId2;
            first2.ItemCount = defaultItem.ItemCount;
            CheckAndAddComp<UIItemCtrl>(m_FirstItem2).ChangeItem(first2, m_BitNum);
            CheckAndAddComp<UIItemCtrl>(m_FirstItem2).SetBtnOnClickNoneBtnAndNoneGetPath();
            m_FirstItem2.SetActive(true);
            m_FirstEmptyItem2.SetActive(false);
        }
        else
        {
            m_FirstItem2.SetActive(false);
            m_FirstEmptyItem2.SetActive(true);
        }
    }

    private void InitSpecialItemPool()
    {
        // Existing entries are hidden first, and GetChild then supplies one entry per RewardType 0
        // row, in table order.
        NGUITools.HideChildren(m_SpecialItemRoot.gameObject, itemRoot01);

        List<FB_MondayLuckDrawItem> rewardData = FB_MondayLuckDrawItemProvider.Instance.ListData;
        int specialState = -1;
        bool isLimit = false;
        for (int i = 0; i < rewardData.Count; i++)
        {
            if (rewardData[i].RewardType == 0)
            {
                GameObject itemObj = NGUITools.GetChild(m_SpecialItemRoot.gameObject, itemRoot01, m_SelectItemPref);
                MondayLuckDrawSelectItem item = CheckAndAddComp<MondayLuckDrawSelectItem>(itemObj);

                var itemData = new CItem();
                itemData.ItemId = rewardData[i].ID;
                itemData.ItemCount = rewardData[i].ItemCount;

                // The entry holding the current special id is passed index 0 so it starts ticked.
                // All others get -1.
                if (rewardData[i].ID == m_specialRewardId)
                {
                    specialState = 0;
                }
                else
                {
                    specialState = -1;
                }

                // CountLimit -1 means no limit. Otherwise the row is limited once its MDId mission
                // data equals CountLimit. Example: CountLimit 3 with data 3 is limited, with data
                // 2 it is not.
                if (rewardData[i].CountLimit != -1 && GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)rewardData[i].MDId) == rewardData[i].CountLimit)
                {
                    isLimit = true;
                }
                else
                {
                    isLimit = false;
                }
                item.Init(this, itemData, specialState, 0, rewardData[i].UnlockLevel, isLimit, rewardData[i]);
            }
        }

        m_SpecialItemRoot.Reposition();
    }

    private void InitFirstItemPool()
    {
        NGUITools.HideChildren(m_FirstItemRoot.gameObject, itemRoot01);

        List<FB_MondayLuckDrawItem> rewardData = FB_MondayLuckDrawItemProvider.Instance.ListData;
        int firstState = -1;
        bool isLimit = false;
        for (int i = 0; i < rewardData.Count; i++)
        {
            if (rewardData[i].RewardType == 1)
            {
                GameObject itemObj = NGUITools.GetChild(m_FirstItemRoot.gameObject, itemRoot01, m_SelectItemPref);
                MondayLuckDrawSelectItem item = CheckAndAddComp<MondayLuckDrawSelectItem>(itemObj);

                CItem itemData = new CItem();
                itemData.ItemId = rewardData[i].ID;
                itemData.ItemCount = rewardData[i].ItemCount;

                // Slot 1 is matched before slot 2, so if both ids are equal the entry is given
                // index 1.
                if (rewardData[i].ID == m_firstRewardId1)
                {
                    firstState = 1;
                }
                else if (rewardData[i].ID == m_firstRewardId2)
                {
                    firstState = 2;
                }
                else
                {
                    firstState = -1;
                }

                if (rewardData[i].CountLimit != -1 && GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)rewardData[i].MDId) == rewardData[i].CountLimit)
                {
                    isLimit = true;
                }
                else
                {
                    isLimit = false;
                }
                item.Init(this, itemData, firstState, 1, rewardData[i].UnlockLevel, isLimit, rewardData[i]);
            }
        }

        m_FirstItemRoot.Reposition();
    }

    /// <summary>
    /// Counts the filled slots of the current tab and builds the title as text followed by "(n/1)"
    /// or "(n/2)" in NGUI colour tags, where "[-]" closes a colour. Example: one first slot filled
    /// gives n = 1, below 2, so n takes the shortage colour.
    /// </summary>
    private void UpdateTitleLabel()
    {
        m_specialRewardSelectedCount = 0;
        m_firstRewardSelectedCount = 0;

        switch (m_curState)
        {
            case RewardState.SpecialReward:
                if (m_specialRewardId != -1)
                {
                    m_specialRewardSelectedCount++;
                }

                string colorState = "[5FFFB9]";
                if (m_specialRewardSelectedCount < 1)
                {
                    colorState = "[FF5D6B]";
                }

                // Get and Recycle are paired, and the string is taken before the builder is handed
                // back.
                StringBuilder sb = MyStrBuilder.Get();
                sb.Append(StrDictionary.GetClientDictionaryString(2011925));
                sb.Append(" [5FFFB9](");
                sb.Append("[-]");
                sb.Append(colorState);
                sb.Append(m_specialRewardSelectedCount);
                sb.Append("[-][5FFFB9]/1)[-]");
                string textString1 = sb.ToString();
                MyStrBuilder.Recycle(sb);
                m_TitleLabel.text = textString1;
                break;
            case RewardState.FirstReward:
                if (m_firstRewardId1 != -1)
                {
                    m_firstRewardSelectedCount++;
                }
                if (m_firstRewardId2 != -1)
                {
                    m_firstRewardSelectedCount++;
                }

                string colorState2 = "[5FFFB9]";
                if (m_firstRewardSelectedCount < 2)
                {
                    colorState2 = "[FF5D6B]";
                }

                StringBuilder sb2 = MyStrBuilder.Get();
                sb2.Append(StrDictionary.GetClientDictionaryString(2011926));
                sb2.Append(" [5FFFB9](");
                sb2.Append("[-]");
                sb2.Append(colorState2);
                sb2.Append(m_firstRewardSelectedCount);
                sb2.Append("[-][5FFFB9]/2)[-]");
                string textString = sb2.ToString();
                MyStrBuilder.Recycle(sb2);
                m_TitleLabel.text = textString;
                break;
        }
    }

    #region 交互
    /// <summary>
    /// Called by an entry with its old index. The placeholder is shown directly, without
    /// UpdateSelectItems. An index outside 0–2 changes no slot, but the title and button are still
    /// refreshed.
    /// </summary>
    public void SetEmpty(int index)
    {
        #region 已经选了物品
        switch (index)
        {
            case 0:
                m_specialRewardId = -1;
                m_SpecialItem.SetActive(false);
                m_SpecialEmptyItem.SetActive(true);
                break;
            case 1:
                m_firstRewardId1 = -1;
                m_FirstItem1.SetActive(false);
                m_FirstEmptyItem1.SetActive(true);
                break;
            case 2:
                m_firstRewardId2 = -1;
                m_FirstItem2.SetActive(false);
                m_FirstEmptyItem2.SetActive(true);
                break;
        }
        #endregion
        UpdateTitleLabel();
        UpdateBtnState();
    }

    /// <summary>
    /// Stores the id, then redraws all three slots, the title and the confirm button.
    /// </summary>
    public void SetRollItem(int index, CItem vItem)
    {
        switch (index)
        {
            case 0:
                m_specialRewardId = vItem.ItemId;
                break;
            case 1:
                m_firstRewardId1 = vItem.ItemId;
                break;
            case 2:
                m_firstRewardId2 = vItem.ItemId;
                break;
        }

        UpdateSelectItems();
        UpdateTitleLabel();
        UpdateBtnState();
    }

    private void UpdateBtnState()
    {
        // Confirm is enabled only when all three slots hold an id, and its sprite swaps to match.
        bool activeState = (m_specialRewardId != -1 && m_firstRewardId1 != -1 && m_firstRewardId2 != -1);
        m_ConfirmBtn.GetComponent<UIButton>().isEnabled = activeState;
        m_ConfirmBtn.GetComponent<UISprite>().spriteName = activeState ? "1_public_Tab_1" : "1_public_Tab_2";
    }

    private void OnClickClose(GameObject Go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1.0f);

        CG_CancelMondayLuckDrawNewIcon_Ask ask = new CG_CancelMondayLuckDrawNewIcon_Ask();
        NetworkSystem.Instance.SendMessage(ask);

        UIManager.CloseUI(502);
    }

    public void OnSpecialTabClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);

        // The state is set before SetPanel so the title counts this tab. Rebuilding the pool
        // afterwards re-ticks entries from the current ids.
        m_curState = RewardState.SpecialReward;

        CG_CancelMondayLuckDrawNewIcon_Ask ask = new CG_CancelMondayLuckDrawNewIcon_Ask();
        ask.RewardType = 1;
        NetworkSystem.Instance.SendMessage(ask);

        SetPanel(RewardState.SpecialReward);
        InitSpecialItemPool();
    }

    public void OnFirstTabClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);

        m_curState = RewardState.FirstReward;

        CG_CancelMondayLuckDrawNewIcon_Ask ask = new CG_CancelMondayLuckDrawNewIcon_Ask();
        ask.RewardType = 0;
        NetworkSystem.Instance.SendMessage(ask);

        SetPanel(RewardState.FirstReward);
        InitFirstItemPool();
    }

    private void SetPanel(RewardState type)
    {
        // Both roots and both highlights are hidden first, so one tab at most is shown. A state
        // other than the two listed leaves both hidden.
        m_SpecialRoot.SetActive(false);
        m_FirstRoot.SetActive(false);

        SetTabActive(m_SpecialTabBtn.transform, false);
        SetTabActive(m_FirstTabBtn.transform, false);

        switch (type)
        {
            case RewardState.SpecialReward:
                m_SpecialRoot.SetActive(true);
                SetTabActive(m_SpecialTabBtn.transform, true);
                break;
            case RewardState.FirstReward:
                m_FirstRoot.SetActive(true);
                SetTabActive(m_FirstTabBtn.transform, true);
                break;
        }

        UpdateTitleLabel();
    }

    private void SetTabActive(Transform t, bool bActive)
    {
        // The highlight is the child named "ActivityBtn". A tab without it is left unchanged.
        Transform autoActiveBtn = t.Find("ActivityBtn");
        if (autoActiveBtn == null)
        {
            return;
        }

        autoActiveBtn.gameObject.SetActive(bActive);
    }

    private void OnClickConfirm(GameObject go)
    {
        // The set-reward request goes out only with all three slots filled. The cancel request and
        // closing happen either way.
        if (m_specialRewardId != -1 && m_firstRewardId1 != -1 && m_firstRewardId2 != -1)
        {
            CG_MondayLuckDrawSetReward_Ask ask = new CG_MondayLuckDrawSetReward_Ask();
            ask.specialItemId = m_specialRewardId;
            ask.firstItemId1 = m_firstRewardId1;
            ask.firstItemId2 = m_firstRewardId2;
            NetworkSystem.Instance.SendMessage(ask);
        }

        CG_CancelMondayLuckDrawNewIcon_Ask ask1 = new CG_CancelMondayLuckDrawNewIcon_Ask();
        NetworkSystem.Instance.SendMessage(ask1);

        UIManager.CloseUI(502);
        UIManager.CloseUI(502);
    }
    #endregion
}

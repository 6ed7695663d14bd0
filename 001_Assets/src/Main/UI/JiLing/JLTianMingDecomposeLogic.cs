/*
 * Shows up to 60 of the player's items from JiLingData list type 2 in a grid, lets the player
 * toggle them, and shows one combined reward total. Awake creates the slot root, reads the
 * inspector references, fills the grid and preselects special slots that pass JiLingData checks,
 * then registers for the decompose update event. Confirming sends the selected GUIDs in a
 * CG_JiLingDecompose packet of type 2. On the update event, the handler clears the selection,
 * rebuilds the grid, plays an effect and a sound, and fades the panel out before closing it.
 * m_SelectList drives the button, the total and the packet.
 */
using System.Collections.Generic;
using Games.Item;
using Games.TraceCurve;
using Games.UI;
using Shark;
using UnityEngine;


public class JLTianMingDecomposeLogic : ComponentBase
{
    private UIScrollView m_ScrollView;
    private UIGrid m_Grid;
    private GameObject m_ItemPrefab;
    private UIButton m_DecomposeBtn;
    /// <summary>
    /// A single label holding the sum over all selected items, whatever their money type.
    /// </summary>
    private UILabel m_MoneyLabels;
    private GameObject itemRoot01;
    
    const int BAGCOUNT = 60;
    private int money1;
    private int money2;
    private int money3;
    private int money4;
    private UICommonTitle m_title;
    /// <summary>
    /// Computed once in Awake and passed to ChangeItem for every filled slot.
    /// </summary>
    private int bitNum;
    private GameObject m_effectRoot;

    /// <summary>
    /// Slots whose item id is in this list go to m_UnLockItem, all others to m_SpecialItem.
    /// </summary>
    private List<int> m_UnLockItemId = new List<int>();
    private List<UIItemCtrl> m_SpecialItem = new List<UIItemCtrl>();
    private List<UIItemCtrl> m_UnLockItem = new List<UIItemCtrl>();
    /// <summary>
    /// Selected slots; this list enables the button, feeds the total and supplies the GUIDs sent.
    /// </summary>
    private List<UIItemCtrl> m_SelectList = new List<UIItemCtrl>();
    

    private JiLingData mJiLingData { get { return GameManager.gameManager.PlayerDataPool.JiLingData; } }

    public override void Awake()
    {
        bitNum = Utils.GetBitNumOfItemShowTypeList(10400);
        // InitInspector must run before Start, because filling the grid needs the references it
        // sets.
        InitInspector();
        Start();
        OnEnable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_JLUpdateTianMingDecompose, OnDecomposeSuccess);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_JLUpdateTianMingDecompose, OnDecomposeSuccess);
    }

    private void InitInspector()
    {
        // The slot root is made before the attribute lists are read; InitBagList uses it, and
        // OnDestroy destroys its children.
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }

        // Attribute positions are fixed: game objects 0 scroll view, 1 grid, 2 slot prefab, 3
        // title, 4 effect root; label 0 is the total; button 0 is the decompose button.
        AttributeList attr = GetAttrList();
        List<GameObject> gameObjects = attr.m_lstGameObj;
        List<UILabel> labels = attr.m_lstLabel;
        List<UISprite> sprites = attr.m_lstSprite;
        List<UITexture> textures = attr.m_lstTexture;
        List<UIButton> btns = attr.m_lstUIButton;

        m_ScrollView = gameObjects[0].GetComponent<UIScrollView>();
        m_Grid = gameObjects[1].GetComponent<UIGrid>();
        m_ItemPrefab = gameObjects[2];
        m_title = CheckAndAddComp<UICommonTitle>(gameObjects[3]);
        m_title.Init(UIConfig.JL_TianMingDecompose, true, false, MONEYTYPE.JILING, MONEYTYPE.ITEM, MONEYTYPE.BJCOIN, MONEYTYPE.BINDCOIN);
        m_effectRoot = gameObjects[4];
        m_MoneyLabels = labels[0];

        m_DecomposeBtn = btns[0];
        btns[0].onClick.Add(new EventDelegate(OnDecomposeOKBtnClick));        
    }

    private void Start()
    {
        ShowDecomposePanel();
    }

    public override void OnDestroy()
    {
        NGUITools.DestroyChildren(itemRoot01.transform);
        m_ScrollView = null;
        m_Grid = null;

        m_ItemPrefab = null;
        m_DecomposeBtn = null;
        m_MoneyLabels = null;
        itemRoot01 = null;

        m_UnLockItemId.Clear();
        m_SpecialItem.Clear();
        m_UnLockItem.Clear();
        m_SelectList.Clear();

        // Unregisters the update listener as part of teardown.
        OnDisable();
    }

    /// <summary>
    /// Fills the grid, then runs several checks on each special slot, and each check that matches
    /// selects the slot and adds it to m_SelectList. The totals are recomputed once at the end.
    /// </summary>
    private void ShowDecomposePanel()
    {
        InitBagList();
        for (int i=0;i< m_SpecialItem.Count;i++)
        {
            if (mJiLingData.TianMingSelectOther())
            {
                // For each id from GetTianMingMaxId, the level-up row at id minus 1 is read; the
                // slot is selected when its item id equals that row's first cost item. For
                // example, max id 5 reads row 4.
                List<int> lst = mJiLingData.GetTianMingMaxId();
                for (int j = 0; j < lst.Count; j++)
                {
                    FB_DestinyBaseLevelUp tianmingtable = FB_DestinyBaseLevelUpProvider.Instance.GetDataById(lst[j] - 1);
                    if (m_SpecialItem[i].Item.ItemId == tianmingtable.GetCostItemIdList(0))
                    {
                        m_SpecialItem[i].SetSelect(true);
                        m_SelectList.Add(m_SpecialItem[i]);
                    }
                }
            }

            // Each fixed item id here is paired with its own JiLingData check, and the slot is
            // selected only when that check returns true.
            if (mJiLingData.IsHaveOtherHunDunXuanJin() && m_SpecialItem[i].Item.ItemId == 102600012)
            {
                m_SpecialItem[i].SetSelect(true);
                m_SelectList.Add(m_SpecialItem[i]);
            }

            if (mJiLingData.IsHaveOteherTianYu1() && m_SpecialItem[i].Item.ItemId == 102600020)
            {
                m_SpecialItem[i].SetSelect(true);
                m_SelectList.Add(m_SpecialItem[i]);
            }

            if (mJiLingData.IsHaveOteherTianYu2() && m_SpecialItem[i].Item.ItemId == 102600021)
            {
                m_SpecialItem[i].SetSelect(true);
                m_SelectList.Add(m_SpecialItem[i]);
            }

            if (mJiLingData.IsHaveOteherTianYu3() && m_SpecialItem[i].Item.ItemId == 102600022)
            {
                m_SpecialItem[i].SetSelect(true);
                m_SelectList.Add(m_SpecialItem[i]);
            }
        }
        UpdateSelectMoney();
    }

    /// <summary>
    /// Walks all 60 slots, filling slot i with the i-th item of list type 2 and a click handler;
    /// later slots are emptied and lose the handler. Filled slots are appended to m_UnLockItem or
    /// m_SpecialItem.
    /// </summary>
    private void InitBagList()
    {
        List<CItem> itemList = mJiLingData.GetQLDecomposeItemList(2);
        NGUITools.HideChildren(m_Grid, itemRoot01);
        int index = itemList.Count;
        for (int i = 0; i < BAGCOUNT; i++)
        {
            GameObject go = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, m_ItemPrefab);
            UIItemCtrl item = CheckAndAddComp<UIItemCtrl>(go);
            if (i < index)
            {
                item.ChangeItem(itemList[i], bitNum);
                UIEventListener.Get(go).onClick = OnSelectItem;
                if (CheckUnLockItem(itemList[i]))
                {
                    m_UnLockItem.Add(item);
                }
                else
                {
                    m_SpecialItem.Add(item);
                }
            }
            else
            {
                item.ChangeItem(null);
                UIEventListener.Get(go).onClick = null;
            }
        }
        // Layout and scroll reset run after every slot is set.
        m_Grid.Reposition();
        m_ScrollView.ResetPosition();
    }

    private void UpdateSelectMoney()
    {
        // The button is disabled while nothing is selected.
        m_DecomposeBtn.isEnabled = m_SelectList.Count == 0 ? false : true;
        int tempNum = 0;
        for (int i = 0; i < m_SelectList.Count; i++)
        {
            UIItemCtrl ctrl = m_SelectList[i];
            // Each stack with a decompose row adds MoneyNum times its count. For example, stacks
            // (MoneyNum 10, count 3) and (5, 2) give 30 + 10 = 40. Stacks without a row add
            // nothing.
            FB_JiLingDecompose data = FB_JiLingDecomposeProvider.Instance.GetDataById(ctrl.Item.ItemId);
            if (data != null)
            {
                int moneyPerItem = data.MoneyNum;
                int count = ctrl.Item.ItemCount;
                tempNum += moneyPerItem * count;
            }
        }
       
        SetMoneyLabel(m_MoneyLabels, tempNum);
    }

    private void GetUnLockItemId()
    {
        List<FB_JiLingDecompose> decomposeList = FB_JiLingDecomposeProvider.Instance.ListData;
        for (int i = 0; i < decomposeList.Count; i++)
        {
            int type = decomposeList[i].DecomposeType;
        }
    }

    /// <summary>
    /// A linear scan that returns true when the item's id is in m_UnLockItemId.
    /// </summary>
    private bool CheckUnLockItem(CItem vItem)
    {
        for (int i = 0; i < m_UnLockItemId.Count; i++)
        {
            if (m_UnLockItemId[i] == vItem.ItemId)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Collects backpack items whose item tab has UseLogicId 43 and moves those whose id appears in
    /// m_UnLockItemId into the second list. Walking backwards keeps unvisited indices stable while
    /// removing. The first group comes first in the result, and each group is sorted with
    /// JiLingData.CompareTo.
    /// </summary>
    private List<CItem> GetDecomposeItemList()
    {
        List<CItem> arr = GameManager.gameManager.PlayerDataPool.BackPack.GetList();
        List<CItem> lockedItemList = new List<CItem>();
        List<CItem> unlockedItemList = new List<CItem>();
        for (int i = 0; i < arr.Count; i++)
        {
            CItem item = arr[i];
            if (item.GetCommonItemTab.UseLogicId == 43)
            {
                lockedItemList.Add(item);
            }
        }
        for (int i = lockedItemList.Count - 1; i >= 0; i--)
        {
            CItem item = lockedItemList[i];
            for (int j = 0; j < m_UnLockItemId.Count; j++)
            {
                if (item.ItemId == m_UnLockItemId[j])
                {
                    unlockedItemList.Add(item);
                    lockedItemList.Remove(item);
                }
            }
        }
        lockedItemList.Sort(mJiLingData.CompareTo);
        unlockedItemList.Sort(mJiLingData.CompareTo);
        List<CItem> rtnList = new List<CItem>();
        rtnList.AddRange(lockedItemList);
        rtnList.AddRange(unlockedItemList);
        return rtnList;
    }

    /// <summary>
    /// Below 100000 the count prints in full; from 100000 up it becomes Utils.GetBigValueString
    /// output plus "+".
    /// </summary>
    void SetMoneyLabel(UILabel nLabel, long nCount)
    {
        if (nCount < 100000)
        {
            nLabel.text = nCount.ToString();
        }
        else
        {
            nLabel.text = Utils.GetBigValueString(nCount) + "+";
        }
    }

    /// <summary>
    /// Toggles the highlight and the m_SelectList membership together, then recomputes the total.
    /// </summary>
    public void OnSelectItem(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SOUND_UI_ID.SOUND_UI_NORMAL_CLICK);
        UIItemCtrl item = CheckAndAddComp<UIItemCtrl>(go);
        if (item == null)
        {
            return;
        }
        item.SetSelect(!item.IsSelect);
        if (m_SelectList.Contains(item))
        {
            m_SelectList.Remove(item);
        }
        else
        {
            m_SelectList.Add(item);
        }
        UpdateSelectMoney();
    }

    public void OnDecomposeOKBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SOUND_UI_ID.SOUND_UI_NORMAL_TEN_CLICK);
        // With nothing selected, only the click sound plays.
        if (m_SelectList.Count == 0)
        {
            return;
        }
        SendMsg();
    }

    /// <summary>
    /// Gathers the GUIDs of the selected slots and sends them with type 2, which matches
    /// InitBagList's list type. No per-item effect or sound plays here.
    /// </summary>
    private void SendMsg()
    {
        List<long> decomposeGuidList = new List<long>();
        for (int i = 0; i < m_SelectList.Count; i++)
        {
            GameManager.gameManager.PlayerDataPool.CombatPowerDelayTime = 0.5f;
            decomposeGuidList.Add(m_SelectList[i].Item.ItemGuid);
        }
        CG_JiLingDecompose packet = new CG_JiLingDecompose();
        packet.type = 2;
        packet.DecomposeList.AddRange(decomposeGuidList);
        NetworkSystem.Instance.SendMessage(packet);
    }

    /// <summary>
    /// Runs on Event_JLUpdateTianMingDecompose. It empties the selection and rebuilds the grid
    /// without reapplying the preselection, so the total shows 0 and the button is disabled.
    /// </summary>
    void OnDecomposeSuccess()
    {
        for (int i = 0; i < m_SelectList.Count; i++)
        {
            m_SelectList[i].SetSelect(false);
        }
        m_SelectList.Clear();
        InitBagList();
        UpdateSelectMoney();
        // The tip effect is created only when the effect root has no children, so effects don't
        // stack.
        if (m_effectRoot.transform.childCount <= 0)
        {
            EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_fenjie_01_tip", m_effectRoot, 0, "WS_UI_fenjie_01_tip", 1000);
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(SOUND_ID.SOUND_UI_TM_DECOMPOSE);
        // If a TweenAlpha is present, it plays backwards over 1 second and then closes the panel;
        // otherwise the panel stays open.
        TweenAlpha mTween = gameObject.GetComponent<TweenAlpha>();
        if (mTween != null)
        {
            mTween.duration = 1f;
            mTween.SetOnFinished(OnCloseBtnClick);
            mTween.PlayReverse();
        }
    }

    public void OnCloseBtnClick()
    {
        // Closes the panel without playing a sound.
        UIManager.CloseUI(UIConfig.JL_TianMingDecompose);
    }

}

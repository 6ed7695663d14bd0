/*
 * Shows up to 60 of the player's items from JiLingData list type 1 in a grid, lets the player
 * toggle them, and shows reward totals split over three money labels. Awake reads the inspector
 * references, fills the grid, preselects every slot whose item id is not in m_UnLockItemId, and
 * registers for the decompose update event. Confirming sends the GUIDs of all selected slots in a
 * CG_JiLingDecompose packet of type 1. When the update event arrives, the handler clears the
 * selection, rebuilds the grid, shows a tip effect and fades the panel out before closing it.
 * m_SelectList is the shared state behind the button state, the totals and the packet.
 */
using System.Collections.Generic;
using Games.Item;
using Games.TraceCurve;
using Games.UI;
using Shark;
using UnityEngine;


public class JLQiLingDecomposeLogic:ComponentBase
{
    private UIScrollView m_ScrollView;
    private UIGrid m_Grid;
    private GameObject m_ItemPrefab;
    private UIButton m_DecomposeBtn;
    private GameObject itemRoot01;
    /// <summary>
    /// The grid always gets exactly this many slots; items past the 60th in the list get no slot.
    /// </summary>
    const int BAGCOUNT = 60;
    private int money1;
    private int money2;
    private int money3;
    private int money4;
    private UICommonTitle m_title;
    /// <summary>
    /// Index 0 shows the JILING total, 1 the ITEM total and 2 the BJCOIN total; InitInspector fills
    /// them from the first three attribute labels, so that list needs at least three.
    /// </summary>
    private UILabel[] m_MoneyLabels = new UILabel[3];
    /// <summary>
    /// Computed once in Awake and passed to ChangeItem for every filled slot.
    /// </summary>
    private int bitNum;
    private GameObject m_effectRoot;

    /// <summary>
    /// Ids read by CheckUnLockItem: slots holding one of these go to m_UnLockItem, all others to
    /// m_SpecialItem.
    /// </summary>
    private List<int> m_UnLockItemId = new List<int>();
    private List<UIItemCtrl> m_SpecialItem = new List<UIItemCtrl>();
    private List<UIItemCtrl> m_UnLockItem = new List<UIItemCtrl>();
    /// <summary>
    /// Selected slots in the order they were chosen; this list enables the button, feeds the totals
    /// and supplies the GUIDs sent to the server.
    /// </summary>
    private List<UIItemCtrl> m_SelectList = new List<UIItemCtrl>();

    /// <summary>
    /// Read from the player data pool on every access rather than cached.
    /// </summary>
    private JiLingData mJiLingData { get { return GameManager.gameManager.PlayerDataPool.JiLingData; } }

    public override void Awake()
    {
        bitNum = Utils.GetBitNumOfItemShowTypeList(10400);
       
        
        // InitInspector must run first, because Start reaches InitBagList and UpdateSelectMoney,
        // which use the grid, prefab, labels, button and itemRoot01 it sets.
        InitInspector();
        Start();
        // Registering here lets the decompose result reach OnDecomposeSuccess; OnDisable removes
        // the listener.
        OnEnable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_JLUpdateQiLingDecompose, OnDecomposeSuccess);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_JLUpdateQiLingDecompose, OnDecomposeSuccess);
    }


    private void InitInspector()
    {
        // Attribute positions are fixed: game objects 0 scroll view, 1 grid, 2 slot prefab, 3
        // title, 4 effect root; button 0 is the decompose button.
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
        m_title.Init(UIConfig.JL_QiLingDecompose, true, false, MONEYTYPE.JILING, MONEYTYPE.ITEM, MONEYTYPE.BJCOIN, MONEYTYPE.BINDCOIN);
        m_effectRoot = gameObjects[4];
        for (int i = 0;i<m_MoneyLabels.Length;i++)
        {
            m_MoneyLabels[i] = labels[i];
        }

        m_DecomposeBtn = btns[0];
        btns[0].onClick.Add(new EventDelegate(OnDecomposeOKBtnClick));

        // itemRoot01 is created once under this object; InitBagList hands it to the grid helpers,
        // and OnDestroy destroys its children.
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }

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
    }

    /// <summary>
    /// Fills the grid, then marks each slot sorted into m_SpecialItem as selected and adds it to
    /// m_SelectList, so the panel opens with those items chosen and the totals already include
    /// them.
    /// </summary>
    private void ShowDecomposePanel()
    {
        InitBagList();
        for (int i=0;i< m_SpecialItem.Count;i++)
        {
            m_SpecialItem[i].SetSelect(true);
            m_SelectList.Add(m_SpecialItem[i]);
        }
        UpdateSelectMoney();
    }

    /// <summary>
    /// Walks all 60 slots: slot i shows the i-th item and gets OnSelectItem as its click handler,
    /// while slots at or past the item count are emptied and lose the handler. For example, with 7
    /// items, slots 0 to 6 are filled and clickable and 7 to 59 are blank. Filled slots are
    /// appended to m_UnLockItem or m_SpecialItem, so callers must empty those lists before calling
    /// again.
    /// </summary>
    private void InitBagList()
    {
        List<CItem> itemList = mJiLingData.GetQLDecomposeItemList(1);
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
				if(CheckUnLockItem(itemList[i]))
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
        // Layout and scroll reset run after every slot is set, so the grid accounts for all of
        // them.
        m_Grid.Reposition();
        m_ScrollView.ResetPosition();
    }

    private void UpdateSelectMoney()
    {
        // The button is disabled while nothing is selected.
        m_DecomposeBtn.isEnabled = m_SelectList.Count == 0 ? false : true;               
        int tempNum1 = 0;
        int tempNum2 = 0;
        int tempNum3 = 0;
        for (int i=0;i<m_SelectList.Count;i++)
        {
            // An item with no decompose row adds nothing to any total.
            FB_JiLingDecompose data = FB_JiLingDecomposeProvider.Instance.GetDataById(m_SelectList[i].Item.ItemId);
            if (data != null)
            {
                int moneyNum = data.MoneyNum;
                int count = m_SelectList[i].Item.ItemCount;
                MONEYTYPE type = (MONEYTYPE)data.MoneyType;
                // Each selected stack adds MoneyNum times its count to the total for its money
                // type. For example, a stack of 4 with MoneyNum 25 and type ITEM adds 100 to
                // tempNum2. Other money types are ignored.
                switch (type)
                {
                    case MONEYTYPE.JILING:
                        tempNum1 += moneyNum * count;
                        break;
                    case MONEYTYPE.ITEM:
                        tempNum2 += moneyNum * count;
                        break;
                    case MONEYTYPE.BJCOIN:
                        tempNum3 += moneyNum * count;
                        break;
                }
            }
        }
        SetMoneyLabel(m_MoneyLabels[0], tempNum1);
        SetMoneyLabel(m_MoneyLabels[1], tempNum2);
        SetMoneyLabel(m_MoneyLabels[2], tempNum3);
    }

    private void GetUnLockItemId()
    {
        List<FB_JiLingDecompose> decomposeList = FB_JiLingDecomposeProvider.Instance.ListData;
        for (int i=0;i<decomposeList.Count;i++)
        {
            int type = decomposeList[i].DecomposeType;
        }
    }

    /// <summary>
    /// A linear scan that returns true as soon as the item's id is found in m_UnLockItemId.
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
    /// Collects backpack items whose item tab has UseLogicId 43, then moves those whose id appears
    /// in m_UnLockItemId into a second list.
    /// </summary>
    private List<CItem> GetDecomposeItemList()
    {
        List<CItem> arr = GameManager.gameManager.PlayerDataPool.BackPack.GetList();
        List<CItem> list = new List<CItem>();
		List<CItem> list2= new List<CItem>();
        for (int i = 0; i < arr.Count; i++)
        {
            CItem item = arr[i];
            if(item.GetCommonItemTab.UseLogicId == 43)
            {
                list.Add(item);
            }
        }
		// Walking backwards keeps the entries still to be visited at their indices when an item is
		// removed.
		for(int i = list.Count-1;i>=0;i--)
		{
			CItem item = list[i];
			for(int j = 0;j<m_UnLockItemId.Count;j++)
			{
				if(item.ItemId == m_UnLockItemId[j])
				{
					list2.Add(item);
					list.Remove(item);
				}
			}
		}
        list.Sort(mJiLingData.CompareTo);
		list2.Sort(mJiLingData.CompareTo);
		// Items not in m_UnLockItemId come first, then the rest, and each group is sorted with
		// JiLingData.CompareTo.
		List<CItem> rtnList = new List<CItem>();
		rtnList.AddRange(list);
		rtnList.AddRange(list2);
        return rtnList;     
    }

    /// <summary>
    /// Values below 100000 print in full, so 99999 shows as "99999"; from 100000 up, the text is
    /// Utils.GetBigValueString output followed by "+".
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
    /// Flips the slot's highlight and its membership in m_SelectList together; the two stay in step
    /// only while selection changes go through this method, ShowDecomposePanel and
    /// OnDecomposeSuccess.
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
        // With nothing selected, only the click sound plays and no packet is sent.
        if (m_SelectList.Count == 0)
        {
            return;
        }
        List<long> guidList = new List<long>();
        for (int i = 0; i < m_SelectList.Count; i++)
        {
            GameManager.gameManager.PlayerDataPool.CombatPowerDelayTime = 0.5f;
            guidList.Add(m_SelectList[i].Item.ItemGuid);
            // The effect and the decompose sound are played once for each selected slot.
            EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_shenpu_07_tunshi", m_SelectList[i].gameObject, 0, "WS_UI_shenpu_07_tunshi", 1000);
            GameManager.gameManager.SoundManager.PlaySoundEffect(SOUND_ID.SOUND_UI_JL_DECOMPOSE);
        }
        CG_JiLingDecompose packet = new CG_JiLingDecompose();
        // Type 1 matches the list type that InitBagList requests.
        packet.type = 1;
        packet.DecomposeList.AddRange(guidList);
        NetworkSystem.Instance.SendMessage(packet);
    }

    /// <summary>
    /// Runs on Event_JLUpdateQiLingDecompose. It resets the selection and rebuilds the grid without
    /// repeating the preselection, so the totals drop to 0 and the button is disabled.
    /// </summary>
    void OnDecomposeSuccess()
    {
        for (int i = 0; i < m_SelectList.Count; i++)
        {
            m_SelectList[i].SetSelect(false);
        }
        m_SelectList.Clear();
        // InitBagList appends to these lists, so they are emptied first to avoid duplicate
        // entries.
        m_SpecialItem.Clear();
        m_UnLockItem.Clear();
        InitBagList();
        UpdateSelectMoney();
        // The tip effect is created only when the effect root has no children, so repeated results
        // don't stack copies.
        if (m_effectRoot.transform.childCount <= 0)
        {
            EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_fenjie_01_tip", m_effectRoot, 0, "WS_UI_fenjie_01_tip", 1000);
        }
        // If a TweenAlpha is present, it plays backwards over 1 second and then closes the panel;
        // without one, the panel stays open.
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
        GameManager.gameManager.SoundManager.PlaySoundEffect(SOUND_UI_ID.SOUND_UI_OPEN);
        UIManager.CloseUI(UIConfig.JL_QiLingDecompose);
    }

}

/*
 * Lists the player's backpack items whose common-item table entry has UseLogicId 60, lets the
 * player pick some of them, and asks the server to decompose the picked ones. SetLingGangBagList
 * filters and sorts the items and cuts them into rows of five, which OnRenderWrapContent paints
 * row by row into the recycled wrap content. m_CacheSelectList holds the current picks:
 * ResetOnStart fills it with every listed item, OnItemClick toggles entries in it, and UpdateBtn
 * totals it. A success event rebuilds the list, replays the effect and closes the panel after a
 * delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Shark;
using Games.GlobeDefine;
using Games.Item;

public class LingGangFenJieUI : ComponentBase
{
    private UIScrollView m_ScrollView;
    private UICustomWrapContent m_WrapContent;
    private UIWrapContentHelper m_WrapContentHelper;
    private int BAG_COLUMNS;
    private int BAG_CAPACITY;
    /// <summary>
    /// Rows of at most BAG_COLUMNS items in display order, rebuilt by every RefreshContent.
    /// </summary>
    private List<List<CItem>> bagList;
    /// <summary>
    /// Items currently picked for decomposition, matched by ItemGuid; after each refresh it holds
    /// every listed item.
    /// </summary>
    private List<CItem> m_CacheSelectList;

    private UILabel m_LingGangStepExp;
    private UILabel m_Desc;
    private UIButton FenJieBtn;
    private UICommonTitle m_titlel;
    /// <summary>
    /// Display bit count computed from show type 10400 and passed to every slot's ChangeItem.
    /// </summary>
    private int bitNum;
    private GameObject m_fenJieEffectRoot;
    private GameObject m_fenJieEffectPrefab;
    private GameObject m_fenJieEffect;

    /// <summary>
    /// Order matters here: Init sets m_WrapContent before the helper wraps it, and RefreshContent
    /// must run before UpdateBtn so the total comes from the freshly filled selection.
    /// </summary>
    public override void Awake()
    {
      
        bitNum = Utils.GetBitNumOfItemShowTypeList(10400);
        Init();
        HandleOnEnable();

        m_WrapContentHelper = UIWrapContentHelper.Create(m_WrapContent);
        m_WrapContentHelper.OnRenderEvent = OnRenderWrapContent;
        RefreshContent();
        UpdateBtn();
    }


    /// <summary>
    /// Called from Awake, not from OnEnable; the matching unregister runs in OnDestroy, so the
    /// listener lives as long as the component.
    /// </summary>
    public void HandleOnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_LingGangFenJieSuccess, OnFenJieSuccess);
    }



    public void HandleOnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_LingGangFenJieSuccess, OnFenJieSuccess);
    }

    /// <summary>
    /// Unregistering here stops a late success event from calling into this destroyed panel.
    /// </summary>
    public override void OnDestroy()
    {
        m_ScrollView = null;
        m_WrapContent = null;
        m_WrapContentHelper = null;
        bagList = null;
        m_CacheSelectList = null;
        m_LingGangStepExp = null;
        m_Desc = null;
        HandleOnDisable();
    }

    private void Init()
    {

        BAG_COLUMNS = 5;
        BAG_CAPACITY = 300;
        bagList = new List<List<CItem>>();
        m_CacheSelectList = new List<CItem>();
        AttributeList attl = GetAttrList();
        m_ScrollView = attl.m_lstGameObj[0].GetComponent<UIScrollView>();
        m_WrapContent = attl.m_lstGameObj[1].GetComponent<UICustomWrapContent>();
        // Each wrap-content child is one row and each of its children is one item slot; every slot
        // gets a UIItemCtrl and the shared click handler once, here.
        for (int i = 0; i < m_WrapContent.transform.childCount; i++)
        {
            Transform trans = m_WrapContent.transform.GetChild(i);
            for (int j = 0; j < trans.childCount; j++)
            {
                CheckAndAddComp<UIItemCtrl>(trans.GetChild(j).gameObject);
                UIEventListener.Get(trans.GetChild(j).gameObject).onClick = OnItemClick;
            }
        }
        m_titlel = CheckAndAddComp<UICommonTitle>(attl.m_lstGameObj[2]);
        m_titlel.Init(498, true, false, MONEYTYPE.MT_Bind, MONEYTYPE.MT_Diamond, MONEYTYPE.MT_Coin, MONEYTYPE.MT_None);
        m_fenJieEffectRoot = attl.m_lstGameObj[3];
        m_fenJieEffectPrefab = attl.m_lstGameObj[4];
        FenJieBtn = attl.m_lstUIButton[0];
        FenJieBtn.onClick.Add(new EventDelegate(OnFenJieBtnClick));
        m_LingGangStepExp = attl.m_lstLabel[0];
        m_Desc = attl.m_lstLabel[1];
        // The effect is instantiated once under its root, and the root stays hidden until
        // PlayFenJieEffect runs.
        m_fenJieEffect = Instantiate(m_fenJieEffectPrefab, m_fenJieEffectRoot.transform);
        m_fenJieEffectRoot.SetActive(false);
    }

    void RefreshContent()
    {
        bagList = SetLingGangBagList();
        ResetOnStart();
        m_WrapContentHelper.ResetScroll();
        // Always requests 300 / 5 = 60 rows; rows past bagList.Count are drawn as empty slots, so
        // the grid keeps its full size even with few items.
        m_WrapContentHelper.Refresh(BAG_CAPACITY / BAG_COLUMNS);
        UIManager.SetLabel(m_Desc, StrDictionary.GetClientDictionaryString(4568));
    }

    /// <summary>
    /// Sums UseParam times ItemCount over the picks; for example, picks of UseParam 10 ×3 and
    /// UseParam 5 ×1 give 35. Items without a table entry add nothing, and a total of 0 disables
    /// the button.
    /// </summary>
    private void UpdateBtn()
    {
        int nTotalPrice = 0;
        for (int i = 0; i < m_CacheSelectList.Count; i++)
        {
            FB_CommonItem cInfo = m_CacheSelectList[i].GetCommonItemTab;
            int nCount = m_CacheSelectList[i].ItemCount;
            if (cInfo != null)
            {
                nTotalPrice += cInfo.UseParam * nCount;
            }
        }

        if (nTotalPrice > 0)
        {
            m_LingGangStepExp.text = nTotalPrice.ToString();
            FenJieBtn.isEnabled = true;
        }
        else
        {
            m_LingGangStepExp.text = "0";
            FenJieBtn.isEnabled = false;
        }
    }

    /// <summary>
    /// Selects every listed item, so after each refresh all eligible items start out picked.
    /// </summary>
    public void ResetOnStart()
    {
        m_CacheSelectList.Clear();
        for(int i = 0; i < bagList.Count; i++)
        {
            for(int j = 0; j < bagList[i].Count; j++)
            {
                CItem m_item = bagList[i][j];
                m_CacheSelectList.Add(m_item);
            }
        }
    }

    private bool IsContains(long guid)
    {
        for (int i = 0; i < m_CacheSelectList.Count; i++)
        {
            if (m_CacheSelectList[i].ItemGuid == guid)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Example: 12 matching items give row = 2 and tail = 2, so the rows hold items 0–4, 5–9 and
    /// 10–11.
    /// </summary>
    public List<List<CItem>> SetLingGangBagList()
    {
        List<CItem> itemList = new List<CItem>();
        List<CItem> items = new List<CItem>();
        itemList = GameManager.gameManager.PlayerDataPool.BackPack.GetList();
        for (int i = 0; i < itemList.Count; i++)
        {
            if(itemList[i].GetCommonItemTab.UseLogicId == 60)
            {
                items.Add(itemList[i]);
            }
        }

        // Sorts descending by SortId, then quality, then stack count.
        items.Sort((x, y) => { return ItemCompare(x, y); });

        int row = items.Count / BAG_COLUMNS;
        int tail = items.Count % BAG_COLUMNS;
        List<List<CItem>> lst = new List<List<CItem>>();
        for (int i = 0; i < row; i++)
        {
            List<CItem> items1 = new List<CItem>();
            for (int j = 0; j < BAG_COLUMNS; j++)
            {
                items1.Add(items[i * BAG_COLUMNS + j]);
            }
            lst.Add(items1);
        }

        if (tail > 0)
        {
            List<CItem> items2 = new List<CItem>();
            for (int i = 0; i < tail; i++)
            {
                items2.Add(items[row * BAG_COLUMNS + i]);
            }
            lst.Add(items2);
        }
        return lst;
    }

    /// <summary>
    /// Returns y minus x at the first key that differs, which gives descending order. Equal keys
    /// return 0, and because List.Sort is not stable, the order of tied items may vary.
    /// </summary>
    public int ItemCompare(CItem x, CItem y)
    {
        if (x.SortId() != y.SortId())
        {
            return (y.SortId() - x.SortId());
        }
        else if (x.GetQuality() != y.GetQuality())
        {
            return (y.GetQuality() - x.GetQuality());
        }
        else if (x.ItemCount != y.ItemCount)
        {
            return (y.ItemCount - x.ItemCount);
        }
        return 0;
    }

    /// <summary>
    /// index is a row index, and each row object needs at least BAG_COLUMNS children. Slots without
    /// an item are cleared with the no-argument ChangeItem.
    /// </summary>
    private void OnRenderWrapContent(GameObject obj, int index)
    {
        if (obj == null) { return; }
        if (index < bagList.Count)
        {
            obj.SetActive(true);
            List<CItem> items = bagList[index];
            for (int j = 0; j < BAG_COLUMNS; j++)
            {
                GameObject t = obj.transform.GetChild(j).gameObject;
                t.SetActive(true);
                if (j < items.Count)
                {
                    CItem item = items[j];
                    if (item != null)
                    {
                        CheckAndAddComp<UIItemCtrl>(t).ChangeItem(item, bitNum);
                        CheckAndAddComp<UIItemCtrl>(t).SetZhuanJingFenJieBtnOnClick();
                        // The highlight is derived from m_CacheSelectList by guid, so recycled row
                        // objects show the right state after scrolling.
                        if (IsContains(item.ItemGuid))
                        {
                            CheckAndAddComp<UIItemCtrl>(t).SetSelect(true);
                        }
                        else
                        {
                            CheckAndAddComp<UIItemCtrl>(t).SetSelect(false);
                        }
                    }
                }
                else
                {
                    CheckAndAddComp<UIItemCtrl>(t).ChangeItem();
                }
            }
        }
        else
        {
            obj.SetActive(true);
            for (int j = 0; j < BAG_COLUMNS; j++)
            {
                GameObject t = obj.transform.GetChild(j).gameObject;
                t.SetActive(true);
                CheckAndAddComp<UIItemCtrl>(t).ChangeItem();
            }
        }
    }
    private void OnItemClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        // Whether the click removes or adds is read from whether the slot's SelectIcon child is
        // active, not from m_CacheSelectList.
        bool isSelect = go.transform.Find("SelectIcon").gameObject.activeSelf;
        CItem item = CheckAndAddComp<UIItemCtrl>(go).Item;
        // Empty slots carry no item, and the click sound has already played.
        if (item == null)
        {
            return;
        }

        if (isSelect)
        {
            for (int i = 0; i < m_CacheSelectList.Count; i++)
            {
                if (m_CacheSelectList[i].ItemGuid == item.ItemGuid)
                {
                    // Removes only the first entry with this guid.
                    m_CacheSelectList.RemoveAt(i);
                    break;
                }
            }
        }
        else
        {
            m_CacheSelectList.Add(item);
        }
        UpdateBtn();
    }
    private void OnFenJieBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // Nothing is sent when no item is picked; guids are sent in pick order.
        if (m_CacheSelectList.Count > 0)
        {
            List<long> itemGuidList = new List<long>();
            for (int i = 0; i < m_CacheSelectList.Count; i++)
            {
                itemGuidList.Add(m_CacheSelectList[i].ItemGuid);
            }
            if (itemGuidList.Count > 0)
            {
                CG_LingGangDecompose_Ask req = new CG_LingGangDecompose_Ask();
                req.List.AddRange(itemGuidList);
                NetworkSystem.Instance.SendMessage(req);
            }
        }
    }
    /// <summary>
    /// Triggered by Event_LingGangFenJieSuccess. Refreshing first makes the grid and the selection
    /// match the backpack as it now stands.
    /// </summary>
    private void OnFenJieSuccess()
    {
        RefreshContent();
        PlayFenJieEffect();
        StartCoroutineManager.inst.StartCoroutine(ClosePanelAfterEffect());
    }
    /// <summary>
    /// Waits 2.2 seconds, then closes UI 498, the same id the title was initialised with. The
    /// coroutine is started on StartCoroutineManager.inst rather than on this component.
    /// </summary>
    private IEnumerator ClosePanelAfterEffect()
    {
        yield return new WaitForSeconds(2.2f);
        UIManager.CloseUI(498);
    }
    private void PlayFenJieEffect()
    {
        // Turning the root off before turning it on re-enables it every time, even when it is
        // still active from an earlier decompose.
        m_fenJieEffectRoot.SetActive(false);
        m_fenJieEffectRoot.SetActive(true);
    }
}

/*
 * Runs a tabbed treasure shop. On enable it registers for goods, money and purchase events, builds
 * up to five type tabs for shop class 6, and asks the server to open the shop. Choosing a tab, or
 * one of the buttons under m_Down, sends a goods request for a single shop id. The GC_RetShopGoods
 * reply comes back through UpdatePanel, which rebuilds the item grid with one TreasureShopTag for
 * each unlocked good. currentIndex holds the selected tab and is shared by InitType,
 * TypeBtnOnClick and the shop id lookup, while purchase results and money changes only update tips
 * and the money label.
 */
using System.Collections.Generic;
using Shark;
using UnityEngine;

public class TreasureShopPanel : ComponentBase
{
    public UIScrollView m_ScrollView;

    public UIGrid m_Grid;

    public GameObject m_Down;

    public GameObject m_ShopTag;

    public UILabel m_Money;

    public GameObject m_NoShopItem;

    private FB_ShopClass vShopClass;

    private GameObject itemRoot01;

    private int nShopType;

    private UIScrollView m_TypeScrollView;

    private UIGrid m_TypeGrid;

    private GameObject m_TypeTab;

    private GameObject itemRoot02;

    private int currentIndex;

    /// <summary>
    /// The attribute list is read by fixed position, so indices 0 to 8 must match the prefab's
    /// slots; reordering them there breaks every lookup below.
    /// </summary>
    public override void Awake()
    {
        List<GameObject> lstGameObject = GetAttrList().m_lstGameObj;

        m_ScrollView = lstGameObject[0].GetComponent<UIScrollView>();

        m_Grid = lstGameObject[1].GetComponent<UIGrid>();

        m_Down = lstGameObject[2];

        m_ShopTag = lstGameObject[3];

        m_Money = lstGameObject[4].GetComponent<UILabel>();

        m_NoShopItem = lstGameObject[5];

        m_TypeScrollView = lstGameObject[6].GetComponent<UIScrollView>();

        m_TypeGrid = lstGameObject[7].GetComponent<UIGrid>();

        m_TypeTab = lstGameObject[8];

        // Two separate nodes are kept: itemRoot01 is passed along with the goods grid and
        // itemRoot02 with the tab grid.
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(this.gameObject);
        }

        if (itemRoot02 == null)
        {
            itemRoot02 = UIManager.CreateEmptyNode(this.gameObject);
        }

        // The three buttons share one handler, and OnClickType tells them apart by the name of the
        // SureBg object's parent ("0", "1" or "2").
        UIEventListener.Get(m_Down.transform.Find("1/SureBg").gameObject).onClick = OnClickType;

        UIEventListener.Get(m_Down.transform.Find("2/SureBg").gameObject).onClick = OnClickType;

        UIEventListener.Get(m_Down.transform.Find("0/SureBg").gameObject).onClick = OnClickType;

        m_Down.SetActive(value: false);

        // Awake ends by calling OnEnable, so registration, tab building and the open request only
        // run once the references above are cached.
        OnEnable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<GC_RetShopGoods>(EEventType.Event_UPdateTreasureShopItem, UpdatePanel);

        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateTreasureMoney, UpdateMoney);

        CEventManager.Instance.RegisterEvent<bool, int, int, int>(EEventType.Event_ShopBuy, ShowBoughtItem);

        // Handlers are registered before Init and OnShow send their requests, so UpdatePanel is
        // already subscribed when the replies arrive.
        Init();

        OnShow();
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<GC_RetShopGoods>(EEventType.Event_UPdateTreasureShopItem, UpdatePanel);

        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateTreasureMoney, UpdateMoney);

        CEventManager.Instance.UnRegisterEvent<bool, int, int, int>(EEventType.Event_ShopBuy, ShowBoughtItem);
    }

    /// <summary>
    /// Calling OnDisable here removes the three event handlers when the panel is destroyed.
    /// </summary>
    public override void OnDestroy()
    {
        OnDisable();
    }

    /// <summary>
    /// Loads shop class 6 and checks that each type id in its list other than -1 has an FB_ShopType
    /// record. A missing class, or any one missing record, returns before any tab is built.
    /// </summary>
    public void Init()
    {
        vShopClass = FB_ShopClassProvider.Instance.GetDataById(6);

        if (vShopClass == null)
        {
            return;
        }

        for (int i = 0; i < vShopClass.TypeIDListLength; i++)
        {
            int iD = vShopClass.GetTypeIDList(i);

            if (iD != -1)
            {
                iD = vShopClass.GetTypeIDList(i);

                if (iD != -1 && FB_ShopTypeProvider.Instance.GetDataById(vShopClass.GetTypeIDList(i)) == null)
                {
                    return;
                }
            }
        }

        InitType();
    }

    /// <summary>
    /// Builds OPENCOUNT tabs named by their index, 0 to 4, so that TypeBtnOnClick can parse the
    /// index back out of the name. Tabs whose feature is not open are still created but hidden,
    /// which keeps each name aligned with GetTabShopTypeId. The tab at currentIndex starts out
    /// selected.
    /// </summary>
    private void InitType()
    {
        NGUITools.HideChildren(m_TypeGrid, itemRoot02);

        for (int i = 0; i < OPENCOUNT; i++)
        {
            GameObject tabObj = NGUITools.GetChild(m_TypeGrid.gameObject, itemRoot02.gameObject, m_TypeTab);

            tabObj.name = i.ToString();

            SetTypeName(tabObj.transform, i);

            if (!IsTreasureOpen(i))
            {
                tabObj.SetActive(value: false);
            }

            SetBtnSelect(tabObj.transform, currentIndex == i);

            // Requests goods for the selected tab's shop id; the reply rebuilds the grid through
            // UpdatePanel.
            UpdateShopItemList(GetTabShopTypeId(currentIndex));

            UIEventListener.Get(tabObj).onClick = TypeBtnOnClick;
        }

        m_TypeGrid.Reposition();

        m_TypeScrollView.ResetPosition();
    }

    /// <summary>
    /// Reads the tab index from the object name set in InitType, clears the selected look from
    /// every tab, marks this one, and requests its shop's goods.
    /// </summary>
    private void TypeBtnOnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);

        if (go == null)
        {
            return;
        }

        currentIndex = int.Parse(go.name);

        SetAllFalse();

        SetBtnSelect(go.transform, bSelelt: true);

        UpdateShopItemList(GetTabShopTypeId(currentIndex));
    }

    private void SetAllFalse()
    {
        Transform gridTr = m_TypeGrid.transform;

        for (int i = 0; i < gridTr.childCount; i++)
        {
            Transform trans = gridTr.GetChild(i);

            SetBtnSelect(trans, bSelelt: false);
        }
    }

    /// <summary>
    /// A selected tab gets its UIButton disabled so it cannot be pressed again, shows ActivityBtn
    /// and hides InactiveBtn; an unselected tab gets the reverse. Children that are missing are
    /// skipped.
    /// </summary>
    private void SetBtnSelect(Transform trans, bool bSelelt)
    {
        UIButton tabButton = trans.GetComponent<UIButton>();

        if (tabButton != null)
        {
            tabButton.isEnabled = !bSelelt;
        }

        Transform stateTr = trans.Find("ActivityBtn");

        if (stateTr != null)
        {
            stateTr.gameObject.SetActive(bSelelt);
        }

        stateTr = trans.Find("InactiveBtn");

        if (stateTr != null)
        {
            stateTr.gameObject.SetActive(!bSelelt);
        }
    }

    /// <summary>
    /// Both label variants get the same name, so the text does not change when the selection
    /// toggles. A tab with no FB_ShopType record keeps its prefab text.
    /// </summary>
    private void SetTypeName(Transform trans, int id)
    {
        FB_ShopType shopType = FB_ShopTypeProvider.Instance.GetDataById(GetTabShopTypeId(id));
        if (trans == null || shopType == null)
        {
            return;
        }
        Transform labelTr = trans.Find("ActivityBtn/Label");
        if (labelTr != null)
        {
            labelTr.GetComponent<UILabel>().text = shopType.Name;
        }
        labelTr = trans.Find("InactiveBtn/Label");
        if (labelTr != null)
        {
            labelTr.GetComponent<UILabel>().text = shopType.Name;
        }
    }

    /// <summary>
    /// Maps a tab index to a shop type id, e.g. tab 2 gives 62; any index outside 0 to 4 gives 0.
    /// This must stay in step with IsTreasureOpen and OPENCOUNT.
    /// </summary>
    private int GetTabShopTypeId(int id)
    {
        int result = 0;
        if (id == 0)
        {
            result = 56;
        }
        else if (id == 1)
        {
            result = 61;
        }
        else if (id == 2)
        {
            result = 62;
        }
        else if (id == 3)
        {
            result = 63;
        }
        else if (id == 4)
        {
            result = 64;
        }
        return result;
    }

    /// <summary>
    /// Tab 0 is always open, and tabs 1 to 4 each test one bit of the player's FunctionOpen flags
    /// (for example tab 4 tests 574 and tab 2 tests 575). Any other index counts as closed.
    /// </summary>
    private bool IsTreasureOpen(int id)
    {
        switch (id)
        {
            case 0:
                return true;
            case 1:
                return BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 573);
            case 2:
                return BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 575);
            case 3:
                return BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 576);
            case 4:
                return BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 574);
            default:
                return false;
        }
    }

    public void OnShow()
    {
        // Resetting HunJiangXunBaoPage to -1 makes TreasureShowPanel's draw buttons skip the
        // HunJiangXunBao request and fall through to their other branches.
        GameManager.gameManager.PlayerDataPool.HunJiangXunBaoPage = -1;

        CG_OpenTreasureShopPanel_Ask cG_OpenTreasureShopPanel_Ask = new CG_OpenTreasureShopPanel_Ask();

        NetworkSystem.Instance.SendMessage(cG_OpenTreasureShopPanel_Ask);
    }

    public void UpdateShopItemList(int TypeId)
    {
        CG_RequestShopGoods cG_RequestShopGoods = new CG_RequestShopGoods();

        cG_RequestShopGoods.ShopId = TypeId;

        NetworkSystem.Instance.SendMessage(cG_RequestShopGoods);
    }

    /// <summary>
    /// A good is shown when its ItemId has no FB_RuneAttr entry, or when the player's max-star
    /// mission value is at least the rune's UnlockTowID; a value of 30 against an UnlockTowID of 40
    /// hides it. The tag is initialised with GoodsId, not ItemId.
    /// </summary>
    public void UpdatePanel(GC_RetShopGoods vMsg)
    {
        int missionDataById = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMission_MaxStar);

        // Old tags are hidden before the loop, so each reply fully replaces the grid contents.
        NGUITools.HideChildren(m_Grid, itemRoot01);

        bool hasShownItem = false;

        m_NoShopItem.SetActive(value: false);

        for (int i = 0; i < vMsg.GoodsList.Count; i++)
        {
            bool isUnlocked = false;

            FB_RuneAttr runeAttr = FB_RuneAttrProvider.Instance.GetDataById(vMsg.GoodsList[i].ItemId);

            if (runeAttr == null)
            {
                isUnlocked = true;

                hasShownItem = true;
            }
            else if (missionDataById >= runeAttr.UnlockTowID)
            {
                isUnlocked = true;

                hasShownItem = true;
            }

            if (isUnlocked)
            {
                GameObject tagObj = NGUITools.GetChild(m_Grid.gameObject, itemRoot01.gameObject, m_ShopTag);
                TreasureShopTag CompTreasureShopTag = this.CheckAndAddComp<TreasureShopTag>(tagObj, true, null);
                CompTreasureShopTag.Init(vMsg.GoodsList[i].GoodsId);
            }
        }

        // Layout and scroll position are reset only after every tag is placed, so they reflect the
        // new set.
        m_Grid.Reposition();

        m_ScrollView.ResetPosition();

        if (!hasShownItem)
        {
            m_NoShopItem.SetActive(value: true);
        }
    }

    /// <summary>
    /// go is the clicked SureBg, so its parent's name gives an index from 0 to 2, and only that
    /// index's SureSprite is shown. The shop id is that index plus the first entry of shop class
    /// 6's type list; if the first entry is 10, button 2 requests shop 12.
    /// </summary>
    public void OnClickType(GameObject go)
    {
        vShopClass = FB_ShopClassProvider.Instance.GetDataById(6);
        if (vShopClass == null)
        {
            return;
        }
        go = go.transform.parent.gameObject;
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        int typeIndex = int.Parse(go.name);
        for (int i = 0; i < 3; i++)
        {
            if (i == typeIndex)
            {
                m_Down.transform.Find(i.ToString() + "/SureSprite").gameObject.SetActive(value: true);
            }
            else
            {
                m_Down.transform.Find(i.ToString() + "/SureSprite").gameObject.SetActive(value: false);
            }
        }
        UpdateShopItemList(typeIndex + vShopClass.GetTypeIDList(0));
    }

    public void UpdateMoney(int vMoney)
    {
        m_Money.text = vMoney.ToString();
    }

    private List<ShopGoodsInfo> vCurShopGoodsInfo = new List<ShopGoodsInfo>();

    /// <summary>
    /// Failure codes 88, 90, 39 and 136 each map to their own tip, and any other failure code shows
    /// nothing. A success shows tip 3753 whatever id and num are.
    /// </summary>
    public void ShowBoughtItem(bool mSucc, int bResult, int id, int num)
    {
        if (!mSucc)
        {
            if (bResult == 88)
            {
                MessageTipManager.ShowTips(7903);
            }
            else if (bResult == 90)
            {
                MessageTipManager.ShowTips(3102);
            }
            else if (bResult == 39)
            {
                MessageTipManager.ShowTips(11636);
            }
            else if (bResult == 136)
            {
                MessageTipManager.ShowTips(3115);
            }
        }
        else
        {
            MessageTipManager.ShowTips(3753);
        }
    }

    /// <summary>
    /// Searches vCurShopGoodsInfo in order for the first entry with the given GoodsId and returns
    /// null when there is none.
    /// </summary>
    private ShopGoodsInfo GetGoodsInfoByGoodsId(int nGoodsId)
    {
        int count = vCurShopGoodsInfo.Count;
        for (int i = 0; i < count; i++)
        {
            if (vCurShopGoodsInfo[i].GoodsId == nGoodsId)
            {
                return vCurShopGoodsInfo[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Number of tab slots; the mappings in GetTabShopTypeId and IsTreasureOpen cover indices 0 to
    /// 4.
    /// </summary>
    private int OPENCOUNT = 5;
}

/*
 * Purchase popup for one festival shop item. Init fills it from a FestivalShopItemInfo. After
 * that, the quantity buttons, the number keyboard and two subscribed events all write m_Num and
 * pass through UpdateNum, which redraws the count and the total cost. InitInspector runs from
 * Awake and must finish before Init, because Init and UpdateNum write to the widgets it caches.
 * ConfirmBtnOnClick checks the bag for enough cost items and for free space, sends one purchase
 * request and hides the popup. Cancel only hides it, so the same instance is reused for the next
 * item.
 */
using Games.Item;
using Shark;
using System.Text;
using UnityEngine;

public class FestivalByShopItemTipsCopy2 : ComponentBase
{
    private UIItemCtrl m_ShowItem;


    private TeamTargetKeyBoardUI m_KeyBoard;
    private UILabel m_BuyNum;
    private UILabel m_CostNum;
    private UILabel m_Info;
    private UILabel m_LevelLimit;
    private UILabel m_ComName;
    private UIScrollView m_Scrow;
    /// <summary>
    /// Quantity being bought, starting at 1; AddNum stops raising it at MAX_NUM and SubNum stops
    /// lowering it at 1.
    /// </summary>
    private int m_Num = 1;
    /// <summary>
    /// Upper bound for the quantity; Init replaces it with the number of purchases still allowed.
    /// </summary>
    private int MAX_NUM = 99;
    private int COSTNUM = 10;
    private int ShowItemId = -1;
    private FestivalShopItemInfo vInfo;
    int Flag;
    private SpringPanel SpritePanel;
    private GameObject m_itemPrefab;
    private GameObject m_itemRoot;
    GameObject m_showItemGo;
    /// <summary>
    /// Bit numbers looked up once in InitInspector and passed to ChangeItem: m_BitNum for the
    /// displayed item, m_BitNum2 for the cost item.
    /// </summary>
    private int m_BitNum;
    private int m_BitNum2;
    private GameObject KeyBoardRoot;
    private GameObject KeyBoardPrefab;
    private UILabel m_itemTypeLabel;
    private UISprite m_QualitySprite;
    private UIItemCtrl m_costItemCtrl;
    /// <summary>
    /// Binds widgets by their position in the AttributeList lists, so reordering those lists in the
    /// prefab changes which label, sprite or button each field receives.
    /// </summary>
    void InitInspector()
    {

        m_BitNum = Utils.GetBitNumOfItemShowTypeList(5403);
        m_BitNum2 = Utils.GetBitNumOfItemShowTypeList(9004);
        AttributeList attrList = GetAttrList();
        var transList = attrList.m_lstGameObj;
        m_itemPrefab = transList[0];
        KeyBoardRoot = transList[1];
        m_Scrow = transList[4].GetComponent<UIScrollView>();
        m_itemRoot = transList[5];
        KeyBoardPrefab = transList[6];
        m_costItemCtrl = CheckAndAddComp<UIItemCtrl>(transList[7], true, null);

        // The displayed item is a fresh instance of m_itemPrefab added under m_itemRoot, and a
        // UIItemCtrl is added to it if it has none.
        m_showItemGo = NGUITools.AddChild(m_itemRoot, m_itemPrefab, false);
        m_ShowItem = CheckAndAddComp<UIItemCtrl>(m_showItemGo, true, null);

        m_ShowItem.SetQualityEffect();
        m_ShowItem.SetItemTitle();


        var labelList = attrList.m_lstLabel;
        m_BuyNum = labelList[0];
        m_CostNum = labelList[1];
        m_Info = labelList[2];
        m_LevelLimit = labelList[3];
        m_ComName = labelList[4];
        m_itemTypeLabel = labelList[5];
        m_QualitySprite = attrList.m_lstSprite[0];


        var buttonList = attrList.m_lstUIButton;


        // Button order in the list: cancel, minus, plus, open keyboard, confirm, max.
        buttonList[0].onClick.Add(new EventDelegate(CancelBtnOnClick));
        buttonList[1].onClick.Add(new EventDelegate(SubNum));
        buttonList[2].onClick.Add(new EventDelegate(AddNum));
        buttonList[3].onClick.Add(new EventDelegate(OnItemCountBtnClick));
        buttonList[4].onClick.Add(new EventDelegate(ConfirmBtnOnClick));
        buttonList[5].onClick.Add(new EventDelegate(MaxItemBtnOnClick));



        // The keyboard is created once and tied to the count label in CountNum mode, then kept
        // hidden until OnItemCountBtnClick shows it.
        GameObject go = NGUITools.AddChild(KeyBoardRoot, KeyBoardPrefab, false);
        m_KeyBoard = CheckAndAddComp<TeamTargetKeyBoardUI>(go, true, null);
        m_KeyBoard.Init(m_BuyNum, TeamTargetKeyBoardUI.NumType.CountNum);

        go.SetActive(false);
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateShopValue, UpdateValue);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_KeyBoardValueChange, OnKeyBoardValueChange);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateShopValue, UpdateValue);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_KeyBoardValueChange, OnKeyBoardValueChange);
    }

    public override void Awake()
    {
        InitInspector();
        OnEnable();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        OnDisable();
    }

    /// <summary>
    /// Order matters: vInfo and ShowItemId are stored before the calls that read them, and
    /// UpdateValue(1) resets the quantity to 1 each time the popup is reused.
    /// </summary>
    public void Init(FestivalShopItemInfo Info)
    {
        vInfo = Info;
        ShowItemId = vInfo.ItemId;
        // Remaining allowance is CanBuyNum minus a mission counter whose id is 1984 + ItemIndex -
        // 1. For example, ItemIndex 2 reads id 1985, and with CanBuyNum 5 and a counter of 3,
        // MAX_NUM becomes 2.
        MAX_NUM = vInfo.CanBuyNum - (int)GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)(1984 + vInfo.ItemIndex - 1));
        // A CItem with only ItemId set is what the cost-item control is given for its icon.
        Games.Item.CItem m_CostItem = new Games.Item.CItem();
        m_CostItem.ItemId = vInfo.ConsumItemId;
        m_costItemCtrl.ChangeItem(m_CostItem, m_BitNum2);
        var packItemInfo = FB_CommonItemProvider.Instance.GetDataById((int)ShowItemId);
        InitFireItem(packItemInfo);
        InitComInfo(packItemInfo);
        UpdateValue(1);
        m_itemTypeLabel.text = packItemInfo.TipsType;
        // The SpringPanel is fetched once and disabled before the clip offset and local position
        // are set to fixed values, so every Init leaves the scroll view at the same spot.
        if (SpritePanel == null)
        {
            SpritePanel = m_Scrow.GetComponent<SpringPanel>();
        }
        if (SpritePanel != null)
        {
            SpritePanel.enabled = false;
        }
        m_Scrow.GetComponent<UIPanel>().clipOffset = new Vector2(0, 76);
        m_Scrow.transform.localPosition = new Vector3(0, -5, 0);
    }

    /// <summary>
    /// Looks up the row for ShowItemId again for the name and tips, but colours the name from the
    /// quality of the row passed in; Init passes that same row. If the lookup fails, it returns
    /// without touching any label.
    /// </summary>
    public void InitComInfo(FB_CommonItem rewardCommItem)
    {
        FB_CommonItem baseItem = FB_CommonItemProvider.Instance.GetDataById((int)ShowItemId);
        if (baseItem == null)
        {
            return;
        }

        m_LevelLimit.text = StrDictionary.GetClientDictionaryString(1671031);
        m_ComName.text = baseItem.Name;
        string str = Utils.GetItemNameColor(rewardCommItem.Quality);

        m_ComName.color = Utils.GetColorByString(str);

        UIManager.SetLabel(m_Info, GetPopItemSummaryContent(baseItem));
    }
    #region  道具信息
    /// <summary>
    /// Rewrites the tips text for display: one colour tag is swapped for another, and both "#r" and
    /// the two-character sequence backslash-n become real newlines.
    /// </summary>
    private string GetPopItemSummaryContent(FB_CommonItem select_item)
    {
        return select_item.Tips.Replace("[43596b]", "[C4C4C4]").Replace("#r", "\n").Replace("\\n", "\n");
    }
    #endregion
    /// <summary>
    /// Handler for Event_UpdateShopValue, also called by Init. The m_BuyNum check skips it when the
    /// widgets have not been cached yet.
    /// </summary>
    public void UpdateValue(int Num)
    {
        if (m_BuyNum == null)
        {
            return;
        }

        m_Num = Num;
        UpdateNum();
    }

    /// <summary>
    /// Shows the item with get-path display turned off on both the CItem and the control, and gives
    /// m_QualitySprite the item's tip quality background.
    /// </summary>
    public void InitFireItem(FB_CommonItem rewardCommItem)
    {
        CItem Item = new CItem();
        Item.ItemShowGetPath = false;
        Item.ItemId = ShowItemId;
        m_ShowItem.ChangeItem(Item, m_BitNum);
        m_ShowItem.SetBtnOnClickNoneBtnAndNoneGetPath();
        m_ShowItem.m_ShowGetPath = false;
        m_QualitySprite.spriteName = Item.GetTipQualityBg();
    }

    /// <summary>
    /// Handler for Event_KeyBoardValueChange; it takes the value as given and redraws.
    /// </summary>
    public void OnKeyBoardValueChange(int value)
    {
        m_Num = value;
        UpdateNum();
    }

    /// <summary>
    /// The click sound plays even when the limit blocks the increase; at MAX_NUM a tip is shown
    /// instead of raising the count.
    /// </summary>
    public void AddNum()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042);

        if (m_Num >= MAX_NUM)
        {
            MessageTipManager.ShowTips(11330);
            return;
        }

        m_Num = m_Num + 1;
        UpdateNum();
    }

    /// <summary>
    /// Total cost is ConsumNum * m_Num; at 10 per item and 3 items it is 30. The colour tag in
    /// front depends on whether the bag holds at least that many of ConsumItemId. The pooled
    /// StringBuilder is recycled only after ToString has produced the text.
    /// </summary>
    public void UpdateNum()
    {
        m_BuyNum.text = m_Num.ToString();
        StringBuilder m_strBuilder = MyStrBuilder.Get();
        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(vInfo.ConsumItemId) >= vInfo.ConsumNum * m_Num)
        {
            m_strBuilder.Append("[FBFFFFFF]");
        }
        else
        {
            m_strBuilder.Append("[FF5D6BFF]");
        }
        m_strBuilder.Append(vInfo.ConsumNum * m_Num);
        string tempStr = m_strBuilder.ToString();
        MyStrBuilder.Recycle(m_strBuilder);
        m_CostNum.text = tempStr;
    }

    /// <summary>
    /// Lower bound is 1; at 1 the click does nothing beyond the sound.
    /// </summary>
    public void SubNum()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042);
        if (m_Num <= 1)
        {
            return;
        }
        m_Num = m_Num - 1;
        UpdateNum();
    }

    /// <summary>
    /// Needs enough cost items and at least one free bag slot, and either failure shows a tip and
    /// leaves the popup open. On success the request carries activity id 44, the shop slot and the
    /// quantity. The popup then closes at once, without waiting for a reply.
    /// </summary>
    public void ConfirmBtnOnClick()
    {
        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(vInfo.ConsumItemId) < vInfo.ConsumNum * m_Num)
        {
            var item = FB_CommonItemProvider.Instance.GetDataById(vInfo.ConsumItemId);
            MessageTipManager.ShowTips(2713, item.Name);
            return;
        }
        if (GameManager.gameManager.PlayerDataPool.BackPack.GetCanContainerSize() > 0)
        {
            var packItemInfo = new CG_TimeLimitActivity_Ask();
            packItemInfo.TimeLimitActivityId = 44;
            packItemInfo.SelectIndex = vInfo.ShopId;
            packItemInfo.BuyNum = m_Num;
            NetworkSystem.Instance.SendMessage(packItemInfo);
        }
        else
        {
            MessageTipManager.ShowTips(13050);
            return;
        }
        CancelBtnOnClick();
    }

    /// <summary>
    /// Opens the keyboard only when it is hidden, limited to 1..MAX_NUM and starting from the
    /// current quantity.
    /// </summary>
    public void OnItemCountBtnClick()
    {
        if (!m_KeyBoard.gameObject.activeSelf)
        {
            m_KeyBoard.gameObject.SetActive(true);
            m_KeyBoard.SetMaxMinNum(1, MAX_NUM, m_Num);

            GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        }
    }

    /// <summary>
    /// Sets the quantity to as many as the bag can pay for, clamped to 1..MAX_NUM. With 25 cost
    /// items at 10 each, integer division gives 2; with fewer than 10 items the result is 0, which
    /// falls back to 1.
    /// </summary>
    void MaxItemBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042);
        int Num = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(vInfo.ConsumItemId) / vInfo.ConsumNum;
        if (Num >= MAX_NUM)
        {
            m_Num = MAX_NUM;
        }
        else if (Num <= 0)
        {
            m_Num = 1;
        }
        else
        {
            m_Num = Num;
        }

        UpdateNum();
    }

    /// <summary>
    /// Only hides the popup; its fields stay set until the next Init.
    /// </summary>
    public void CancelBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042);
        gameObject.SetActive(false);
    }
}

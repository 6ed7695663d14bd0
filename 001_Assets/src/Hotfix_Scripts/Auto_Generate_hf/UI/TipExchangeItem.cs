/*
 * Shows a purchase pop-up for one exchange item and sends the buy request. Awake binds the widgets
 * from the attribute list by fixed index and subscribes to two events. The init event fills the
 * item's icon, name, use requirement and summary, resets the quantity to 1, and stretches the
 * layout to fit the summary. The quantity-board event and the add/subtract buttons change m_nCount
 * within 1..m_nCountMax and refresh the cost display. Buy sends the stored id and count, then
 * closes the window.
 */
using UnityEngine;
using Games.Item;
using Shark;

using ZDefine;

public class TipExchangeItem : ComponentBase
{
    UISprite m_BgIcon;
    UIItemCtrl m_ItemCtrl;
    UILabel m_ItemName;
    UILabel m_ItemLimit;
    UISprite m_QualityBg;
    UILabel m_ItemSummary;
    GameObject m_CostObj;
    UILabel m_CostCount;
    UILabel m_CostPrice;
    GameObject m_BuyBtn;
    GameObject m_NumBoard;

    int m_nId;
    int m_nItemId;
    int m_nCount;
    int m_nPrice;
    int m_nCountMax;


    /// <summary>
    /// Widget order follows the prefab's attribute list; index 1 gets a UIItemCtrl added if it has
    /// none.
    /// </summary>
    void SetAttributes()
    {
        AttributeList attrList = GetAttrList();
        m_BgIcon = attrList.m_lstGameObj[0].GetComponent<UISprite>();
        m_ItemCtrl = CheckAndAddComp<UIItemCtrl>(attrList.m_lstGameObj[1], true);
        m_ItemName = attrList.m_lstGameObj[2].GetComponent<UILabel>();
        m_ItemLimit = attrList.m_lstGameObj[3].GetComponent<UILabel>();
        m_QualityBg = attrList.m_lstGameObj[4].GetComponent<UISprite>();
        m_ItemSummary = attrList.m_lstGameObj[5].GetComponent<UILabel>();
        m_CostObj = attrList.m_lstGameObj[6];
        m_CostCount = attrList.m_lstGameObj[7].GetComponent<UILabel>();
        m_CostPrice = attrList.m_lstGameObj[8].GetComponent<UILabel>();
        m_BuyBtn = attrList.m_lstGameObj[9];
        m_NumBoard = attrList.m_lstGameObj[10];
    }

    public override void Awake()
    {
        SetAttributes();
        OnEnable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int, int, int, int>(EEventType.Event_InitFIFAExchange, InitFIFAExchange);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_ChoseNumBoard, ChoseNumBoard);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int, int, int, int>(EEventType.Event_InitFIFAExchange, InitFIFAExchange);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_ChoseNumBoard, ChoseNumBoard);
    }

    public override void OnDestroy()
    {
        OnDisable();
    }

    /// <summary>
    /// Resets the quantity to 1 on every init, so a previous selection never carries over.
    /// </summary>
    void InitFIFAExchange(int nId, int nItemId, int nCountMax, int nPrice)
    {
        m_nId = nId;
        m_nItemId = nItemId;
        m_nCountMax = nCountMax;
        m_nPrice = nPrice;

        m_nCount = 1;

        CItem kItem = new CItem();
        kItem.ItemId = nItemId;

        m_ItemCtrl.ChangeItem(kItem);
        m_ItemName.text = kItem.GetCommonItemTab.Name;

        GetPopItemUserLimit(kItem.GetCommonItemTab, m_ItemLimit);
        UIManager.SetLabel(m_ItemSummary, GetPopItemSummaryContent(kItem.GetCommonItemTab));
        UpdateCost();
        UpdateSize();
    }

    /// <summary>
    /// Integer division gives the summary's row count at 23 units per row; a height of 69 gives 3
    /// rows, so cost and buy button move down 46 and the background grows by 46. Offsets are added
    /// to the current positions, so each call moves them again from where they are.
    /// </summary>
    void UpdateSize()
    {
        var nRow = m_ItemSummary.height / 23;
        m_CostObj.transform.localPosition += new Vector3(0f, -(nRow - 1) * 23, 0f);
        m_BuyBtn.transform.localPosition += new Vector3(0f, -(nRow - 1) * 23, 0f);
        m_BgIcon.height += (nRow - 1) * 23;
        // Puts the background's centre at half its height, so it grows in one direction only.
        m_BgIcon.transform.localPosition = new Vector3(0f, m_BgIcon.height / 2, 0f);
    }

    /// <summary>
    /// The total is price times quantity; price 50 at count 3 shows 150, with a colour chosen by
    /// whether money type 27 covers that total.
    /// </summary>
    void UpdateCost()
    {
        m_CostCount.text = m_nCount.ToString();
        m_CostPrice.text = (m_nPrice * m_nCount).ToString();
        if (GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(27) >= m_nPrice * m_nCount)
        {
            m_CostPrice.color = Utils.GetColorByString("E3D589");
        }
        else
        {
            m_CostPrice.color = Utils.GetColorByString("ff0a0a");
        }
    }

    /// <summary>
    /// Starts from a dictionary default text. A level requirement above 1 wins over an advancement
    /// requirement. Each sets the colour to white when the player meets it and red when not. If
    /// neither applies, the colour is left unchanged.
    /// </summary>
    void GetPopItemUserLimit(FB_CommonItem select_item, UILabel vLabel)
    {
        string limitText = StrDictionary.GetClientDictionaryString(2003113);
        if (select_item.MinLevelRequire > 1)
        {
            limitText = Utils.GetLvlString(select_item.MinLevelRequire, true) + Utils.Ji;
            if (GameManager.gameManager.PlayerDataPool.AttrData.Level >= select_item.MinLevelRequire)
            {
                vLabel.color = Color.white;
            }
            else
            {
                vLabel.color = Color.red;
            }
        }
        else if (select_item.MinAdvRequire > 1)
        {
            FB_AdvancedBase dataById = FB_AdvancedBaseProvider.Instance.GetDataById(select_item.MinAdvRequire);
            if (dataById != null)
            {
                limitText = dataById.Name;
            }
            if (GameManager.gameManager.PlayerDataPool.RealmData.AdvancedData.ID >= select_item.MinAdvRequire)
            {
                vLabel.color = Color.white;
            }
            else
            {
                vLabel.color = Color.red;
            }
        }
        vLabel.text = limitText;
    }

    /// <summary>
    /// Swaps one inline colour tag for another, then turns "#r" and a literal backslash-n into real
    /// newlines.
    /// </summary>
    string GetPopItemSummaryContent(FB_CommonItem select_item)
    {
        return select_item.Tips.Replace("[43596b]", "[C4C4C4]").Replace("#r", "\n").Replace("\\n", "\n");
    }

    /// <summary>
    /// Clamps only at the top; the value is taken as given otherwise.
    /// </summary>
    void ChoseNumBoard(int nNum)
    {
        m_nCount = nNum;
        if (m_nCount >= m_nCountMax)
        {
            m_nCount = m_nCountMax;
        }
        UpdateCost();
    }


    public void ShowNumBoard()
    {
        m_NumBoard.SetActive(true);
    }

    public void AddBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        // The count cannot pass the maximum; a tip is shown instead.
        if (m_nCount == m_nCountMax)
        {
            MessageTipManager.ShowTips(2003114);
            return;
        }
        m_nCount += 1;
        UpdateCost();
    }

    public void SubBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        // The count never drops below 1.
        if (m_nCount == 1)
        {
            MessageTipManager.ShowTips(2003115);
            return;
        }
        m_nCount -= 1;
        UpdateCost();
    }

    public void CloseBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        UIManager.CloseUI(365, true);
    }

    public void BuyBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        // No reply is awaited; the window closes right after sending.
        Shark.CG_BuyWorldCupShopItem packet = new CG_BuyWorldCupShopItem();
        packet.Id = m_nId;
        packet.Count = m_nCount;
        NetworkSystem.Instance.SendMessage(packet);

        UIManager.CloseUI(365, true);
    }
}

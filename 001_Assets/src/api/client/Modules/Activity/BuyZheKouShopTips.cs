/*
 * Drives a quantity-picker popup for buying one discounted shop entry. Awake builds the item cell
 * and number keyboard from the attribute list and subscribes to the shop-value and keyboard
 * events. Init then loads the entry's reward item and sets the purchase cap. The count m_Num
 * changes through the plus and minus buttons, the max button, the keyboard event or UpdateValue,
 * and each of these ends in UpdateNum, which redraws the count and the total cost. Confirm checks
 * currency and bag space before sending the buy request and closing.
 */
using System.Collections.Generic;
using UnityEngine;
using Shark;
using System;

public class BuyZheKouShopTips : ComponentBase
{
    UIItemCtrl m_ShowItem;
    TeamTargetKeyBoardUI m_KeyBoard;
    UILabel m_BuyNum;
    UILabel m_CostNum;
    UILabel m_Info;
    UILabel m_LevelLimit;
    UILabel m_ComName;
    UIScrollView m_Scrow;
    FB_ZheKouShangDian m_ZheKouShopInfo;
    /// <summary>
    /// Current purchase count; AddNum, SubNum and MaxItemBtnOnClick keep it between 1 and MAX_NUM.
    /// </summary>
    int m_Num = 1;
    /// <summary>
    /// Replaced in Init by the entry's remaining purchases.
    /// </summary>
    int MAX_NUM = 99;
    int COSTNUM = 10;
    int Flag = 0;
    SpringPanel SpritePanel;
    int ShowItemId = -1;

    GameObject m_itemPrefab;
    GameObject m_itemRoot;
    GameObject m_showItemGo;
    int m_BitNum;

    GameObject KeyBoardRoot;
    GameObject KeyBoardPrefab;
    UILabel m_itemTypeLabel;
    UISprite m_QualitySprite;

    void InitInspector()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(5403);
        AttributeList attrList = GetAttrList();

        List<GameObject> lstGameObj = attrList.m_lstGameObj;
        m_itemPrefab = lstGameObj[0];
        KeyBoardRoot = lstGameObj[1];
        m_Scrow = lstGameObj[4].GetComponent<UIScrollView>();
        m_itemRoot = lstGameObj[5];
        KeyBoardPrefab = lstGameObj[6];

        //必须Clone 出来的预制体才是可用的，场景中原本有的预制体是不能用的
        m_showItemGo = NGUITools.AddChild(m_itemRoot, m_itemPrefab, false);

        m_ShowItem = this.CheckAndAddComp<UIItemCtrl>(m_showItemGo);
        m_ShowItem.SetQualityEffect();
        m_ShowItem.SetItemTitle();

        List<UILabel> lstLabel = attrList.m_lstLabel;
        m_BuyNum = lstLabel[0];
        m_CostNum = lstLabel[1];
        m_Info = lstLabel[2];
        m_LevelLimit = lstLabel[3];
        m_ComName = lstLabel[4];
        m_itemTypeLabel = lstLabel[5];
        m_QualitySprite = attrList.m_lstSprite[0];
        
        List<UIButton> lstUIButton = attrList.m_lstUIButton;
        lstUIButton[0].onClick.Add(new EventDelegate(CancelBtnOnClick));
        lstUIButton[1].onClick.Add(new EventDelegate(SubNum));
        lstUIButton[2].onClick.Add(new EventDelegate(AddNum));
        lstUIButton[3].onClick.Add(new EventDelegate(OnItemCountBtnClick));
        lstUIButton[4].onClick.Add(new EventDelegate(ConfirmBtnOnClick));
        lstUIButton[5].onClick.Add(new EventDelegate(MaxItemBtnOnClick));

        ////构建键盘
        GameObject keyBoardGo = NGUITools.AddChild(KeyBoardRoot, KeyBoardPrefab, false);

        m_KeyBoard = this.CheckAndAddComp<TeamTargetKeyBoardUI>(keyBoardGo);
        m_KeyBoard.Init(m_BuyNum, TeamTargetKeyBoardUI.NumType.CountNum);
        keyBoardGo.SetActive(false);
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
        this.InitInspector();
        // Awake subscribes by calling OnEnable directly, and OnDestroy calls OnDisable so both
        // handlers are removed when the popup is destroyed.
        OnEnable();
    }
    public override void OnDestroy()
    {
        base.OnDestroy();
        OnDisable();
    }
    public void Init(FB_ZheKouShangDian tData,SMDZheKouShangDianUnit tUnit)
    {
        // With no purchase record, a blank one with zero purchases is made, so the cap becomes the
        // full MaxCount.
        if (tUnit == null)
        {
            tUnit = new SMDZheKouShangDianUnit();
            tUnit.Id = tData.ID;
            tUnit.BuyCount = 0;
        }
        m_ZheKouShopInfo = tData;
        ShowItemId = tData.GetRewardItemIdList(0);
        // Example: MaxCount 5 with BuyCount 2 gives a cap of 3.
        MAX_NUM = tData.MaxCount - tUnit.BuyCount;

        FB_CommonItem pItem = FB_CommonItemProvider.Instance.GetDataById(ShowItemId);
        InitFireItem(pItem);
        InitComInfo(pItem);
        // Each Init resets the count to 1.
        UpdateValue(1);

        m_itemTypeLabel.text = pItem.TipsType;
        //拖动时弹回去的功能由于此处会不断加载SpringPanel，所以先禁用此功能
        if (SpritePanel == null)
        {
            SpritePanel = m_Scrow.GetComponent<SpringPanel>();
        }
        if (SpritePanel != null)
        {
            SpritePanel.enabled = false;
        }
        
        // The fixed clip offset and position put the description scroll back at its starting place
        // each time the popup is filled.
        m_Scrow.GetComponent<UIPanel>().clipOffset = new Vector2(0, 76);
        m_Scrow.transform.localPosition = new Vector3(0, -5, 0);
    }
    public void InitComInfo(FB_CommonItem rewardCommItem)
    {
        // The name and tips come from a fresh lookup of ShowItemId, while the name color comes
        // from the quality of the item passed in.
        FB_CommonItem infoItem = FB_CommonItemProvider.Instance.GetDataById(ShowItemId);
        if (infoItem == null)
        {
            return;
        }
        m_LevelLimit.text = StrDictionary.GetClientDictionaryString(1671031);
        m_ComName.text = infoItem.Name.ToString();
        string color = Utils.GetItemNameColor(rewardCommItem.Quality);
        m_ComName.color = Utils.GetColorByString(color);
        UIManager.SetLabel(m_Info, GetPopItemSummaryContent(infoItem));
    }
    private string GetPopItemSummaryContent(FB_CommonItem select_item)
    {
        // Swaps one inline color tag for another and turns both "#r" and the two characters
        // backslash-n into real line breaks.
        return select_item.Tips.Replace("[43596b]", "[C4C4C4]").Replace("#r", "\n").Replace("\\n", "\n");
    }
    public void UpdateValue(int Num)
    {
        // Guards against calls made before InitInspector has assigned the labels.
        if (m_BuyNum == null)
        {
            return;
        }
        m_Num = Num;
        UpdateNum();
    }
    public void InitFireItem(FB_CommonItem rewardCommItem)         
    {
        Games.Item.CItem fItem = new Games.Item.CItem();
        fItem.ItemShowGetPath = false;
        fItem.ItemId = ShowItemId;
        m_ShowItem.ChangeItem(fItem, m_BitNum);
        m_ShowItem.SetBtnOnClickNoneBtnAndNoneGetPath();
        m_ShowItem.m_ShowGetPath = false;
        m_QualitySprite.spriteName = fItem.GetTipQualityBg();
    }
    public void OnKeyBoardValueChange(int value)
    {
        // Takes the value as given; its range comes from SetMaxMinNum in OnItemCountBtnClick.
        m_Num = value;
        UpdateNum();
    }
    public void AddNum()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042);
        if (m_Num >= MAX_NUM)
        {
            return;
        }
        m_Num++;
        UpdateNum();
    }
    public void UpdateNum()
    {
        m_BuyNum.text = m_Num.ToString();
        // Total cost is Price times count, and the color tag shows whether the player's YuanBao
        // covers it. Example: Price 30 and count 4 give 120.
        if (GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao() >= (m_ZheKouShopInfo.Price * m_Num))
        {
            m_CostNum.text = "[FBFFFFFF]" + (m_ZheKouShopInfo.Price * m_Num).ToString();
        }
        else
        {
            m_CostNum.text = "[FF5D6BFF]" + (m_ZheKouShopInfo.Price * m_Num).ToString();
        }
    }
    public void SubNum()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042);
        if (m_Num <= 1)
        {
            return;
        }
        m_Num--;
        UpdateNum();
    }
    public void ConfirmBtnOnClick()
    {
        if (GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao() < (m_ZheKouShopInfo.Price * m_Num))
        {
            UIManager.ShowUI(281);
            return;
        }
        else
        {
            // Only one free bag slot is required, whatever the count.
            if (GameManager.gameManager.PlayerDataPool.BackPack.GetCanContainerSize() > 0)
            {
            	Shark.CG_BuyZheKouShangDianItem_Ask ask = new Shark.CG_BuyZheKouShangDianItem_Ask();
				ask.Id = m_ZheKouShopInfo.ID;
				ask.Count = m_Num;
				Shark.NetworkSystem.Instance.SendMessage(ask);
            }
            else
            {
                MessageTipManager.ShowTips(13050);
                return;
            }
        }
        // Reached only after the request is sent; both failure paths return first and keep the
        // popup open.
        CancelBtnOnClick();
    }
    public void OnItemCountBtnClick()
    {
        // A second click while the keyboard is already open does nothing.
        if (!m_KeyBoard.gameObject.activeSelf)
        {
            m_KeyBoard.gameObject.SetActive(true);
            m_KeyBoard.SetMaxMinNum(1, MAX_NUM, m_Num);
            GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        }
    }

    void MaxItemBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042);
        int maxCount = 0;
        // Integer division gives how many the player can afford: 250 YuanBao at price 30 gives 8.
        // That is capped at MAX_NUM, and if nothing is affordable the count is still set to 1.
        maxCount = GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao() / m_ZheKouShopInfo.Price;
        if (maxCount >= MAX_NUM)
        {
            m_Num = MAX_NUM;
        }
        else if (maxCount <= 0)
        {
            m_Num = 1;
        }
        else
        {
            m_Num = maxCount;
        }
        
        UpdateNum();
    }
    public void CancelBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042);
        // Closing only deactivates the object, so a later Init can refill it and show it again.
        gameObject.SetActive(false);
    }
}

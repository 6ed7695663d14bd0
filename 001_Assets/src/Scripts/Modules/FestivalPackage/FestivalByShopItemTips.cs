/*
 * Runs a purchase popup for one festival shop entry. Init fills it from a FestivalShopItemInfo.
 * The player then picks a quantity with the minus, plus and max buttons or a numeric keyboard, and
 * Confirm sends a CG_TimeLimitActivity_Ask for that quantity. The quantity is held in m_Num, and
 * every path that changes it calls UpdateNum, which rewrites the count label and the total cost.
 * InitInspector, run from Awake, must bind the widgets before Init or any handler runs, because
 * those methods use the bound fields without checks. Listeners for shop-value and keyboard events
 * are added in OnEnable and removed in OnDisable.
 */
using System;
using Games.Item;
using ScriptableFramework;
using Shark;
using UnityEngine;
using UnityEngine.Events;

public class FestivalByShopItemTips : ComponentBase
{
    private UIItemCtrl m_ShowItem = null;

    private TeamTargetKeyBoardUI m_KeyBoard = null;

    private UILabel m_BuyNum = null;
    private UILabel m_CostNum = null;
    private UILabel m_Info = null;
    private UILabel m_LevelLimit = null;
    private UILabel m_ComName = null;
    private UIScrollView m_Scrow = null;


    /// <summary>
    /// Quantity being bought. Init resets it to 1, and the plus, minus and max buttons keep it
    /// between 1 and MAX_NUM.
    /// </summary>
    private int m_Num = 1;
    private int COSTNUM = 10;
    /// <summary>
    /// Init overwrites this, so 99 only holds before Init runs.
    /// </summary>
    private int MAX_NUM = 99; //最大的数量

    private int ShowItemId = -1;

    private FestivalShopItemInfo vInfo;
    private int Flag;


    private SpringPanel SpritePanel;        //控制拖动回弹的面板

    private GameObject m_itemPrefab;
    private GameObject m_itemRoot;
    private GameObject m_showItemGo;
    private int m_BitNum;
    private int m_BitNum2;

    private GameObject KeyBoardRoot;
    private GameObject KeyBoardPrefab;
    private UILabel m_itemTypeLabel;
    private UISprite m_QualitySprite;
    private UIItemCtrl m_costItemCtrl;     //消耗品
    private ETriggerActivityype m_Type;
    /// <summary>
    /// Binds widgets by their position in the prefab's AttributeList, so reordering those lists
    /// breaks these bindings. It also creates the shown item and the keyboard as children and wires
    /// the six buttons.
    /// </summary>
    void InitInspector()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(5403);
        m_BitNum2 = Utils.GetBitNumOfItemShowTypeList(9004);
        AttributeList TempList = GetAttrList();
        var GameObjList = TempList.m_lstGameObj;
        m_itemPrefab = GameObjList[0];
        KeyBoardRoot = GameObjList[1];
        m_Scrow = GameObjList[4].GetComponent<UIScrollView>();
        m_itemRoot = GameObjList[5];
        KeyBoardPrefab = GameObjList[6];
        m_costItemCtrl = CheckAndAddComp<UIItemCtrl>(GameObjList[7]);
        m_showItemGo = NGUITools.AddChild(m_itemRoot, m_itemPrefab, false);
        m_ShowItem = CheckAndAddComp<UIItemCtrl>(m_showItemGo);
        m_ShowItem.SetQualityEffect();
        m_ShowItem.SetItemTitle();
        var LableList = TempList.m_lstLabel;
        m_BuyNum = LableList[0];
        m_CostNum = LableList[1];
        m_Info = LableList[2];
        m_LevelLimit = LableList[3];
        m_ComName = LableList[4];
        m_itemTypeLabel = LableList[5];
        m_QualitySprite = TempList.m_lstSprite[0];
        var BtnList = TempList.m_lstUIButton;
        BtnList[0].onClick.Add(new EventDelegate(new EventDelegate.Callback(CancelBtnOnClick)));
        BtnList[1].onClick.Add(new EventDelegate(new EventDelegate.Callback(SubNum)));
        BtnList[2].onClick.Add(new EventDelegate(new EventDelegate.Callback(AddNum)));
        BtnList[3].onClick.Add(new EventDelegate(new EventDelegate.Callback(OnItemCountBtnClick)));
        BtnList[4].onClick.Add(new EventDelegate(new EventDelegate.Callback(ConfirmBtnOnClick)));
        BtnList[5].onClick.Add(new EventDelegate(new EventDelegate.Callback(MaxItemBtnOnClick)));
        GameObject KeyBoard = NGUITools.AddChild(KeyBoardRoot, KeyBoardPrefab, false);
        m_KeyBoard = CheckAndAddComp<TeamTargetKeyBoardUI>(KeyBoard);
        // The keyboard is tied to the count label and stays hidden until the count button opens
        // it.
        m_KeyBoard.Init(m_BuyNum, TeamTargetKeyBoardUI.NumType.CountNum);
        KeyBoard.SetActive(false);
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
        // Listeners are registered here, after the widgets are bound, and OnDestroy removes them.
        InitInspector();
        OnEnable();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        OnDisable();
    }

    public void Init(FestivalShopItemInfo Info, ETriggerActivityype Type,EMissionDataId MissionDataId)
    {
        m_Type = Type;
        vInfo = Info;
        ShowItemId = vInfo.ItemId;
        // Takes the entry's CanBuyNum minus the mission data value in the slot offset from
        // MissionDataId by ItemIndex - 1. For example, ItemIndex 3, CanBuyNum 5 and a stored 2
        // read slot MissionDataId + 2 and give MAX_NUM 3.
        MAX_NUM = vInfo.CanBuyNum - GameManager.gameManager.MissionManager.Missions.GetMissionDataById(MissionDataId + (vInfo.ItemIndex - 1));
        var ConsumLink = new CItem();
        ConsumLink.ItemId = vInfo.ConsumItemId;
        m_costItemCtrl.ChangeItem(ConsumLink, m_BitNum2);   //消耗品
        var ItemShowInfo = FB_CommonItemProvider.Instance.GetDataById(ShowItemId);
        InitFireItem(ItemShowInfo);
        InitComInfo(ItemShowInfo);
        // Resets the quantity to 1 and refreshes both labels for the new entry.
        UpdateValue(1);
        m_itemTypeLabel.text = ItemShowInfo.TipsType;
        // Disabling the SpringPanel stops any running spring, so the clip offset and position set
        // next are not moved afterwards.
        if (SpritePanel == null)
            SpritePanel = m_Scrow.GetComponent<SpringPanel>();
        if (SpritePanel != null)
            SpritePanel.enabled = false;
        m_Scrow.GetComponent<UIPanel>().clipOffset = new Vector2(0f, 76f);
        m_Scrow.transform.localPosition = new Vector3(0f, -5f, 0f);

    }

    public void InitComInfo(FB_CommonItem rewardCommItem)
    {
        // The name text comes from a fresh lookup by ShowItemId, returning early if there is none.
        // The name color comes from the Quality of the item passed in.
        FB_CommonItem _item = FB_CommonItemProvider.Instance.GetDataById(ShowItemId);
        if (_item == null)
        {
            return;
        }
        m_LevelLimit.text = StrDictionary.GetClientDictionaryString(1671031);
        m_ComName.text = _item.Name.ToString();
        var strColor = Utils.GetItemNameColor(rewardCommItem.Quality);
        m_ComName.color = Utils.GetColorByString(strColor);
        UIManager.SetLabel(m_Info, GetPopItemSummaryContent(_item));
    }
    private string GetPopItemSummaryContent(FB_CommonItem select_item)
    {
        // Swaps one NGUI color tag for another and turns both "#r" and a literal backslash-n in
        // the table text into real line breaks.
        return select_item.Tips.Replace("[43596b]", "[C4C4C4]").Replace("#r", "\n").Replace("\\n", "\n");
    }
    public void UpdateValue(int Num)
    {
        // Ignores calls that arrive before InitInspector has bound the labels. As the
        // Event_UpdateShopValue handler, this overwrites the quantity with the event value.
        if (m_BuyNum == null)
            return;
        m_Num = Num;
        UpdateNum();
    }
    public void InitFireItem(FB_CommonItem rewardCommItem)
    {
        // Shows ShowItemId with its get-path link and click action turned off, and takes the
        // quality background sprite from the same CItem.
        var ItemInfo = new CItem();
        ItemInfo.ItemShowGetPath = false;
        ItemInfo.ItemId = ShowItemId;
        m_ShowItem.ChangeItem(ItemInfo, m_BitNum);
        m_ShowItem.SetBtnOnClickNoneBtnAndNoneGetPath();
        m_ShowItem.m_ShowGetPath = false;
        m_QualitySprite.spriteName = ItemInfo.GetTipQualityBg();
    }
    public void OnKeyBoardValueChange(int value)
    {
        // No range check here; the bounds are only handed to the keyboard in OnItemCountBtnClick.
        m_Num = value;
        UpdateNum();
    }
    public void AddNum()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundName.SOUNE_NAME_COMMON_CLOSEBTN, 1.0f);
        // At the cap the count stays the same and a tip is shown instead.
        if (m_Num >= MAX_NUM)
        {
            MessageTipManager.ShowTips(MessageTipManager.ShopNumMaxmium);
            return;
        }
        m_Num++;
        UpdateNum();
    }
    public void UpdateNum()
    {
        m_BuyNum.text = m_Num.ToString();
        string costText;
        // Total cost is ConsumNum * m_Num. For example, ConsumNum 10 and m_Num 3 need 30, shown
        // with the first color tag if the bag holds at least 30 and with the second otherwise.
        long ownedCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(vInfo.ConsumItemId);
        if (ownedCount >= vInfo.ConsumNum * m_Num)
        {
            var sb = MyStrBuilder.Get();
            sb.Append("[FBFFFFFF]");
            sb.Append(vInfo.ConsumNum * m_Num);
            costText = sb.ToString();
            MyStrBuilder.Recycle(sb);
            m_CostNum.text = costText;
        }
        else
        {
            var sb = MyStrBuilder.Get();
            sb.Append("[FF5D6BFF]");
            sb.Append(vInfo.ConsumNum * m_Num);
            costText = sb.ToString();
            MyStrBuilder.Recycle(sb);
            m_CostNum.text = costText;
        }
    }
    public void SubNum()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundName.SOUNE_NAME_COMMON_CLOSEBTN, 1.0f);
        // The lower bound is 1, and reaching it is silent.
        if (m_Num <= 1)
        {
            return;
        }
        m_Num--;
        UpdateNum();
    }
    public void ConfirmBtnOnClick()
    {
        // Cost is checked before bag space, so a player short of the consumable gets the
        // missing-item tip naming it even with a full bag.
        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(vInfo.ConsumItemId) < vInfo.ConsumNum * m_Num)
        {
            var CommItemInfo = FB_CommonItemProvider.Instance.GetDataById(vInfo.ConsumItemId);
            MessageTipManager.ShowTips(MessageTipManager.ShopBuyItemNotEnough, CommItemInfo.Name);
            return;
        }
        if (GameManager.gameManager.PlayerDataPool.BackPack.GetCanContainerSize() > 0)
        {
            CG_TimeLimitActivity_Ask Ask = new CG_TimeLimitActivity_Ask();
            // The request carries the activity type given to Init, the entry's ShopId and the
            // chosen quantity. The popup closes right after sending, not on a reply.
            Ask.TimeLimitActivityId = (int)m_Type;
            Ask.SelectIndex = vInfo.ShopId;
            Ask.BuyNum = m_Num;
            NetworkSystem.Instance.SendMessage(Ask);
        }
        else
        {
            MessageTipManager.ShowTips(MessageTipManager.BagCapacityIsFull);
            return;
        }
        CancelBtnOnClick();
    }
    private void MaxItemBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundName.SOUNE_NAME_COMMON_CLOSEBTN, 1.0f);
        // Integer division gives how many the bag can pay for, then the result is clamped to
        // 1..MAX_NUM. For example, 25 owned at ConsumNum 10 gives 2, while 5 owned gives 0 and
        // becomes 1, so the count can still exceed what can be paid.
        int MaxNum = (int)GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(vInfo.ConsumItemId) / vInfo.ConsumNum;
        if(MaxNum >= MAX_NUM)
        {
            m_Num = MAX_NUM;
        }
        else if(MaxNum <= 0)
        {
            m_Num = 1;
        }
        else
        {
            m_Num = MaxNum;
        }
        UpdateNum();
    }
    public void OnItemCountBtnClick()
    {
        // Opening only when hidden means a repeat click does not reset the keyboard. Its bounds
        // are 1 to MAX_NUM, starting from the current count.
        if (!m_KeyBoard.gameObject.activeSelf)
        {
            m_KeyBoard.gameObject.SetActive(true);
            m_KeyBoard.SetMaxMinNum(1, MAX_NUM, m_Num);
            GameManager.gameManager.SoundManager.PlaySoundEffect(SoundName.SOUNE_NAME_BUTTON02, 1.0f);
        }
    }
    public void CancelBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundName.SOUNE_NAME_COMMON_CLOSEBTN, 1.0f);
        // Hides rather than destroys, so the bound widgets remain for the next Init.
        gameObject.SetActive(false);
    }

}

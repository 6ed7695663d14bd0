/*
 * Shows the reward items a bottle can be exchanged for, lets the player pick one item and a
 * quantity, and sends the claim request to the server. Awake binds the prefab's attribute-list
 * objects and buttons, then registers event handlers. InitReward, raised by
 * Event_InitBottleReward, fills the grid with one XingYuXinYuanRewardItem per config row matching
 * the server's world level, group and bottle id. A row click calls back into UpdateBtnState, which
 * stores the selected item and its config in fields that the plus and minus buttons, the keyboard
 * handlers and SelectMin all read. The quantity mSelectNum is held within mCanGetRewardCount and,
 * for items whose CountLimit is not -1, within the limit left after the mission counter;
 * OKBtnOnClick also checks the event window before sending.
 */
using System;
using System.Collections.Generic;
using Common;
using Shark;
using Shark.Table;
using UnityEngine;
using Games.GlobeDefine;

public class XinYuanReward : ComponentBase
{
    private UIGrid m_Grid;

    private GameObject m_Plus;
    private GameObject m_Minus;
    public GameObject m_BuyKeyBoard;
    public GameObject m_BuyKeyBoardPref;
    private GameObject m_RewardItem;

    private UILabel m_CountLabel;

    public UILabel m_Count;

    private UIButton m_OKBtn;
    /// <summary>
    /// -1 means no item chosen yet; UpdateBtnState sets it from a row click or from an
    /// Event_UpdateCount update.
    /// </summary>
    private int m_SelectItemId = -1;
    public List<XingYuXinYuanRewardItem> xList;

    private string m_numInput;

    private ShopKeyBoardUI m_keyBoard;

    /// <summary>
    /// Chosen quantity; it starts at 0, and 0 keeps the OK button disabled and makes the plus
    /// button do nothing.
    /// </summary>
    public int mSelectNum = 0;
    private int m_BitNum;
    /// <summary>
    /// StarWishBottleRate divided by 100 with integer truncation, so a rate of 250 allows 2
    /// rewards.
    /// </summary>
    private int mCanGetRewardCount = 0;
    private int mBottleId = -1;
    /// <summary>
    /// True until the first key press after the keyboard opens, so that press replaces the shown
    /// number instead of appending to it.
    /// </summary>
    private bool bFlag = true;
    private Games.Item.CItem vItem = new Games.Item.CItem();

    private GameObject itemRoot01;
    /// <summary>
    /// Keyboard instance built from m_BuyKeyBoardPref on the first InputClick, then reused by
    /// hiding and showing it.
    /// </summary>
    private GameObject mbuyKeyBoard;
    /// <summary>
    /// The lists are read by position in the prefab's AttributeList, so these indexes must match
    /// the prefab layout. OnEnable is called last so the handlers are registered only after the
    /// fields they use are bound.
    /// </summary>
    public override void Awake()
    {
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }

        m_BitNum = Utils.GetBitNumOfItemShowTypeList(11800);
        xList = new List<XingYuXinYuanRewardItem>();

        AttributeList list = GetAttrList();
        m_Grid = list.m_lstGameObj[0].GetComponent<UIGrid>();
        m_Plus = list.m_lstGameObj[2];
        m_Minus = list.m_lstGameObj[3];
        m_BuyKeyBoardPref = list.m_lstGameObj[4];
        m_BuyKeyBoard = list.m_lstGameObj[5];
        m_RewardItem = list.m_lstGameObj[6];
        m_CountLabel = list.m_lstGameObj[7].GetComponent<UILabel>();
        m_Count = list.m_lstGameObj[8].GetComponent<UILabel>();
        m_OKBtn = list.m_lstUIButton[3];

        // Holding plus or minus fires the same handlers repeatedly through
        // RepeatPressEventTrigger.
        this.CheckAndAddComp<RepeatPressEventTrigger>(m_Plus, true, null).onPress.AddListener(OnclickPlusButton);
        this.CheckAndAddComp<RepeatPressEventTrigger>(m_Minus, true, null).onPress.AddListener(OnClickMinusButton);
        var closeBtn = list.m_lstUIButton[0];
        closeBtn.onClick.Add(new EventDelegate(CloseRewardUI));

        var minusBtn = list.m_lstUIButton[1];
        minusBtn.onClick.Add(new EventDelegate(OnClickMinusButton));

        var plusBtn = list.m_lstUIButton[2];
        plusBtn.onClick.Add(new EventDelegate(OnclickPlusButton));

        var okBtn = list.m_lstUIButton[3];
        okBtn.onClick.Add(new EventDelegate(OKBtnOnClick));

        var keyBoardButton = list.m_lstUIButton[4];
        keyBoardButton.onClick.Add(new EventDelegate(InputClick));
        

        OnEnable();
    }

    /// <summary>
    /// Hides the earlier rows, then builds one row for each matching config entry, using the same
    /// filter as GetStarWishItemConfig so rows and later lookups agree. mSelectNum is not reset
    /// here; a value from an earlier bottle is only trimmed by SelectMin, and only while a selected
    /// item config exists.
    /// </summary>
    private void InitReward(int BottleID)
    {
        NGUITools.HideChildren(m_Grid.gameObject, itemRoot01);
        mBottleId = BottleID;
        xList.Clear();
        List<FB_StarWishItem> listCfg = FB_StarWishItemProvider.Instance.ListData;
        int worldLevel = GameManager.gameManager.ServerCfg.StarWishWorldLevel;
        int group = GameManager.gameManager.ServerCfg.StarWishGroup;

        for (int i = 0; i < listCfg.Count; i++)
        {
            if (worldLevel >= listCfg[i].WorldMin && worldLevel <= listCfg[i].WorldMax && listCfg[i].ParamSec == group)
            {
                if (listCfg[i].RewardType == BottleID)
                {
                    GameObject g = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, m_RewardItem);
                    XingYuXinYuanRewardItem item = this.CheckAndAddComp<XingYuXinYuanRewardItem>(g, true, null);
                    xList.Add(item);
                    Games.Item.CItem citem = new Games.Item.CItem();
                    citem.ItemId = listCfg[i].ItemId;
                    citem.ItemCount = listCfg[i].ItemCount;
                    vItem = citem;
                    item.InitItem(this, citem, listCfg[i]);
                }
            }
        }

        m_Count.text = mSelectNum.ToString();

        UpdateBtnState();

        UpdateRewardCount(BottleID);

        m_Grid.Reposition();
    }

    /// <summary>
    /// Enforces single selection. If any row's check mark is shown, it hides the first one found
    /// and returns false, so the clicked row does not check itself on that click. It returns true
    /// only when no mark is shown, so switching rows takes two clicks: the first clears, the second
    /// selects.
    /// </summary>
    public bool CanCheck()
    {
        for (int i = 0; i < xList.Count; i++)
        {
            if (xList[i].m_CheckBoxSprite.activeSelf)
            {
                xList[i].m_CheckBoxSprite.SetActive(false);
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Handlers are added here and removed in OnDisable, so a hidden panel does not react to
    /// keyboard or count events.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_InitBottleReward, InitReward);
        CEventManager.Instance.RegisterEvent<int, EKeyBoardType>(EEventType.Event_GetKeyBoardNum, GetBuyKeyBoardNum);
        CEventManager.Instance.RegisterEvent<EKeyBoardType>(EEventType.Event_GetKeyBoardBack, BuyKeyBoardBack);
        CEventManager.Instance.RegisterEvent<EKeyBoardType>(EEventType.Event_GetKeyBoardSumbit, BuyKeyBoardSubmit);

        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateCount, UpdateRewardAndItemCount);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_InitBottleReward, InitReward);
        CEventManager.Instance.UnRegisterEvent<int, EKeyBoardType>(EEventType.Event_GetKeyBoardNum, GetBuyKeyBoardNum);
        CEventManager.Instance.UnRegisterEvent<EKeyBoardType>(EEventType.Event_GetKeyBoardBack, BuyKeyBoardBack);
        CEventManager.Instance.UnRegisterEvent<EKeyBoardType>(EEventType.Event_GetKeyBoardSumbit, BuyKeyBoardSubmit);

        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateCount, UpdateRewardAndItemCount);
    }

    /// <summary>
    /// Missing bottle data gives a count of 0, which keeps OK disabled and stops the plus button
    /// from raising the quantity. SelectMin then trims the current quantity to the new count.
    /// </summary>
    private void UpdateRewardCount(int bottleId)
    {
        SMDStarWishBottleData rewardData = GameManager.gameManager.PlayerDataPool.GetSMDStarWishBottleData(bottleId);
        if (rewardData == null)
        {
            mCanGetRewardCount = 0;
        }
        else 
        {
            mCanGetRewardCount = rewardData.StarWishBottleRate / 100;
        }
        m_CountLabel.text = StrDictionary.GetClientDictionaryString(30005009, mCanGetRewardCount.ToString());
        SelectMin();
    }

    /// <summary>
    /// Ignores ids that are not in the current bottle's config. Otherwise it refreshes every row
    /// with that id, recomputes the allowed count and makes this item the selected one.
    /// </summary>
    private void UpdateRewardAndItemCount(int itemId)
    {
        FB_StarWishItem starItem = GetStarWishItemConfig(itemId, mBottleId);
        if (starItem == null)
        {
            return;
        }

        for (int i = 0; i < xList.Count; i++)
        {
            if (xList[i].m_itemId == itemId)
            {
                xList[i].UpdateItemCount(starItem);
            }
        }
        UpdateRewardCount(mBottleId);
        UpdateBtnState(itemId);
    }
    private FB_StarWishItem m_SelectItemConfig;
    /// <summary>
    /// Last enabled state of OK; GetBuyKeyBoardNum ignores key presses while it is false.
    /// </summary>
    private bool canClick;
    /// <summary>
    /// An argument of -1 keeps the current selection. For limited items, OK is enabled when a
    /// quantity is chosen, the limit left (CountLimit minus the mission counter) is not 0, and the
    /// bottle allows any reward. For example, CountLimit 5 with counter 5 leaves 0, which disables
    /// OK whatever the quantity. For unlimited items the quantity also must not exceed
    /// mCanGetRewardCount.
    /// </summary>
    public void UpdateBtnState(int itemId = -1)
    {
        if (itemId != -1)
        {
            m_SelectItemId = itemId;
            m_SelectItemConfig = GetStarWishItemConfig(m_SelectItemId, mBottleId);

        }

        if (m_SelectItemConfig == null)
        {
            return;
        }

        if (m_SelectItemConfig.CountLimit != -1)
        {
            int count = m_SelectItemConfig.CountLimit - GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_SelectItemConfig.MDId);
            canClick = mSelectNum > 0 && count != 0 && mCanGetRewardCount>0;
        }
        else
        {
            canClick = mSelectNum <= mCanGetRewardCount && mCanGetRewardCount>0 && mSelectNum != 0;

        }
        m_OKBtn.isEnabled = canClick;
        m_OKBtn.gameObject.GetComponent<UISprite>().spriteName = canClick ? "1_public_Tab_1" : "1_public_Tab_2";
    }

    private void CloseRewardUI()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1f);
        UIManager.CloseUI(561);
    }

    /// <summary>
    /// Server time is taken as milliseconds and converted to DateTime ticks. One day is added to
    /// the end date so the whole last day counts: an end of day D at 00:00 accepts times up to, but
    /// not including, D+1 at 00:00.
    /// </summary>
    private void OKBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        ServerConfig cfg = GameManager.gameManager.ServerCfg;
        DateTime now = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
        DateTime endDate = cfg.StarWishEndTime.AddDays(1);
        if (now >= cfg.StarWishStartTime && now < endDate)
        {
            if (mSelectNum < 1)
            {
                MessageTipManager.ShowTips(30005013);
                return;
            }
            else {
                var s = new CG_StarWishGetBottleReward_Ask();
                s.ItemId = m_SelectItemId;
                s.ItemCount = mSelectNum;
                s.BottleID = mBottleId;
                NetworkSystem.Instance.SendMessage(s);
            }
        }
        else
        {
            MessageTipManager.ShowTips(30005017);
        }
    }

    /// <summary>
    /// Lowers mSelectNum to the most that can be taken, which is mCanGetRewardCount, or the
    /// remaining limit when the item has one and it is smaller. For example, CountLimit 3, counter
    /// 1 and allowed 5 give a minimum of 2, so a chosen 4 becomes 2. It never raises the value.
    /// </summary>
    private void SelectMin()
    {
        if (m_SelectItemConfig == null)
        {
            return;
        }
        int count = m_SelectItemConfig.CountLimit - GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_SelectItemConfig.MDId);
        int min = m_SelectItemConfig.CountLimit != -1 && count < mCanGetRewardCount ? count : mCanGetRewardCount;
        if (mSelectNum > min)
        {
            mSelectNum = min;
            m_Count.text = mSelectNum.ToString();
        }
    }

    /// <summary>
    /// Resets bFlag so the next key press starts a new number. The keyboard is tagged
    /// Type_ChangeToMoney, the type every keyboard handler here filters on, so events from other
    /// keyboard types are ignored.
    /// </summary>
    private void InputClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        bFlag = true;
        if (mbuyKeyBoard == null)
        {
            mbuyKeyBoard = NGUITools.AddChild(m_BuyKeyBoard, m_BuyKeyBoardPref, false);
            var keyboard = this.CheckAndAddComp<ShopKeyBoardUI>(mbuyKeyBoard, true, null);
            keyboard.keyBoardType = EKeyBoardType.Type_ChangeToMoney;
        }
        else
        {
            mbuyKeyBoard.SetActive(true);
        }

    }

    /// <summary>
    /// Builds the number by appending the pressed digit to m_numInput, then clamps it to at least 1
    /// and to the smaller of mCanGetRewardCount and the remaining limit. For example, shown 1 with
    /// 12 allowed, pressing 5 gives 15, which is cut to 12. The upper clamp is skipped when that
    /// maximum is 0 or less. m_numInput is rewritten from the clamped value, so later digits append
    /// to what is shown.
    /// </summary>
    public void GetBuyKeyBoardNum(int clickedKeyNum, EKeyBoardType keyBoardType)
    {
        if (!canClick) {
            return;

        }
        if (keyBoardType != EKeyBoardType.Type_ChangeToMoney) return;
        if (bFlag)
        {
            m_numInput = "";
            bFlag = false;
        }
        int priceNum = int.Parse(m_numInput + clickedKeyNum);
        if (priceNum < 1) priceNum = 1;
        int max = mCanGetRewardCount;
        if (m_SelectItemConfig == null)
        {
            return;
        }
        if (m_SelectItemConfig.CountLimit != -1)
        {
            int count = m_SelectItemConfig.CountLimit - GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_SelectItemConfig.MDId);
            max = max < count ? max : count;
        }
        if (priceNum > max && max > 0)
        {
            m_numInput = max.ToString();
            priceNum = max;
        }
        mSelectNum = priceNum;
        m_numInput = mSelectNum.ToString();
        m_Count.text = m_numInput;
    }

    /// <summary>
    /// Submit only hides the keyboard, because the value was already stored as each digit was
    /// pressed.
    /// </summary>
    public void BuyKeyBoardSubmit(EKeyBoardType keyBoardType)
    {
        if (keyBoardType != EKeyBoardType.Type_ChangeToMoney) return;
        mbuyKeyBoard.gameObject.SetActive(false);
    }

    /// <summary>
    /// Removes the last digit by integer division by 10, so 123 becomes 12. A one-digit value
    /// becomes 1 rather than 0, and a quantity of 0 is left unchanged.
    /// </summary>
    public void BuyKeyBoardBack(EKeyBoardType keyBoardType)
    {
        if (keyBoardType != EKeyBoardType.Type_ChangeToMoney) return;
        if (mSelectNum == 0)
        {
            return;
        }
        int priceNum = mSelectNum / 10;
        if (priceNum == 0)
        {
            mSelectNum = 1;
            m_numInput = null;
            m_Count.text = mSelectNum.ToString();
        }
        else
        {
            mSelectNum = priceNum;
        }
        if (m_numInput != null)
        {
            m_numInput = mSelectNum.ToString();
            m_Count.text = m_numInput;
        }
    }

    /// <summary>
    /// Returns the first config row that matches the server's world-level range and group and has
    /// this bottle and item id, or null if none does.
    /// </summary>
    private FB_StarWishItem GetStarWishItemConfig(int itemId, int bottleId)
    {
        List<FB_StarWishItem> listCfg = FB_StarWishItemProvider.Instance.ListData;
        int worldLevel = GameManager.gameManager.ServerCfg.StarWishWorldLevel;
        int group = GameManager.gameManager.ServerCfg.StarWishGroup;
        for (int i = 0; i < listCfg.Count; i++)
        {
            if (worldLevel >= listCfg[i].WorldMin && worldLevel <= listCfg[i].WorldMax && group == listCfg[i].ParamSec)
            {
                if (listCfg[i].RewardType == bottleId && listCfg[i].ItemId == itemId)
                {
                    return listCfg[i];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// The quantity never goes below 1; at 0 or 1 this does nothing.
    /// </summary>
    private void OnClickMinusButton()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        if (mSelectNum <= 1)
        {
            return;
        }
        if (mSelectNum > 1)
        {
            mSelectNum--;
            m_Count.text = mSelectNum.ToString();
        }
    }

    /// <summary>
    /// Reads the config again by id instead of using m_SelectItemConfig, and does nothing at 0.
    /// Unlimited items rise by one, up to mCanGetRewardCount. For limited items, let remaining be
    /// CountLimit minus the mission counter. At or above a positive remaining, only the label
    /// changes to show remaining; for example, limit 4 with counter 1 shows 3 and leaves the
    /// quantity as it is. A remaining of 0 or less resets the quantity to 1. Otherwise the quantity
    /// rises up to mCanGetRewardCount.
    /// </summary>
    private void OnclickPlusButton()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        FB_StarWishItem config = GetStarWishItemConfig(m_SelectItemId, mBottleId);
        if (config == null)
        {
            return;
        }

        if (config.CountLimit == -1)
        {
            if (mSelectNum == 0)
            {
                return;
            }
            if (mSelectNum < mCanGetRewardCount)
            {
                mSelectNum++;
                m_Count.text = mSelectNum.ToString();
            }
        }
        else
        {
            int count = config.CountLimit - GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)config.MDId);

            if (mSelectNum == 0)
            {
                return;
            }
            if (mSelectNum >= count && count > 0)
            {
                m_Count.text = count.ToString();
                return;
            }
            if (count <= 0)
            {
                mSelectNum = 1;
                m_Count.text = mSelectNum.ToString();
                return;
            }     
            if (mSelectNum < mCanGetRewardCount)
            {
                mSelectNum++;
                m_Count.text = mSelectNum.ToString();
            }
        }
    }
}

/*
 * Shows one choosable reward entry in the draw's reward picker and moves it in and out of the
 * parent panel's three reward slots. Awake wires the child objects, and the panel then calls Init
 * for each table row, passing lock level, count-limit state and the slot the item already holds.
 * Clicking the checkbox either frees the slot recorded in m_Index through the panel's SetEmpty, or
 * claims the first free slot of its reward type through SetRollItem. Clicking the item hides its
 * new marker and sends a request naming this table row.
 */
using Games.Item;
using Shark;
using UnityEngine;

class MondayLuckDrawSelectItem : ComponentBase
{
    private MondayLuckDrawSelectItemPanel m_panel;
    private FB_MondayLuckDrawItem m_tab;
    public UIItemCtrl m_ItemCtrl;
    public int m_ItemId;
    public CItem m_cItem;
    private int m_BitNum;
    private int m_RewardType;
    private GameObject m_limitFlag;
    private UILabel m_unlockLabel;
    private GameObject m_checkBox;
    private GameObject m_checkBoxSprite;
    private GameObject m_newIcon;

    /// <summary>
    /// Slot this entry occupies in the panel: -1 for none, 0 for the special slot, 1 or 2 for the
    /// two first-reward slots. The tick sprite's visibility tracks it.
    /// </summary>
    public int m_Index = -1;

    public override void Awake()
    {
        // The panel makes the same lookup, so entries and slot icons are drawn with the same
        // display bits.
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(7601);
        var attr = GetAttrList();
        // Attribute list order is fixed by the prefab: object 0 is the icon, 1 the limit flag, 2
        // the checkbox, 3 its tick sprite, 4 the new marker. Label 0 is the unlock text.
        m_ItemCtrl = CheckAndAddComp<UIItemCtrl>(attr.m_lstGameObj[0]);
        m_limitFlag = attr.m_lstGameObj[1];
        m_checkBox = attr.m_lstGameObj[2];
        m_checkBoxSprite = attr.m_lstGameObj[3];
        m_newIcon = attr.m_lstGameObj[4];

        m_unlockLabel = attr.m_lstLabel[0];
        UIEventListener.Get(m_checkBox).onClick = OnClickCheckBox;
    }

    public void Init(MondayLuckDrawSelectItemPanel Parent, CItem Item, int Index, int RewardType, int UnlockLevel, bool isLimit, FB_MondayLuckDrawItem tab)
    {
        m_panel = Parent;
        m_cItem = Item;
        m_ItemCtrl.ChangeItem(Item, m_BitNum);
        m_tab = tab;
        m_Index = Index;
        m_RewardType = RewardType;

        // Example: UnlockLevel 30 with player level 25 makes the entry locked. The label then
        // reads "30" plus the dictionary suffix, the icon is grayed, and no new marker is shown.
        bool check = GameManager.gameManager.PlayerDataPool.AttrData.Level >= UnlockLevel;
        bool showNew = false;
        if (!check)
        {
            m_unlockLabel.text = UnlockLevel.ToString() + StrDictionary.GetClientDictionaryString(1662046);
            m_ItemCtrl.SetGray();
        }
        else
        {
            m_ItemCtrl.ClearGray();
            // The new marker needs an unlocked entry, a ShowNewMDId within 1965–1982, and that
            // mission data still 0. The panel's CheckNewIcon applies the same test to its tab
            // markers.
            if (tab.ShowNewMDId >= 1965 && tab.ShowNewMDId <= 1982 &&
                GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)tab.ShowNewMDId) == 0)
            {
                showNew = true;
            }
        }

        m_newIcon.SetActive(showNew);
        // The visibility of the unlock label and of the limit flag is what OnClickCheckBox later
        // reads as the locked and limited states.
        m_unlockLabel.gameObject.SetActive(!check);
        m_limitFlag.SetActive(isLimit);
        m_ItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();

        // The panel passes a slot index only for an item that is already selected, so the tick
        // starts visible for it.
        m_checkBoxSprite.SetActive(!(Index == -1));

        m_ItemCtrl.gameObject.GetComponent<UIButton>().onClick.Add(new EventDelegate(OnClickItem));
    }

    private void OnClickItem()
    {
        // The marker's visibility gates the request, so only the first click after it is shown
        // sends one.
        if (m_newIcon.activeSelf)
        {
            m_newIcon.SetActive(false);
            //紅點取消
            CG_CancelMondayLuckDrawNewIcon_Ask ask = new CG_CancelMondayLuckDrawNewIcon_Ask();
            ask.ItemID = m_tab.ID;
            NetworkSystem.Instance.SendMessage(ask);
        }
    }

    private void OnClickCheckBox(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1.0f);
        // A visible tick means this entry holds a slot. The panel is told which slot, using the
        // old m_Index, before the index is reset.
        if (m_checkBoxSprite.activeSelf)
        {
            m_panel.SetEmpty(m_Index);

            SetSelectActive(false);
            m_Index = -1;
        }
        else
        {
            // Limited or locked entries are refused with a tip before any slot is looked at.
            if (m_limitFlag.activeSelf)
            {
                MessageTipManager.ShowTips(2011929);
                return;
            }
            if (m_unlockLabel.gameObject.activeSelf)
            {
                MessageTipManager.ShowTips(2011928);
                return;
            }
            // Type 0 has one slot and type 1 has two, filled slot 1 first. Example: slot 1 taken
            // and slot 2 free gives m_Index 2. Any other RewardType does nothing.
            switch (m_RewardType)
            {
                case 0:
                    // The special slot already holds a reward, so the player must untick it before
                    // choosing another.
                    if (m_panel.m_specialRewardId != -1)
                    {
                        MessageTipManager.ShowTips(2011927);
                        return;
                    }
                    SetSelectActive(true);
                    m_Index = 0;
                    m_panel.SetRollItem(m_Index, m_cItem);
                    break;
                case 1:
                    if (m_panel.m_firstRewardId1 == -1)
                    {
                        SetSelectActive(true);
                        m_Index = 1;
                        m_panel.SetRollItem(m_Index, m_cItem);
                    }
                    else if (m_panel.m_firstRewardId2 == -1)
                    {
                        SetSelectActive(true);
                        m_Index = 2;
                        m_panel.SetRollItem(m_Index, m_cItem);
                    }
                    else
                    {
                        MessageTipManager.ShowTips(2011927);
                        return;
                    }
                    break;
            }
        }
    }

    private void SetSelectActive(bool bActive)
    {
        // Guard for an entry whose tick sprite is not wired.
        if (m_checkBoxSprite != null)
        {
            m_checkBoxSprite.SetActive(bActive);
        }
    }
}

/*
 * Drives one equipment-slot tag on the XiLian screen. Init sorts the slot into one of four states
 * from the equipped item, the XiLian unlock bit and the player's level, then shows the matching
 * state sprite, labels and red point. Clicks go through OnClickSelectEquip, which does one of
 * three things: it fires Event_UpdateXiLianEquip with the slot and state, sends an unlock request,
 * or shows a level tip. SetActive and SetUnActive switch the highlight background and text
 * colours, and OnDisable and OnDestroy both fall back to the unhighlighted look. The child
 * references from InitAttr must exist before Init runs, and Init builds them itself when Awake has
 * not.
 */
using Games.Item;
using Shark;
using UnityEngine;

public class XiLianEquipTag : ComponentBase
{
    private UIItemCtrl m_ItemCtrl;
    private GameObject m_Open;
    private GameObject m_CanOpen;
    private GameObject m_NoOpen;
    private GameObject m_NoEquip;
    private GameObject m_Active;
    private GameObject m_UnActive;
    private UILabel m_ItemState;
    private UILabel m_ItemType;
    private GameObject m_Effect;
    private GameObject RedPoint;
    private UILabel m_itemName;
    private UILabel m_openItemName;
    private UILabel m_NoOpenItemType;

    public int nStarNum;
    public CItem vEquipItem;
    private bool bMark;
    /// <summary>
    /// Slot state set by Init: 1 unlocked, 2 locked but level met, 3 level too low, 4 no item.
    /// Click handling and UpdateRedPoint both branch on it.
    /// </summary>
    private int nState;
    public int EquipPoint;
    public int nIndex;
    private AttributeList m_AttriList;
    /// <summary>
    /// Bit number passed to UIItemCtrl.ChangeItem for every item shown; it is computed once in
    /// Awake.
    /// </summary>
    private int m_BitNum;
    public override void Awake()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(10300);
        InitAttr();
    }

    public override void OnDestroy()
    {
        // Routing through OnDisable resets the tag to its unhighlighted look even when it is
        // destroyed directly.
        base.OnDestroy();
        OnDisable();
    }

    public override void OnDisable()
    {
        SetUnActive();
    }

    private void InitAttr()
    {
        // AttributeList slots are fixed by position: game object 0 hosts the item control, labels
        // 0 to 4 are the state, type, name, open-name and locked-type texts, and button 0 is the
        // click target.
        m_AttriList = GetAttrList();
        // Transform.Find returns null for a missing path and the .gameObject access then throws,
        // so the prefab's child names must match these paths.
        m_Open = transform.Find("ItemStateSprite/Open").gameObject;
        m_CanOpen = transform.Find("ItemStateSprite/CanOpen").gameObject;
        m_NoOpen = transform.Find("ItemStateSprite/NoOpen").gameObject;
        m_NoEquip = transform.Find("ItemStateSprite/NoEquip").gameObject;
        m_Active = transform.Find("Panel/ActivityBg").gameObject;
        m_UnActive = transform.Find("Panel/NoActivityBg").gameObject;
        m_Effect = transform.Find("ItemInfo/Effect").gameObject;
        RedPoint = transform.Find("ItemStateSprite/RedPoint").gameObject;
        nStarNum = 0;
        nState = 0;
        EquipPoint = 0;
        nIndex = 0;
        m_ItemCtrl = this.CheckAndAddComp<UIItemCtrl>(m_AttriList.m_lstGameObj[0]);
        m_ItemState = m_AttriList.m_lstLabel[0];
        m_ItemType = m_AttriList.m_lstLabel[1];
        m_itemName = m_AttriList.m_lstLabel[2];
        m_openItemName = m_AttriList.m_lstLabel[3];
        m_NoOpenItemType = m_AttriList.m_lstLabel[4];
        m_AttriList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickSelectEquip));
    }
    public void Init(CItem vItem, int nEquipPoint, int StarNum, int Index)
    {

        // Builds the references on demand when Awake has not run yet.
        if (m_AttriList == null)
        {
            InitAttr();
        }

        nIndex = Index;
        // The red point is hidden first; only the unlocked and can-unlock branches turn it back on
        // through UpdateRedPoint.
        RedPoint.SetActive(false);
        this.EquipPoint = nEquipPoint;
        nStarNum = StarNum;
        if (vItem == null)
        {
            //装备为空
            nState = 4;
            m_Open.SetActive(false);
            m_CanOpen.SetActive(false);
            m_NoOpen.SetActive(false);
            m_NoEquip.SetActive(true);
            m_ItemCtrl.gameObject.SetActive(false);
            string sName = StrDictionary.GetClientDictionaryString(2003220 + nEquipPoint);
            m_ItemState.text = StrDictionary.GetClientDictionaryString(9120);
            m_ItemType.text = StrDictionary.GetClientDictionaryString(2003248) + sName;

        }
        else
        {
            // The unlock row for the slot is looked up by EquipPoint plus 71. Without a row the
            // method stops here, leaving the previous state sprites and nState untouched.
            FB_FunctionBase UnlockData = FB_FunctionBaseProvider.Instance.GetDataById(nEquipPoint + 71);
            if (UnlockData==null)
            {
                return;
            }
            vEquipItem = vItem;
            //判定等级是否可洗炼
            bool bMeetCondition = UnlockData.UnlockParam <= GameManager.gameManager.PlayerDataPool.AttrData.Level;
            // A set bit at position nEquipPoint means the slot is already unlocked. This is tested
            // before the level check, so an unlocked slot shows as open whatever the level.
            bool bIsLockToXiLian = BitOperator.GetBitFlag(GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_XilianEquipNum), nEquipPoint);
            m_ItemCtrl.gameObject.SetActive(true);
            m_ItemCtrl.ChangeItem(vItem, m_BitNum);
            m_ItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
            m_openItemName.text = vItem.GetName();
            m_openItemName.color = Utils.GetColorByString(null, true, vItem.GetQuality());
            if (bIsLockToXiLian)
            {
                nState = 1;
                // 已解锁
                m_Open.SetActive(true);
                m_CanOpen.SetActive(false);
                m_NoOpen.SetActive(false);
                m_NoEquip.SetActive(false);
                m_ItemCtrl.gameObject.SetActive(true);
                UpdateRedPoint();
                //取得当前数值
                int iIndex = 0;
                // The XiLian values form one flat list, read with a stride of 11 starting at this
                // slot, and every entry other than -1 counts. Example: EquipPoint 2 with 33
                // entries reads indices 2, 13 and 24; values -1, 5 and 7 give iIndex 2.
                for (int i = EquipPoint; i < GameManager.Instance.PlayerDataPool.EquipXiLianAttrAndValue.Count; i += 11)
                {
                    if (GameManager.Instance.PlayerDataPool.EquipXiLianAttrAndValue[i] != -1)
                    {
                        iIndex++;
                    }
                }
                m_ItemState.text = StrDictionary.GetClientDictionaryString(9108, new object[] { iIndex});
            }
            else if (bMeetCondition)
            {
                // 未解锁，等级可解锁
                nState = 2;
                m_Open.SetActive(false);
                m_CanOpen.SetActive(true);
                m_NoOpen.SetActive(false);
                m_NoEquip.SetActive(false);
                m_ItemCtrl.gameObject.SetActive(true);
                m_ItemState.text = StrDictionary.GetClientDictionaryString(9102);
                m_itemName.text = vItem.GetName();
                UpdateRedPoint();
            }
            else
            {
                nState = 3;
                //等级未解锁
                m_Open.SetActive(false);
                m_CanOpen.SetActive(false);
                m_NoOpen.SetActive(true);
                m_NoEquip.SetActive(false);
                m_ItemCtrl.gameObject.SetActive(true);
                m_ItemState.text = StrDictionary.GetClientDictionaryString(9119, UnlockData.UnlockParam);
                string sName = StrDictionary.GetClientDictionaryString(2003220 + nEquipPoint);
                m_NoOpenItemType.text = StrDictionary.GetClientDictionaryString(2003248) + sName;

            }
        }
    }

    public void OnClickLock()
    {
        FB_FunctionBase UnlockData = FB_FunctionBaseProvider.Instance.GetDataById(EquipPoint + 71);
        if (UnlockData != null)
        {
            MessageTipManager.ShowTips(9111, UnlockData.UnlockParam);
        }
    }

    public void OnClickCanUnLock()
    {
        CG_OpenEquipXiLian_Ask vAsk = new CG_OpenEquipXiLian_Ask();
        vAsk.OpenPoint = this.EquipPoint;
        NetworkSystem.Instance.SendMessage(vAsk);
    }

    public void OnClickSelectEquip()
    {
        //播放音效
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1);
        // A highlighted tag ignores repeat clicks unless it is in state 2, so a can-unlock slot
        // can send its unlock request again.
        if (m_Active.activeSelf && this.nState != 2)
        {
            return;
        }

        // States 1 and 4 are selectable and broadcast the slot; state 2 asks the server to unlock
        // it; state 3 only shows the required level.
        if (nState == 1 || nState == 4)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateXiLianEquip, EquipPoint, nState);
        }

        else if (nState == 2)
        {
            OnClickCanUnLock();
        }
        else
        {
            OnClickLock();
        }
    }

    public void SelectEquip()
    {
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateXiLianEquip, EquipPoint, nState);
    }

    public void SetActive()
    {
        m_Active.SetActive(true);
        m_UnActive.SetActive(false);
        // Highlighted tags use dark text (45, 48, 60 out of 255) over the active background;
        // SetUnActive restores the light colours.
        m_ItemState.color = new Color(45 / 255F, 48 / 255F, 60 / 255F);
        m_ItemType.color = new Color(45 / 255F, 48 / 255F, 60 / 255F);
        m_itemName.color = new Color(45 / 255F, 48 / 255F, 60 / 255F);
    }

    public void SetUnActive()
    {
        m_Active.SetActive(false);
        m_UnActive.SetActive(true);
        m_ItemState.color = new Color(213 / 255F, 228 / 255F, 240 / 255F);
        m_ItemType.color = new Color(213 / 255F, 228 / 255F, 240 / 255F);
        m_itemName.color = new Color(220 / 255F, 227 / 255F, 236 / 255F);
    }

    public void SetOpenEffect()
    {
        m_Effect.SetActive(true);
        EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_xilian_07", m_Effect, 0, "XilianEffect");
    }

    public void SetCloseEffect()
    {
        m_Effect.SetActive(false);
    }

    public void UpdateRedPoint()
    {
        // Level-locked and empty slots never get a red point here; Init has already hidden it
        // before calling.
        if (m_NoOpen.activeSelf || this.m_NoEquip.activeSelf)
        {
            return;
        }

        // A slot that can be unlocked always shows the red point.
        if (m_CanOpen.activeSelf)
        {
            RedPoint.SetActive(true);
            return;
        }

        int BuyCount = 0;
        int iOpenValue = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)((int)EMissionDataId.EMDI_EquipXilianOpen0 + EquipPoint));
        // Counts the set bits 0 to 3 of this slot's open mask. That gives BuyCount 0 to 4, which
        // selects the recast row.
        for (int i = 0; i < 4; i++)
        {
            if (BitOperator.GetBitFlag(iOpenValue, i))
            {
                BuyCount++;
            }
        }
        // Without a recast row for BuyCount, the red point is left as it was.
        FB_EquipRecast m_EquipRecastData = FB_EquipRecastProvider.Instance.GetDataById(BuyCount);
        if (m_EquipRecastData != null)
        {
            // The red point shows when the bag holds enough of the required item, when the free
            // count in the last two decimal digits of the flag is above zero, or in state 2.
            if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(m_EquipRecastData.MustItemId) >= m_EquipRecastData.MustItemNum
               || GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_FREE_XIlIAN_FLAG_Count) % 100 > 0
               || nState == 2)
            {
                RedPoint.SetActive(true);
            }
            else
            {
                // Reaching here means the stored free count (CD0 % 100) is 0. CD0 / 100 is
                // compared with CheckRefreshTime: if they differ, the count is taken as 3,
                // otherwise it stays 0. Example: CD0 = 123400 with Fix 1234 gives Count 0 and
                // hides the red point, while Fix 1235 gives Count 3 and shows it.
                int CD0 = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_FREE_XIlIAN_FLAG_Count);
                int Fix = TimeCheckHelp.CheckRefreshTime(CD0 / 100, ERefreshType.ERT_HangUpFuBen);
                int Count = 0;
                if (CD0/100 != Fix)
                {
                    Count = 3;
                }
                else
                {
                    Count = CD0 % 100;
                }
                if (Count > 0)
                {
                    RedPoint.SetActive(true);
                }
                else
                {
                    RedPoint.SetActive(false);
                }
            }
        }
    }
}

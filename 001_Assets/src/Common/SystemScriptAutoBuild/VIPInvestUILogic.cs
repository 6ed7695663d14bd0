/*
 * Shows the player's VIP investment state and a scrolling list of reward items, and lets the
 * player start the investment. Awake binds the controls from the attribute list, makes a hidden
 * node for recycled items, builds the panel once and registers two event handlers. InitPanel
 * chooses the opened or not-opened layout from VIPInvestData, fills the grid from the matching
 * reward list and then scrolls it. A purchase event rebuilds the whole panel without the scroll
 * animation. A collect event only refreshes the day label and each existing grid item.
 */
using System.Collections.Generic;
using UnityEngine;
using Shark;

public class VIPInvestUILogic : ComponentBase
{
    public GameObject m_KaiTongBtn;
    public GameObject m_DoneBtn;
    public UILabel m_ResidueInvestDays;
    public UIScrollView m_GiftScrollView;
    public UIGrid m_GiftGrid;
    public GameObject m_VIPInvestItemObj;

    GameObject itemRoot01;

    /// <summary>
    /// Reads the player data pool on every access, so the panel always sees current data rather
    /// than a cached copy.
    /// </summary>
    VIPInvestData m_VIPInvestData
    {
        get { return GameManager.gameManager.PlayerDataPool.VIPInvestData; }
    }

    public override void Awake()
    {
        // Indices 0 to 5 must follow the attribute list's order; with fewer than six entries this
        // throws.
        List<GameObject> gos = GetAttrList().m_lstGameObj;
        m_KaiTongBtn = gos[0];
        m_DoneBtn = gos[1];
        m_ResidueInvestDays = gos[2].GetComponent<UILabel>();
        m_GiftScrollView = gos[3].GetComponent<UIScrollView>();
        m_GiftGrid = gos[4].GetComponent<UIGrid>();
        m_VIPInvestItemObj = gos[5];
        UIEventListener.Get(m_KaiTongBtn).onClick = KaiTongBtnOnClick;
        // itemRoot01 is passed to HideChildren and GetChild whenever the item list is rebuilt.
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(this.gameObject);
        }
        EffectManager.Instance.CreateEffect(6005, m_KaiTongBtn);
        InitPanel(false);
        // Awake calls OnEnable itself so both event handlers are registered right after the first
        // build.
        OnEnable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateVIPInvestByBuy, UpdateVIPInvestByBuy);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateVIPInvestByGet, UpdateVIPInvestByGet);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateVIPInvestByBuy, UpdateVIPInvestByBuy);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateVIPInvestByGet, UpdateVIPInvestByGet);
    }

    void InitPanel(bool fromBuy = false)
    {
        if (m_VIPInvestData.IsHaveVIPInvest())
        {
            m_KaiTongBtn.SetActive(false);
            m_DoneBtn.SetActive(true);
            m_ResidueInvestDays.text = string.Format("{0}{1}", m_VIPInvestData.ResidueInvestDays, Utils.Day);
            UpdateOpenList();
            MoveScrollView(fromBuy);
            // At zero remaining days the list stays filled, but the activate button comes back in
            // place of the done button.
            if (m_VIPInvestData.ResidueInvestDays == 0)
            {
                m_KaiTongBtn.SetActive(true);
                m_DoneBtn.SetActive(false);
            }
        }
        else
        {
            m_KaiTongBtn.SetActive(true);
            m_DoneBtn.SetActive(false);
            m_ResidueInvestDays.text = StrDictionary.GetClientDictionaryString(1662466);
            UpdateNoOpenList();
            UIAnimationUtil.Animation_4(m_GiftGrid, m_GiftScrollView, 0);
        }
    }

    void MoveScrollView(bool fromBuy = false)
    {
        // Assumes seven rows and scrolls toward row tag. Example with cellHeight 100 and panel
        // height 350: tag 2 gives 5×100 = 500, which is not below 350, so the view moves to y 200
        // with clipOffset 5 − 200 = −195. Tag 5 gives 200 < 350 and 6×100 = 600 ≥ 350, so it moves
        // to the end (700 − 350 + softness.y) and animates from index 4.
        int tag = m_VIPInvestData.GetDayTags();
        int tag1 = tag;
        float shouldPoint = 7 - tag;
        UIPanel _panel = m_GiftScrollView.GetComponent<UIPanel>();
        if (shouldPoint * m_GiftGrid.cellHeight < _panel.height)
        {
            if ((tag + 1) * m_GiftGrid.cellHeight < _panel.height)
            {
                m_GiftGrid.Reposition();
                m_GiftScrollView.ResetPosition();
            }
            else
            {
                float move = 7 * m_GiftGrid.cellHeight - _panel.height + _panel.clipSoftness.y;
                m_GiftScrollView.transform.localPosition = new Vector3(0, move, 0);
                _panel.clipOffset = new Vector2(0, -move);
                tag1 = 4;
            }
        }
        else
        {
            m_GiftScrollView.transform.localPosition = new Vector3(0, tag * m_GiftGrid.cellHeight, 0);
            _panel.clipOffset = new Vector2(0, 5 - tag * m_GiftGrid.cellHeight);
        }
        // After a purchase the panel is rebuilt without replaying the entry animation.
        if (!fromBuy)
        {
            UIAnimationUtil.Animation_4(m_GiftGrid, m_GiftScrollView, tag1);
        }
    }

    void UpdateVIPInvestByBuy()
    {
        InitPanel(true);
    }

    /// <summary>
    /// Rebuilds no items; each existing grid child refreshes its own state through UpdateByGCMsg.
    /// </summary>
    void UpdateVIPInvestByGet()
    {
        m_ResidueInvestDays.text = string.Format("{0}{1}", m_VIPInvestData.ResidueInvestDays, Utils.Day);
        int childNum = m_GiftGrid.transform.childCount;
        for (int i = 0; i < childNum; i++)
        {
            CheckAndAddComp<VIPInvestGiftItem>(m_GiftGrid.transform.GetChild(i).gameObject, true).UpdateByGCMsg();
        }
    }

    public void UpdateOpenList()
    {
        List<FB_VIPInvestReward> temp = m_VIPInvestData.GetCurGiftList();
        // A null or empty list returns early, so the items already in the grid stay as they were.
        if (temp != null && temp.Count > 0)
        {
            NGUITools.HideChildren(m_GiftGrid, itemRoot01, 0);
            for (int i = 0; i < temp.Count; i++)
            {
                GameObject tempItem = NGUITools.GetChild(m_GiftGrid.gameObject, itemRoot01, m_VIPInvestItemObj);
                // The loop index i goes to each item with its reward, so the items keep the order
                // of GetCurGiftList.
                CheckAndAddComp<VIPInvestGiftItem>(tempItem, true).InitOpenState(temp[i], i);
            }
            m_GiftGrid.Reposition();
            m_GiftScrollView.ResetPosition();
        }
    }

    public void UpdateNoOpenList()
    {
        List<FB_VIPInvestReward> temp = m_VIPInvestData.GetNoOpenGiftList();
        if (temp != null && temp.Count > 0)
        {
            NGUITools.HideChildren(m_GiftGrid, itemRoot01, 0);
            for (int i = 0; i < temp.Count; i++)
            {
                GameObject tempItem = NGUITools.GetChild(m_GiftGrid.gameObject, itemRoot01, m_VIPInvestItemObj);
                // Same reuse path as UpdateOpenList, but the items are given the not-opened state.
                CheckAndAddComp<VIPInvestGiftItem>(tempItem, true).InitNoOpenState(temp[i], i);
            }
            m_GiftGrid.Reposition();
            m_GiftScrollView.ResetPosition();
        }
    }

    public void KaiTongBtnOnClick(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // The click does not buy anything itself. It sends a CG_Level2PwdShow tagged as the
        // VIP-invest type, and this panel changes only when Event_UpdateVIPInvestByBuy fires.
        CG_Level2PwdShow _t2 = new CG_Level2PwdShow();
        _t2.type = (int)EDragonVeinType.EDVT_VIPInvest;
        NetworkSystem.Instance.SendMessage(_t2);
    }

    void MakeSureInvest()
    {
        // The request is sent only with a GetMoney_YuanBao balance of at least 300; below that, UI
        // 281 is opened instead.
        if (GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao() >= 300)
        {
            CG_VIPInvest_Ask _t3 = new CG_VIPInvest_Ask();
            _t3.OptType = 0;
            _t3.VIPInvestType = 0;
            NetworkSystem.Instance.SendMessage(_t3);
        }
        else
        {
            UIManager.ShowUI(281, null);
        }
    }

    public void CloseUIBtnOnClick()
    {
    }
}

/*
 * Shows one FuDai reward tier: its tip text, its item icons and a claim button whose state depends
 * on whether the tier is already claimed and on how many payments the player has made. The owning
 * panel attaches it and calls InitItem; Event_RefreshFuDaiRewardItemBtnState later re-runs
 * SetBtnState, and a click sends a DrawReward request naming the tier.
 */
using Shark;
using System;
using UnityEngine;

public class JuBanFuDaiRewardItem : ComponentBase
{
    private UILabel m_TopLabel;
    private UIGrid m_Grid;
    private GameObject m_Item;
    private GameObject m_HasGetObj;
    private UIButton m_GetBtn;
    private int m_BitNum;
    private GameObject itemRoot01;
    /// <summary>
    /// Set by InitItem; SetBtnState and GetBtnOnClick read its ID, so InitItem must have run with a
    /// non-null row before either is used.
    /// </summary>
    private FB_SYHJuBaoFuDaiReward vTab;

    private JuBaoData mJuBaoData { get { return GameManager.gameManager.PlayerDataPool.JubaoData; } }

    public override void Awake()
    {
        InitSpector();
        OnEnable();
    }
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_RefreshFuDaiRewardItemBtnState, SetBtnState);
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_RefreshFuDaiRewardItemBtnState, SetBtnState);
    }
    void InitSpector()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList((int)EItemShowType.Activity);
        AttributeList root = GetAttrList();
        m_TopLabel = root.m_lstGameObj[0].GetComponent<UILabel>();
        m_Grid = root.m_lstGameObj[1].GetComponent<UIGrid>();
        m_Item = root.m_lstGameObj[2];
        m_HasGetObj = root.m_lstGameObj[3];
        m_GetBtn = root.m_lstGameObj[4].GetComponent<UIButton>();
        m_GetBtn.onClick.Add(new EventDelegate(GetBtnOnClick));

    }

    public void InitItem(FB_SYHJuBaoFuDaiReward tab)
    {
        // A null row returns at once and keeps any earlier row and display.
        if (tab == null)
            return;

        vTab = tab;
        m_TopLabel.text = tab.Tips;
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(this.gameObject);
        }
        NGUITools.HideChildren(m_Grid, itemRoot01, 0);
        // One icon per entry, taking ID and count from the two lists at the same index.
        for (int i = 0; i < tab.ItemIDListLength; i++)
        {
            var childObj = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, m_Item);
            var itemObj = CheckAndAddComp<UIItemCtrl>(childObj);
            var item = new Games.Item.CItem();
            item.ItemId = tab.GetItemIDList(i);
            item.ItemCount = tab.GetItemRateList(i);
            itemObj.ChangeItem(item, m_BitNum);
            itemObj.SetBtnOnClickNoneBtnAndNoneGetPath();
        }
        m_Grid.Reposition();
        SetBtnState();
    }

    void UpdateRedPoint()
    {

    }

    /// <summary>
    /// A claimed tier (its ID is in FuDaiRewardID) shows the got marker; otherwise the button shows
    /// and is enabled only when PayList has at least RechargeTimes entries, e.g. 2 payments against
    /// 3 leaves it disabled.
    /// </summary>
    void SetBtnState()
    {
        if (mJuBaoData.FuDaiRewardID().Contains(vTab.ID))
        {
            m_GetBtn.gameObject.SetActive(false);
            m_HasGetObj.gameObject.SetActive(true);
        }
        else
        {
            m_HasGetObj.gameObject.SetActive(false);
            m_GetBtn.gameObject.SetActive(true);
            m_GetBtn.isEnabled = mJuBaoData.PayList.Count >= vTab.RechargeTimes;
        }
    }

    void GetBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(EClientSE.Button);
        var mPackage = new CG_JuBaoFuDaiLottery_Ask();
        mPackage.Action = (int)EJuBaoFuDaiActionType.DrawReward;
        mPackage.ActivityId = GameManager.gameManager.ServerCfg.JuBaoFuDaiLottery.ActivityId;
        // Param names the tier being claimed.
        mPackage.Param = vTab.ID;
        NetWorkHelper.Instance.SendMessage(mPackage);
    }
}

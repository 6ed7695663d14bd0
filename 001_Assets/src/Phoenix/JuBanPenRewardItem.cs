/*
 * Shows one reward row for the pen activity from an FB_SYHJuBaoPenReward entry: its tips text, one
 * item cell per reward item, and a claim button. The button state is worked out from the player's
 * JubaoData each time, from the list of claimed ids and the pay list. It is refreshed whenever
 * Event_RefreshPenRewardItemBtnState fires. A click sends a claim request with Action 1 and the
 * entry id. InitItem must run before the first refresh event, because the button state is keyed on
 * the stored entry.
 */
using NGUI.UI;
using UnityEngine;
using Games.Item;
using Shark;

public class JuBanPenRewardItem : ComponentBase
{

    /// <summary>
    /// Read from the global player data pool on every access, so each button refresh sees the
    /// latest claimed and paid id lists.
    /// </summary>
    private JuBaoData mJuBaoData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.JubaoData;
        }
    }

    #region 控件

    private UILabel m_TopLabel;
    private UIGrid m_Grid;
    private GameObject m_Item;
    private GameObject m_HasGetObj;
    private UIButton m_GetBtn;

    #endregion 控件

    #region 变量

    /// <summary>
    /// Computed once in InitSpector and passed to every item cell this row builds.
    /// </summary>
    private int m_BitNum;

    #endregion 变量

    public override void Awake()
    {
        // Controls are wired before the event is registered, so SetBtnState can reach them when
        // the event fires.
        InitSpector();
        OnEnable();
    }


    #region Init

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_RefreshPenRewardItemBtnState, SetBtnState);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_RefreshPenRewardItemBtnState, SetBtnState);
    }

    private void InitSpector()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(22000);
        AttributeList attr = GetAttrList();
        // The attribute list slots are positional: 0 is the tips label, 1 the grid, 2 the cell
        // template, 3 the claimed marker and 4 the claim button.
        m_TopLabel = attr.m_lstGameObj[0].GetComponent<UILabel>();
        m_Grid = attr.m_lstGameObj[1].GetComponent<UIGrid>();
        m_Item = attr.m_lstGameObj[2];
        m_HasGetObj = attr.m_lstGameObj[3];
        m_GetBtn = attr.m_lstGameObj[4].GetComponent<UIButton>();
        m_GetBtn.onClick.Add(new EventDelegate(GetBtnOnClick));
    }
    #endregion Init

    private GameObject itemRoot01;
    private  FB_SYHJuBaoPenReward vTab;
    public void InitItem(FB_SYHJuBaoPenReward tab)
    {
        // A null entry leaves the row showing whatever it had before.
        if (tab == null)
        {
            return;
        }

        vTab = tab;
        m_TopLabel.text = tab.Tips;

        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }

        // All cells under the grid are hidden first, then one cell per entry item is requested
        // with m_Item as its template.
        NGUITools.HideChildren(m_Grid, itemRoot01, 0);
        for (int i = 0; i < tab.ItemIDListLength; i++)
        {
            GameObject itemObj = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, m_Item);
            UIItemCtrl itemCtrl = CheckAndAddComp<UIItemCtrl>(itemObj);
            CItem item = new CItem();
            item.ItemId = tab.GetItemIDList(i);
            // The count comes from the rate list at the same index, so the ID and rate lists must
            // line up entry by entry.
            item.ItemCount = tab.GetItemRateList(i);
            itemCtrl.ChangeItem(item, m_BitNum);
            itemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
        }
        m_Grid.Reposition();
        SetBtnState();
    }

    private void UpdateRedPoint()
    {
    }

    private void SetBtnState()
    {
        // Three states: a claimed id shows the marker; an unclaimed id in PayList gets an enabled
        // button; any other id gets a visible but disabled button.
        if (mJuBaoData.PenGetRewardID().Contains(vTab.ID))
        {
            m_GetBtn.gameObject.SetActive(false);
            m_HasGetObj.gameObject.SetActive(true);
        }
        else
        {
            m_HasGetObj.gameObject.SetActive(false);
            m_GetBtn.gameObject.SetActive(true);
            m_GetBtn.isEnabled = mJuBaoData.PayList.Contains(vTab.ID);
        }
    }
    
    private void GetBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);

        CG_JuBaoFuDai_Ask msg = new CG_JuBaoFuDai_Ask();
        msg.Action = 1;
        msg.ActivityId = GameManager.gameManager.ServerCfg.JuBaoPen.ActivityId;
        msg.Param = vTab.ID;
        NetWorkHelper.Instance.SendMessage(msg);
    }

}

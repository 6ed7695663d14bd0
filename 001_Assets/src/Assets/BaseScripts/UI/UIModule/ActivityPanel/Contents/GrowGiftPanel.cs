/*
 * Shows two buyable gift packs, one for the ChengZhang list and one for the ZhanDou list, plus one
 * extra reward, and lets the player switch tabs to see each pack's reward rows. Awake binds
 * widgets and buttons from the attribute list by fixed index, registers three update listeners,
 * then builds the first view. Every refresh reads purchase and claim states from PlayerDataPool.
 * UpdateLiBaoState sets the tab highlight and the buy or claimed buttons, and UpdateShowItemList
 * rebuilds the pooled rows under m_grid for the selected tab. The buy and extra-reward buttons
 * only send requests, and the screen changes when the matching update event fires.
 */
using System.Collections.Generic;
using Shark;
using UnityEngine;

public class GrowGiftPanel:ComponentBase
{
    private GameObject m_growGiftSelect;
    private GameObject m_fightGiftSelect;
    private UIItemCtrl m_extraRewardItem;
    private GameObject m_grid;
    private GameObject m_giftItem;
    private GameObject m_growGiftAlreadyGetBtn;
    private GameObject m_fightGiftAlreadyGetBtn;//成长战斗礼包领取状态
    private GameObject m_extraGiftAlreadyGetBtn;
    private GameObject m_extraGiftCanNotGetBtn;
    private UILabel m_growGiftBuyBtnLabel;
    private UILabel m_fightGiftBuyBtnLabel;
    private UIButton m_growGiftBuyBtn;
    private UIButton m_fightGiftBuyBtn;
    private UIButton m_extraRewardBtn;
    /// <summary>
    /// Set once in Awake by Utils.GetBitNumOfItemShowTypeList and passed to the extra reward item's
    /// ChangeItem, so it must be ready before InitPanel runs.
    /// </summary>
    private int bitNum;

    /// <summary>
    /// Live view of the player's state list, read again on every access. UpdateLiBaoState treats
    /// index 0 as the bought flag, where non-zero means bought. UpdateShowItemList reads index n as
    /// the state of the n-th row kept for this tab, where 2 means claimed.
    /// </summary>
    private List<int> m_chengZhangDataList
    {
        get { return GameManager.gameManager.PlayerDataPool.ChengZhangLiBaoStateList; }
    }

    private List<int> m_zhanDouDataList
    {
        get { return GameManager.gameManager.PlayerDataPool.ZhanDouLiBaoStateList; }
    }
    /// <summary>
    /// Order matters: bitNum is needed by InitPanel, and InitInspector must bind every widget
    /// before any refresh touches them. OnEnable is called explicitly here so the three listeners
    /// are registered before the first build.
    /// </summary>
    public override void Awake()
    {
        bitNum = Utils.GetBitNumOfItemShowTypeList(16000);
        InitInspector();
        OnEnable();
        InitPanel();
    }

    /// <summary>
    /// Binds by position in the AttributeList: nine GameObjects, two labels and six buttons, so the
    /// prefab's list order must match these indices. Buttons 0 and 1 switch tabs, 2 and 3 buy, 4
    /// claims the extra reward and 5 opens help.
    /// </summary>
    private void InitInspector()
    {
        var tmpAttrList = GetAttrList();
        var tmpGameObjList = tmpAttrList.m_lstGameObj;
        m_growGiftSelect = tmpGameObjList[0];
        m_fightGiftSelect = tmpGameObjList[1];
        // CheckAndAddComp adds the UIItemCtrl to slot 2 if it is not already there.
        m_extraRewardItem = CheckAndAddComp<UIItemCtrl>(tmpGameObjList[2]);
        m_grid = tmpGameObjList[3];
        m_giftItem = tmpGameObjList[4];
        m_growGiftAlreadyGetBtn = tmpGameObjList[5];
        m_fightGiftAlreadyGetBtn = tmpGameObjList[6];
        m_extraGiftAlreadyGetBtn = tmpGameObjList[7];
        m_extraGiftCanNotGetBtn = tmpGameObjList[8];
        m_growGiftBuyBtnLabel = tmpAttrList.m_lstLabel[0];
        m_fightGiftBuyBtnLabel = tmpAttrList.m_lstLabel[1];

        var tmpBtnList = tmpAttrList.m_lstUIButton;
        tmpBtnList[0].onClick.Add(new EventDelegate(OnGrowGiftClick));
        tmpBtnList[1].onClick.Add(new EventDelegate(OnFightGiftClick));
        m_growGiftBuyBtn = tmpBtnList[2];
        m_growGiftBuyBtn.onClick.Add(new EventDelegate(OnGrowGiftBuyBtnClick));
        m_fightGiftBuyBtn = tmpBtnList[3];
        m_fightGiftBuyBtn.onClick.Add(new EventDelegate(OnFightGiftBuyBtnClick));
        m_extraRewardBtn = tmpBtnList[4];
        m_extraRewardBtn.onClick.Add(new EventDelegate(OnExtraRewardBtnClick));
        tmpBtnList[5].onClick.Add(new EventDelegate(OnHelpBtnClick));
    }

    /// <summary>
    /// OnDisable removes exactly these three handler pairs, so any event added here needs a
    /// matching removal there.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_ChengZhangLiBaoUpdate,UpdateChengZhangLiBao);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ZhanDouLiBaoUpdate,UpdateZhanDouLiBao);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ChengZhangLiBaoExtraRewardUpdate,UpdateExtraReward);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ChengZhangLiBaoUpdate,UpdateChengZhangLiBao);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ZhanDouLiBaoUpdate,UpdateZhanDouLiBao);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ChengZhangLiBaoExtraRewardUpdate,UpdateExtraReward);
    }
    /// <summary>
    /// Builds the first view for the default ChengZhang tab. The price labels come from the
    /// FB_GrowUpBag rows with ids 1001 and 2001, the same ids the buy buttons send.
    /// </summary>
    private void InitPanel()
    {
        UpdateLiBaoState();
        UpdateExtraReward();
        UpdateShowItemList();
        m_growGiftBuyBtnLabel.text = FB_GrowUpBagProvider.Instance.GetDataById(1001).ConsumeMoney.ToString();
        m_fightGiftBuyBtnLabel.text = FB_GrowUpBagProvider.Instance.GetDataById(2001).ConsumeMoney.ToString();
        // The extra reward preview is a locally built CItem with a fixed item id and a count from
        // client config 20010. SetBtnOnClickNoneBtnAndNoneGetPath gives it neither a button nor a
        // get-path on click.
        Games.Item.CItem item = new Games.Item.CItem();
        item.ItemId = 150000009;
        item.ItemCount = FB_ClientConfigProvider.Instance.GetDataById(20010).Param;
        m_extraRewardItem.ChangeItem(item, bitNum);
        m_extraRewardItem.SetBtnOnClickNoneBtnAndNoneGetPath();
    }

    /// <summary>
    /// A ChengZhang update forces that tab to be selected before refreshing, so the rows shown are
    /// the ones that changed.
    /// </summary>
    private void UpdateChengZhangLiBao()
    {
        m_curSelectIsChengZhang = true;
        UpdateLiBaoState();
        UpdateShowItemList();
    }

    private void UpdateZhanDouLiBao()
    {
        m_curSelectIsChengZhang = false;
        UpdateLiBaoState();
        UpdateShowItemList();
    }

    /// <summary>
    /// Maps the state to exactly one visible widget: 0 shows the cannot-get marker, 1 the claim
    /// button, and 2 the already-got marker. Any other value matches no case and leaves the widgets
    /// as they were.
    /// </summary>
    private void UpdateExtraReward()
    {
        var rewardState = GameManager.gameManager.PlayerDataPool.ChengZhangLiBaoExtraRewardState;
        switch (rewardState)
        {
            case 0:
                m_extraRewardBtn.gameObject.SetActive(false);
                m_extraGiftAlreadyGetBtn.SetActive(false);
                m_extraGiftCanNotGetBtn.SetActive(true);
                break;
            case 1:
                m_extraRewardBtn.gameObject.SetActive(true);
                m_extraGiftAlreadyGetBtn.SetActive(false);
                m_extraGiftCanNotGetBtn.SetActive(false);
                break;
            case 2:
                m_extraRewardBtn.gameObject.SetActive(false);
                m_extraGiftAlreadyGetBtn.SetActive(true);
                m_extraGiftCanNotGetBtn.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// Highlights the selected tab, then for each pack chooses between its buy button and its
    /// claimed marker. An empty state list behaves like a zero first entry, so the buy button stays
    /// visible until a non-zero first state arrives.
    /// </summary>
    private void UpdateLiBaoState()
    {
        if (m_curSelectIsChengZhang)
        {
            m_growGiftSelect.SetActive(true);
            m_fightGiftSelect.SetActive(false);
        }
        else
        {
            m_growGiftSelect.SetActive(false);
            m_fightGiftSelect.SetActive(true);
        }

        if (m_chengZhangDataList.Count>0)
        {
            if (m_chengZhangDataList[0] != 0)
            {
                m_growGiftBuyBtn.gameObject.SetActive(false);
                m_growGiftAlreadyGetBtn.SetActive(true);
            }
            else
            {
                m_growGiftBuyBtn.gameObject.SetActive(true);
                m_growGiftAlreadyGetBtn.SetActive(false);
            }
        }
        else
        {
            m_growGiftBuyBtn.gameObject.SetActive(true);
            m_growGiftAlreadyGetBtn.SetActive(false);
        }
        if (m_zhanDouDataList.Count>0)
        {
            if (m_zhanDouDataList[0] != 0)
            {
                m_fightGiftBuyBtn.gameObject.SetActive(false);
                m_fightGiftAlreadyGetBtn.SetActive(true);
            }
            else
            {
                m_fightGiftBuyBtn.gameObject.SetActive(true);
                m_fightGiftAlreadyGetBtn.SetActive(false);
            }
        }
        else
        {
            m_fightGiftBuyBtn.gameObject.SetActive(true);
            m_fightGiftAlreadyGetBtn.SetActive(false);
        }
    }

    /// <summary>
    /// Splits the table rows for the selected tab into unclaimed rows, stored with their state, and
    /// claimed rows (state 2), then lays out unclaimed rows first. Type 2 rows are skipped on the
    /// ChengZhang tab and Type 1 rows on the ZhanDou tab. For example, with row types [1, 2, 1] and
    /// ChengZhang states [0, 2], row 0 goes to m_otherList with state 0, row 1 is skipped, and row
    /// 2 goes to m_alreadyGetList.
    /// </summary>
    private void UpdateShowItemList()
    {
        var tmpMissionList = FB_GrowUpBagProvider.Instance.ListData;
        int idx = 0;
        // The three buffers are reused across calls and cleared together, because
        // m_otherStatesList is matched to m_otherList by index.
        m_alreadyGetList.Clear();
        m_otherList.Clear();
        m_otherStatesList.Clear();
        for (int i = 0; i < tmpMissionList.Count; i++)
        {
            var tmpData = tmpMissionList[i];
            if (m_curSelectIsChengZhang)
            {
                if (tmpData.Type ==2)
                {
                    continue;
                }
                // idx counts only kept rows, so it indexes the state list by position among kept
                // rows, not by table position. When the state list is shorter than the kept rows,
                // the row is treated as unclaimed with state 0.
                if (m_chengZhangDataList.Count>idx)
                {
                    if (m_chengZhangDataList[idx]==2)
                    {
                        m_alreadyGetList.Add(tmpData);
                    }
                    else
                    {
                        m_otherList.Add(tmpData);
                        m_otherStatesList.Add(m_chengZhangDataList.Count>idx? m_chengZhangDataList[idx]:0);
                    }
                }
                else
                {
                    m_otherList.Add(tmpData);
                    m_otherStatesList.Add(m_chengZhangDataList.Count>idx? m_chengZhangDataList[idx]:0);
                }
            }
            else
            {
                if (tmpData.Type ==1)
                {
                    continue;
                }
                if (m_zhanDouDataList.Count>idx)
                {
                    if (m_zhanDouDataList[idx]==2)
                    {
                        m_alreadyGetList.Add(tmpData);
                    }
                    else
                    {
                        m_otherList.Add(tmpData);
                        m_otherStatesList.Add(m_zhanDouDataList.Count>idx? m_zhanDouDataList[idx]:0);
                    }
                }
                else
                {
                    m_otherList.Add(tmpData);
                    m_otherStatesList.Add(m_zhanDouDataList.Count>idx? m_zhanDouDataList[idx]:0);
                }
            }
            idx++;
        }

        // Rows are pooled. itemIndex walks the existing children and reactivates hidden ones, and
        // a new row is cloned from m_giftItem only when itemIndex reaches childCount.
        int itemIndex = 0;
        var tmpTransRoot = m_grid.transform;
        for (int i = 0; i < m_otherList.Count; i++)
        {
            var tmpData = m_otherList[i];
            if (itemIndex + 1 > tmpTransRoot.childCount)
            {
                GameObject _tmpItem = NGUITools.AddChild(m_grid, m_giftItem);
                CheckAndAddComp<GrowGiftItem>(_tmpItem).Init(tmpData, m_otherStatesList[i]);
            }
            else
            {
                GameObject _tmpItem = tmpTransRoot.GetChild(itemIndex).gameObject;
                if (_tmpItem.activeSelf == false)
                {
                    _tmpItem.SetActive(true);
                }
                CheckAndAddComp<GrowGiftItem>(_tmpItem).Init(tmpData, m_otherStatesList[i]);
            }
            itemIndex++;
        }
        // Claimed rows follow all unclaimed ones and are always initialised with state 2.
        for (int i = 0; i < m_alreadyGetList.Count; i++)
        {
            var tmpData = m_alreadyGetList[i];
            if (itemIndex + 1 > tmpTransRoot.childCount)
            {
                GameObject _tmpItem = NGUITools.AddChild(m_grid, m_giftItem);
                CheckAndAddComp<GrowGiftItem>(_tmpItem).Init(m_alreadyGetList[i], 2);
            }
            else
            {
                GameObject _tmpItem = tmpTransRoot.GetChild(itemIndex).gameObject;
                if (_tmpItem.activeSelf == false)
                {
                    _tmpItem.SetActive(true);
                }
                CheckAndAddComp<GrowGiftItem>(_tmpItem).Init(m_alreadyGetList[i], 2);
            }
            itemIndex++;
        }

        // idx equals the number of rows placed by the two loops above, so every child from that
        // position on is left over from a longer earlier list and is hidden.
        for (int i = idx; i < tmpTransRoot.childCount; i++)
        {
            tmpTransRoot.GetChild(i).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// True selects the ChengZhang tab. It starts true, so the first build shows that tab.
    /// </summary>
    private bool m_curSelectIsChengZhang = true;
    /// <summary>
    /// Scratch buffers refilled by UpdateShowItemList. m_otherStatesList holds one state for each
    /// m_otherList entry at the same index.
    /// </summary>
    private List<FB_GrowUpBag> m_alreadyGetList = new List<FB_GrowUpBag>();
    private List<FB_GrowUpBag> m_otherList = new List<FB_GrowUpBag>();
    private List<int> m_otherStatesList = new List<int>();
    /// <summary>
    /// Ignores a click on the tab already shown. Otherwise it plays a sound, switches the flag,
    /// refreshes buttons and rows, and scrolls back to the start. The grid's parent is expected to
    /// carry a UIScrollView.
    /// </summary>
    private void OnGrowGiftClick()
    {
        if (m_curSelectIsChengZhang)
        {
            return;
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        m_curSelectIsChengZhang = true;
        UpdateLiBaoState();
        UpdateShowItemList();
        m_grid.transform.parent.GetComponent<UIScrollView>().ResetPosition();
    }

    /// <summary>
    /// Mirror of OnGrowGiftClick for the ZhanDou tab.
    /// </summary>
    private void OnFightGiftClick()
    {
        if (!m_curSelectIsChengZhang)
        {
            return;
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        m_curSelectIsChengZhang = false;
        UpdateLiBaoState();
        UpdateShowItemList();
        m_grid.transform.parent.GetComponent<UIScrollView>().ResetPosition();
    }

    /// <summary>
    /// Moves the highlight to the ChengZhang tab without rebuilding the rows, then requests pack
    /// 1001. The rows are rebuilt by UpdateChengZhangLiBao when its update event fires.
    /// </summary>
    private void OnGrowGiftBuyBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        if (!m_curSelectIsChengZhang)
        {
            m_curSelectIsChengZhang = true;
            UpdateLiBaoState();
        }
        CG_ChengZhangLibaoBuyTest_Ask packet = new CG_ChengZhangLibaoBuyTest_Ask();
        packet.IdData = 1001;
        NetworkSystem.Instance.SendMessage(packet);
    }

    /// <summary>
    /// Same flow for the ZhanDou side with pack 2001. Both buy buttons send the same packet type
    /// and differ only in IdData.
    /// </summary>
    private void OnFightGiftBuyBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        if (m_curSelectIsChengZhang)
        {
            m_curSelectIsChengZhang = false;
            UpdateLiBaoState();
        }
        CG_ChengZhangLibaoBuyTest_Ask packet = new CG_ChengZhangLibaoBuyTest_Ask();
        packet.IdData = 2001;
        NetworkSystem.Instance.SendMessage(packet);
    }
    
    /// <summary>
    /// Sends a claim request with no payload. The button states change only when the extra reward
    /// update event runs UpdateExtraReward.
    /// </summary>
    private void OnExtraRewardBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        CG_ChengZhangLibaoAdd_Ask packet = new CG_ChengZhangLibaoAdd_Ask();
        NetworkSystem.Instance.SendMessage(packet);
    }
    
    /// <summary>
    /// Builds the help box from two dictionary strings. Literal backslash-n sequences in the title
    /// become real line breaks, but the body is passed unchanged.
    /// </summary>
    private void OnHelpBtnClick()
    {
        string _strDest = StrDictionary.GetClientDictionaryString(16000053);
        string title = StrDictionary.GetClientDictionaryString(16000052);
        HelpTipsUI.OpenWaitBox(title.Replace("\\n", "\n"), _strDest, NGUIText.Alignment.Left);
    }
}

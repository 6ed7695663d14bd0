/*
 * Shows a reward preview for one opening-server ranking entry, driven entirely by the
 * Event_OpenKaiFuActivityTip event. Awake binds the widgets, works out the item display flag once
 * and subscribes Init to that event, and OnDestroy unsubscribes it. Each time the event fires with
 * an index, Init sets the description, looks up that entry's reward type row and fills the grid.
 * The grid puts the job-specific title reward in slot 0 and the item rewards in the slots after
 * it. Existing grid children are reused before new ones are added, so repeated events do not pile
 * up duplicates.
 */
using Shark;
using Games.Item;
using UnityEngine;
using Games.GlobeDefine;

public class OpenKaiFuActivityTip : ComponentBase
{
    #region 组件对象
    UICommonTitle m_title;
    private UIGrid m_grid;
    private GameObject m_itemPrefab;
    private UILabel m_descLabel;
    /// <summary>
    /// Display flag computed once in Awake and passed to every ChangeItem call below.
    /// </summary>
    int m_BitNum = 0;

    /// <summary>
    /// Widget slots are positional: object 0 is the title bar, object 1 the grid, object 2 the item
    /// prefab, label 0 the description and button 0 the OK button.
    /// </summary>
    void GetAttr()
    {
        AttributeList att = GetAttrList();
        m_title = CheckAndAddComp<UICommonTitle>(att.m_lstGameObj[0]);
        m_title.Init((int)UIType.OpenKaiFuActivityTip, true, false, MONEYTYPE.MONEYTYPE_YUANBAO, MONEYTYPE.MONEYTYPE_YINLIAN, MONEYTYPE.MONEYTYPE_YINLING);
        this.m_grid = att.m_lstGameObj[1].GetComponent<UIGrid>();
        this.m_itemPrefab = att.m_lstGameObj[2];

        this.m_descLabel = att.m_lstLabel[0];
        att.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickOkBtn));
    }
    #endregion

    #region MonoBehaviour implementation

    public override void Awake()
    {
        // Computed before GetAttr, so the value is ready before any event can reach Init.
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(11100);
        GetAttr();
        HandlerOnEnable();
    }

    private void HandlerOnEnable()
    {
        // Subscribing here without a matching OnDisable means the panel keeps receiving events
        // while hidden, until OnDestroy removes the handler.
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_OpenKaiFuActivityTip, Init);
    }
    public override void OnDestroy()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_OpenKaiFuActivityTip, Init);
    }
    #endregion

    private void Init(int index)
    {
        // Several indices share a text: 1 and 2 use entry 1, 4 and 5 use entry 3, and 6 and 7 use
        // entry 4. Any index outside 1 to 10 leaves the label as it was.
        switch (index)
        {
            case 1:
                m_descLabel.text = StrDictionary.GetClientDictionaryString(13000, 1);
                break;
            case 2:
                m_descLabel.text = StrDictionary.GetClientDictionaryString(13000, 1);
                break;
            case 3:
                m_descLabel.text = StrDictionary.GetClientDictionaryString(13000, 2);
                break;
            case 4:
                m_descLabel.text = StrDictionary.GetClientDictionaryString(13000, 3);
                break;
            case 5:
                m_descLabel.text = StrDictionary.GetClientDictionaryString(13000, 3);
                break;
            case 6:
                m_descLabel.text = StrDictionary.GetClientDictionaryString(13000, 4);
                break;
            case 7:
                m_descLabel.text = StrDictionary.GetClientDictionaryString(13000, 4);
                break;
            case 8:
                m_descLabel.text = StrDictionary.GetClientDictionaryString(13000, 5);
                break;
            case 9:
                m_descLabel.text = StrDictionary.GetClientDictionaryString(13000, 6);
                break;
            case 10:
                m_descLabel.text = StrDictionary.GetClientDictionaryString(13000, 7);
                break;
        }
        FB_KaiFuPaiHang data = FB_KaiFuPaiHangProvider.Instance.GetDataById(index);
        // Only the first type id of the ranking row is used to find the reward table row.
        FB_KaiFuPaiHangType pData = FB_KaiFuPaiHangTypeProvider.Instance.GetDataById(data.GetTypeList(0));
        // Turns the player's sect value into a zero-based job index by integer division, e.g.
        // MenPai 30 gives 30 / 10 - 1 = 2, which selects the title reward and its name for that
        // job.
        int jobIndex = (GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10) - 1;
        int titleItemId = pData.GetRewardByJobList(jobIndex);
        //称号奖励
        if (titleItemId > 0)
        {
            GameObject titleObj;
            // The title always takes grid child 0, so an existing child is reused instead of
            // adding another on each event.
            if (m_grid.transform.childCount > 0)
            {
                titleObj = m_grid.transform.GetChild(0).gameObject;
            }
            else
            {
                titleObj = NGUITools.AddChild(m_grid.gameObject, m_itemPrefab, false);
            }
            CItem item = new CItem();
            item.BindFlag = pData.IsBind;
            item.ItemId = titleItemId;
            item.ItemCount = 1;
            UIItemCtrl ctrl1 = CheckAndAddComp<UIItemCtrl> (titleObj);
            ctrl1.ChangeItem(item, m_BitNum);
            ctrl1.SetBtnOnClickNoneBtnAndNoneGetPath();
            ctrl1.SetItemNameAndQualityColor(pData.GetRewardByJobNameList(jobIndex));
        }
        //道具奖励
        for (int j = 0; j < pData.RewardListLength; j++)
        {
            // Entries with a negative id are skipped, while id 0 is still shown.
            if (pData.GetRewardList(j) >= 0)
            {
                GameObject rewardObj;
                // Item reward j maps to grid child j + 1, after the title slot. Because the slot
                // follows j and not the number of rewards shown, a skipped entry leaves its slot
                // unchanged.
                if (m_grid.transform.childCount > (j + 1))
                {
                    rewardObj = m_grid.transform.GetChild(j + 1).gameObject;
                }
                else
                {
                    rewardObj = NGUITools.AddChild(m_grid.gameObject, m_itemPrefab, false);
                }

                rewardObj.SetActive(true);

                CItem rewardItem = new CItem();
                rewardItem.BindFlag = pData.IsBind;
                rewardItem.ItemId = pData.GetRewardList(j);
                rewardItem.ItemCount = pData.GetRewardNumList(j);
                UIItemCtrl ctrl2 = CheckAndAddComp<UIItemCtrl>(rewardObj);
                ctrl2.ChangeItem(rewardItem, m_BitNum);
                ctrl2.SetBtnOnClickNoneBtnAndNoneGetPath();
                // The table name overrides the item's own name only when it is non-empty.
                if (!string.IsNullOrEmpty(pData.GetRewardNameList(j)))
                {
                    ctrl2.SetItemNameAndQualityColor(pData.GetRewardNameList(j));
                }
            }
        }
    }
    private void OnClickOkBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1);
        UIManager.CloseUI((int)UIType.OpenKaiFuActivityTip);
    }
}

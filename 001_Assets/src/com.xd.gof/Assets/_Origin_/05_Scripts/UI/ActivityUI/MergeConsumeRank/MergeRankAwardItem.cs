/*
 * Shows one rank reward row of the merged-server consumption ranking: the reward items, a rank
 * range description and a claim button or a claimed mark. MergeConsumeRankUILogic calls OnInitData
 * with the config entry and activity ID; UdpateShowButtons is called again when server data
 * changes. The claim button only sends a request, and the row's state changes when the panel
 * refreshes it.
 */
using Shark;
using UnityEngine;
/*
 *    @brief 合服活动奖励单元 - (裸的，直接甩上去)
 */
class MergeRankAwardItem : ComponentBase
{
    private UIGrid m_Grid;  // 奖励grid
    private GameObject m_Item;   //  奖励物品
    private GameObject m_GetBtn;    // 选中时显示的按钮
    private GameObject m_UnAchieve;    // 未达成
    private GameObject m_Already;    // 已领取
    private UILabel m_DesLabel; // 排名描述
    
    private FB_MergeRankReward m_Config;
    private int m_CurActivityID;

    /// <summary>
    /// Gives -1 before OnInitData has set a config; the panel reads it to look up each row's claim
    /// state.
    /// </summary>
    public int ConfigID
    {
        get
        {
            if (m_Config != null)
            {
                return m_Config.ID;
            }
            return -1;
        }
    }
    private MergeConsumeRankData MergeConsumeRankData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.MergeConsumeRankData;
        }
    }
    public override void Awake()
    {
        // Awake calls OnEnable and OnDestroy calls OnDisable directly.
        InitInspector();
        OnEnable();
    }

    public override void OnDestroy()
    {
        OnDisable();
    }

    private void InitInspector()
    {
        // Reads the AttributeList straight from the transform and binds by fixed indexes, so the
        // prefab must keep that order.
        var attrList = transform.GetComponent<AttributeList>();
        var go = attrList.m_lstGameObj;
        m_Grid = go[0].GetComponent<UIGrid>();
        m_Item = go[1];
        m_GetBtn = go[2];
        m_UnAchieve = go[3];
        m_Already = go[4];
        m_DesLabel = attrList.m_lstLabel[0];


        m_GetBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(OnGetBtnClick));
    }

    public void OnInitData(FB_MergeRankReward vConfig, int vActivityID)
    {
        if (vConfig == null)
        {
            return;
        }
        // The config and activity ID are kept so the refresh methods can run again later without
        // arguments.
        m_Config = vConfig;
        m_CurActivityID = vActivityID;
        InitItemList();
        InitDesLabel();
        UdpateShowButtons();
    }

    private void InitItemList()
    {
        if (m_Config == null)
        {
            return;
        }
        var idx = 0;
        for (var i = 0; i < m_Config.ItemIDListLength; i++)
        {
            var itemId = m_Config.GetItemIDList(i);
            var itemNum = m_Config.GetItemNumList(i);
            // Slots with a negative ID or a count of zero or less are skipped; idx counts only
            // shown items, and the surplus is hidden below.
            if (itemId < 0 || itemNum <= 0)
            {
                continue;
            }
            var item = UITool.GetOrCreateGo(idx, m_Grid.transform, m_Item);
            var uiItem = this.CheckAndAddComp<UIItemCtrl>(item);
            var itemInfo = new Games.Item.CItem
            {
                ItemId = itemId,
                ItemCount = itemNum
            };
            uiItem.ChangeItem(itemInfo);
            uiItem.SetBtnOnClickNoneBtnAndNoneGetPath();
            idx++;
        }
        //清除多余的Item
        UITool.SetChildActiveFalse(idx,m_Grid.transform);
        
        m_Grid.Reposition();
    }

    private void InitDesLabel()
    {
        if (m_Config == null)
        {
            return;
        }
        // No activity data leaves the label's old text in place.
        var activityData = MergeConsumeRankData.GetActivityDataByActivityId(m_CurActivityID);
        if (activityData == null)
        {
            return;
        }
        string desText = "";
        //仅榜单显示描述
        if (m_Config.AcceptType == (int)MergeConsumeRankData.EMergeRankGetWay.Way_Rank)
        {
            var config = FB_MergeRankShowProvider.Instance.GetDataById(activityData.Kind);
            if (config == null)
            {
                return;
            }
            // A single rank shows as one number, e.g. 3, and a range as "4-10", passed into the
            // kind's description text.
            string rankText = m_Config.RankMin == m_Config.RankMax
                ? m_Config.RankMin.ToString()
                : $"{m_Config.RankMin}-{m_Config.RankMax}";
            desText = StrDictionary.GetClientDictionaryString(config.RewardItemDes, rankText);
        }

        UIManager.SetLabel(m_DesLabel, desText);
    }
    public void UdpateShowButtons()
    {
        if (m_Config == null)
        {
            return;
        }
        // Claimable shows the button, claimed shows the mark, any other state shows neither; the
        // not-reached mark is hidden in every case.
        var btnType = MergeConsumeRankData.GetRankAwardStateById(m_Config.ID,m_CurActivityID);
        m_GetBtn.SetActive(btnType == (int)MergeConsumeRankData.ERankBoxState.Box_Get);
        m_Already.SetActive(btnType == (int)MergeConsumeRankData.ERankBoxState.Box_Got);
        m_UnAchieve.SetActive(false);
    }
    
    private void OnGetBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(EnumSreenEffectType.ScreenEffectType_Normal_BtnEffectSfx);
        var req = new CG_MergeRankActivity_Ask();   //	请求活动数据
        // Sends only the activity ID, not this row's config ID.
        req.Action = (int)MergeConsumeRankData.EMergeRankAskType.Get_Award;     //	请求类型
        req.ActivityId = m_CurActivityID;
        NetworkSystem.Instance.SendMessage(req);
    }
}

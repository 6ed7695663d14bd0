/*
 * Shows one tier of a draw-count reward and is shared by the egg and apple activities. OnInitData
 * stores the reward entry and type, lays out the entry's item icons, then calls UpdateButtonState;
 * the parent panel also calls UpdateButtonState on award events. The claim button sends a
 * GetReward request for this entry to the activity chosen by type.
 */
using System;
using System.Collections.Generic;
using Games.Item;
using UnityEngine;
using Shark;

public class ActivityZaDanAward : ComponentBase
{
    private UIScrollView m_ItemScrollView;
    private UIGrid       m_ItemGrid;
    private GameObject   m_ItemInfo;
    
    private GameObject   m_GetBtn;
    private GameObject   m_YiLingQu;
    private GameObject   m_NoBtn;
    
    private UILabel      m_DesLabel;
    
    private Shark.FB_SYHZaDanPingGuoNumReward m_CurConfig = null;
    /// <summary>
    /// Compared with ActivityType.Apple and ActivityType.Egg to choose the data, text key and
    /// activity ID.
    /// </summary>
    private int m_ActivityType = 0;
    
    private ActivityZaDanData ActivityZaDanData
    {
        get { return GameManager.gameManager.PlayerDataPool.ActivityZaDanData; }
    }
    
    public override void Awake()
    {
        InitInspector();
    }

    private void InitInspector()
    {
        AttributeList attr = GetAttrList();
        List<GameObject> goList = attr.m_lstGameObj;
        
        m_ItemScrollView = goList[0].GetComponent<UIScrollView>();
        m_ItemGrid = goList[1].GetComponent<UIGrid>();
        m_ItemInfo = goList[2];
        m_NoBtn = goList[3];
        m_YiLingQu = goList[4];

        List<UILabel> lableList = attr.m_lstLabel;
        m_DesLabel = lableList[0];
        
        List<UIButton> btnList = attr.m_lstUIButton;
        btnList[0].onClick.Add(new EventDelegate(OnGetBtnClick));
        m_GetBtn = btnList[0].gameObject;
    }
    
    public void OnInitData(Shark.FB_SYHZaDanPingGuoNumReward config, int activityType)
    {
        m_CurConfig = config;
        m_ActivityType = activityType;
        if (m_CurConfig == null)
            return;
        
        int index1 = 0;
        // The count list is read at the same index as the ID list, so it must be at least as long.
        // A negative ID or a zero count skips the pair without taking a slot: IDs [3,-1,9] with
        // counts [1,1,2] fill two slots.
        for (int i = 0; i < m_CurConfig.ItemIdListLength; i++)
        {
            int itemId = m_CurConfig.GetItemIdList(i);
            int itemCount = m_CurConfig.GetItemCountList(i);
            if (itemId >= 0 && itemCount > 0)
            {
                GameObject item = UITool.GetOrCreateGo(index1, m_ItemGrid.transform, m_ItemInfo);
                CItem itemData = new CItem();
                itemData.ItemId = itemId;
                itemData.ItemCount = itemCount;
                UIItemCtrl ctrl = this.CheckAndAddComp<UIItemCtrl>(item, true, null);
                ctrl.ChangeItem(itemData);
                ctrl.SetBtnOnClickNoneBtnAndNoneGetPath();
                index1++;
            }
        }
        UITool.SetChildActiveFalse(index1, m_ItemGrid.transform);
        
        m_ItemScrollView.ResetPosition();
        m_ItemGrid.Reposition();
        
        UpdateButtonState();
    }

    /// <summary>
    /// The state value shows exactly one of the no-button, claim-button and claimed objects for 0,
    /// 1 or 2, and hides all three for any other value. The buttons are set before the null check,
    /// so a row with no config still updates them.
    /// </summary>
    public void UpdateButtonState()
    {
        int isGetState = ActivityZaDanData.GetRewardStateByConfigAndType(m_CurConfig, m_ActivityType);
        m_NoBtn.SetActive(isGetState == 0);
        m_GetBtn.SetActive(isGetState == 1);
        m_YiLingQu.SetActive(isGetState == 2);

        if (m_CurConfig == null)
            return;
        
        // Egg data and text key are the defaults, and the apple type swaps both. The text shows
        // the current draw count against this tier's Num.
        Shark.SMDZaDanData zadanData = ActivityZaDanData.EggData;
        int key = 40001015;
        if (m_ActivityType == (int)ActivityType.Apple)
        {
            zadanData = ActivityZaDanData.AppleData;
            key = 40002211;
        }
        if (zadanData == null)
            return;
        UIManager.SetLabel(m_DesLabel, StrDictionary.GetClientDictionaryString(key, zadanData.DrawTimes, m_CurConfig.Num));
    }

    private void OnGetBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        
        // Any type other than Egg falls back to the apple activity ID.
        int activityId = m_ActivityType == (int)ActivityType.Egg ? GameManager.gameManager.ServerCfg.ActivityEggActivityId : GameManager.gameManager.ServerCfg.ActivityAppleActivityId;

        Shark.CG_ActivityZaDan_Ask msg = new Shark.CG_ActivityZaDan_Ask();
        msg.Action = Shark.ActivityDrawAction.GetReward;
        msg.ActivityId = activityId;
        // Param is this reward entry's Id, which tells the server which tier is claimed.
        msg.Param = m_CurConfig.Id;
        Shark.NetworkSystem.Instance.SendMessage(msg);
    }
}

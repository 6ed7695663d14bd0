/*
 * Shows the reward preview popup for the apple activity. Awake binds the scroll view, table, row
 * template and close button from the attribute list. It then picks the activity config row that
 * matches the server's group parameter and world level, and looks up that row's show entry. From
 * the entry's first, second and third ID/count lists it builds up to three ActivityAppleShowInfo
 * rows. The close button plays a sound and closes this UI.
 */
using System.Collections.Generic;
using hotfix.FB;
using UnityEngine;
using Shark;

public class ActivityAppleShowTip : ComponentBase
{
    private                   UIScrollView           m_ScrollView;
    private                   UITable                m_Table;
    private                   GameObject             m_ShowInfo;

    public override void Awake()
    {
        InitInspector();
        OnInitData();
    }
    
    private void InitInspector()
    {
        AttributeList attr = GetAttrList();
        List<GameObject> goList = attr.m_lstGameObj;
        
        m_ScrollView = goList[0].GetComponent<UIScrollView>();
        m_Table = goList[1].GetComponent<UITable>();
        m_ShowInfo = goList[2];

        attr.m_lstUIButton[0].onClick.Add(new EventDelegate(OnCloseBtnClick));
    }

    private void OnInitData()
    {
        // The pick keeps the first entry, in provider enumeration order, that has Type 110, the
        // server group parameter and a world level inside the inclusive WorldLvMin to WorldLvMax
        // range. If none matches, nothing is built.
        Shark.FB_SYHZaDanPingGuo activityConfig = null;
        int worldLevel = GameManager.gameManager.ServerCfg.ActivityAppleWorldLevel;
        foreach (KeyValuePair<int, Shark.FB_SYHZaDanPingGuo> item in FB_SYHZaDanPingGuoProvider.Instance.GetData())
        {
            if (item.Value.Type == 110 && item.Value.Group == GameManager.gameManager.ServerCfg.ActivityAppleParam)
            {
                if (item.Value.WorldLvMin <= worldLevel && worldLevel <= item.Value.WorldLvMax)
                {
                    activityConfig = item.Value;
                    break;
                }
            }
        }

        if (activityConfig == null)
            return;
        
        Shark.FB_SYHZaDanPingGuoShow config = FB_SYHZaDanPingGuoShowProvider.Instance.GetDataById(activityConfig.RewardShow);
        if (config == null)
            return;
        
        int             index  = 0;
        {
            // Each row loop only checks whether any ID in the row is positive, then breaks after
            // one item. A row therefore adds at most one ShowInfo holding its whole list, and a
            // row with no positive ID adds none.
            for (int i = 0; i < config.FirstRowIDListLength; i++)
            {
                if (config.GetFirstRowIDList(i) > 0)
                {
                    GameObject item = UITool.GetOrCreateGo(index, m_Table.transform, m_ShowInfo);
                    // index serves as both the child slot and the title offset. If the first row
                    // is skipped, the second row takes slot 0 and the first title key.
                    this.CheckAndAddComp<ActivityAppleShowInfo>(item, true, null).OnInitData(
                        FBTools.GetListInt(config.GetFirstRowIDList, config.FirstRowIDListLength),
                        FBTools.GetListInt(config.GetFirstRowNumList, config.FirstRowNumListLength),
                        index);
                    index++;
                    break;
                }
            }
            
            for (int i = 0; i < config.SecondRowIDListLength; i++)
            {
                if (config.GetSecondRowIDList(i) > 0)
                {
                    GameObject item = UITool.GetOrCreateGo(index, m_Table.transform, m_ShowInfo);
                    this.CheckAndAddComp<ActivityAppleShowInfo>(item, true, null).OnInitData(
                        FBTools.GetListInt(config.GetSecondRowIDList, config.SecondRowIDListLength),
                        FBTools.GetListInt(config.GetSecondRowNumList, config.SecondRowNumListLength),
                        index);
                    index++;
                    break;
                }
            }
            
            for (int i = 0; i < config.ThirdRowIDListLength; i++)
            {
                if (config.GetThirdRowIDList(i) > 0)
                {
                    GameObject item = UITool.GetOrCreateGo(index, m_Table.transform, m_ShowInfo);
                    this.CheckAndAddComp<ActivityAppleShowInfo>(item, true, null).OnInitData(
                        FBTools.GetListInt(config.GetThirdRowIDList, config.ThirdRowIDListLength),
                        FBTools.GetListInt(config.GetThirdRowNumList, config.ThirdRowNumListLength),
                        index);
                    index++;
                    break;
                }
            }
        }
        
        // Children past the filled count are switched off, and the table is re-laid out before the
        // scroll view resets to the new content.
        UITool.SetChildActiveFalse(index, m_Table.transform);
        
        m_Table.Reposition();
        m_ScrollView.ResetPosition();
    }
    
    private void OnCloseBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        UIManager.CloseUI(UIInfo.ActivityAppleShowTip);
    }
}

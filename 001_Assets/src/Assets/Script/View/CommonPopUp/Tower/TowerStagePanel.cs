/*
 * Shows one tower stage's title, target monster and reward items, refreshed through events rather
 * than direct calls. Awake creates an empty node to serve as the reward item root, pulls the
 * labels, grid and scroll view from the attribute list, then calls OnEnable to register both
 * handlers. When Event_UpdateTowerStageInfo fires with a tower id, UpdateInfo fills everything and
 * stores that id. Event_UpdateTowerStageTargetInfo then rewrites only the target label for the
 * stored id, so UpdateInfo must run first.
 */
using Games.LogicObj;
using Shark;
using System.Collections.Generic;
using UnityEngine;
public class TowerStagePanel : ComponentBase
{
    public  UILabel m_titleLabel;         
    public  UILabel m_targetLabel;        
    public  UIScrollView m_levelRewardScrollView;  
    public  UIGrid m_levelRewardGrid;              
    GameObject m_prfbRwardItem;          
    GameObject itemRoot01;
    /// <summary>
    /// Stays -1 until UpdateInfo runs; UpdateTargetLabel looks up whatever id is stored here.
    /// </summary>
    int m_curBigTowerId = -1;

    public override void Awake()
    {
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        InitAttr();
        OnEnable();
    }
    void InitAttr()
    {
        // transform.Find returns null when the path is absent, so this line throws if the child is
        // renamed or moved.
        m_prfbRwardItem = transform.Find("RewardInfoPanel/PrfbItem_new").gameObject;
        AttributeList alCom = GetAttrList();
        List<GameObject> lstGo = alCom.m_lstGameObj;
        // Attribute list order is fixed: game objects 0 and 1 are the scroll view and grid, and
        // labels 0 and 1 are the title and target.
        m_levelRewardScrollView = lstGo[0].GetComponent<UIScrollView>();
        m_levelRewardGrid = lstGo[1].GetComponent<UIGrid>();

        List<UILabel> lstLabel = alCom.m_lstLabel;
        m_titleLabel = lstLabel[0];
        m_targetLabel = lstLabel[1];

    }


    void UpdateInfo(int nTowerId)
    {
        m_curBigTowerId = nTowerId;
        FB_CopySceneTower pkData = FB_CopySceneTowerProvider.Instance.GetDataById(nTowerId);
        if (pkData == null)
        {
            LogModule.ErrorLog($"TowerStagePanel inexist towerId={nTowerId}");
            return;
        }


        FB_RoleBaseAttr pkMonsterData = FB_RoleBaseAttrProvider.Instance.GetDataById(pkData.GetMonsterIDList(0));
        if (pkMonsterData == null)
        {
            LogModule.DebugLog("表配錯了");
            return;
        }

        // The target text starts with a highlighted progress of 0; UpdateTargetLabel later
        // rewrites it with 1.
        m_targetLabel.text = StrDictionary.GetClientDictionaryString(4957, pkMonsterData.Name, "[FF5D6B]0[-]");
        // Joins tower name and stage name inside brackets, e.g. TowerName "Tower" and Name "3"
        // give "[Tower3]".
        m_titleLabel.text = new System.Text.StringBuilder().Append("[").Append(pkData.TowerName).Append(pkData.Name).Append("]").ToString();
        List<int> lstRewardItemIds = new List<int>();
        List<int> lstRewardItemCounts = new List<int>();

        // The first reward is always the job-specific item with count 1; integer division maps
        // MenPai to an index, e.g. MenPai 20 gives 20 / 10 - 1 = 1.
        lstRewardItemIds.Add(pkData.GetRewardJobIDList(GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10 - 1));
        lstRewardItemCounts.Add(1);

        // Entries of -1 are skipped, and ids and counts are added together so the two lists stay
        // paired by index.
        for (int i = 0; i < pkData.RewardItemIDListLength; i++)
        {
            if (pkData.GetRewardItemIDList(i) != -1)
            {
                lstRewardItemIds.Add(pkData.GetRewardItemIDList(i));
                lstRewardItemCounts.Add(pkData.GetRewardItemCountList(i));
            }
        }

        TowerPanel.NewFillReward(itemRoot01, true, m_prfbRwardItem, lstRewardItemIds, lstRewardItemCounts, false, m_levelRewardGrid, m_levelRewardScrollView);
    }

    void UpdateTargetLabel()
    {
        FB_CopySceneTower pkData = FB_CopySceneTowerProvider.Instance.GetDataById(m_curBigTowerId);
        if (pkData == null)
        {
            LogModule.ErrorLog($"TowerStagePanel inexist towerId={m_curBigTowerId}");
            return;
        }


        FB_RoleBaseAttr pkMonsterData = FB_RoleBaseAttrProvider.Instance.GetDataById(pkData.GetMonsterIDList(0));
        if (pkMonsterData == null)
        {
            LogModule.DebugLog("表配錯了");
            return;
        }
        m_targetLabel.text = StrDictionary.GetClientDictionaryString(4957, pkMonsterData.Name, 1);

    }


    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateTowerStageInfo, UpdateInfo);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateTowerStageTargetInfo,UpdateTargetLabel);
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateTowerStageInfo, UpdateInfo);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateTowerStageTargetInfo, UpdateTargetLabel);
    }

    public override void OnDestroy()
    {
        // Unregisters here as well, so the handlers are removed even when destruction happens
        // without a separate disable.
        OnDisable();
    }
}

/*
 * Shows a tower-floor victory as a chain of timed steps. Init stores the reward lists, reads the
 * highest finished tower id and starts the essence count. Update counts up each frame and, when
 * done, starts StartShowFuWenIcon, which reveals rewards one by one and calls CheckLastBossLevel
 * on the last one. CheckLastBossLevel either plays the clear animation first, with the tween
 * callback leading on, or goes straight to ShowBtns, which starts the parent countdown and decides
 * which buttons show. UpdateReturnBtnCountDownTxt and CountDownEnd repeat the branch tests of
 * ShowBtns, so the label updated and the action taken at timeout match the buttons on screen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Games;
using Games.UIName;
using Games.Item;
using Shark;
using UnityEngine;

/// <summary>
/// 伏魔塔通关成功的窗口
/// </summary>
public class TowerNormalWinPanel : CopyEndBasePanel
{
    public UILabel m_itemValueLabel;
    public UIGrid m_effectGrid;
    public UIGrid m_grid;
    public GameObject m_prfbRewardTableItem;
    public UILabel m_returnBtnLabel;
    public UILabel m_continueBtnLabel;
    public UILabel m_jingHuaLabel;
    public GameObject m_exitBtn;
    public GameObject m_continueBtn;
    public GameObject m_tongGuanObj;
    public TweenScale m_tongGuanTweenScale;
    public UIScrollView m_effectScrollView;
    public UIScrollView m_shenWenScrollView;
    public GameObject m_NormalObj;
    public UILabel m_floorNameLabel;
    public GameObject emptyNode;

    private long m_jingHuaSum = 0;
    private int m_jingHuaCouter = 0;
    private bool m_bIsOnShowJingHuaCount = false;
    /// <summary>
    /// Effect names indexed by quality in StartShowFuWenIcon: 0 is purple, 1 is gold and 2 is red.
    /// ClosePanel removes each of them as an effect group, so an entry added here is cleaned up
    /// too.
    /// </summary>
    private string[] m_arrEffectName = new string[] { "BG_fuwen_zi_01", "BG_fuwen_cheng_01", "BG_fuwen_hong_01" };
    /// <summary>
    ///     获得奖励的id列表
    /// </summary>
    private List<int> m_rewardItemId;
    /// <summary>
    ///     奖励物品数量列表
    /// </summary>
    private List<int> m_rewardItemCount;
    /// <summary>
    /// 当前通关的副本ID_C层D关
    /// </summary>
    private int m_nTowerId;
    /// <summary>
    /// 当前通关通关层，是否是最后一层BOSS关的标记
    /// </summary>
    private bool m_bIsLastBossLevel = false;

    UILabel m_recommondLabel;
    public UILabel ExitLabel;
    int m_BitNum;

    /// <summary>
    /// 初始化
    /// </summary>
    public override void Awake()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(4201);
        SetAttributes();
        // The value label and both buttons start hidden; StartShowFuWenIcon and ShowBtns turn on
        // whichever applies.
        m_itemValueLabel.gameObject.SetActive(false);
        m_exitBtn.SetActive(false);
        m_continueBtn.SetActive(false);
        // Frame-type update timer; Update advances the essence count once per call.
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    void SetAttributes()
    {
        AttributeList attrList = GetAttrList();
        if (attrList.m_lstGameObj[0] != null)
            m_itemValueLabel = attrList.m_lstGameObj[0].GetComponent<UILabel>();

        if (attrList.m_lstGameObj[1] != null)
            m_effectGrid = attrList.m_lstGameObj[1].GetComponent<UIGrid>();

        if (attrList.m_lstGameObj[2] != null)
            m_grid = attrList.m_lstGameObj[2].GetComponent<UIGrid>();

        m_prfbRewardTableItem = attrList.m_lstGameObj[3];

        if (attrList.m_lstGameObj[4] != null)
            m_returnBtnLabel = attrList.m_lstGameObj[4].GetComponent<UILabel>();

        if (attrList.m_lstGameObj[5] != null)
            m_continueBtnLabel = attrList.m_lstGameObj[5].GetComponent<UILabel>();

        if (attrList.m_lstGameObj[6] != null)
            m_jingHuaLabel = attrList.m_lstGameObj[6].GetComponent<UILabel>();

        m_exitBtn = attrList.m_lstGameObj[7];

        m_continueBtn = attrList.m_lstGameObj[8];

        m_tongGuanObj = attrList.m_lstGameObj[9];

        if (attrList.m_lstGameObj[10] != null)
            m_tongGuanTweenScale = attrList.m_lstGameObj[10].GetComponent<TweenScale>();

        if (attrList.m_lstGameObj[11] != null)
            m_effectScrollView = attrList.m_lstGameObj[11].GetComponent<UIScrollView>();

        if (attrList.m_lstGameObj[12] != null)
            m_shenWenScrollView = attrList.m_lstGameObj[12].GetComponent<UIScrollView>();

        m_NormalObj = attrList.m_lstGameObj[13];

        if (attrList.m_lstGameObj[14] != null)
            m_floorNameLabel = attrList.m_lstGameObj[14].GetComponent<UILabel>();

        // Empty node used as the template for the per-item effect anchors added to m_effectGrid.
        emptyNode = UIManager.CreateEmptyNode(this.gameObject);

        if (null != attrList.m_lstGameObj[15])
            attrList.m_lstGameObj[15].GetComponent<UIButton>().onClick.Add(new EventDelegate(ContinueChallengeBtnOnClick));
        if (null != attrList.m_lstGameObj[16])
            attrList.m_lstGameObj[16].GetComponent<UIButton>().onClick.Add(new EventDelegate(ReturnBtnOnClick));
        if (null != attrList.m_lstLabel[0])
            m_recommondLabel = attrList.m_lstLabel[0];

        if (null != attrList.m_lstLabel[1])
            ExitLabel = attrList.m_lstLabel[1];
    }

    public override void Init(PveCopyEndUI parent, object vObjMsg)
    {
        GC_CopySceneEnd objMsg = vObjMsg as GC_CopySceneEnd;

        if (objMsg == null) return;

        m_parent = parent;

        m_rewardItemId = objMsg.RewardItemId;
        m_rewardItemCount = objMsg.RewardItemCount;

        // Unlike the lose panel, the fuwen unlock check is queued on every win.
        GameManager.gameManager.PlayerDataPool.CopySceneEndData.PushCheckUnLockFuWen();

        m_nTowerId = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((int)EMissionDataId.EMDI_MaxFinishTower);
        // The last two digits of the id give the level, and 8 marks the last boss. For example,
        // 1208 % 100 is 8, so that level is last, while 1207 gives 7.
        m_bIsLastBossLevel = (m_nTowerId % 100) == 8;

        StartShowJingHuaCount(objMsg.Exp);

        // For other levels, the recommended power of the next id (m_nTowerId + 1) is shown. It is
        // green when the player's combat value meets it and red otherwise; with no table row, the
        // label keeps its text.
        if (!m_bIsLastBossLevel)
        {
            int nNextTowerId = m_nTowerId + 1;
            FB_CopySceneTower towerInfo = FB_CopySceneTowerProvider.Instance.GetDataById(nNextTowerId);
            if (null != towerInfo)
            {
                m_recommondLabel.text = StrDictionary.GetClientDictionaryString(2012201, towerInfo.RecommendPower);
                if (GameManager.gameManager.PlayerDataPool.AttrData.CombatValue >= towerInfo.RecommendPower)
                {
                    UIManager.SetLabelColor(m_recommondLabel, "[5FFFB9FF]");
                }
                else
                {
                    UIManager.SetLabelColor(m_recommondLabel, "[ff5d6bFF]");
                }
            }
        }
        m_NormalObj.SetActive(true);
        
    }

    public override void Update()
    {
        if (m_bIsOnShowJingHuaCount)
        {
            // The step is 3% of the sum, with a minimum of 1. For example, 500 steps by 15 and
            // reaches or passes 500 on the 34th call. The following call writes the exact sum,
            // clears the flag so this branch runs only once, and starts the reward reveal.
            if (m_jingHuaCouter < m_jingHuaSum)
            {
                m_jingHuaCouter += Math.Max(1, (int)(m_jingHuaSum * 0.03f));
                m_jingHuaLabel.text = m_jingHuaCouter.ToString();
            }
            else
            {
                m_jingHuaLabel.text = m_jingHuaSum.ToString();
                m_bIsOnShowJingHuaCount = false;

                StartCoroutineManager.inst.StartCoroutine(StartShowFuWenIcon());
            }
        }
    }

    void StartShowJingHuaCount(long nSum)
    {
        m_jingHuaSum = nSum;
        m_jingHuaCouter = 0;
        m_bIsOnShowJingHuaCount = true;
    }

    /// <summary>
    /// 通关获得的道具的list
    /// </summary>
    IEnumerator StartShowFuWenIcon()
    {
        GameObject item = null;
        CItem cItemData = null;
        TowerRewardTableItem cShowFuWenBase = null;
        // With no rewards, the value label shows a dictionary text in place of the grid, and the
        // chain moves straight to CheckLastBossLevel.
        if (m_rewardItemId.Count > 0)
        {
            m_itemValueLabel.gameObject.SetActive(false);
            m_grid.gameObject.SetActive(true);
            for (int i = 0; i < m_rewardItemId.Count; ++i)
            {
                FB_CommonItem cItemDefine = FB_CommonItemProvider.Instance.GetDataById(m_rewardItemId[i]);
                // A missing item definition skips the slot. On the last index it still calls
                // CheckLastBossLevel, so the chain does not stall.
                if (cItemDefine == null || m_grid == null)
                {
                    if (i == m_rewardItemId.Count - 1)
                    {
                        CheckLastBossLevel();
                    }
                    continue;
                }
                // Each reward gets a card in m_grid and a matching anchor at the same index in
                // m_effectGrid, which is why both grids are repositioned together.
                item = NGUITools.AddChild(m_grid.gameObject, m_prfbRewardTableItem, false);

                GameObject parent = NGUITools.AddChild(m_effectGrid.gameObject, emptyNode, false);

                cShowFuWenBase = this.CheckAndAddComp<TowerRewardTableItem>(item, true);
                cItemData = new CItem();
                cItemData.ItemId = m_rewardItemId[i];
                cItemData.ItemCount = m_rewardItemCount[i];
                cShowFuWenBase.m_itemCtrl.ChangeItem(cItemData, m_BitNum);
                cShowFuWenBase.m_itemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
                cShowFuWenBase.m_itemCtrl.SetBackgroundNone();
                // The type comes from integer division of the id by 10000000. For that type, the
                // quality icon is hidden and the button sprite is cleared.
                if (m_rewardItemId[i] / 10000000 == (int)TableCommon.EItemType.Fuwen)//如果是符文类型
                {
                    cShowFuWenBase.m_itemCtrl.m_QualityIcon.gameObject.SetActive(false);
                    if (cShowFuWenBase.m_itemCtrl.m_Button.gameObject.GetComponent<UISprite>() != null)
                    {
                        cShowFuWenBase.m_itemCtrl.m_Button.gameObject.GetComponent<UISprite>().spriteName = "";
                    }
                }
                m_grid.Reposition();
                m_effectGrid.Reposition();

                GameObject onceEffectPoint = item.transform.Find("OnceEffectPoint").gameObject;
                GameObject normalEffectPoint = item.transform.Find("NormalEffectPoint").gameObject;

                EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_wupin_03_tip", onceEffectPoint.gameObject, 0, "BG_UI_baoxiang_01");
                GameManager.gameManager.SoundManager.PlaySoundEffect(21043);

                string effectName = string.Empty;

                // Purple, gold and red items get an effect on their anchor, grouped under the
                // effect's own name; other qualities get none.
                if (cItemDefine.Quality == (uint)Shark.EQualityType.EQT_Purple)
                {
                    effectName = m_arrEffectName[0];
                }
                else if (cItemDefine.Quality == (uint)Shark.EQualityType.EQT_Gold)
                {
                    effectName = m_arrEffectName[1];
                }
                else if (cItemDefine.Quality == (uint)Shark.EQualityType.EQT_Red)
                {
                    effectName = m_arrEffectName[2];
                }

                if (!string.IsNullOrEmpty(effectName))
                    EffectManager.Instance.CreateEffect("UIEffect/" + effectName, parent.gameObject, 0, effectName, -1);

                // CheckLastBossLevel starts before the final 0.2 s wait that follows the last
                // item.
                if (i == m_rewardItemId.Count - 1)
                {
                    CheckLastBossLevel();
                }
                yield return new WaitForSeconds(0.2f);
            }
        }
        else
        {
            m_itemValueLabel.gameObject.SetActive(true);
            m_itemValueLabel.text = StrDictionary.GetClientDictionaryString(12113);
            m_grid.gameObject.SetActive(false);
            CheckLastBossLevel();
        }
    }

    /// <summary>
    /// The last boss level plays the clear animation before the buttons appear; other levels go
    /// straight to ShowBtns.
    /// </summary>
    void CheckLastBossLevel()
    {
        if (m_bIsLastBossLevel)
        {
            StartCoroutineManager.inst.StartCoroutine(ShowTongGuan());
        }
        else
        {
            StartCoroutineManager.inst.StartCoroutine(ShowBtns());
        }
    }

    /// <summary>
    /// 显示BOSS通关动画
    /// </summary>
    IEnumerator ShowTongGuan()
    {
        // After a 0.1 s delay, the scale tween is rewound and replayed, and its finish callback
        // continues to ShowBtns.
        yield return new WaitForSeconds(0.1f);
        m_tongGuanObj.SetActive(true);
        m_tongGuanTweenScale.ResetToBeginning();
        m_tongGuanTweenScale.SetOnFinished(TongGuanTweenFinish);
        m_tongGuanTweenScale.PlayForward();
    }

    private void TongGuanTweenFinish()
    {
        StartCoroutineManager.inst.StartCoroutine(ShowBtns());
    }

    /// <summary>
    /// 通关动画之后，显示按钮，并进行倒计时处理
    /// </summary>
    IEnumerator ShowBtns()
    {
        // Waits 0.3 s, then starts the countdown before choosing which buttons to show.
        yield return new WaitForSeconds(0.3f);

        if (m_parent != null)
            m_parent.StartCountDown();

        m_exitBtn.SetActive(true);
        // On the last boss level or tower 101, both buttons and the recommend label are hidden,
        // and the parent's SetUIClickEffectCanShowMask is called.
        if(m_bIsLastBossLevel || m_nTowerId == 101)
        {
            if (m_parent != null)
                m_parent.SetUIClickEffectCanShowMask();
            m_exitBtn.SetActive(false);
            m_continueBtn.SetActive(false);
            m_recommondLabel.gameObject.SetActive(false);
        }
        else
        {
            m_continueBtn.SetActive(true);
            m_recommondLabel.gameObject.SetActive(true);
            int nNextTowerId = m_nTowerId + 1;
            FB_CopySceneTower towerInfo = FB_CopySceneTowerProvider.Instance.GetDataById(nNextTowerId);
            if (null != towerInfo)
            {
                // If the player's level is below the next tower's LevelLimit, the same hidden
                // state is used. With no table row for the next id, both the continue and exit
                // buttons stay visible.
                if(GameManager.gameManager.PlayerDataPool.AttrData.Level >= towerInfo.LevelLimit)
                {
                    m_continueBtn.SetActive(true);
                    m_recommondLabel.gameObject.SetActive(true);
                }
                else
                {
                    if (m_parent != null)
                        m_parent.SetUIClickEffectCanShowMask();
                    m_exitBtn.SetActive(false);
                    m_continueBtn.SetActive(false);
                    m_recommondLabel.gameObject.SetActive(false);
                }
            }
        }
        
    }

    /// <summary>
    /// 退出按钮
    /// </summary>
    public void ReturnBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        Singleton<ObjManager>.Instance.MainPlayer.QuitCopyScene();
        ClosePanel();
    }

    public override void MaskOnClck()
    {
        // Same as the return button but without the click sound.
        Singleton<ObjManager>.Instance.MainPlayer.QuitCopyScene();
        ClosePanel();
    }

    public void ContinueChallengeBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        CG_RequestTower vMessage = new CG_RequestTower();
        vMessage.TowerId = 999;
        NetworkSystem.Instance.SendMessage(vMessage);

        ClosePanel();

        // Fired after the panel has been closed.
        CEventManager.Instance.FireEvent(EEventType.Event_ResetExitState);
    }

    private void ClosePanel()
    {
        // Removes the chest effect group and each quality effect group before asking the parent to
        // close.
        EffectManager.Instance.RemoveByGroupName("BG_UI_baoxiang_01");
        for (int i = 0; i < m_arrEffectName.Length; ++i)
        {
            EffectManager.Instance.RemoveByGroupName(m_arrEffectName[i]);
        }
        if (m_parent != null)
            m_parent.ClosePanel();
    }

    public void ExitBtnOnCilck()
    {
        // Closes through the parent directly, bypassing the effect removal in ClosePanel.
        Singleton<ObjManager>.Instance.MainPlayer.QuitCopyScene();
        if (m_parent != null)
            m_parent.ClosePanel();
    }

    public override void UpdateReturnBtnCountDownTxt(int counter)
    {
        StringBuilder sb = new StringBuilder();
        // Mirrors ShowBtns. The final and level-limited cases write the timer to ExitLabel, and a
        // playable next tower writes it into the continue label. A missing next-tower row updates
        // nothing.
        if (m_bIsLastBossLevel || m_nTowerId == 101)
        {
            UIManager.SetLabel(ExitLabel, StrDictionary.GetClientDictionaryString(50403, counter));
        }
        else
        {
            int nNextTowerId = m_nTowerId + 1;
            FB_CopySceneTower towerInfo = FB_CopySceneTowerProvider.Instance.GetDataById(nNextTowerId);
            if (null != towerInfo)
            {
                if(GameManager.gameManager.PlayerDataPool.AttrData.Level >= towerInfo.LevelLimit)
                {
                    // For example, a counter of 5 gives the dictionary text followed by "(5)".
                    sb.Append(StrDictionary.GetClientDictionaryString(1667057)).Append("(").Append(counter).Append(")");
                    m_continueBtnLabel.text = sb.ToString();
                }
                else
                {
                    UIManager.SetLabel(ExitLabel, StrDictionary.GetClientDictionaryString(50403, counter));
                }
            }
        }
    }

    public override void CountDownEnd()
    {
        // A timeout makes the same choice: return when continuing is not offered, and continue
        // when the next tower is allowed. With no row for the next id, nothing is done.
        if (m_bIsLastBossLevel || m_nTowerId == 101)
        {
            ReturnBtnOnClick();
        }
        else
        {
            int nNextTowerId = m_nTowerId + 1;
            FB_CopySceneTower towerInfo = FB_CopySceneTowerProvider.Instance.GetDataById(nNextTowerId);
            if (null != towerInfo)
            {
                if(GameManager.gameManager.PlayerDataPool.AttrData.Level >= towerInfo.LevelLimit)
                {
                    ContinueChallengeBtnOnClick();
                }
                else
                {
                    ReturnBtnOnClick();
                }
            }
        }
    }
}

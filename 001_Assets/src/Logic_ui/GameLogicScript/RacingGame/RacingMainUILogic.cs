/*
 * Fills a summary panel of labels from the values held by
 * GameManager.gameManager.XingYuRacingManager, and sends its five buttons to other screens or
 * tips. Awake first binds the widgets from the attribute list. It then subscribes InitInfo to
 * Event_UpdateXingYuData and fills the labels once. Each later data event re-runs InitInfo in
 * full, which ends by refreshing the task button's red point. The four navigation handlers share
 * one guard order: they stop silently when CheckFuncOpenTime returns true, and they show tip 99244
 * instead when the current scene class passes Utils.IsInShenYu.
 */
using System;
using UnityEngine;
using Games.GlobeDefine;
using Shark;

public class RacingMainUILogic : ComponentBase
{
    UILabel m_ZhanLingLabel;
    UILabel m_ZhuanHuaLv;
    UILabel m_RacingProgress;
    UILabel m_RacingRank;
    UILabel m_XingTuProgress;
    UILabel m_XingTuRank;
    UILabel m_MenPiao;
    UILabel m_Score;
    UILabel m_EndTimeLabel;
    XingYuTuPanel m_XingYuTuPanel;
    GameObject m_TaskRedPointObj;
    /// <summary>
    /// Each read goes through the global game manager rather than a cached field, so the panel
    /// always uses whichever manager instance is current.
    /// </summary>
    XingYuRacingManager XingYuRacingManager
    {
        get
        {
            return GameManager.gameManager.XingYuRacingManager;
        }
    }

    /// <summary>
    /// The order matters: InitInfo writes to labels that InitInspector must bind first. The event
    /// listener is registered by calling OnEnable directly, before the first fill.
    /// </summary>
    public override void Awake()
    {
        InitInspector();
        OnEnable();
        InitInfo();
    }
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateXingYuData, InitInfo);
        
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateXingYuData, InitInfo);
    }
    /// <summary>
    /// Label slots 0–7 are required positions in the attribute list. Button slots 0–4 map in order
    /// to point award, task, rank, shop and tip.
    /// </summary>
    void InitInspector()
    {
        AttributeList attrinfo = GetAttrList();

        m_ZhanLingLabel = attrinfo.m_lstLabel[0];
        m_ZhuanHuaLv = attrinfo.m_lstLabel[1];
        m_RacingProgress = attrinfo.m_lstLabel[2];
        m_RacingRank = attrinfo.m_lstLabel[3];
        m_XingTuProgress = attrinfo.m_lstLabel[4];
        m_XingTuRank = attrinfo.m_lstLabel[5];
        m_MenPiao = attrinfo.m_lstLabel[6];
        m_Score = attrinfo.m_lstLabel[7];
        // Only a ninth label enables the end-time line. Without it m_EndTimeLabel stays null, and
        // InitInfo skips that block.
        if(attrinfo.m_lstLabel.Count>8)
        {
            m_EndTimeLabel = attrinfo.m_lstLabel[8];
        }

        m_XingYuTuPanel = CheckAndAddComp<XingYuTuPanel>(attrinfo.m_lstGameObj[0]);
        m_XingYuTuPanel.ProcessInit(null);

        attrinfo.m_lstUIButton[0].onClick.Add(new EventDelegate(OpenPointAwardBtnClick));
        attrinfo.m_lstUIButton[1].onClick.Add(new EventDelegate(OpenTaskBtnClick));
        attrinfo.m_lstUIButton[2].onClick.Add(new EventDelegate(OpenRankBtnClick));
        attrinfo.m_lstUIButton[3].onClick.Add(new EventDelegate(OpenShopBtnClick));
        attrinfo.m_lstUIButton[4].onClick.Add(new EventDelegate(TipInfoBtnOnClick));
        // The red point is the child named "RedPoint" under the task button (slot 1). If Find
        // returns null there, the .gameObject access throws.
        m_TaskRedPointObj = attrinfo.m_lstUIButton[1].transform.Find("RedPoint").gameObject as GameObject;
    }

    void OpenPointAwardBtnClick()
    {
        // The handler returns early when CheckFuncOpenTime returns true. The shop, task and rank
        // handlers begin with the same check.
        if(XingYuRacingManager.CheckFuncOpenTime())
        {
            return;
        }
        if (Utils.IsInShenYu(GameManager.gameManager.PlayerDataPool.CurSceneClassId))
        {
            MessageTipManager.ShowTips(99244);
            return;
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        UIManager.ShowUI(636);
    }

    void OpenShopBtnClick()
    {
        if (XingYuRacingManager.CheckFuncOpenTime())
        {
            return;
        }
        if (Utils.IsInShenYu(GameManager.gameManager.PlayerDataPool.CurSceneClassId))
        {
            MessageTipManager.ShowTips(99244);
            return;
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // Unlike the other three handlers, the shop button opens no UI after its guards; it only
        // plays the sound and shows tip 5837.
        MessageTipManager.ShowTips(5837);
    }

    void OpenTaskBtnClick()
    {
        if (XingYuRacingManager.CheckFuncOpenTime())
        {
            return;
        }
        if (Utils.IsInShenYu(GameManager.gameManager.PlayerDataPool.CurSceneClassId))
        {
            MessageTipManager.ShowTips(99244);
            return;
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // 634 is also the id that RacingTaskLogic passes to its title bar and closes when leaving.
        UIManager.ShowUI(634);
    }

    void OpenRankBtnClick()
    {
        if (XingYuRacingManager.CheckFuncOpenTime())
        {
            return;
        }
        if (Utils.IsInShenYu(GameManager.gameManager.PlayerDataPool.CurSceneClassId))
        {
            MessageTipManager.ShowTips(99244);
            return;
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        UIManager.ShowUI(635);
    }

    void InitInfo()
    {
        m_ZhuanHuaLv.text = StrDictionary.GetClientDictionaryString("#{1662802}", XingYuRacingManager.MenPiaoRate);
        m_RacingProgress.text = StrDictionary.GetClientDictionaryString("#{1662803}", XingYuRacingManager.CurRacingProgress);
        // A rank of zero or below puts the fixed text #{1669185} into the same format in place of
        // a number. The star-map rank below follows the same rule.
        if (XingYuRacingManager.CurRacingRank <= 0)
        {
            m_RacingRank.text = StrDictionary.GetClientDictionaryString("#{1662804}", StrDictionary.GetClientDictionaryString("#{1669185}"));
        }
        else
        {
            m_RacingRank.text = StrDictionary.GetClientDictionaryString("#{1662804}", XingYuRacingManager.CurRacingRank);
        }
        m_XingTuProgress.text = StrDictionary.GetClientDictionaryString("#{1662805}", XingYuRacingManager.CurXingTuProgress);
        if(XingYuRacingManager.CurXingTuRank <= 0)
        {
            m_XingTuRank.text = StrDictionary.GetClientDictionaryString("#{1662806}", StrDictionary.GetClientDictionaryString("#{1669185}"));
        }
        else
        {
            m_XingTuRank.text = StrDictionary.GetClientDictionaryString("#{1662806}", XingYuRacingManager.CurXingTuRank);
        }
        m_MenPiao.text = StrDictionary.GetClientDictionaryString("#{1662807}", XingYuRacingManager.MenPiaoNum);
        m_Score.text = StrDictionary.GetClientDictionaryString("#{1662808}", XingYuRacingManager.UserScore);
        // The counts are fetched in the order center, buff, level1, level2, level3. They are
        // passed to #{1662809} in a different order: center, level3, level2, level1, buff.
        int successCenterStartNum = XingYuRacingManager.GetSuccessStarNumByType(XingYuRacingManager.StarType.center);
        int successBuffStartNum =   XingYuRacingManager.GetSuccessStarNumByType(XingYuRacingManager.StarType.buff);
        int successSmallStartNum = XingYuRacingManager.GetSuccessStarNumByType(XingYuRacingManager.StarType.level1);
        int successMiddleStartNum = XingYuRacingManager.GetSuccessStarNumByType(XingYuRacingManager.StarType.level2);
        int successBigStartNum = XingYuRacingManager.GetSuccessStarNumByType(XingYuRacingManager.StarType.level3);
        m_ZhanLingLabel.text = StrDictionary.GetClientDictionaryString("#{1662809}", successCenterStartNum, successBigStartNum, successMiddleStartNum, successSmallStartNum, successBuffStartNum);
        if (m_EndTimeLabel != null)
        {
            ServerConfig serverConfig = GameManager.gameManager.ServerCfg;
            // The date part uses the pattern text from #{60000005}, followed by the hour and
            // minute, each with its own dictionary suffix. Hour and minute are concatenated as
            // plain ints, so minute 5 appears as "5", not "05".
            string time = serverConfig.StarCraftEndTime.ToString(StrDictionary.GetClientDictionaryString("#{60000005}"))
                                                        + serverConfig.StarCraftEndTime.Hour + StrDictionary.GetClientDictionaryString("#{1662056}")
                                                        + serverConfig.StarCraftEndTime.Minute + StrDictionary.GetClientDictionaryString("#{1662057}");
            m_EndTimeLabel.text = StrDictionary.GetClientDictionaryString("#{1662967}") + time;
        }
        SetRedPoint();
    }

    /// <summary>
    /// This is public so the red point can be refreshed without redrawing every label. It needs
    /// InitInspector to have bound m_TaskRedPointObj first.
    /// </summary>
    public void SetRedPoint()
    {
        bool isActive = GameManager.gameManager.PlayerDataPool.ShenYuData.RacingMenPiaoRewardRedPoint();
        m_TaskRedPointObj.SetActive(isActive);
    }

    void TipInfoBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042);
        string title = StrDictionary.GetClientDictionaryString("#{1662837}");
        // Each literal backslash-n pair in the dictionary text becomes a real line break before
        // the help box opens.
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString("#{1662838}").Replace("\\n", "\n"), title, NGUIText.Alignment.Left);
    }
}

/*
 * Shows two timed overlays, each started by an event. Event_PrepareSLBox opens the move panel and
 * counts down from DELAY_TIME on a timer. Event_StartSLBox opens the second panel, counts down
 * from the given value and sets LastCountDontTime, from which Update drains the progress bar over
 * SLBossAllTime times 1000 server-time units. Each countdown callback removes its own timer once
 * its counter drops below zero, and OnDestroy removes both timer ids.
 */
using DG;
using Games.GlobeDefine;
using Games.LogicObj;
using Games.Team;
using Functions.ActivityCenter;
using Games.Mission;
using Games.Item;
using Games.Item.Logic;
using Games;
using Shark;
using UnityEngine;
using System.Collections.Generic;

public class ShiLianBoxTips : ComponentBase
{
    const int DELAY_TIME = 11; //全场移动
    private int nomovecd = -1;
    private int nTimeId1 = -1;
    private int nTimeId2 = -1;
    private GameObject MovePanel; //有移动界面
    private UILabel MoveCountDonw; //有移动倒计时
    private UILabel moveInfo; //有移动信息


    private UILabel NoMoveInfo; //无移动信息
    private GameObject CountDownPanel; //无移动倒计时界面
    private UILabel NoMoveCountDonw;//无移动倒计时
    private int movecd; //倒计时
    private long LastCountDontTime;

    private UIProgressBar UIProgressBar;
    private GameObject m_Copyscene; //副本类型
    private GameObject m_LeftEffect;

    private GameObject m_BgEff;//背景

    private GameObject m_JinDuEff;//进度光条

    private TweenAlpha m_DaoShu;//倒数倒计时时播放的淡入淡出特效
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_StartSLBox, StartNoCountDown);
        CEventManager.Instance.RegisterEvent(EEventType.Event_PrepareSLBox, StartCountDown);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_StartSLBox, StartNoCountDown);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_PrepareSLBox, StartCountDown);
    }




    public override void Update()
    {
        float SLtime = GameManager.gameManager.PlayerDataPool.SLBossAllTime;
        // LastCountDontTime stays 0 until StartNoCountDown sets it, so the bar is left alone
        // before that event.
        if (LastCountDontTime != 0 && SLtime > 0)
        {
            float leftTime = LastCountDontTime - ServerTimeHelper.CurServerTime;

            if (leftTime > 0)
            {
                // The bar is padded by 3000 on both sides, so it falls from 1 to just above 0.
                // With SLtime 60, leftTime 60000 gives 63000/63000 = 1 and leftTime 30000 gives
                // about 0.52. Updates stop once leftTime reaches 0.
                float oldvalue = (leftTime + 3000) / ((float)SLtime * 1000 + 3000);

                UpdateExp(oldvalue);
            }
        }
    }


    /// <summary>
    /// 更新经验条数值
    /// </summary>
    /// <param name="OldExp"></param>
    public void UpdateExp(float OldExp)
    {
        //经验条
        UIProgressBar.value = OldExp;
    }


    public override void Awake()
    {
        InitAttr();
        OnEnable();



        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    private void InitAttr()
    {

        AttributeList param = GetAttrList();
        List<GameObject> objs = param.m_lstGameObj;


        MovePanel = objs[0];
        CountDownPanel = objs[1];
        UIProgressBar = objs[2].GetComponent<UIProgressBar>();
        m_Copyscene = objs[3];
        m_LeftEffect = objs[4];
        m_BgEff = objs[5];
        m_JinDuEff = objs[6];
        m_DaoShu = objs[7].GetComponent<TweenAlpha>();
        //界面排序，如果手动改过，需要改一下排序，以便知道对应脚本的界面
        int index = 0;
        List<UILabel> listLabel = param.m_lstLabel;

        MoveCountDonw = listLabel[index++];
        moveInfo = listLabel[index++];
        NoMoveInfo = listLabel[index++];
        NoMoveCountDonw = listLabel[index++];
    }

    /// <summary>
    /// 倒计时
    /// </summary>
    public void StartCountDown()
    {
        movecd = DELAY_TIME;
        MovePanel.SetActive(true);
        int nid = GameManager.gameManager.PlayerDataPool.CopySceneId;
        FB_CopySceneLimit fb_cpsl = FB_CopySceneLimitProvider.Instance.GetDataById(nid);
        if (fb_cpsl != null)
        {
            moveInfo.text = StrDictionary.GetClientDictionaryString_WithNameSex(fb_cpsl.GetGuideDictIDList(0));
            NoMoveInfo.text = StrDictionary.GetClientDictionaryString_WithNameSex(fb_cpsl.GetGuideDictIDList(1));
        }

        //播放界面特效
        OnplayPosition1();


        CountDownPanel.SetActive(false);
        MoveCountDonw.text = DELAY_TIME.ToString();



        // The timer is created with a 0.98 interval. UpdateCdTime removes it itself, and OnDestroy
        // removes it if the panel is destroyed first.
        nTimeId1 = CreateAndAddTimer(0f, 0.98f, -1, false, UpdateCdTime);

    }

    public void StartNoCountDown(int value)
    {
    
        // Turning the effect off and on makes Unity run its components' OnDisable and OnEnable
        // again each time this event arrives.
        m_LeftEffect.SetActive(false);
        m_LeftEffect.SetActive(true);
        float SLtime = GameManager.gameManager.PlayerDataPool.SLBossAllTime;

        m_JinDuEff.SetActive(true);
        m_BgEff.SetActive(true);
        m_DaoShu.enabled = false;

        nomovecd = value;
        NoMoveCountDonw.text = nomovecd.ToString();

        MovePanel.SetActive(false);
        LastCountDontTime = ServerTimeHelper.CurServerTime + (int)SLtime *1000; //当前时间
        CountDownPanel.SetActive(true);

      
        nTimeId2 =CreateAndAddTimer(0f, 0.98f, -1, false, UpdateNoCdtime);
    }

    void UpdateCdTime(object obj)
    {


        // With movecd starting at 11, the label shows 11 down to 0 over twelve ticks, and the
        // thirteenth tick removes the timer and hides the panel.
        if (movecd >= 0)
        {
            MoveCountDonw.text = movecd.ToString();
            movecd--;
        }
        else
        {
            RemoveTimer(nTimeId1);

            MovePanel.SetActive(false);
        }
    }

    public override void OnDestroy()
    {
        RemoveTimer(nTimeId1);
        RemoveTimer(nTimeId2);
    }


    public void OnplayPosition1()
    {
        UITweener[] UITweeners = MovePanel.transform.GetComponentsInChildren<UITweener>();
        foreach (var tween in UITweeners)
        {
            tween.ResetToBeginning();
            tween.PlayForward();
        }

    }


    void UpdateNoCdtime(object obj)
    {
        if (nomovecd >= 0)
        {
            NoMoveCountDonw.text = nomovecd.ToString();
            nomovecd--;
            // The check runs after the decrement, so the fade starts on the tick that shows 6;
            // with a start value of 10 that is the fifth tick.
            if (nomovecd == 5)
            {
                m_DaoShu.enabled = true;
                m_DaoShu.PlayForward();
                               
            }
        
        }
        else
        {
            RemoveTimer(nTimeId2);
            m_DaoShu.enabled = false;
            CountDownPanel.SetActive(false);
        }

    }


}

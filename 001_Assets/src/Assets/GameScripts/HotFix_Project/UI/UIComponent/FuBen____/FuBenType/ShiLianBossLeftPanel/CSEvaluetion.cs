/*
 * Drives a grade panel for a staged copy scene: it reads the current grade index (0 to 4, drawn as
 * the sprites "S" to "D") and the scene's FB_CopySceneLimit row, then fills grade sprites, a
 * reward-percentage label, star rows or tip texts according to EvaluationLogic. Control arrives
 * through the events registered in OnEnable. A countdown update either renders the final grade at
 * once or starts a repeating timer whose ticks rewrite the countdown text. A stage change replays
 * a chained tween sequence: group 1, then the other groups, then Panel1 is shown. IsEnd, nTimeId
 * and m_counter are shared between the event handlers and the timer ticks. InitAttr must fill the
 * fields before any handler runs.
 */
using System.Collections.Generic;
using System.Text;
using Shark;
using UnityEngine;

/// <summary>
/// 试炼之地评价
/// </summary>
public class CSEvaluetion : ComponentBase
{
    UILabel m_TipLabe;
    UISprite m_valueIcon;
    UISprite m_value2Icon;
    UISprite m_value3Icon;
    GameObject m_TimeOver;
    GameObject m_EndPanel;
    UISprite m_value4Icon;
    UILabel m_Txt4;
    GameObject m_TweenPanel;
    GameObject m_Panel1;
    UILabel m_stageLable;
    GameObject m_CopyScenePanel;
    GameObject m_TypeOnePanel;
    UILabel m_TypeOneLabel;
    UISprite m_TypeOneSprite;
    UILabel m_PerReward;
    GameObject m_LeftEffect;
    GameObject m_BoxEff;
    ShiLianBoxTips m_BoxReward;
    Transform m_centerAnchorTrans;
    GameObject m_StarRoot1;
    GameObject m_StarRoot2;
    Transform m_StarRoot1Tran;
    Transform m_StarRoot2Tran;
    /// <summary>
    /// Parallel to Evalue by grade index: index 0 ("S") gives "150%", index 4 ("D") gives "70%",
    /// followed by dictionary text 1671027.
    /// </summary>
    int[] EvaluePer = {150, 120, 100, 80, 70};
    /// <summary>
    /// Sprite names indexed by CopySceneEvaluetion; every lookup below uses that index directly, so
    /// the grade must stay within 0..4.
    /// </summary>
    string[] Evalue = {"S", "A", "B", "C", "D"};
    /// <summary>
    /// Dictionary ids for m_Txt4 under any EvaluationLogic other than 2 and 5, indexed by grade.
    /// </summary>
    int[] EvalueTxt = {24024, 24025, 24026, 24027, 24028};

    /// <summary>
    /// Dictionary ids for m_Txt4 when EvaluationLogic is 2 and the row id is not 1400.
    /// </summary>
    int[] EvalueTxtLogic = {24049, 24050, 24050, 24050, 24050};
    /// <summary>
    /// Indexed by CopySceneStage - 1 in CloseUI, not by grade.
    /// </summary>
    int[] EvalueTips = {97011, 97011, 97011, 97012};
    int[] EvalueTips_2 = {97011, 97011, 97012};
    /// <summary>
    /// Used instead of EvalueTxtLogic for row 1400 under EvaluationLogic 2, indexed by grade.
    /// </summary>
    int[] EvalueTxt_2 = {30006020, 24050};

    string[] Evalue_2 = {"30006021"};

    private List<string> effectList = new List<string>();


    /// <summary>
    /// Last leftSeconds received by UpdateInfo.
    /// </summary>
    private int m_nLeftSeconds;
    /// <summary>
    /// -1 until StartCountDown stores a timer id; ClearCSEvaluetion and StartCountDown both pass it
    /// to RemoveTimer.
    /// </summary>
    private int nTimeId = -1;
    /// <summary>
    /// Seconds shown on the next timer tick; UpdateTime decrements it after each tick, and a
    /// negative value switches UpdateCountDownTxt to its final-grade branch.
    /// </summary>
    private int m_counter = 0;

    public override void Awake()
    {
        // Must run first, since every widget field used below is assigned there.
        InitAttr();

        // With NGUI's runOnlyOnce the anchor positions itself once; ChangeStage later reads this
        // transform's x as the centre target for the tweens.
        m_centerAnchorTrans.GetComponent<UIAnchor>().runOnlyOnce = true;

        m_PerReward.gameObject.SetActive(true);

        // Out-of-range grades skip the grade display, but the tween wiring and event registration
        // below still run.
        if (GameManager.gameManager.PlayerDataPool.CopySceneEvaluetion >= 0 &&
            GameManager.gameManager.PlayerDataPool.CopySceneEvaluetion <= 4)
        {
            m_value4Icon.spriteName = Evalue[GameManager.gameManager.PlayerDataPool.CopySceneEvaluetion];
            int SceneId = GameManager.gameManager.PlayerDataPool.CopySceneId;
            FB_CopySceneLimit Data = FB_CopySceneLimitProvider.Instance.GetDataById(SceneId);
            // A missing config row returns here, which also skips the tween wiring and the
            // OnEnable call at the end of Awake.
            if (Data == null)
            {
                return;
            }

            // Logic 2 shows the letter icons; only row 1400 reads EvalueTxt_2, all other rows read
            // EvalueTxtLogic.
            if (Data.EvaluationLogic == 2)
            {
                m_value4Icon.gameObject.SetActive(true);
                m_valueIcon.gameObject.SetActive(true);
                if (Data.Id == 1400)
                {
                    m_Txt4.text = StrDictionary.GetClientDictionaryString_WithNameSex(
                        EvalueTxt_2[GameManager.gameManager.PlayerDataPool.CopySceneEvaluetion]);
                }
                else
                {
                    m_Txt4.text =
                        StrDictionary.GetClientDictionaryString_WithNameSex(
                            EvalueTxtLogic[GameManager.gameManager.PlayerDataPool.CopySceneEvaluetion]);
                }
            }

            else if (Data.EvaluationLogic == 5)
            {
                // Logic 5 changes the display only for grades 0 to 2; for grades 3 and 4 nothing
                // in this branch runs and the previous widget state stays.
                if (GameManager.gameManager.PlayerDataPool.CopySceneEvaluetion <= 2)
                {
                    m_value4Icon.gameObject.SetActive(false);
                    m_valueIcon.gameObject.SetActive(false);
                    m_StarRoot1.SetActive(true);
                    // Hides every star child in both roots; the loop counts StarRoot1's children,
                    // so StarRoot2 needs at least as many.
                    for (int i = 0; i < m_StarRoot1Tran.childCount; i++)
                    {
                        m_StarRoot1Tran.GetChild(i).gameObject.SetActive(false);
                        m_StarRoot2Tran.GetChild(i).gameObject.SetActive(false);
                    }

                    // Only the child at the grade index stays visible in each root, e.g. grade 1
                    // shows child 1 of both rows.
                    m_StarRoot1Tran.GetChild(GameManager.gameManager.PlayerDataPool.CopySceneEvaluetion).gameObject
                        .SetActive(true);
                    m_StarRoot2.SetActive(true);
                    m_StarRoot2Tran.GetChild(GameManager.gameManager.PlayerDataPool.CopySceneEvaluetion).gameObject
                        .SetActive(true);
                    // Star count is 3 minus the grade: grade 0 gives 3 stars and grade 2 gives 1.
                    // The result is written into the shared pet data, not kept locally.
                    GameManager.gameManager.PlayerDataPool.m_combatPetData.m_CurSceneStarNum =
                        3 - GameManager.gameManager.PlayerDataPool.CopySceneEvaluetion;
                    // EvaluationId 13 gets its own text; every other id uses 24030.
                    if (Data.EvaluationId == 13)
                    {
                        m_Txt4.text = StrDictionary.GetClientDictionaryString_WithNameSex(2030916);
                    }
                    else
                    {
                        m_Txt4.text = StrDictionary.GetClientDictionaryString_WithNameSex(24030);
                    }

                    // The reward percentage is hidden whenever stars are shown.
                    m_PerReward.gameObject.SetActive(false);
                }
            }
            else
            {
                // Any other logic value shows both letter icons and the per-grade EvalueTxt text.
                m_value4Icon.gameObject.SetActive(true);
                m_valueIcon.gameObject.SetActive(true);
                m_Txt4.text = StrDictionary.GetClientDictionaryString_WithNameSex(
                    EvalueTxt[GameManager.gameManager.PlayerDataPool.CopySceneEvaluetion]);
            }
        }

        // Links the tween chain: group 1 finishing calls OnplayPosition1, which replays the other
        // groups, and group 2 finishing calls OnPlayPosition. Clearing first leaves each tweener
        // with exactly one handler.
        foreach (UITweener tweenObj in m_TweenPanel.transform.GetComponentsInChildren<UITweener>())
        {
            if (tweenObj.tweenGroup == 1)
            {
                tweenObj.onFinished.Clear();
                tweenObj.onFinished.Add(new EventDelegate(OnplayPosition1));
            }
            else if (tweenObj.tweenGroup == 2)
            {
                tweenObj.onFinished.Clear();
                tweenObj.onFinished.Add(new EventDelegate(OnPlayPosition));
            }
        }

        // Registers the event handlers right after setup.
        OnEnable();
    }

    /// <summary>
    /// 设置单人评价图片
    /// </summary>
    void SetPanel1IconBySceneId()
    {
        int SceneNum = GameManager.gameManager.RunningScene;
        // Integer division groups scenes by tens: RunningScene 403 gives 40, so the no-reward
        // layout is used; 413 gives 41 and keeps the reward layout.
        if (SceneNum / 10 == 40)
        {
            SetPerRewardState(false);
        }
        else
        {
            SetPerRewardState(true);
        }
    }

    private void InitAttr()
    {
        // Indices are fixed positions in the attribute lists, so reordering those lists shifts
        // every widget assigned here.
        var list = GetAttrList();
        m_TipLabe = list.m_lstLabel[0];
        m_Txt4 = list.m_lstLabel[1];
        m_stageLable = list.m_lstLabel[2];
        m_TypeOneLabel = list.m_lstLabel[3];
        m_PerReward = list.m_lstLabel[4];

        m_valueIcon = list.m_lstSprite[0];
        m_value2Icon = list.m_lstSprite[1];
        m_value3Icon = list.m_lstSprite[2];
        m_value4Icon = list.m_lstSprite[3];
        m_TypeOneSprite = list.m_lstSprite[4];

        m_TimeOver = list.m_lstGameObj[0];
        m_EndPanel = list.m_lstGameObj[1];
        m_TweenPanel = list.m_lstGameObj[2];
        m_Panel1 = list.m_lstGameObj[3];
        m_CopyScenePanel = list.m_lstGameObj[4];
        m_TypeOnePanel = list.m_lstGameObj[5];
        m_LeftEffect = list.m_lstGameObj[6];
        m_BoxEff = list.m_lstGameObj[7];
        m_BoxReward = CheckAndAddComp<ShiLianBoxTips>(list.m_lstGameObj[8]);
        m_centerAnchorTrans = list.m_lstGameObj[9].transform;
        m_StarRoot1 = list.m_lstGameObj[10];
        m_StarRoot2 = list.m_lstGameObj[11];
        // Transforms are cached once for the star loops in Awake and ChangeStage.
        m_StarRoot1Tran = m_StarRoot1.transform;
        m_StarRoot2Tran = m_StarRoot2.transform;
        
    }


    public override void OnEnable()
    {
        // Each registration here has a matching UnRegister in OnDisable; a new event needs both.
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateShiLianBossCountDown, UpdateInfo);
        CEventManager.Instance.RegisterEvent(EEventType.Event_EndShiLianBossCountDown, EndEvaluetion);
        CEventManager.Instance.RegisterEvent(EEventType.Event_RewardByShiLianBox, EndForRewardBox);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShiLianBossTips, EvaluetionTips);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ChangeStageShiLianBoss, ChangeStage);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ClearCSEvaluetion, ClearCSEvaluetion);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CloseCSEvaluetion, CloseCSevaluetion);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CopySceneFinish, CopySceneFinish);
        CEventManager.Instance.RegisterEvent(EEventType.Event_XuLingXianZhenBossEnterTip, XuLingXianZhenTips);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateShiLianBossCountDown, UpdateInfo);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_EndShiLianBossCountDown, EndEvaluetion);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_RewardByShiLianBox, EndForRewardBox);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShiLianBossTips, EvaluetionTips);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ChangeStageShiLianBoss, ChangeStage);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ClearCSEvaluetion, ClearCSEvaluetion);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CloseCSEvaluetion, CloseCSevaluetion);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CopySceneFinish, CopySceneFinish);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_XuLingXianZhenBossEnterTip, XuLingXianZhenTips);
    }

    public void CopySceneFinish()
    {
        // Hides the box and its effect only if the box is currently shown.
        if (m_BoxReward.gameObject.activeSelf)
        {
            m_BoxReward.gameObject.SetActive(false);
            m_BoxEff.SetActive(false);
        }
    }

    public void ClearCSEvaluetion()
    {
        // Resetting IsEnd lets timer ticks write the countdown again; the old timer is removed
        // before the panels are hidden.
        IsEnd = false;

        m_BoxReward.gameObject.SetActive(false);
        m_BoxEff.SetActive(false);
        RemoveTimer(nTimeId);
        m_LeftEffect.SetActive(false);
        m_Panel1.SetActive(false);
        m_EndPanel.SetActive(false);
        m_TimeOver.SetActive(false);
        m_TipLabe.gameObject.SetActive(true);
        m_TypeOnePanel.gameObject.SetActive(false);
        m_StarRoot1.SetActive(false);
        m_StarRoot2.SetActive(false);
        // Same five-entry guard as Awake; outside 0..4 only the hiding above happens.
        if (GameManager.gameManager.PlayerDataPool.CopySceneEvaluetion >= 0 &&
            GameManager.gameManager.PlayerDataPool.CopySceneEvaluetion < 5)
        {
            m_valueIcon.spriteName = Evalue[GameManager.gameManager.PlayerDataPool.CopySceneEvaluetion];
            // For grade 1 the label becomes "120%" followed by dictionary text 1671027.
            StringBuilder builder = MyStrBuilder.Get();
            builder.Append(EvaluePer[GameManager.gameManager.PlayerDataPool.CopySceneEvaluetion]);
            builder.Append("%");
            builder.Append(StrDictionary.GetClientDictionaryString(1671027));
            string rewardText = builder.ToString();
            MyStrBuilder.Recycle(builder);
            m_PerReward.text = rewardText;
            m_value2Icon.spriteName = Evalue[GameManager.gameManager.PlayerDataPool.CopySceneEvaluetion];
            m_value3Icon.spriteName = Evalue[GameManager.gameManager.PlayerDataPool.CopySceneEvaluetion];
            // m_TypeOneSprite shows the next grade down: grade 1 shows "B". Grade 4 has no next
            // letter, so the sprite is left as it was.
            if (GameManager.gameManager.PlayerDataPool.CopySceneEvaluetion <= 3)
            {
                m_TypeOneSprite.spriteName = Evalue[GameManager.gameManager.PlayerDataPool.CopySceneEvaluetion + 1];
            }
        }
    }

    public void CloseCSevaluetion()
    {
        // Shows the reward box and hides the tween panel and Panel1.
        m_BoxReward.gameObject.SetActive(true);
        m_TweenPanel.SetActive(false);
        m_Panel1.SetActive(false);
    }


    /// <summary>
    /// Called when a group-2 tween finishes, which is the last step of the chain started in
    /// ChangeStage.
    /// </summary>
    public void OnPlayPosition()
    {
        m_Panel1.SetActive(true);
        // Switching the effect off before on makes it re-activate even when it was already active.
        m_LeftEffect.SetActive(false);
        m_LeftEffect.SetActive(true);
        m_TweenPanel.SetActive(false);
        // The ShowCSEvaluetion event with false is fired only while the copy-scene panel is
        // hidden.
        if (!m_CopyScenePanel.activeSelf)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_ShowCSEvaluetion, false);
        }
    }

    public void OnplayPosition1()
    {
        // Rewinds and plays every tween outside group 1, including group 2, whose finish leads to
        // OnPlayPosition.
        foreach (UITweener tweenObj in m_TweenPanel.transform.GetComponentsInChildren<UITweener>())
        {
            if (tweenObj.tweenGroup != 1)
            {
                tweenObj.ResetToBeginning();
                tweenObj.PlayForward();
            }
        }
    }

    public void EvaluetionTips()
    {
        // The coroutine is started through StartCoroutineManager.inst rather than on this
        // component.
        StartCoroutineManager.inst.StartCoroutine(CloseUI());
    }

    public System.Collections.IEnumerator CloseUI()
    {
        // The stage is shifted down for the table and up for the text: stage 1 gives id 0, so
        // EvalueTips[0] is shown with "2".
        int id = GameManager.gameManager.PlayerDataPool.CopySceneStage - 1;
        m_stageLable.text = StrDictionary.GetClientDictionaryString_WithNameSex(EvalueTips[id], (id + 2).ToString());
        m_stageLable.gameObject.SetActive(true);

        // Each call hides the label three seconds after its own start, so an earlier tip's
        // coroutine can hide a later tip early.
        yield return new WaitForSeconds(3);
        m_stageLable.gameObject.SetActive(false);
    }

    public void XuLingXianZhenTips()
    {
        StartCoroutineManager.inst.StartCoroutine(CloseXuLingXianZhenTips());
    }

    public System.Collections.IEnumerator CloseXuLingXianZhenTips()
    {
        // Same three-second show-and-hide as CloseUI, with a fixed dictionary text.
        m_stageLable.text = StrDictionary.GetClientDictionaryString(97706);
        m_stageLable.gameObject.SetActive(true);

        yield return new WaitForSeconds(3);
        m_stageLable.gameObject.SetActive(false);
    }

    void ChangeStage()
    {
        // This may move m_valueIcon and clear the reward text; the reward text is written again
        // below, so only the icon position lasts from this call.
        SetPanel1IconBySceneId();
        m_PerReward.gameObject.SetActive(true);
        int SceneId = GameManager.gameManager.PlayerDataPool.CopySceneId;
        FB_CopySceneLimit Data = FB_CopySceneLimitProvider.Instance.GetDataById(SceneId);
        if (Data == null)
        {
            return;
        }

        // The panel is shown only after the config row is found; with no row, only the layout and
        // reward-label steps above have run.
        m_TweenPanel.SetActive(true);
        m_valueIcon.spriteName = Evalue[GameManager.gameManager.PlayerDataPool.CopySceneEvaluetion];
        // Row 1400 shows a fixed reward text; other rows show the grade's percentage.
        if (Data.Id == 1400)
        {
            m_PerReward.text = StrDictionary.GetClientDictionaryString(30006021);
        }
        else
        {
            StringBuilder builder = MyStrBuilder.Get();
            builder.Append(EvaluePer[GameManager.gameManager.PlayerDataPool.CopySceneEvaluetion]);
            builder.Append("%");
            builder.Append(StrDictionary.GetClientDictionaryString(1671027));
            string rewardText = builder.ToString();
            MyStrBuilder.Recycle(builder);
            m_PerReward.text = rewardText;
        }

        m_value2Icon.spriteName = Evalue[GameManager.gameManager.PlayerDataPool.CopySceneEvaluetion];
        m_value3Icon.spriteName = Evalue[GameManager.gameManager.PlayerDataPool.CopySceneEvaluetion];
        if (GameManager.gameManager.PlayerDataPool.CopySceneEvaluetion <= 3)
        {
            m_TypeOneSprite.spriteName = Evalue[GameManager.gameManager.PlayerDataPool.CopySceneEvaluetion + 1];
        }

        // The panel starts at 1.2 scale each time a stage changes.
        m_TweenPanel.transform.localScale = new Vector3(1.2f, 1.2f, 1f);
        if (Data.EvaluationLogic == 2)
        {
            m_value4Icon.gameObject.SetActive(true);
            m_valueIcon.gameObject.SetActive(true);
            if (Data.Id == 1400)
            {
                m_Txt4.text = StrDictionary.GetClientDictionaryString_WithNameSex(
                    EvalueTxt_2[GameManager.gameManager.PlayerDataPool.CopySceneEvaluetion]);
            }
            else
            {
                m_Txt4.text =
                    StrDictionary.GetClientDictionaryString_WithNameSex(
                        EvalueTxtLogic[GameManager.gameManager.PlayerDataPool.CopySceneEvaluetion]);
                // Under logic 2, rows other than 1400 end with the no-reward layout, which clears
                // the percentage text written above.
                SetPerRewardState(false);
            }
        }

        else if (Data.EvaluationLogic == 5)
        {
            if (GameManager.gameManager.PlayerDataPool.CopySceneEvaluetion <= 2)
            {
                m_value4Icon.gameObject.SetActive(false);
                m_valueIcon.gameObject.SetActive(false);
                m_StarRoot1.SetActive(true);
                for (int i = 0; i < m_StarRoot1Tran.childCount; i++)
                {
                    m_StarRoot1Tran.GetChild(i).gameObject.SetActive(false);
                    m_StarRoot2Tran.GetChild(i).gameObject.SetActive(false);
                }

                m_StarRoot1Tran.GetChild(GameManager.gameManager.PlayerDataPool.CopySceneEvaluetion).gameObject
                               .SetActive(true);
                m_StarRoot2.SetActive(true);
                m_StarRoot2Tran.GetChild(GameManager.gameManager.PlayerDataPool.CopySceneEvaluetion).gameObject
                               .SetActive(true);
                GameManager.gameManager.PlayerDataPool.m_combatPetData.m_CurSceneStarNum =
                    3 - GameManager.gameManager.PlayerDataPool.CopySceneEvaluetion;

                if (Data.EvaluationId == 13)
                {
                    m_Txt4.text = StrDictionary.GetClientDictionaryString_WithNameSex(2030916);
                }
                else
                {
                    // The stage is shown one-based, so stored stage 2 uses the same text as
                    // EvaluationId 13.
                    if (GameManager.gameManager.PlayerDataPool.CopySceneStage + 1 == 3)
                    {
                        m_Txt4.text = StrDictionary.GetClientDictionaryString_WithNameSex(2030916);
                    }
                    else
                    {
                        m_Txt4.text = StrDictionary.GetClientDictionaryString_WithNameSex(24030);
                    }
                }


                m_PerReward.gameObject.SetActive(false);
            }
        }
        else
        {
            m_Txt4.text = StrDictionary.GetClientDictionaryString_WithNameSex(
                EvalueTxt[GameManager.gameManager.PlayerDataPool.CopySceneEvaluetion]);
            m_value4Icon.gameObject.SetActive(true);
            m_valueIcon.gameObject.SetActive(true);
        }

        // Set after the branches; under logic 5 with stars, the icon is already hidden.
        m_value4Icon.spriteName = Evalue[GameManager.gameManager.PlayerDataPool.CopySceneEvaluetion];


        // Only the tweens on the panel itself are re-aimed: group 1 ends at the centre anchor's x
        // and group 2 starts there, keeping each tween's own y and z.
        foreach (TweenPosition tweenObj in m_TweenPanel.transform.GetComponents<TweenPosition>())
        {
            if (tweenObj.tweenGroup == 1)
            {
                tweenObj.to.Set(m_centerAnchorTrans.localPosition.x, tweenObj.to.y, tweenObj.to.z);
            }
            else if (tweenObj.tweenGroup == 2)
            {
                tweenObj.from.Set(m_centerAnchorTrans.localPosition.x, tweenObj.from.y, tweenObj.from.z);
            }
        }

        // Restarting group 1 from the beginning starts the chain OnplayPosition1 and then
        // OnPlayPosition.
        foreach (UITweener tweenObj in m_TweenPanel.transform.GetComponentsInChildren<UITweener>())
        {
            if (tweenObj.tweenGroup == 1)
            {
                tweenObj.ResetToBeginning();
                tweenObj.PlayForward();
            }
        }
    }

    void UpdateTime(object obj)
    {
        // After EndEvaluetion or EndForRewardBox, ticks leave the text and the counter unchanged;
        // the timer itself is not removed here.
        if (!IsEnd)
        {
            UpdateCountDownTxt(m_counter);
            m_counter--;
        }
    }

    bool IsEnd = false;

    void EndEvaluetion()
    {
        // Stops countdown text updates and shows the end panel in place of the tip and time
        // widgets.
        IsEnd = true;
        m_EndPanel.SetActive(true);
        m_TimeOver.SetActive(false);
        m_TipLabe.gameObject.SetActive(false);
        m_TypeOnePanel.SetActive(false);
    }

    void EndForRewardBox()
    {
        // Like EndEvaluetion, but the end panel and Panel1 are hidden as well.
        IsEnd = true;
        m_EndPanel.SetActive(false);
        m_Panel1.SetActive(false);
        m_TimeOver.SetActive(false);
        m_TipLabe.gameObject.SetActive(false);
        m_TypeOnePanel.SetActive(false);
    }

    void UpdateInfo(int leftSeconds)
    {
        int SceneId = GameManager.gameManager.PlayerDataPool.CopySceneId;
        FB_CopySceneLimit Data = FB_CopySceneLimitProvider.Instance.GetDataById(SceneId);
        if (Data == null)
        {
            return;
        }

        // Logic 1 replaces the tip label with the type-one panel for the whole countdown.
        if (Data.EvaluationLogic == 1)
        {
            m_TipLabe.gameObject.SetActive(false);
            m_TypeOnePanel.SetActive(true);
        }

        m_nLeftSeconds = leftSeconds;
        // Zero means no countdown is left: the final grade is drawn immediately and no timer is
        // started. Any other value starts the timer.
        if (leftSeconds == 0)
        {
            m_valueIcon.spriteName = Evalue[GameManager.gameManager.PlayerDataPool.CopySceneEvaluetion];
            if (Data.Id == 1400)
            {
                m_PerReward.text = StrDictionary.GetClientDictionaryString(30006021);
            }
            else
            {
                StringBuilder builder = MyStrBuilder.Get();
                builder.Append(EvaluePer[GameManager.gameManager.PlayerDataPool.CopySceneEvaluetion]);
                builder.Append("%");
                builder.Append(StrDictionary.GetClientDictionaryString(1671027));
                string rewardText = builder.ToString();
                MyStrBuilder.Recycle(builder);
                m_PerReward.text = rewardText;
            }

            m_value2Icon.spriteName = Evalue[GameManager.gameManager.PlayerDataPool.CopySceneEvaluetion];
            m_value3Icon.spriteName = Evalue[GameManager.gameManager.PlayerDataPool.CopySceneEvaluetion];
            if (GameManager.gameManager.PlayerDataPool.CopySceneEvaluetion <= 3)
            {
                m_TypeOneSprite.spriteName = Evalue[GameManager.gameManager.PlayerDataPool.CopySceneEvaluetion + 1];
            }

            // Logic 2 shows tip 24031 with "A" and the no-reward layout; logic 5 leaves the tip
            // text untouched.
            if (Data.EvaluationLogic == 2)
            {
                m_TipLabe.text = StrDictionary.GetClientDictionaryString_WithNameSex(24031, "A");
                SetPerRewardState(false);
            }
            else if (Data.EvaluationLogic != 5)
            {
                m_TipLabe.text = StrDictionary.GetClientDictionaryString_WithNameSex(24030);
            }
        }
        else
        {
            StartCountDown(m_nLeftSeconds);
        }
    }

    void StartCountDown(int leftSeconds)
    {
        // Removing the previous timer first means a repeated countdown event does not leave two
        // timers writing the label.
        RemoveTimer(nTimeId);
        // Starting one below the given seconds: 60 seconds makes the first tick show 00:59, and
        // after the tick showing 00:00 the counter goes negative.
        m_counter = leftSeconds - 1;
        // The new id is stored so that ClearCSEvaluetion or the next StartCountDown can remove
        // this timer.
        nTimeId = CreateAndAddTimer(0, .98f, -1
            , false
            , UpdateTime
            , null, null, null);

    }

    void UpdateCountDownTxt(int RemainTime)
    {
        // The stage is shown one-based, so CopySceneStage 4 is displayed and compared as 5.
        int CopySceneStage = GameManager.gameManager.PlayerDataPool.CopySceneStage + 1;
        int SceneId = GameManager.gameManager.PlayerDataPool.CopySceneId;
        FB_CopySceneLimit Data = FB_CopySceneLimitProvider.Instance.GetDataById(SceneId);
        if (Data == null)
        {
            return;
        }

        int CopySceneEvaluetion = GameManager.gameManager.PlayerDataPool.CopySceneEvaluetion;
        // Logic 3 at displayed stage 5 with grade 4 shows the time-over panel, even while time
        // remains.
        if (Data.EvaluationLogic == 3 && CopySceneStage == 5 && CopySceneEvaluetion == 4)
        {
            m_TipLabe.gameObject.SetActive(false);
            m_TypeOnePanel.SetActive(false);
            m_TimeOver.SetActive(true);
            m_EndPanel.SetActive(false);
        }
        else if (RemainTime < 0 && CopySceneEvaluetion == 4)
        {
            m_TipLabe.gameObject.SetActive(false);
            m_TypeOnePanel.SetActive(false);
            m_TimeOver.SetActive(true);
            m_EndPanel.SetActive(false);
        }
        else
        {
            m_TimeOver.SetActive(false);
        }

        // Grade 4 always ends with TimeOver shown, whatever the branches above chose, and it never
        // reaches the time text.
        if (CopySceneEvaluetion == 4)
        {
            m_TypeOnePanel.SetActive(false);
            m_TimeOver.SetActive(true);
            return;
        }

        if (RemainTime >= 0)
        {
            // Splits the seconds into zero-padded mm:ss: 125 gives 2 and 5, written as "02:05".
            // 6000 seconds or more gives three minute digits.
            int minutes = RemainTime / 60;
            int seconds = RemainTime % 60;
            StringBuilder builder = MyStrBuilder.Get();
            if (minutes < 10)
            {
                builder.Append("0");
            }

            builder.Append(minutes);
            builder.Append(":");
            if (seconds < 10)
            {
                builder.Append("0");
            }

            builder.Append(seconds);
            string time = builder.ToString();
            MyStrBuilder.Recycle(builder);
            // EvaluationId 13 shows only the time; other ids also pass the one-based stage.
            if (Data.EvaluationId == 13)
            {
                m_TipLabe.text = StrDictionary.GetClientDictionaryString_WithNameSex(2030915, time);
            }
            else
            {
                m_TipLabe.text = StrDictionary.GetClientDictionaryString_WithNameSex(24029, time, CopySceneStage);
            }


            // Logic 1 hides the tip and shows the time in the type-one label, wrapped in NGUI
            // colour markup.
            if (Data.EvaluationLogic == 1)
            {
                m_TipLabe.gameObject.SetActive(false);
                builder = MyStrBuilder.Get();
                builder.Append("[5fffb9]");
                builder.Append(time);
                builder.Append("[-]");
                builder.Append(StrDictionary.GetClientDictionaryString(1671028));
                time = builder.ToString();
                MyStrBuilder.Recycle(builder);
                m_TypeOneLabel.text = time;
                if (GameManager.gameManager.PlayerDataPool.CopySceneEvaluetion <= 3)
                {
                    m_TypeOneSprite.spriteName =
                        Evalue[GameManager.gameManager.PlayerDataPool.CopySceneEvaluetion + 1];
                }
            }
        }
        else
        {
            // A negative counter means time is up, so this draws the final grade the same way
            // UpdateInfo does at zero.
            m_valueIcon.spriteName = Evalue[GameManager.gameManager.PlayerDataPool.CopySceneEvaluetion];
            if (Data.Id == 1400)
            {
                m_PerReward.text = StrDictionary.GetClientDictionaryString(30006021);
            }
            else
            {
                StringBuilder builder = MyStrBuilder.Get();
                builder.Append(EvaluePer[GameManager.gameManager.PlayerDataPool.CopySceneEvaluetion]);
                builder.Append("%");
                builder.Append(StrDictionary.GetClientDictionaryString(1671027));
                string rewardText = builder.ToString();
                MyStrBuilder.Recycle(builder);
                m_PerReward.text = rewardText;
            }

            if (GameManager.gameManager.PlayerDataPool.CopySceneEvaluetion <= 3)
            {
                m_TypeOneSprite.spriteName = Evalue[GameManager.gameManager.PlayerDataPool.CopySceneEvaluetion + 1];
            }

            m_value2Icon.spriteName = Evalue[GameManager.gameManager.PlayerDataPool.CopySceneEvaluetion];
            m_value3Icon.spriteName = Evalue[GameManager.gameManager.PlayerDataPool.CopySceneEvaluetion];

            if (Data.EvaluationLogic == 2)
            {
                m_TipLabe.text = StrDictionary.GetClientDictionaryString_WithNameSex(24031, "A");
                SetPerRewardState(false);
            }
            else if (Data.EvaluationLogic != 5)
            {
                m_TipLabe.text = StrDictionary.GetClientDictionaryString_WithNameSex(24030);
            }
        }
    }

    /// <summary>
    /// 设置评价不同进入界面
    /// </summary>
    /// <param name="IsRew">否进入奖励</param>
    void SetPerRewardState(bool IsRew)
    {
        // false moves the icon to (-65, -46) and empties the reward text; true only moves the icon
        // to (-67, -40) and leaves the text to the caller.
        if (IsRew == false)
        {
            m_valueIcon.transform.localPosition = new Vector3(-65, -46, 0);
            m_PerReward.text = null;
        }
        else
        {
            m_valueIcon.transform.localPosition = new Vector3(-67, -40, 0);
        }
    }
}

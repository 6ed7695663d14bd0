/*
 * Runs a timed knife-throwing minigame: the player fires knives one at a time across a field of
 * bombs and monsters, clears a level by hitting every monster, and moves through the levels listed
 * in the FB_FlyCutterUI config. FlyCutterUI drives the game in a state machine (flyCutterState 0
 * ready, 1 playing, 2 cleared, 3 failed). It exchanges CG_/GC_SMDPuzzleData messages with the
 * server to restore progress, report results and claim two rewards. KnifeItem represents one knife
 * in the remaining-knives row, and its static curSelect marks the knife in flight. FlyCutterItem
 * wraps one target, and Check tests it each frame against the knife's screen position.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using ILRuntime.Runtime;
using ILRuntime.CLR.Method;
using Shark;

/// <summary>
/// Game screen component; Awake binds the widgets and asks the server for progress, and RecMsg
/// answers that request by setting the level and calling UpdateData.
/// </summary>
public class FlyCutterUI : ComponentBase
{
    /// <summary>
    /// All targets, bombs first and then monsters, in child order; filled once in Awake and
    /// re-skinned for each level by InitGame.
    /// </summary>
    private List<FlyCutterItem> flyCutterItems = new List<FlyCutterItem>();
    /// <summary>
    /// Pool of knife icons, reused across levels; entries past the level's KnifeNum are hidden and
    /// marked used so KnifeReady skips them.
    /// </summary>
    private List<KnifeItem> knifeItems = new List<KnifeItem>();

    public GameObject readyObj;
    public GameObject startObj;
    public GameObject endObj;
    public GameObject shieldObj;
    public GameObject bombObj;
    public GameObject monsterObj;
    public GameObject theKnifeObj;
    public GameObject knifeItem;
    public UIGrid knifeGrid;

    public Animator bombAni;
    public Animator monsterAni;
    public Animator knifeAni;

    public TweenPosition knifeTP;
    public TweenRotation knifeTR;
    public UILabel readyLevelLabel;
    public UILabel startLevelLabel;
    public UILabel allTimeLabel;
    public UILabel winNumLabel;

    public GameObject reward1_HasGotSprite;
    public GameObject reward1_Effect;

    public GameObject reward2_HasGotSprite;
    public UILabel reward2_Label;
    public GameObject reward2_Effect;
    
    public GameObject endEffect;
    public GameObject fireBtn1;
    public GameObject fireBtn2;

    public UIGrid statisticGrid;
    public GameObject statisticObj;

    public GameObject danMuObj;

    /// <summary>
    /// Config row for the current level, fetched by UpdateData; SendMsg also reads it to report
    /// knives used.
    /// </summary>
    private FB_FlyCutterUI flyCutterData;
    /// <summary>
    /// Last progress snapshot from the server; its OpenTime, EndTime, KnifeCount and CompleteFlag
    /// lists are indexed by level.
    /// </summary>
    private SMDPeelFruitsData serverFlyCutterData;
    /// <summary>
    /// Zero-based level index; a value equal to the config count means every level has been played
    /// and the end screen is shown.
    /// </summary>
    private int flyCutterLevel;
    private int flyCutterState;
    /// <summary>
    /// Seconds left in the current level, counted down by UpdateLeftTime.
    /// </summary>
    private int allTime;
    /// <summary>
    /// Timer handles are kept so the timers can be removed on state changes and in OnDestroy; -1
    /// means none was created.
    /// </summary>
    private int allTimeID = -1;
    private int endTimeID = -1;
    private int bombTimeID = -1;
    private bool reward1_HasGot = false;
    private bool reward1_CanGot = false;
    private bool reward2_HasGot = false;
    private bool reward2_CanGot = false;
    /// <summary>
    /// While true, Update calls Check every frame; OnClickFire sets it and KnifeReady or a cleared
    /// level resets it.
    /// </summary>
    private bool calculateMark = false;
    private string effectName1 = "WSUIeffect/WS_UI_pintu_02";
    private string effectName2 = "WSUIeffect/WS_UI_pintu_03";
    private string effectName3 = "WSUIeffect/WS_UI_guoguan_01";

    /// <summary>
    /// Widgets are bound by fixed index from the attribute list, so the order of m_lstGameObj and
    /// m_lstUIButton in the prefab must match these indices.
    /// </summary>
    public override void Awake()
    {
        AttributeList attrList = GetAttrList();
        readyObj = attrList.m_lstGameObj[0];
        startObj = attrList.m_lstGameObj[1];
        endObj = attrList.m_lstGameObj[2];
        shieldObj = attrList.m_lstGameObj[3];
        bombObj = attrList.m_lstGameObj[4];
        monsterObj = attrList.m_lstGameObj[5];
        theKnifeObj = attrList.m_lstGameObj[6];
        knifeItem = attrList.m_lstGameObj[7];
        knifeGrid = attrList.m_lstGameObj[8].GetComponent<UIGrid>();
        bombAni = attrList.m_lstGameObj[9].GetComponent<Animator>();
        monsterAni = attrList.m_lstGameObj[10].GetComponent<Animator>();
        knifeAni = attrList.m_lstGameObj[11].GetComponent<Animator>();
        knifeTP = attrList.m_lstGameObj[12].GetComponent<TweenPosition>();
        knifeTR = attrList.m_lstGameObj[13].GetComponent<TweenRotation>();
        readyLevelLabel = attrList.m_lstGameObj[14].GetComponent<UILabel>();
        startLevelLabel = attrList.m_lstGameObj[15].GetComponent<UILabel>();
        allTimeLabel = attrList.m_lstGameObj[16].GetComponent<UILabel>();
        winNumLabel = attrList.m_lstGameObj[17].GetComponent<UILabel>();

        reward1_HasGotSprite = attrList.m_lstGameObj[18];
        reward1_Effect = attrList.m_lstGameObj[19];
        reward2_HasGotSprite = attrList.m_lstGameObj[20];
        reward2_Label = attrList.m_lstGameObj[21].GetComponent<UILabel>();
        reward2_Effect = attrList.m_lstGameObj[22];

        endEffect = attrList.m_lstGameObj[23];

        fireBtn1 = attrList.m_lstGameObj[24];
        fireBtn2 = attrList.m_lstGameObj[25];

        statisticGrid = attrList.m_lstGameObj[26].GetComponent<UIGrid>();
        statisticObj = attrList.m_lstGameObj[27];

        danMuObj = attrList.m_lstGameObj[28];

        CheckAndAddComp<UICommonTitle>(attrList.m_lstGameObj[29]).Init(DialogType.FLYCUTTER,
            true, false, MONEYTYPE.MT_LOCK, MONEYTYPE.MT_FRIENDSHIP, MONEYTYPE.MT_COIN, MONEYTYPE.MT_INVALIDID);

        attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickStart));
        attrList.m_lstUIButton[1].onClick.Add(new EventDelegate(OnClickFire));
        attrList.m_lstUIButton[2].onClick.Add(new EventDelegate(OnClickGetReward1));
        attrList.m_lstUIButton[3].onClick.Add(new EventDelegate(OnClickGetReward2));
        attrList.m_lstUIButton[4].onClick.Add(new EventDelegate(OnClickClose));

        // KnifeFinish runs when the flight tween ends without a level clear, which then loads the
        // next knife.
        knifeTP.AddOnFinished(KnifeFinish);
        CEventManager.Instance.RegisterEvent<GC_SMDPuzzleData>(EEventType.Event_PicturePuzzle, RecMsg);

        // Bomb children are added before monster children, so flyCutterItems keeps that order for
        // the rest of the screen's life.
        Transform bombTrans = bombObj.transform;
        int bombChildCount = bombTrans.childCount;
        for (int i = 0; i < bombChildCount; i++)
        {
            GameObject itemObj = bombTrans.GetChild(i).gameObject;
            flyCutterItems.Add(new FlyCutterItem(itemObj, FlyCutterItem.FlyCutterItemType.Bomb));
        }
        Transform monsterTrans = monsterObj.transform;
        int monsterChildCount = monsterTrans.childCount;
        for (int i = 0; i < monsterChildCount; i++)
        {
            GameObject itemObj = monsterTrans.GetChild(i).gameObject;
            flyCutterItems.Add(new FlyCutterItem(itemObj, FlyCutterItem.FlyCutterItemType.Monster));
        }

        EffectManager.Instance.CreateEffect(effectName1, reward1_Effect, 0, effectName1);
        EffectManager.Instance.CreateEffect(effectName2, reward2_Effect, 0, effectName2);

        // Type 0 requests saved progress; the reply in RecMsg sets the level and draws the first
        // state.
        SendMsg(0);

        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    /// <summary>
    /// Removes the event handler and all three timers, so no callback reaches this component after
    /// destruction.
    /// </summary>
    public override void OnDestroy()
    {
        CEventManager.Instance.UnRegisterEvent<GC_SMDPuzzleData>(EEventType.Event_PicturePuzzle, RecMsg);
        TimerManager.Inst.RemoveTimer(allTimeID);
        TimerManager.Inst.RemoveTimer(endTimeID);
        TimerManager.Inst.RemoveTimer(bombTimeID);
    }

    /// <summary>
    /// Runs each frame, doing collision tests only while a knife is in flight; queued
    /// bullet-comment lines are drained at their own pace.
    /// </summary>
    public override void Update()
    {
        if (calculateMark)
            Check();
        PlayDanmu();
    }

    /// <summary>
    /// Applies flyCutterState to the UI for flyCutterLevel; states 2 and 3 move on to the next
    /// level and call back into this method with state 0.
    /// </summary>
    private void UpdateData()
    {
        flyCutterData = FB_FlyCutterUIProvider.Instance.GetDataById(flyCutterLevel);
        int flyCutterCount = FB_FlyCutterUIProvider.Instance.ListData.Count;
        // Past the last configured level, only the end panel with per-level statistics is shown.
        if (flyCutterLevel >= flyCutterCount)
        {
            readyObj.SetActive(false);
            startObj.SetActive(false);
            endObj.SetActive(true);
            UpdateEndUI();
        }
        else
        {
            if (flyCutterState == 0)
            {
                readyObj.SetActive(true);
                startObj.SetActive(false);
                // Labels show the level one-based, so internal level 0 displays as 1.
                readyLevelLabel.text = StrDictionary.GetClientDictionaryString(49002, flyCutterLevel + 1);
                ResetDanMu();
            }
            else if (flyCutterState == 1)
            {
                readyObj.SetActive(false);
                startObj.SetActive(true);
                startLevelLabel.text = StrDictionary.GetClientDictionaryString(49001, flyCutterLevel + 1, flyCutterCount);
                // One extra second is added because UpdateLeftTime is called at once and
                // decrements first; with TimeLinit 90 the label starts at 01:30.
                allTime = flyCutterData.TimeLinit + 1;
                allTimeID = TimerManager.Inst.CreateTimer(0, 1, -1, false, UpdateLeftTime);
                UpdateLeftTime(null);
                InitGame();
            }
            else if (flyCutterState == 2)
            {
                // Cleared: the countdown stops, a success result (type 5) is sent, and the shield
                // blocks input for 1.5 s before the next level is readied.
                TimerManager.Inst.RemoveTimer(allTimeID);
                shieldObj.SetActive(true);
                EffectManager.Instance.CreateEffect(effectName3, endEffect, 0, effectName3, 1100);
                GameManager.gameManager.SoundManager.PlaySoundEffect(22036);
                SendMsg(5, true);
                endTimeID = TimerManager.Inst.CreateTimer(0, 1.5F, 0, false, (object o) =>
                {
                    TimerManager.Inst.RemoveTimer(endTimeID);
                    shieldObj.SetActive(false);
                    flyCutterLevel++;
                    flyCutterState = 0;
                    UpdateData();
                });
            }
            else if (flyCutterState == 3)
            {
                // Failed by timeout or by running out of knives: a failure result is sent and the
                // next level is readied at once, with no delay.
                TimerManager.Inst.RemoveTimer(allTimeID);
                TimerManager.Inst.RemoveTimer(bombTimeID);
                SendMsg(5, false);
                flyCutterLevel++;
                flyCutterState = 0;
                UpdateData();
            }
        }
    }

    /// <summary>
    /// Timer callback that decrements the countdown and shows it as MM:SS; when it drops below zero
    /// the level fails with state 3.
    /// </summary>
    private void UpdateLeftTime(object o)
    {
        allTime--;
        if (allTime < 0)
        {
            TimerManager.Inst.RemoveTimer(allTimeID);
            flyCutterState = 3;
            UpdateData();
        }
        else
        {
            // Example: allTime 75 gives 01:15; under 15 seconds the label turns red.
            int allTimeMin = allTime / 60;
            int allTimeSec = allTime % 60;
            allTimeLabel.text = StrDictionary.GetClientDictionaryString(49019, allTimeMin.ToString("D2"), allTimeSec.ToString("D2"));
            if (allTime < 15)
                allTimeLabel.color = Utils.GetColorByString("FF5D6B");
            else
                allTimeLabel.color = Utils.GetColorByString("5FFFB9");
        }
    }

    /// <summary>
    /// Sets up a level: makes exactly KnifeNum knives available, gives each target a random sprite
    /// from the config lists, starts random movement animations, then readies the first knife.
    /// </summary>
    private void InitGame()
    {
        int rndNum;

        for (int i = 0; i < flyCutterData.KnifeNum; i++)
        {
            KnifeItem knifeItem = null;
            // Reuses pooled knife icons first and instantiates new ones from the knifeItem
            // template only when the pool is too small.
            if (i < knifeItems.Count)
            {
                knifeItem = knifeItems[i];
            }
            else
            {
                GameObject itemObj = NGUITools.AddChild(knifeGrid.gameObject, this.knifeItem);
                knifeItem = new KnifeItem(itemObj);
                knifeItems.Add(knifeItem);
            }
            knifeItem.SetActive(true);
            knifeItem.Init(i, flyCutterData.KnifeFlyTime);
        }
        for (int i = flyCutterData.KnifeNum; i < knifeItems.Count; i++)
        {
            knifeItems[i].SetActive(false);
            knifeItems[i].hasUsed = true;
        }

        // Each target draws its own random sprite from the list for its type, so one level can mix
        // sprites.
        rndNum = 0;
        for (int i = 0; i < flyCutterItems.Count; i++)
        {
            FlyCutterItem flyCutterItem = flyCutterItems[i];
            if (flyCutterItem.itemType == FlyCutterItem.FlyCutterItemType.Bomb)
            {
                rndNum = UnityEngine.Random.Range(0, flyCutterData.BombSpriteNameListLength);
                flyCutterItem.Init(flyCutterData.GetBombSpriteNameList(rndNum));
            }
            else if (flyCutterItem.itemType == FlyCutterItem.FlyCutterItemType.Monster)
            {
                rndNum = UnityEngine.Random.Range(0, flyCutterData.MosterSpriteNameListLength);
                flyCutterItem.Init(flyCutterData.GetMosterSpriteNameList(rndNum));
            }
        }

        rndNum = UnityEngine.Random.Range(0, flyCutterData.BombAniNameListLength);
        string bombAniNameList = flyCutterData.GetBombAniNameList(rndNum);
        // An empty animation name turns the animator off, so those targets stay still for this
        // level.
        if (!string.IsNullOrEmpty(bombAniNameList))
        {
            bombAni.enabled = true;
            bombAni.Play(bombAniNameList);
        }
        else
        {
            bombAni.enabled = false;
        }

        rndNum = UnityEngine.Random.Range(0, flyCutterData.MosterAniNameListLength);
        string monsterAniNameList = flyCutterData.GetMosterAniNameList(rndNum);
        if (!string.IsNullOrEmpty(monsterAniNameList))
        {
            monsterAni.enabled = true;
            monsterAni.Play(monsterAniNameList);
        }
        else
        {
            monsterAni.enabled = false;
        }

        KnifeReady(null);
    }

    /// <summary>
    /// Picks the highest-index unused knife, so knives are used from the end of the row toward
    /// index 0; with none left, the level fails with state 3.
    /// </summary>
    private void KnifeReady(object o)
    {
        // Stops collision checks until the new knife is fired.
        calculateMark = false;
        KnifeItem curKnifeItem = null;
        for (int i = knifeItems.Count - 1; i >= 0; i--)
        {
            if (!knifeItems[i].hasUsed)
            {
                curKnifeItem = knifeItems[i];
                break;
            }
        }
        if (curKnifeItem != null)
        {
            curKnifeItem.Use();
            knifeAni.enabled = true;
            knifeTP.enabled = false;
            knifeTR.enabled = false;
            // Resets the knife to its start pose, because Check and KnifeFinish may have stopped
            // the rotation tween partway.
            theKnifeObj.transform.localRotation = Quaternion.identity;
            theKnifeObj.SetActive(true);
            fireBtn1.SetActive(true);
            fireBtn2.SetActive(false);
        }
        else
        {
            flyCutterState = 3;
            UpdateData();
        }
    }

    /// <summary>
    /// Runs when the knife finishes its flight; queues a comment line for a miss (kind 2), for more
    /// than two kills (kind 1), and for exactly one monster left (kind 4).
    /// </summary>
    private void KnifeFinish()
    {
        if (KnifeItem.curSelect.killNum == 0)
            FireDanMu(2);
        else if (KnifeItem.curSelect.killNum > 2)
            FireDanMu(1);
        int monsterCountr = 0;
        // Counting stops at two because only "exactly one left" matters here.
        for (int i = 0; i < flyCutterItems.Count; i++)
        {
            FlyCutterItem flyCutterItem = flyCutterItems[i];
            if (flyCutterItem.itemType == FlyCutterItem.FlyCutterItemType.Monster && flyCutterItem.State == true)
            {
                monsterCountr++;
                if (monsterCountr >= 2)
                    break;
            }

        }
        if (monsterCountr == 1)
            FireDanMu(4);
        KnifeReady(null);
    }

    /// <summary>
    /// Builds the end-screen statistics: one row per level the server has an OpenTime entry for,
    /// with colored time and knife-count values, plus the total of completed levels.
    /// </summary>
    private void UpdateEndUI()
    {
        int winNum = 0;
        int completeNum = 0;
        long openTime = 0;
        int knifeCount = 0;

        List<FB_FlyCutterUI> flyCutterEndData = FB_FlyCutterUIProvider.Instance.ListData;
        Transform gridTrans = statisticGrid.transform;
        GameObject parentObj = statisticGrid.gameObject;
        for (int i = 0; i < flyCutterEndData.Count; i++)
        {
            // Inside this branch winNum equals i, because it grows once per iteration until the
            // server list runs out; later config levels are skipped.
            if (winNum < serverFlyCutterData.OpenTime.Count)
            {
                GameObject itemObj = null;
                // Existing grid rows are reused by position and extra rows are cloned from
                // statisticObj.
                if (winNum < gridTrans.childCount)
                {
                    itemObj = gridTrans.GetChild(winNum).gameObject;
                }
                else
                {
                    itemObj = NGUITools.AddChild(parentObj, statisticObj);
                }

                // Server times are divided by 1000 to give seconds; e.g. OpenTime 10000 and
                // EndTime 55000 give 45.
                openTime = (serverFlyCutterData.EndTime[winNum] - serverFlyCutterData.OpenTime[winNum]) / 1000;
                knifeCount = serverFlyCutterData.KnifeCount[winNum];

                StringBuilder timeScoreSb = MyStrBuilder.Get();
                StringBuilder knifeCountSb = MyStrBuilder.Get();
                // Colors: a completed level is all green; within time with fewer knives than
                // KnifeNum makes both red; within time otherwise makes time green and knives red;
                // over time caps the shown time at the limit in red with knives green.
                if (serverFlyCutterData.CompleteFlag[winNum] > 0)
                {
                    completeNum++;
                    timeScoreSb.Append("[5FFFB9]");
                    knifeCountSb.Append("[5FFFB9]");
                }
                else if (openTime <= flyCutterEndData[i].TimeLinit && knifeCount < flyCutterEndData[i].KnifeNum)
                {
                    timeScoreSb.Append("[FF5D6B]");
                    knifeCountSb.Append("[FF5D6B]");
                }
                else if (openTime <= flyCutterEndData[i].TimeLinit)
                {
                    timeScoreSb.Append("[5FFFB9]");
                    knifeCountSb.Append("[FF5D6B]");
                }
                else
                {
                    openTime = flyCutterEndData[i].TimeLinit;
                    timeScoreSb.Append("[FF5D6B]");
                    knifeCountSb.Append("[5FFFB9]");
                }
                // NGUI color tags wrap each value, and "[-]" closes the color.
                timeScoreSb.Append(openTime);
                timeScoreSb.Append("[-]");
                string timeScoreStr = timeScoreSb.ToString();
                MyStrBuilder.Recycle(timeScoreSb);

                knifeCountSb.Append(knifeCount);
                knifeCountSb.Append("[-]");
                string knifeCountStr = knifeCountSb.ToString();
                MyStrBuilder.Recycle(knifeCountSb);
                // Each row uses its own string id, 51014 plus the level index.
                itemObj.GetComponentInChildren<UILabel>().text = StrDictionary.GetClientDictionaryString(51014 + winNum, timeScoreStr, flyCutterEndData[i].TimeLinit, knifeCountStr, flyCutterEndData[i].KnifeNum);
                winNum++;
            }
        }
        statisticGrid.Reposition();
        winNumLabel.text = StrDictionary.GetClientDictionaryString(49014, completeNum);
    }

    /// <summary>
    /// Hit test in screen space: a live target is hit when its distance from the knife is less than
    /// the sum of the two damage ranges, e.g. 60 + 35 gives 95 pixels for known sprite names.
    /// </summary>
    private void Check()
    {
        Vector3 curKnifeItemPos = UICamera.currentCamera.WorldToScreenPoint(theKnifeObj.transform.position);
        for (int i = 0; i < flyCutterItems.Count; i++)
        {
            FlyCutterItem flyCutterItem = flyCutterItems[i];
            if (flyCutterItem.State == true)
            {
                Vector3 flyCutterItemPos = UICamera.currentCamera.WorldToScreenPoint(flyCutterItem.Pos);
                float dis = Vector3.Distance(curKnifeItemPos, flyCutterItemPos);
                float curDamageRange = KnifeItem.curSelect.GetDamageRange() + flyCutterItem.GetDamageRange();
                if (dis < curDamageRange)
                {
                    // Setting State false hides the target sprite, so the same target cannot be
                    // hit twice.
                    flyCutterItem.State = false;
                    flyCutterItem.PlayEffect();

                    if (flyCutterItem.itemType == FlyCutterItem.FlyCutterItemType.Bomb)
                    {
                        GameManager.gameManager.SoundManager.PlaySoundEffect(23033);
                        GameManager.gameManager.SoundManager.StopSoundEffect(23031);

                        knifeTP.enabled = false;
                        knifeTR.enabled = false;
                        theKnifeObj.transform.localRotation = Quaternion.identity;
                        theKnifeObj.SetActive(false);

                        // A bomb destroys the knife, and the next knife is readied only after the
                        // 3-second timer, not through KnifeFinish.
                        bombTimeID = TimerManager.Inst.CreateTimer(0, 3, 0, false, KnifeReady);
                        FireDanMu(3);
                    }
                    else if (flyCutterItem.itemType == FlyCutterItem.FlyCutterItemType.Monster)
                    {
                        GameManager.gameManager.SoundManager.PlaySoundEffect(23032);
                        // Kills are counted on the knife in flight, and KnifeFinish reads the
                        // count to pick the comment kind.
                        KnifeItem.curSelect.killNum++;
                        bool isWin = true;
                        for (int j = 0; j < flyCutterItems.Count; j++)
                        {
                            FlyCutterItem flyCutterItem2 = flyCutterItems[j];
                            if (flyCutterItem2.itemType == FlyCutterItem.FlyCutterItemType.Monster && flyCutterItem2.State == true)
                            {
                                isWin = false;
                                break;
                            }
                        }
                        // With no monster left the level is cleared at once, before the flight
                        // tween ends.
                        if (isWin)
                        {
                            knifeTP.enabled = false;
                            knifeTR.enabled = false;
                            theKnifeObj.transform.localRotation = Quaternion.identity;
                            theKnifeObj.SetActive(false);

                            calculateMark = false;
                            flyCutterState = 2;
                            UpdateData();
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// The claimed marker follows reward1_HasGot, and the glow shows only when the reward can be
    /// claimed and has not been.
    /// </summary>
    private void UpdateReward1()
    {
        reward1_HasGotSprite.SetActive(reward1_HasGot);
        reward1_Effect.SetActive(!reward1_HasGot && reward1_CanGot);
    }

    /// <summary>
    /// Same display rule as reward 1, plus a label with the number of completed levels out of the
    /// configured total, where zero is drawn in red.
    /// </summary>
    private void UpdateReward2()
    {
        reward2_HasGotSprite.SetActive(reward2_HasGot);
        reward2_Effect.SetActive(!reward2_HasGot && reward2_CanGot);
        int flyCutterCount = FB_FlyCutterUIProvider.Instance.ListData.Count;
        int completeCount = 0;
        if (serverFlyCutterData != null)
        {
            for (int i = 0; i < serverFlyCutterData.CompleteFlag.Count; i++)
            {
                if (serverFlyCutterData.CompleteFlag[i] > 0)
                    completeCount++;
            }
        }
        if (completeCount == 0)
            reward2_Label.text = StrDictionary.GetClientDictionaryString(49006, "[FF5D6B]0[-]", flyCutterCount);
        else
            reward2_Label.text = StrDictionary.GetClientDictionaryString(49006, completeCount, flyCutterCount);
    }

    /// <summary>
    /// String ids for the four comment kinds used by FireDanMu; kind n uses array danmun.
    /// </summary>
    int[] danmu1 = { 51004, 51005 };
    int[] danmu2 = { 51006, 51007 };
    int[] danmu3 = { 51011, 51012, 51013 };
    int[] danmu4 = { 51008, 51009, 51010 };
    Queue<int> danmuQueue = new Queue<int>();
    /// <summary>
    /// Queues a random string id from the array for the given kind; any other kind queues 0.
    /// </summary>
    private void FireDanMu(int id)
    {
        int danmu = 0;
        if (id == 1)
        {
            int rdn = UnityEngine.Random.Range(0, danmu1.Length);
            danmu = danmu1[rdn];
        }
        else if (id == 2)
        {
            int rdn = UnityEngine.Random.Range(0, danmu2.Length);
            danmu = danmu2[rdn];
        }
        else if (id == 3)
        {
            int rdn = UnityEngine.Random.Range(0, danmu3.Length);
            danmu = danmu3[rdn];
        }
        else if (id == 4)
        {
            int rdn = UnityEngine.Random.Range(0, danmu4.Length);
            danmu = danmu4[rdn];
        }

        danmuQueue.Enqueue(danmu);
    }

    /// <summary>
    /// index cycles through the comment label children, lastRandomY keeps lines from overlapping
    /// vertically, and lastTime limits how often lines start.
    /// </summary>
    int index = -1;
    int lastRandomY = 0;
    float lastTime = 0;
    /// <summary>
    /// Starts at most one queued line per second of game time, scrolling it right to left across
    /// the panel.
    /// </summary>
    private void PlayDanmu()
    {
        if (danmuQueue.Count > 0)
        {
            float curTime = Time.time;
            if (curTime - lastTime > 1)
            {
                index++;
                Transform danmuTrs = danMuObj.transform;
                // Labels are reused round-robin, so a label still on screen is restarted when the
                // queue outruns the child count.
                int i = index % danmuTrs.childCount;
                Transform child = danmuTrs.GetChild(i);
                child.gameObject.SetActive(true);
                UILabel danmuLabel = child.GetComponent<UILabel>();
                danmuLabel.text = StrDictionary.GetClientDictionaryString(danmuQueue.Dequeue());
                TweenPosition tp = child.GetComponent<TweenPosition>();

                // The new height must be at least 80 from the last one; with the last at 0, values
                // in (-80, 80) are drawn again, and the loop always runs at least once because the
                // start value equals the last.
                int randomY = lastRandomY;
                while (Mathf.Abs(randomY - lastRandomY) < 80)
                {
                    randomY = UnityEngine.Random.Range(-160, 160);
                }
                lastRandomY = randomY;

                tp.from = new Vector3(455, randomY);
                // The end x subtracts the label width, so the whole text leaves the left edge
                // before the tween stops.
                tp.to = new Vector3(-455 - danmuLabel.width, randomY);
                tp.ResetToBeginning();
                tp.PlayForward();
                lastTime = curTime;
            }
        }
    }

    /// <summary>
    /// Called on entering the ready state, so comments from one level never carry into the next.
    /// </summary>
    private void ResetDanMu()
    {
        danmuQueue.Clear();
        Transform danmuTrs = danMuObj.transform;
        for (int i = 0; i < danmuTrs.childCount; i++)
        {
            Transform child = danmuTrs.GetChild(i);
            child.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Starts the level and tells the server (type 4); the first start also makes reward 1
    /// claimable.
    /// </summary>
    void OnClickStart()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        flyCutterState = 1;
        UpdateData();
        SendMsg(4);

        if (!reward1_CanGot)
        {
            reward1_CanGot = true;
            UpdateReward1();
        }
    }

    /// <summary>
    /// Launches the knife 850 units to the right over the current knife's moveTime, switches the
    /// fire button to its second state, and turns on per-frame collision checks.
    /// </summary>
    void OnClickFire()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(23031);
        knifeAni.enabled = false;
        knifeTP.from = theKnifeObj.transform.localPosition;
        knifeTP.to = theKnifeObj.transform.localPosition + Vector3.right * 850;
        knifeTP.duration = KnifeItem.curSelect.moveTime;
        knifeTP.ResetToBeginning();
        knifeTP.PlayForward();
        knifeTR.ResetToBeginning();
        knifeTR.PlayForward();
        fireBtn1.SetActive(false);
        fireBtn2.SetActive(true);
        calculateMark = true;
    }

    /// <summary>
    /// Sends the claim only when it is allowed; the server reply (type 1) sets reward1_HasGot and
    /// refreshes the display.
    /// </summary>
    void OnClickGetReward1()
    {
        if (reward1_HasGot)
            return;
        if (reward1_CanGot)
        {
            SendMsg(1);
            GameManager.gameManager.SoundManager.PlaySoundEffect(22000);
        }
        else
        {
            MessageTipManager.ShowTips(51019);
            GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        }

    }

    /// <summary>
    /// Claim path for reward 2, confirmed by the server reply of type 2.
    /// </summary>
    void OnClickGetReward2()
    {
        if (reward2_HasGot)
            return;
        if (reward2_CanGot)
        {
            SendMsg(2);
            GameManager.gameManager.SoundManager.PlaySoundEffect(22000);
        }
        else
        {
            MessageTipManager.ShowTips(51020);
            GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        }

    }

    /// <summary>
    /// Closing during play asks for confirmation and then reports the level as failed (type 5 with
    /// success false); outside activity 36's time a type 3 message is also sent before closing.
    /// </summary>
    void OnClickClose()
    {
        int flyCutterCount = FB_FlyCutterUIProvider.Instance.ListData.Count;
        if (flyCutterState == 1)
        {
            string title = StrDictionary.GetClientDictionaryString(49007);
            string content = StrDictionary.GetClientDictionaryString(49008);
            MessageBoxLogic.OpenOKCancelBox(title, content, () =>
            {
                SendMsg(5);
                if (!ActivityUtils.IsActivityTime(36))
                    SendMsg(3);
                UIManager.CloseUI(DialogType.FLYCUTTER);
            });
            GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        }
        else
        {
            if (!ActivityUtils.IsActivityTime(36))
                SendMsg(3);
            UIManager.CloseUI(DialogType.FLYCUTTER);
            GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
        }
    }

    /// <summary>
    /// Builds the request with the level index and the success flag; message type codes used here
    /// are 0 to 5.
    /// </summary>
    private void SendMsg(int type, bool success = false)
    {
        CG_SMDPuzzleData data = new CG_SMDPuzzleData();
        data.ActType = (int)PuzzleType.PT_FLYCUTTER;
        data.type = type;
        data.index = flyCutterLevel;
        data.succeed = success ? 1 : 0;
        // Knives used is KnifeNum minus the current knife's index, because knives are used from
        // the highest index down; with KnifeNum 5 the first knife (index 4) reports 1 and the last
        // (index 0) reports 5.
        if (flyCutterData != null && KnifeItem.curSelect != null)
        {
            data.KnifeNum = flyCutterData.KnifeNum - KnifeItem.curSelect.index;
        }
        NetworkSystem.Instance.SendMessage(data);
    }

    /// <summary>
    /// Handles server replies by type: 0 restores full progress, 1 and 2 confirm reward claims, 5
    /// returns updated progress after a level result.
    /// </summary>
    private void RecMsg(GC_SMDPuzzleData data)
    {
        if (data.type == 0)
        {
            if (data.FruitsData != null)
            {
                serverFlyCutterData = data.FruitsData;
                // The level starts as the number of recorded end times; if the last one is not
                // positive, that level is resumed. E.g. EndTime [t1, t2, 0] gives level 2.
                flyCutterLevel = data.FruitsData.EndTime.Count;
                if (flyCutterLevel > 0 && data.FruitsData.EndTime[flyCutterLevel - 1] <= 0)
                    flyCutterLevel -= 1;
                reward1_CanGot = flyCutterLevel > 0;
                reward1_HasGot = data.FruitsData.JoinRew == 2;
                // List.Find returns 0 when no element matches, so findValue > 0 means some level
                // has flag 1; reward 2 needs that and a flag for every configured level, and flag
                // 2 marks it claimed.
                int findValue = data.FruitsData.CompleteFlag.Find(a => (a == 1));
                reward2_CanGot = findValue > 0 && data.FruitsData.CompleteFlag.Count == FB_FlyCutterUIProvider.Instance.ListData.Count;
                findValue = data.FruitsData.CompleteFlag.Find(a => (a == 2));
                reward2_HasGot = findValue > 0;
            }
            UpdateData();
            UpdateReward1();
            UpdateReward2();
        }
        else if (data.type == 1)
        {
            if (data.succeed == 1)
            {
                reward1_HasGot = true;
                UpdateReward1();
            }
        }
        else if (data.type == 2)
        {
            if (data.succeed == 1)
            {
                reward2_HasGot = true;
                UpdateReward2();
            }
        }
        else if (data.type == 5)
        {
            serverFlyCutterData = data.FruitsData;
            int findValue = data.FruitsData.CompleteFlag.Find(a => (a == 1));
            reward2_CanGot = findValue > 0 && data.FruitsData.CompleteFlag.Count == FB_FlyCutterUIProvider.Instance.ListData.Count;
            findValue = data.FruitsData.CompleteFlag.Find(a => (a == 2));
            reward2_HasGot = findValue > 0;
            UpdateReward2();
            UpdateEndUI();
        }
    }
}

/// <summary>
/// One knife icon in the remaining-knives row; hiding its sprite marks it as spent.
/// </summary>
public class KnifeItem
{
    private GameObject obj;
    private UISprite sprite;
    /// <summary>
    /// Knife in flight, set by Use and read by FlyCutterUI for damage range, flight time, kill
    /// count and the knives-used count.
    /// </summary>
    public static KnifeItem curSelect;

    public int index;
    public int killNum;
    public bool hasUsed;
    public float moveTime;

    /// <summary>
    /// The prefab must have a child named "Sprite" with a UISprite.
    /// </summary>
    public KnifeItem(GameObject obj)
    {
        this.obj = obj;
        this.sprite = obj.transform.Find("Sprite").GetComponent<UISprite>();
    }

    public void SetActive(bool b)
    {
        obj.SetActive(b);
    }

    /// <summary>
    /// Called for each new level: shows the icon and clears its kill count and used flag.
    /// </summary>
    public void Init(int index, float moveTime)
    {
        sprite.gameObject.SetActive(true);
        killNum = 0;
        hasUsed = false;
        this.index = index;
        this.moveTime = moveTime;
    }

    /// <summary>
    /// Spends this knife and makes it the current selection.
    /// </summary>
    public void Use()
    {
        sprite.gameObject.SetActive(false);
        hasUsed = true;
        KnifeItem.curSelect = this;
    }

    /// <summary>
    /// Hit radius by sprite name: 60 for the three known names, 0 for any other.
    /// </summary>
    public int GetDamageRange()
    {
        switch (sprite.spriteName)
        {
            case "flyCutter01":
                return 60;
            case "flyCutter02":
                return 60;
            case "flyCutter03":
                return 60;
            default:
                return 0;
        }
    }
}

/// <summary>
/// One bomb or monster target; State tells whether it can still be hit.
/// </summary>
public class FlyCutterItem
{
    public enum FlyCutterItemType
    {
        Bomb = 0,
        Monster = 1,
    }

    private GameObject obj;
    private UISprite sprite;
    private GameObject effect;
    private string effectName = "";
    public FlyCutterItemType itemType;

    /// <summary>
    /// Reads true only while both the target and its sprite are active; setting it only toggles the
    /// sprite, which hides a hit target.
    /// </summary>
    public bool State
    {
        get { return obj.activeSelf && sprite.gameObject.activeSelf; }
        set { sprite.gameObject.SetActive(value); }
    }

    public Vector3 Pos
    {
        get { return obj.transform.position; }
    }

    /// <summary>
    /// The target must have "Sprite" and "Effect" children; the hit effect path depends on the
    /// type.
    /// </summary>
    public FlyCutterItem(GameObject obj, FlyCutterItemType type)
    {
        this.obj = obj;
        this.itemType = type;
        this.sprite = obj.transform.Find("Sprite").GetComponent<UISprite>();
        this.effect = obj.transform.Find("Effect").gameObject;
        if (type == FlyCutterItemType.Bomb)
        {
            effectName = "WSUIeffect/WS_UI_FlyCutter_01_Boom";
        }
        else if (type == FlyCutterItemType.Monster)
        {
            effectName = "WSUIeffect/WS_UI_FlyCutter_02_xiaosan";
        }
    }

    /// <summary>
    /// Re-skins the target for a new level and makes its sprite visible again; the target object
    /// itself is set inactive here.
    /// </summary>
    public void Init(string name)
    {
        obj.SetActive(false);
        sprite.gameObject.SetActive(true);
        sprite.spriteName = name;
    }

    public void PlayEffect()
    {
        EffectManager.Instance.CreateEffect(effectName, effect, 0, effectName, 1000);
    }

    /// <summary>
    /// Hit radius by sprite name: 35 for the listed monster and bomb names, 0 for any other.
    /// </summary>
    public int GetDamageRange()
    {
        switch (sprite.spriteName)
        {
            case "moster01":
                return 35;
            case "moster02":
                return 35;
            case "moster03":
                return 35;
            case "moster04":
                return 35;
            case "moster05":
                return 35;
            case "bomb01":
                return 35;
            case "bomb02":
                return 35;
            case "bomb03":
                return 35;
            default:
                return 0;
        }
    }
}

/*
 * Runs a timed picture puzzle in which pieces are swapped with adjacent ones. Levels come from
 * FB_PicturePuzzleProvider, and saved progress and reward flags come from the server through
 * RecMsg. UpdateData is the one state machine: it switches the ready, playing and end panels by
 * puzzleLevel and puzzleState. InitPicture shuffles grid cells into PicturePuzzleItem pieces, and
 * each finished swap tween calls CheckAll, which moves the state to success once every piece is
 * home; the per-second countdown in UpdateLeftTime moves it to failure instead. Both outcomes
 * report to the server with SendMsg(5) before advancing to the next level. PicturePuzzleItem keeps
 * the selected piece and a moving flag in static fields shared by all pieces.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using Shark;


public class PicturePuzzleUI : ComponentBase
{
    public GameObject readyObj;
    public GameObject startObj;
    public GameObject endObj;

    public GameObject viewPicBtn;
    public GameObject returnViewBtn;
    public UILabel readyLevelLabel;
    public GameObject pictureList;
    public GameObject pictureItem;
    public UIGrid pictureGrid;
    public UILabel levelLabel;

    public GameObject reward1_HasGotSprite;
    public GameObject reward1_Effect;

    public GameObject reward2_HasGotSprite;
    public UILabel reward2_Label;
    public GameObject reward2_Effect;

    public UILabel allTimeLabel;
    public UILabel viewTimeLabel;
    public GameObject originPictureObj;
    public UITexture originPicture;
    public UILabel statisticLabel1;
    public UILabel statisticLabel2;
    public UILabel statisticLabel3;
    public UILabel statisticLabel4;
    public UILabel readyLevelTipLabel;
    public GameObject infoObj;
    public UISprite pictureBg;

    public GameObject shieldObj;
    public GameObject endEffect;

    /// <summary>
    /// Zero-based index into the level table; once it equals the level count, UpdateData shows the
    /// end screen.
    /// </summary>
    int puzzleLevel = 0;    //当前进度
    int puzzleState = 0; // 0： 未开始，1：开始  2：成功  3：失败
    FB_PicturePuzzle puzzleData;

    /// <summary>
    /// Seconds left in the current level; the timer ID fields start at -1 before any timer is
    /// created.
    /// </summary>
    int allTime = 0;        //剩余计时器
    int allTimeID = -1;

    int viewTime = 0;       //预览计时器
    int viewTimeID = -1;
    /// <summary>
    /// Number of previews closed in this level; each one lengthens the next cooldown in
    /// OnClickReturnView.
    /// </summary>
    int viewCount = 0;

    /// <summary>
    /// Zero or more while the 1.5-second success pause runs, and back to -1 when the pause ends;
    /// UpdateData uses it to ignore repeated success calls.
    /// </summary>
    int endTimeID = -1;

    bool reward1_HasGot = false;
    bool reward1_CanGot = false;

    bool reward2_HasGot = false;
    bool reward2_CanGot = false;

    SMDPuzzleData serverPuzzleData;

    List<PicturePuzzleItem> picturePuzzleItems = new List<PicturePuzzleItem>();
    /// <summary>
    /// Pixel gap added to each cell and subtracted from the preview size.
    /// </summary>
    int offset = 2;

    private string effectName1 = "WSUIeffect/WS_UI_pintu_02";
    private string effectName2 = "WSUIeffect/WS_UI_pintu_03";
    private string effectName3 = "WSUIeffect/WS_UI_guoguan_01";

    /// <summary>
    /// Binds widgets by their fixed position in the attribute list, so the list order on the UI
    /// object must match these indices.
    /// </summary>
    public override void Awake()
    {
        //限时拼图
        AttributeList attrList = GetAttrList();
        readyObj = attrList.m_lstGameObj[0];
        startObj = attrList.m_lstGameObj[1];
        endObj = attrList.m_lstGameObj[2];
        viewPicBtn = attrList.m_lstGameObj[3];
        returnViewBtn = attrList.m_lstGameObj[4];
        readyLevelLabel = attrList.m_lstGameObj[5].GetComponent<UILabel>();
        pictureList = attrList.m_lstGameObj[6];
        pictureGrid = pictureList.GetComponent<UIGrid>();
        pictureItem = attrList.m_lstGameObj[7];
        readyLevelTipLabel = attrList.m_lstGameObj[8].GetComponent<UILabel>();
        levelLabel = attrList.m_lstGameObj[9].GetComponent<UILabel>();
        reward1_HasGotSprite = attrList.m_lstGameObj[10];
        reward1_Effect = attrList.m_lstGameObj[11];
        reward2_HasGotSprite = attrList.m_lstGameObj[12];
        reward2_Label = attrList.m_lstGameObj[13].GetComponent<UILabel>();
        reward2_Effect = attrList.m_lstGameObj[14];
        allTimeLabel = attrList.m_lstGameObj[15].GetComponent<UILabel>();
        viewTimeLabel = attrList.m_lstGameObj[16].GetComponent<UILabel>();
        originPictureObj = attrList.m_lstGameObj[17];
        originPicture = originPictureObj.GetComponent<UITexture>();
        infoObj = attrList.m_lstGameObj[18];
        statisticLabel1 = attrList.m_lstGameObj[19].GetComponent<UILabel>();
        statisticLabel2 = attrList.m_lstGameObj[20].GetComponent<UILabel>();
        statisticLabel3 = attrList.m_lstGameObj[21].GetComponent<UILabel>();
        statisticLabel4 = attrList.m_lstGameObj[22].GetComponent<UILabel>();
        pictureBg = attrList.m_lstGameObj[23].GetComponent<UISprite>();
        shieldObj = attrList.m_lstGameObj[24];
        endEffect = attrList.m_lstGameObj[25];
        UICommonTitle comp_commonTitle = CheckAndAddComp<UICommonTitle>(attrList.m_lstGameObj[26]);
        comp_commonTitle.Init(UIDefine.UI_PICTURE_PUZZLE_ID, true, false, (MONEYTYPE)MONEYTYPE.MONEYTYPE_GOLD,
            (MONEYTYPE)MONEYTYPE.MONEYTYPE_BLUESPIRIT, (MONEYTYPE)MONEYTYPE.MONEYTYPE_DIAMOND);

        //--------------------------------按钮-------------------------------

        attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickStart));
        attrList.m_lstUIButton[1].onClick.Add(new EventDelegate(OnClickViewPic));
        attrList.m_lstUIButton[2].onClick.Add(new EventDelegate(OnClickReturnView));
        attrList.m_lstUIButton[3].onClick.Add(new EventDelegate(OnClickGetReward1));
        attrList.m_lstUIButton[4].onClick.Add(new EventDelegate(OnClickGetReward2));
        attrList.m_lstUIButton[5].onClick.Add(new EventDelegate(OnClickClose));


        CEventManager.Instance.RegisterEvent<GC_SMDPuzzleData>(EEventType.Event_PicturePuzzle, RecMsg);

        // The effects are created once here; UpdateReward1 and UpdateReward2 only show or hide
        // their parent objects.
        EffectManager.Instance.CreateEffect(effectName1, reward1_Effect, 0, effectName1, -1);
        EffectManager.Instance.CreateEffect(effectName2, reward2_Effect, 0, effectName2, -1);
        // Requests saved progress; the reply arrives in RecMsg as type 0 and triggers the first
        // UpdateData.
        SendMsg(0);
    }

    public override void OnDestroy()
    {
        OnDisable();
        CEventManager.Instance.UnRegisterEvent<GC_SMDPuzzleData>(EEventType.Event_PicturePuzzle, RecMsg);

        TimerManager.Inst.RemoveTimer(allTimeID);
        TimerManager.Inst.RemoveTimer(viewTimeID);
        // selectItem is static, so it is cleared here so that it does not keep a piece of this
        // destroyed window when the puzzle opens again.
        PicturePuzzleItem.selectItem = null;
    }

    /// <summary>
    /// Redraws for the current puzzleLevel and puzzleState and performs the transitions those
    /// states need; success and failure both re-enter UpdateData with the next level and state 0.
    /// </summary>
    void UpdateData()
    {
        puzzleData = FB_PicturePuzzleProvider.Instance.GetDataById(puzzleLevel);
        int levelCount = FB_PicturePuzzleProvider.Instance.ListData.Count;
        levelLabel.text = StrDictionary.GetClientDictionaryString(49001, puzzleLevel + 1, levelCount);

        // Past the last level, the end panel replaces all other panels and the statistics are
        // filled from server data.
        if (puzzleLevel >= levelCount)
        {  
            readyObj.SetActive(false);
            startObj.SetActive(false);
            endObj.SetActive(true);
            infoObj.SetActive(false);
            UpdateEndUI();
            return;
        }
        if (puzzleState == 0)
        {
            readyObj.SetActive(true);
            startObj.SetActive(false);
            readyLevelLabel.text = StrDictionary.GetClientDictionaryString(49002, puzzleLevel + 1);
            // The ready tip counts pieces from the first picture entry, e.g. width 3 and height 4
            // give 12.
            int width = puzzleData.GetPictureWidthList(0);
            int height = puzzleData.GetPictureHeightList(0);
            int count = width * height;
            readyLevelTipLabel.text = StrDictionary.GetClientDictionaryString(49003, count);
            // One extra second is added because UpdateLeftTime subtracts before it displays, e.g.
            // a limit of 60 shows 01:00.
            allTime = puzzleData.TimeLinit + 1;
            UpdateLeftTime(null);
            // Resets the preview cooldown and count so that each level starts with the preview
            // available.
            viewTime = 0;
            UpdateViewCoolDown(null);
            viewCount = 0;
        }
        else if (puzzleState == 1)
        {
            readyObj.SetActive(false);
            startObj.SetActive(true);

            viewPicBtn.SetActive(true);
            returnViewBtn.SetActive(false);
            InitPicture();

            // Starts the countdown and also calls UpdateLeftTime at once; since every call
            // subtracts a second, the label changes without waiting for the first tick.
            allTimeID = TimerManager.Inst.CreateTimer(0, 1, -1, false, UpdateLeftTime);
            UpdateLeftTime(null);
        }
        else if (puzzleState == 2)
        {
            // Both swapped pieces call CheckAll when their tweens end, so success can arrive
            // twice; this guard makes the second call do nothing while the pause timer runs.
            if (endTimeID < 0)
            {
                TimerManager.Inst.RemoveTimer(allTimeID);
                TimerManager.Inst.RemoveTimer(viewTimeID);

                shieldObj.SetActive(true);
                originPictureObj.SetActive(true);
                EffectManager.Instance.CreateEffect(effectName3, endEffect, 0, effectName3, 1100);
                GameManager.gameManager.SoundManager.PlaySoundEffect(22036);
                // Sent before puzzleLevel is incremented, so the message carries the index of the
                // level just solved.
                SendMsg(5, true);
                // After 1.5 seconds with the full picture and shieldObj shown, the level advances
                // and the ready panel returns.
                endTimeID = TimerManager.Inst.CreateTimer(0, 1.5f, 0, false, (o) => {

                    shieldObj.SetActive(false);
                    originPictureObj.SetActive(false);
                    endTimeID = -1;
                    puzzleLevel++;
                    puzzleState = 0;
                    UpdateData();
                });
            }
        }
        else if (puzzleState == 3)
        {
            // Time ran out: the timers stop, failure is reported for this level with success left
            // false, and the next level starts in the ready state with no pause.
            TimerManager.Inst.RemoveTimer(allTimeID);
            TimerManager.Inst.RemoveTimer(viewTimeID);
            originPictureObj.SetActive(false);
            SendMsg(5);
            puzzleLevel++;
            puzzleState = 0;
            UpdateData();
        }
    }

    /// <summary>
    /// Picks one of the level's pictures at random, deals its cells to the pieces in random order,
    /// then sizes the grid, the background and the preview to fit that picture.
    /// </summary>
    void InitPicture()
    {
        int picRandom = UnityEngine.Random.Range(0, puzzleData.PictureListLength);
        int width = puzzleData.GetPictureWidthList(picRandom);
        int height = puzzleData.GetPictureHeightList(picRandom);
        string picture = puzzleData.GetPictureList(picRandom);
        int count = width * height;

        // Drawing indices without replacement gives a random permutation, so each cell index goes
        // to exactly one piece.
        List<int> indexList = new List<int>();
        for (int i = 0; i < count; i++)
        {
            indexList.Add(i);
        }
        for (int i = 0; i < count; ++i)
        {
            //随机得到真实坐标序列
            int selectIndex = UnityEngine.Random.Range(0, indexList.Count);
            int index = indexList[selectIndex];
            indexList.RemoveAt(selectIndex);

            // Gives row and column from a flat index, e.g. width 3 and index 7 give row 2, column
            // 1.
            int pos_x = index / width;
            int pos_y = index % width;

            int curX = i / width;
            int curY = i % width;
            // Pieces from earlier levels are reused; new ones are cloned from pictureItem only
            // when this picture needs more.
            if (i < picturePuzzleItems.Count)
            {
                // The drawn index is passed as the piece's current cell and i as its home cell,
                // which also selects the sprite slice.
                picturePuzzleItems[i].Init(pos_x, pos_y, curX, curY, picture, CheckAll);
                picturePuzzleItems[i].Pos = Vector3.zero;
            }
            else
            {
                PicturePuzzleItem item = new PicturePuzzleItem();
                GameObject itemObj = NGUITools.AddChild(pictureList, pictureItem);
                item.Init(pos_x, pos_y, curX, curY, picture, CheckAll, itemObj);
                picturePuzzleItems.Add(item);
            }
        }

        pictureGrid.maxPerLine = width;
        // Cell size is the first piece's sprite size plus the gap. E.g. a 100-pixel sprite gives
        // 102-pixel cells, so three columns give a 310-pixel background and a 304-pixel preview.
        pictureGrid.cellWidth = picturePuzzleItems[0].ItemWidth + offset;
        pictureGrid.cellHeight = picturePuzzleItems[0].ItemHeight + offset;
        StartCoroutineManager.inst.StartCoroutine(DelayReposition());
        pictureBg.width = (int)pictureGrid.cellWidth * width + 4;
        pictureBg.height = (int)pictureGrid.cellHeight * height + 4;
        originPicture.width = (int)pictureGrid.cellWidth * width - offset;
        originPicture.height = (int)pictureGrid.cellHeight * height - offset;
        // The full image for the preview loads from the Texture/PicturePuzzle folder under the
        // same name used as the sprite prefix.
        GameManager.gameManager.ABManager.AddLoadTask(new TexutrueLoadTask("Texture/PicturePuzzle/" + picture, originPicture));
    }

    /// <summary>
    /// Lays out the grid 0.2 seconds later, after InitPicture has set the cell sizes.
    /// </summary>
    IEnumerator DelayReposition()
    {
        yield return new WaitForSeconds(0.2f);
        pictureGrid.Reposition();
    }

    /// <summary>
    /// Serves as both timer callback and manual refresh. It subtracts one second, then either fails
    /// the level or shows mm:ss, red under 20 seconds, e.g. 75 shows 01:15.
    /// </summary>
    void UpdateLeftTime(object o)
    {
        allTime--;
        if (allTime < 0)
        {
            // The timer is removed before UpdateData, so no later tick reaches this branch again.
            TimerManager.Inst.RemoveTimer(allTimeID);
            puzzleState = 3;
            UpdateData();
        }
        else
        {
            int min = allTime / 60;
            int sec = allTime % 60;
            allTimeLabel.text = StrDictionary.GetClientDictionaryString(49019, min.ToString("D2"), sec.ToString("D2"));
            if (allTime < 20)
            {
                allTimeLabel.color = Utils.GetColorByString("FF5D6B");
            }
            else
            {
                allTimeLabel.color = Utils.GetColorByString("5FFFB9");
            }
        }
    }

    /// <summary>
    /// Counts the preview cooldown down. Below zero, the timer is removed and the ready text is
    /// shown; e.g. UpdateData sets 0 and calls this at once, leaving -1 and the ready text.
    /// </summary>
    void UpdateViewCoolDown(object o)
    {
        viewTime--;
        if (viewTime < 0)
        {
            TimerManager.Inst.RemoveTimer(viewTimeID);
            viewTimeLabel.text = StrDictionary.GetClientDictionaryString(49011);
        }
        else
        {
            viewTimeLabel.text = StrDictionary.GetClientDictionaryString(49022, viewTime);
        }
    }

    /// <summary>
    /// Calls Check on every piece rather than stopping at the first wrong one, so every mask is
    /// refreshed; only a fully solved board sets state 2.
    /// </summary>
    void CheckAll()
    {
        bool right = true;
        for (int i = 0; i < picturePuzzleItems.Count; i++)
        {
            bool tmp = picturePuzzleItems[i].Check();
            right &= tmp;
        }
        if (right)
        {
            puzzleState = 2;
            UpdateData();
        }
    }

    /// <summary>
    /// The effect shows only while the reward can be claimed and has not been claimed yet.
    /// </summary>
    void UpdateReward1()
    {
        reward1_HasGotSprite.SetActive(reward1_HasGot);
        reward1_Effect.SetActive(!reward1_HasGot && reward1_CanGot);
    }

    /// <summary>
    /// The progress text counts levels whose CompleteFlag entry is positive, out of all levels,
    /// with a zero shown in red; e.g. flags 1, 0, 2 with three levels give 2 of 3.
    /// </summary>
    void UpdateReward2()
    {
        reward2_HasGotSprite.SetActive(reward2_HasGot);
        reward2_Effect.SetActive(!reward2_HasGot && reward2_CanGot);

        int guoguanNum = 0;
        if (serverPuzzleData != null)
        {
            for (int i = 0; i < serverPuzzleData.CompleteFlag.Count; i++)
            {
                if (serverPuzzleData.CompleteFlag[i] > 0)
                {
                    guoguanNum++;
                }
            }
        }
        int totalNum = FB_PicturePuzzleProvider.Instance.ListData.Count;
        if (guoguanNum == 0)
        {
            reward2_Label.text = StrDictionary.GetClientDictionaryString(49006, "[FF5D6B]0[-]", totalNum);
        }
        else
        {
            reward2_Label.text = StrDictionary.GetClientDictionaryString(49006, guoguanNum, totalNum);
        }
    }

    /// <summary>
    /// 到最后一个界面わ，统计当前成绩
    /// </summary>
    void UpdateEndUI()
    {
        int guoguanNum = 0;
        long useTime = 0;
        string useTimeStr = "";

        // For each of the first three levels that has an open time, used seconds are end time
        // minus open time, divided by 1000. A result from 1 up to the level limit counts as passed
        // and shows green; anything else shows the limit in red. E.g. 45000 with a 60-second limit
        // shows 45.
        FB_PicturePuzzle tmpPuzzle = FB_PicturePuzzleProvider.Instance.GetDataById(0);
        if (serverPuzzleData.OpenTime.Count > 0)
        {
            useTime = (serverPuzzleData.EndTime[0] - serverPuzzleData.OpenTime[0]) / 1000;
            if(useTime > 0 && useTime <= tmpPuzzle.TimeLinit)
            {
                guoguanNum++;
                useTimeStr = "[5FFFB9]" + useTime + "[-]";
            }
            else
            {
                useTime = tmpPuzzle.TimeLinit;
                useTimeStr = "[FF5D6B]" + useTime + "[-]";
            }
            statisticLabel2.text = StrDictionary.GetClientDictionaryString(49015, useTimeStr, tmpPuzzle.TimeLinit);
        }
        if (serverPuzzleData.OpenTime.Count > 1)
        {
            tmpPuzzle = FB_PicturePuzzleProvider.Instance.GetDataById(1);
            useTime = (serverPuzzleData.EndTime[1] - serverPuzzleData.OpenTime[1]) / 1000;
            if (useTime > 0 && useTime <= tmpPuzzle.TimeLinit)
            {
                guoguanNum++;
                useTimeStr = "[5FFFB9]" + useTime + "[-]";
            }
            else
            {
                useTime = tmpPuzzle.TimeLinit;
                useTimeStr = "[FF5D6B]" + useTime + "[-]";
            }
            statisticLabel3.text = StrDictionary.GetClientDictionaryString(49016, useTimeStr, tmpPuzzle.TimeLinit);
        }
        if (serverPuzzleData.OpenTime.Count > 2)
        {
            tmpPuzzle = FB_PicturePuzzleProvider.Instance.GetDataById(2);
            useTime = (serverPuzzleData.EndTime[2] - serverPuzzleData.OpenTime[2]) / 1000;
            if (useTime > 0 && useTime <= tmpPuzzle.TimeLinit)
            {
                guoguanNum++;
                useTimeStr = "[5FFFB9]" + useTime + "[-]";
            }
            else
            {
                useTime = tmpPuzzle.TimeLinit;
                useTimeStr = "[FF5D6B]" + useTime + "[-]";
            }
            statisticLabel4.text = StrDictionary.GetClientDictionaryString(49017, useTimeStr, tmpPuzzle.TimeLinit);
        }

        // Number of levels passed under the rule above, from 0 to 3.
        statisticLabel1.text = StrDictionary.GetClientDictionaryString(49014, guoguanNum);
    }


    /// <summary>
    /// Builds a request whose index is the current puzzleLevel. Types used: 0 on open, 1 and 2 for
    /// the rewards, 3 when closing outside activity time, 4 on start and 5 at level end; success is
    /// set only for a solved level.
    /// </summary>
    void SendMsg(int type, bool success = false)
    {
        CG_SMDPuzzleData data = new CG_SMDPuzzleData();
        data.ActType = 0;
        data.type = type;
        data.index = puzzleLevel;
        data.succeed = success ? 1 : 0;
        NetworkSystem.Instance.SendMessage(data);
    }

    /// <summary>
    /// Handles server replies by type. Type 0 restores progress and reward flags and redraws
    /// everything; 1 and 2 mark a reward as claimed when succeed is 1; 5 refreshes the completion
    /// flags and the statistics.
    /// </summary>
    void RecMsg(GC_SMDPuzzleData data)
    {
        if (data.type == 0)
        {
            if (data.Data != null)
            {
                serverPuzzleData = data.Data;
                // If the last recorded end time is not positive, puzzleLevel steps back to that
                // entry; e.g. two entries, the second being 0, give level 1. Otherwise play
                // continues after the last entry.
                puzzleLevel = data.Data.EndTime.Count;
                if(puzzleLevel > 0 && data.Data.EndTime[puzzleLevel - 1] <= 0)
                {
                    puzzleLevel--;
                }
                reward1_CanGot = puzzleLevel > 0;
                reward1_HasGot = data.Data.JoinRew == 2? true:false;
                // List.Find returns 0 when no entry matches, so guoguan is positive only if some
                // flag equals 1; the reward also needs one flag for each level.
                int guoguan = data.Data.CompleteFlag.Find((int a) => { return a == 1; });
                reward2_CanGot = guoguan>0 && data.Data.CompleteFlag.Count == FB_PicturePuzzleProvider.Instance.ListData.Count;
                // A flag of 2 anywhere marks the second reward as already claimed.
                guoguan = data.Data.CompleteFlag.Find((int a) => { return a == 2; });
                reward2_HasGot = guoguan > 0;
            }
            UpdateData();
            UpdateReward1();
            UpdateReward2();
        }else if (data.type == 1)
        {
            if(data.succeed == 1)
            {
                reward1_HasGot = true;
                UpdateReward1();
            }
        }else if (data.type == 2)
        {
            if (data.succeed == 1)
            {
                reward2_HasGot = true;
                UpdateReward2();
            }
        }else if (data.type == 5)
        {
            serverPuzzleData = data.Data;
            int guoguan = data.Data.CompleteFlag.Find((int a) => { return a == 1; });
            reward2_CanGot = guoguan > 0 && data.Data.CompleteFlag.Count == FB_PicturePuzzleProvider.Instance.ListData.Count;
            guoguan = data.Data.CompleteFlag.Find((int a) => { return a == 2; });
            reward2_HasGot = guoguan > 0;
            UpdateReward2();
            UpdateEndUI();
        } 
    }

    /// <summary>
    /// Starting a level makes the first reward claimable on the client straight away, without
    /// waiting for the server.
    /// </summary>
    void OnClickStart()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        puzzleState = 1;
        UpdateData();
        SendMsg(4);
        if (!reward1_CanGot)
        {
            reward1_CanGot = true;
            UpdateReward1();
        }
    }

    void OnClickViewPic()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // Previewing is refused while the cooldown is positive, and the tip shows the seconds
        // left.
        if (viewTime > 0)
        {
            MessageTipManager.ShowTips(49020, viewTime);
        }
        else
        {
            originPictureObj.SetActive(true);
            viewPicBtn.SetActive(false);
            returnViewBtn.SetActive(true);
        }
    }

    void OnClickReturnView()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        originPictureObj.SetActive(false);
        viewPicBtn.SetActive(true);
        returnViewBtn.SetActive(false);

        // Each preview lengthens the next cooldown by ViewLimitRate, capped at 21. E.g. ViewLimit
        // 5, rate 3 and two earlier previews give 12, shown as 11 after the immediate update.
        viewTime = puzzleData.ViewLimit + puzzleData.ViewLimitRate * viewCount + 1;
        viewTime = viewTime > 21 ? 21 : viewTime;
        viewTimeID = TimerManager.Inst.CreateTimer(0, 1, -1, false, UpdateViewCoolDown);
        UpdateViewCoolDown(null);
        viewCount++;
    }

    /// <summary>
    /// Does nothing if already claimed; otherwise the claim goes to the server, and the flag is set
    /// only when the type 1 reply succeeds.
    /// </summary>
    void OnClickGetReward1()
    {
        if (reward1_HasGot)
        {
            return;
        }
        if (reward1_CanGot)
        {
            SendMsg(1);
            GameManager.gameManager.SoundManager.PlaySoundEffect(22000);
        }
        else
        {
            MessageTipManager.ShowTips(49021, viewTime);
            GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        }
    }

    /// <summary>
    /// Same flow as OnClickGetReward1, confirmed by a type 2 reply.
    /// </summary>
    void OnClickGetReward2()
    {
        if (reward2_HasGot)
        {
            return;
        }
        if (reward2_CanGot)
        {
            SendMsg(2);
            GameManager.gameManager.SoundManager.PlaySoundEffect(22000);
        }
        else
        {
            MessageTipManager.ShowTips(49018);
            GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        }
    }

    /// <summary>
    /// Closing mid-level asks for confirmation, and on confirm the level is reported as ended
    /// without success. On both paths, message 3 is sent only when activity 35 is not running.
    /// </summary>
    void OnClickClose()
    {
        int totalNum = FB_PicturePuzzleProvider.Instance.ListData.Count;
        if (puzzleState == 1)
        {
            string contentStr = StrDictionary.GetClientDictionaryString(49007);
            string titleStr = StrDictionary.GetClientDictionaryString(49008);
            MessageBoxLogic.OpenOKCancelBox(contentStr, titleStr,
               () =>
               {
                 SendMsg(5);
                 if (!ActivityUtils.IsActivityTime(35))
                 {
                     SendMsg(3, false);
                 }
                 UIManager.CloseUI(UIDefine.UI_PICTURE_PUZZLE_ID);
               }, null);

            GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        }
        else
        {
            if (!ActivityUtils.IsActivityTime(35))
            {
                SendMsg(3, false);
            }
            UIManager.CloseUI(UIDefine.UI_PICTURE_PUZZLE_ID);
            GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
        }
    }

}

/// <summary>
/// One puzzle piece: holds its current and home cell, its sprite, its selection and mask children
/// and a position tween, and swaps with an adjacent piece when clicked.
/// </summary>
public class PicturePuzzleItem
{
    public int curX = -1;     //格子所在的现在具体坐标 index
    public int curY = -1;
    public int realX = -1;    //格子所应在的真实坐标 index
    public int realY = -1;

    GameObject obj;
    UISprite sprite;
    GameObject select;
    GameObject mask;
    TweenPosition tp;

    public static PicturePuzzleItem selectItem = null;    //当前选择的物体
    public static bool isMoving = false;         //防止多次点击动画没播完造成问题

    /// <summary>
    /// Callback run when this piece's move tween finishes; the puzzle UI passes CheckAll.
    /// </summary>
    private System.Action action;

    public int ItemWidth
    {
        get
        {
            return sprite.width;
        }
    }

    public int ItemHeight
    {
        get
        {
            return sprite.height;
        }
    }

    public Vector3 Pos
    {
        get
        {
            return obj.transform.localPosition;
        }
        set
        {
            obj.transform.localPosition = value;
        }
    }

    /// <summary>
    /// Can be called again on a reused piece, with obj omitted to keep the earlier object. The
    /// sprite slice is chosen by home cell, e.g. prefix p with home row 1, column 2 gives p12, and
    /// the object is named after its current cell.
    /// </summary>
    public void Init(int curX, int curY, int realX, int realY, string spriteName, System.Action action, GameObject obj = null)
    {
        this.curX = curX;
        this.curY = curY;
        this.realX = realX;
        this.realY = realY;

        this.action = action;
        if (obj != null)
            this.obj = obj;

        this.obj.name = curX + "" + curY;
        sprite = this.obj.GetComponent<UISprite>();
        sprite.spriteName = spriteName + realX + realY;
        sprite.MakePixelPerfect();
        select = this.obj.transform.Find("Select").gameObject;
        select.SetActive(false);
        UISprite selectSprite =  select.GetComponent<UISprite>();
        selectSprite.width = sprite.width;
        selectSprite.height = sprite.height;
        mask = this.obj.transform.Find("Mask").gameObject;
        UISprite maskSprite = mask.GetComponent<UISprite>();
        maskSprite.width = sprite.width;
        maskSprite.height = sprite.height;

        tp = this.obj.GetComponent<TweenPosition>();
        tp.AddOnFinished(new EventDelegate.Callback(MoveFinish));
        UIEventListener.Get(this.obj).onClick = OnClick;
        // Sets the mask for the starting layout.
        Check();
    }

    /// <summary>
    /// True only when the current and home cells match; the mask is hidden then and shown
    /// otherwise.
    /// </summary>
    public bool Check()
    {
        bool isRight = curX == realX && curY == realY;
        if(isRight)
            mask.SetActive(false);
        else
            mask.SetActive(true);
        return isRight;
    }

    /// <summary>
    /// Ignored while a swap animates. The first click selects, clicking the same cell deselects, an
    /// orthogonal neighbour swaps, and any other piece takes over the selection; e.g. selected
    /// (1,1) swaps with (1,2) but not with (2,2).
    /// </summary>
    void OnClick(GameObject go)
    {
        if(isMoving)
        {
            return;
        }
        if(selectItem == null)
        {
            selectItem = this;
            select.SetActive(true);
        }else
        {
            if(selectItem.curX == curX && selectItem.curY == curY)
            {
                selectItem.select.SetActive(false);
                selectItem = null;
            }else if((selectItem.curX == curX && Mathf.Abs(selectItem.curY - curY)  == 1) 
                || (selectItem.curY == curY && Mathf.Abs(selectItem.curX - curX) == 1) ) //判断上下左右相邻
            {
                // Cell coordinates are swapped before the tweens start, so Check sees the new
                // layout when MoveFinish runs; each tween runs from its own position to the other
                // piece's.
                int tmp = selectItem.curX;
                selectItem.curX = curX;
                curX = tmp;

                tmp = selectItem.curY;
                selectItem.curY = curY;
                curY = tmp;

                selectItem.tp.from = selectItem.Pos;
                selectItem.tp.to = Pos;

                tp.from = Pos;
                tp.to = selectItem.Pos;

                selectItem.tp.ResetToBeginning();
                selectItem.tp.PlayForward();

                tp.ResetToBeginning();
                tp.PlayForward();

                selectItem.select.SetActive(false);
                select.SetActive(false);
                selectItem = null;
                // Blocks clicks on all pieces until a tween finishes.
                isMoving = true;
            }else
            {
                selectItem.select.SetActive(false);
                selectItem = this;
                select.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Runs the completion callback before clearing isMoving.
    /// </summary>
    void MoveFinish()
    {
        if (action != null)
            action();
        isMoving = false;
    }




}

/*
 * Drives the ladder match panel. It fills in the player's own card, rank bar and remaining entry
 * count, shows the matched opponent when the target-info event fires, and sends match, buy-count
 * and equip requests. Awake binds widgets from the attribute list by fixed index, registers four
 * event handlers (OnDestroy removes them) and then runs the enable and start logic by hand. The
 * panel switches between an idle view and a matching view, keyed on GameManager's IsLadderMatch
 * flag. A match click sets that flag, and a 50-second coroutine clears it. InitCount and
 * MatchBtnOnClick compute the remaining count with the same arithmetic.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Games;
using Games.Item;
using Games.LogicObj;
using Shark;
using UnityEngine;

public class LadderMatchUILogic : ComponentBase
{
    private UITexture m_MyTexture;

    private UILabel m_TotalCount;
    private UILabel m_WinRate;
    private UILabel m_WinCount;

    private UILabel m_MyServerName;
    private UILabel m_MyName;
    private UILabel m_MyLevel;
    private GameObject m_MyDianFenObj;

    private UILabel m_JoinCountLimit;

    private UITexture m_TargetTexture;
    private UILabel m_TargetServerName;
    private UILabel m_TargetName;
    private UILabel m_TargetLevel;
    private GameObject m_TargetDianFenObj;

    /// <summary>
    /// Highest rank row ID that is shown with the next row's JiFen as a target; at or above it
    /// InitMyInfo shows the bare score.
    /// </summary>
    private int MaxLevelTabID = 30;
    private UISprite m_RankBg;
    private UISprite m_RankBg2;
    private UISprite m_BarIcon;
    private UILabel m_RankName;
    private UILabel m_RankJiFen;

    private GameObject m_EffectRoot;
    private UISprite m_EffectTexture;
    private TweenPosition m_TweenPosition;
    private TweenAlpha m_TweenAlpha;


    private GameObject m_EffectRoot1;
    private GameObject m_EffectRoot2;
    private GameObject m_Effect1;
    private GameObject m_Effect2;

    private GameObject m_MatchBtn;
    private GameObject m_MatchingBtn;

    private GameObject m_MissionRedPoint;

    /// <summary>
    /// Sprite names the VS effect cycles through in OnTweenEnd, in order; the switch there reads
    /// indices 0 to 6, so this array needs seven entries.
    /// </summary>
    private string[] m_TextureBgNames = new string[7]
    {
        "Ladder_Role_Bg_10",
        "Ladder_Role_Bg_21",
        "Ladder_Role_Bg_30",
        "Ladder_Role_Bg_31",
        "Ladder_Role_Bg_40",
        "Ladder_Role_Bg_41",
        "Ladder_Role_Bg_defend"
    };

    /// <summary>
    /// Letters from which a server label is drawn at random for both the player card and the
    /// opponent card; no player data is read for it.
    /// </summary>
    private string[] serverArr = new string[8] {"A","B","C","D","E","F","G","H"};

    /// <summary>
    /// Position in m_TextureBgNames for the next tween cycle; OnEnable restarts it at 0 and
    /// OnTweenEnd wraps it back to 0 after the seventh sprite.
    /// </summary>
    private int m_nTextureIndex = 0;

    private const string LADDER_TEXTURE_PATH = "Texture/Ladder/";

    private float m_FixedTime;

    /// <summary>
    /// Backpack item IDs that ChangeRenShouHuOnLadder looks for; a usable RenItemID_2 is preferred
    /// over any RenItemID_1.
    /// </summary>
    private const int RenItemID_1 = 110010063;
    private const int RenItemID_2 = 110010073;

    /// <summary>
    /// Read through GameManager on every access, so nothing is cached on this panel and each use
    /// sees the pool's current LadderData.
    /// </summary>
    private Shark.SMDLadderData LadderData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.LadderData;
        }
    }

    /// <summary>
    /// Binds widgets by position, so indices 0 to 29 of the game-object list and 1 to 4 of the
    /// button list must match the prefab layout; button 0 is not bound here.
    /// </summary>
    private void InitInspector()
    {
        AttributeList attribute = GetAttrList();
        List<UIButton> btnList = attribute.m_lstUIButton;
        List<GameObject> goList = attribute.m_lstGameObj;

        this.m_MyTexture = goList[0].GetComponent<UITexture>();
        this.m_TotalCount = goList[1].GetComponent<UILabel>();
        this.m_WinRate = goList[2].GetComponent<UILabel>();
        this.m_WinCount = goList[3].GetComponent<UILabel>();

        this.m_MyServerName = goList[4].GetComponent<UILabel>();
        this.m_MyName = goList[5].GetComponent<UILabel>();
        this.m_MyLevel = goList[6].GetComponent<UILabel>();
        this.m_MyDianFenObj = goList[7];

        this.m_JoinCountLimit = goList[8].GetComponent<UILabel>();

        this.m_TargetTexture = goList[9].GetComponent<UITexture>();
        this.m_TargetServerName = goList[10].GetComponent<UILabel>();
        this.m_TargetName = goList[11].GetComponent<UILabel>();
        this.m_TargetLevel = goList[12].GetComponent<UILabel>();
        this.m_TargetDianFenObj = goList[13];

        this.m_RankBg = goList[14].GetComponent<UISprite>();
        this.m_RankBg2 = goList[15].GetComponent<UISprite>();
        this.m_BarIcon = goList[16].GetComponent<UISprite>();
        this.m_RankName = goList[17].GetComponent<UILabel>();
        this.m_RankJiFen = goList[18].GetComponent<UILabel>();

        this.m_EffectRoot = goList[19];
        this.m_EffectTexture = goList[20].GetComponent<UISprite>();

        this.m_TweenPosition = goList[21].GetComponent<TweenPosition>();
        this.m_TweenAlpha = goList[22].GetComponent<TweenAlpha>();
        // Each finished alpha fade calls OnTweenEnd, which restarts both tweens, so the sprite
        // cycle keeps running once it has started.
        this.m_TweenAlpha.onFinished.Add(new EventDelegate(OnTweenEnd));

        this.m_EffectRoot1 = goList[23];
        this.m_EffectRoot2 = goList[24];

        this.m_Effect1 = goList[25];
        this.m_Effect2 = goList[26];

        this.m_MatchBtn = goList[27];
        this.m_MatchingBtn = goList[28];

        this.m_MissionRedPoint = goList[29];

        UIEventListener.Get(btnList[1].gameObject).onClick = MissionBtnOnClick;
        UIEventListener.Get(btnList[2].gameObject).onClick = RankBtnOnClcik;
        UIEventListener.Get(btnList[3].gameObject).onClick = MatchBtnOnClick;
        UIEventListener.Get(btnList[4].gameObject).onClick = BuyCountBtnOnClick;
    }

    /// <summary>
    /// Order matters: fields must be bound before the handlers and OnEnable touch them, and events
    /// are registered only here, once per instance, matching the removals in OnDestroy.
    /// </summary>
    public override void Awake()
    {
        InitInspector();
        HandlerOnEnable();
        OnEnable();
        Start();
    }

    private void Start()
    {
        // Instantiates the effect prefabs under their roots; the roots were hidden by OnEnable and
        // only ShowVSEffect turns them on.
        NGUITools.AddChild(m_EffectRoot1, m_Effect1);
        NGUITools.AddChild(m_EffectRoot2, m_Effect2);
        InitMatchPanel();
        UpdateLadderRedPoint();
    }

    private void HandlerOnEnable()
    {
        // Handlers stay registered across disable and enable; only OnDestroy removes them.
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateLadderTargetInfo, UpdateLadderTargetInfo);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateAfterBuyCopySceneCount, InitCount);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateLadderRedPoint, UpdateLadderRedPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_LadderMatchTimeOut, LadderMatchTimeOut);
    }

    /// <summary>
    /// Hides both VS effect roots and, only during ladder activity time, shows them again after a
    /// short delay; outside that time they stay hidden.
    /// </summary>
    public override void OnEnable()
    {
        m_nTextureIndex = 0;
        this.m_EffectRoot1.SetActive(false);
        this.m_EffectRoot2.SetActive(false);
        if (ActivityUtils.IsLadderActivityTime())
        {
            AddAndProcessCoroutine(ShowVSEffect());
        }
    }

    public override void OnDestroy()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateLadderTargetInfo, UpdateLadderTargetInfo);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateAfterBuyCopySceneCount, InitCount);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateLadderRedPoint, UpdateLadderRedPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_LadderMatchTimeOut, LadderMatchTimeOut);
    }

    IEnumerator ShowVSEffect()
    {
        yield return new WaitForSeconds(0.2f);
        this.m_EffectRoot1.SetActive(true);
        this.m_EffectRoot2.SetActive(true);
    }

    public void UpdateLadderRedPoint()
    {
        bool missionCanReward = GameManager.gameManager.UpAndRedPointManager.CheckLadderMissionRedPoint();
        this.m_MissionRedPoint.SetActive(missionCanReward);
    }

    /// <summary>
    /// Chooses the idle or matching view from the global flag, so a panel built while a match
    /// request is pending opens in the matching view.
    /// </summary>
    private void InitMatchPanel()
    {
        InitMyInfo();
        InitCount();
        if (GameManager.gameManager.IsLadderMatch)
        {
            this.m_TargetTexture.gameObject.SetActive(false);
            this.m_EffectRoot.SetActive(true);
            this.m_MatchBtn.SetActive(false);
            this.m_MatchingBtn.SetActive(true);
        }
        else
        {
            this.m_TargetTexture.gameObject.SetActive(true);
            this.m_EffectRoot.SetActive(false);
            this.m_MatchBtn.SetActive(true);
            this.m_MatchingBtn.SetActive(false);
        }
    }

    /// <summary>
    /// Restores the idle view; reached from the timeout event and from AfterMatch, and it does not
    /// clear IsLadderMatch itself.
    /// </summary>
    private void LadderMatchTimeOut()
    {
        this.m_TargetTexture.gameObject.SetActive(true);
        this.m_EffectRoot.SetActive(false);
        this.m_MatchBtn.SetActive(true);
        this.m_MatchingBtn.SetActive(false);
    }

    private void InitMyInfo()
    {
        // With no main player the picture and name are skipped, but the rest of the card still
        // fills.
        Obj_MainPlayer mainPlayer = Singleton<ObjManager>.GetInstance().MainPlayer;

        if(mainPlayer!=null)
        {
            // Rounds MenPai down to its tens and adds 1 when Sex is 2; for example MenPai 23 with
            // Sex 2 loads zhuanzhi_21.
            int profession = ((mainPlayer.MenPai / 10) * 10);
            if (GameManager.gameManager.PlayerDataPool.AttrData.Sex == 2)
            {
                profession += 1;
            }
            GameManager.gameManager.ABManager.AddLoadTask(new TexutrueLoadTask("Texture/ZhuanZhi/zhuanzhi_" + profession, m_MyTexture));
        }

        if (mainPlayer != null)
        {
            this.m_MyName.text = mainPlayer.BaseAttr.RoleName;
        }

        // A new random letter is drawn each time this runs, so the server label can change between
        // openings.
        int iRandom = RandomHelper.Instance.Range(0, serverArr.Length);
        string strArea = serverArr[iRandom];
        this.m_MyServerName.text = StrDictionary.GetClientDictionaryString(71308, strArea);
        // Levels above 350 show only the part above 350 with the marker object on, so 360 shows as
        // 10; lower levels show with an Lv. prefix.
        if (350 < GameManager.gameManager.PlayerDataPool.AttrData.Level)
        {
            this.m_MyLevel.text = (GameManager.gameManager.PlayerDataPool.AttrData.Level - 350).ToString();
            this.m_MyDianFenObj.SetActive(true);
        }
        else
        {
            this.m_MyLevel.text = "Lv." + GameManager.gameManager.PlayerDataPool.AttrData.Level;
            this.m_MyDianFenObj.SetActive(false);
        }

        this.m_TotalCount.text = this.LadderData.CombatCount.ToString();
        // Integer percent, truncated: 7 wins of 12 fights gives 58. Zero fights is handled apart
        // so no division by zero occurs.
        int winRate = 0;
        if (this.LadderData.CombatCount == 0)
        {
            winRate = 0;
        }
        else
        {
            winRate = (this.LadderData.CombatWinCount * 100) / this.LadderData.CombatCount;
        }
        this.m_WinRate.text = winRate + "%";
        this.m_WinCount.text = this.LadderData.WinCount.ToString();

        Shark.FB_Ladder vNext = null;
        // vLadder is the current rank row and vNext the row whose JiFen the player is working
        // towards; see GetCurLadder.
        Shark.FB_Ladder vLadder = GetCurLadder(out vNext);
        this.m_RankBg.spriteName = vLadder.RankBg;
        this.m_RankBg2.spriteName = vLadder.RankIcon;
        this.m_RankName.text = vLadder.Name;
        LogModule.DebugLog("===============" + vLadder.ID);
        // At or above row 30 only the score is shown; below it the score is shown against vNext's
        // JiFen, and the label is left untouched when vNext is null.
        if (vLadder.ID >= MaxLevelTabID)
        {
            this.m_RankJiFen.text = this.LadderData.Score.ToString();
        }
        else if (vLadder.ID + 1 <= MaxLevelTabID && vNext != null)
        {
            this.m_RankJiFen.text = this.LadderData.Score + "/" + vNext.JiFen;
        }

        // Fill is progress within the current band: with current JiFen 100, next JiFen 200 and
        // Score 150 it is 0.5. Row 1 measures from zero instead of from its own JiFen.
        float value = 0;
        if (vLadder.ID == 1)
        {
            value = (float)this.LadderData.Score / (float)vNext.JiFen;
        }
        else
        {
            value = (float)((this.LadderData.Score) - vLadder.JiFen) / (float)(vNext.JiFen - vLadder.JiFen);
        }
        // Clamped so the bar always shows at least 0.11 fill; a Score of 105 in that same band
        // would give 0.05 and show 0.11.
        if (value < 0.11f)
        {
            value = 0.11f;
        }
        this.m_BarIcon.fillAmount = value;
    }

    /// <summary>
    /// Walks rows in list order, counting visited rows in index, until a row's ID reaches 31 or its
    /// JiFen exceeds Score; vNext is the last row taken before that stop. When index ends at 1 or
    /// at the list's count, the last row taken is returned as is; otherwise the row with ID index −
    /// 1 is looked up. For rows with IDs 1, 2, 3, JiFen 0, 100, 200 and Score 150, the walk stops
    /// at row 3 with index 3, so row 2 is current and row 3 is next.
    /// </summary>
    private Shark.FB_Ladder GetCurLadder(out Shark.FB_Ladder vNext)
    {
        vNext = null;
        int nRankteScore = this.LadderData.Score;
        List<Shark.FB_Ladder> vListData = Shark.FB_LadderProvider.Instance.ListData;
        Shark.FB_Ladder vCurFb = null;
        int index = 0;
        for (int i = 0; i < vListData.Count; i++)
        {
            index++;
            // Rows with ID 31 or more are never taken as current or next, but the break still
            // counts them in index.
            if (vListData[i].ID >= 31)
                break;
            Shark.FB_Ladder vFBData = vListData[i];
            vCurFb = vFBData;
            vNext = vFBData;
            if (vFBData.JiFen > nRankteScore)
                break;
        }
        if (index == 1 || index == Shark.FB_LadderProvider.Instance.ListData.Count)
            return vCurFb;
        return Shark.FB_LadderProvider.Instance.GetDataById(index - 1);
    }

    /// <summary>
    /// Handler for the target-info event: hides the matching effect, restores full opacity on the
    /// target picture and fills the card from LadderMatchData. It leaves the match buttons and
    /// IsLadderMatch unchanged.
    /// </summary>
    private void UpdateLadderTargetInfo()
    {
        this.m_TargetTexture.color = new Color(1f, 1f, 1f, 1f);
        this.m_TargetTexture.gameObject.SetActive(true);
        this.m_EffectRoot.SetActive(false);
        LadderData vData = GameManager.gameManager.PlayerDataPool.LadderMatchData;
        // A negative TargetProfession selects the defend picture and an empty server label instead
        // of a profession picture.
        if (vData.TargetProfession < 0)
        {
            this.m_TargetServerName.text = "";
            GameManager.gameManager.ABManager.AddLoadTask(new TexutrueLoadTask("Texture/ZhuanZhi/LadderDefend", m_TargetTexture));
        }
        else
        {
            int iRandom = RandomHelper.Instance.Range(0, serverArr.Length);
            string strArea = serverArr[iRandom];
            this.m_TargetServerName.text = StrDictionary.GetClientDictionaryString(71308, strArea);

            // Same tens rounding and Sex 2 offset as the player's own picture in InitMyInfo.
            int profession = ((vData.TargetProfession / 10) * 10);
            if (vData.TargetSex == 2)
            {
                profession += 1;
            }

            GameManager.gameManager.ABManager.AddLoadTask(new TexutrueLoadTask("Texture/ZhuanZhi/zhuanzhi_" + profession, m_TargetTexture));
        }
        this.m_TargetName.text = vData.TargetName;
        // Same 350 threshold and display rule as the player's level in InitMyInfo.
        if (350 < vData.TargetLvl)
        {
            this.m_TargetLevel.text = (vData.TargetLvl - 350).ToString();
            this.m_TargetDianFenObj.SetActive(true);
        }
        else
        {
            this.m_TargetLevel.text = "Lv." + vData.TargetLvl;
            this.m_TargetDianFenObj.SetActive(false);
        }
    }

    /// <summary>
    /// Each mission-data value packs a refresh stamp and a count as stamp × 100 + count; a value
    /// whose stamp differs from the current refresh time counts as 0. With current stamp R, a
    /// stored R × 100 + 3 reads as 3.
    /// </summary>
    private void InitCount()
    {
        FB_CopySceneLimit data = FB_CopySceneLimitProvider.Instance.GetDataById((int)EFB_CopySceneLimitType.LadderAskCount);
        int iMd = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)data.MDId);
        int iMdBy = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)data.BuyAttendTimesMDID);
        int iMdItem = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)data.UseItemAddCountID);
        int refreshTime = TimeCheckHelp.CheckRefreshTime(0, (ERefreshType)0);
        int iMdByCount = 0;
        int iMdCount = 0;
        int iMdItemCount = 0;
        if ((iMd / 100) != refreshTime)
        {
            iMdCount = 0;
        }
        else
        {
            iMdCount = iMd % 100;
        }
        if ((iMdBy / 100) != refreshTime)
        {
            iMdByCount = 0;
        }
        else
        {
            iMdByCount = iMdBy % 100;
        }

        if ((iMdItem / 100) != refreshTime)
        {
            iMdItemCount = 0;
        }
        else
        {
            iMdItemCount = iMdItem % 100;
        }

        // Remaining is base 10 plus bought plus item-added minus used, shown against the total 10
        // + bought + item; bought 2, item 1 and used 5 give 8/13. At zero or below the remaining
        // figure is shown in red.
        int leftCount = 10 + iMdByCount + iMdItemCount - iMdCount;
        if (leftCount > 0)
            m_JoinCountLimit.text = "[FCFFCEFF]" + leftCount + "/" + (10 + iMdByCount + iMdItemCount);
        else
            m_JoinCountLimit.text = "[ff0a0a]" + leftCount + "[FCFFCEFF]/" + (10 + iMdByCount + iMdItemCount);
    }

    /// <summary>
    /// Sets the next sprite and restarts both tweens; case 6 resets the index to 0, so the seven
    /// names repeat in order.
    /// </summary>
    public void OnTweenEnd()
    {
        switch (m_nTextureIndex % 7)
        {
            case 0:
                m_EffectTexture.spriteName = m_TextureBgNames[0];
                OnTextureLoad();
                m_nTextureIndex++;
                break;
            case 1:
                m_EffectTexture.spriteName = m_TextureBgNames[1];
                OnTextureLoad();
                m_nTextureIndex++;
                break;
            case 2:
                m_EffectTexture.spriteName = m_TextureBgNames[2];
                OnTextureLoad();
                m_nTextureIndex++;
                break;
            case 3:
                m_EffectTexture.spriteName = m_TextureBgNames[3];
                OnTextureLoad();
                m_nTextureIndex++;
                break;
            case 4:
                m_EffectTexture.spriteName = m_TextureBgNames[4];
                OnTextureLoad();
                m_nTextureIndex++;
                break;
            case 5:
                m_EffectTexture.spriteName = m_TextureBgNames[5];
                OnTextureLoad();
                m_nTextureIndex++;
                break;
            case 6:
                m_EffectTexture.spriteName = m_TextureBgNames[6];
                m_nTextureIndex = 0;
                OnTextureLoad();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Both tweens are rewound before playing so each cycle starts from its first frame; the alpha
    /// tween finishing then triggers the next OnTweenEnd.
    /// </summary>
    private void OnTextureLoad()
    {
        this.m_TweenPosition.ResetToBeginning();
        this.m_TweenAlpha.ResetToBeginning();
        this.m_TweenPosition.PlayForward();
        this.m_TweenAlpha.PlayForward();
    }

    public void RankBtnOnClcik(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);

        // Sets the rank id cached on RankManager before the ranking list is shown.
        GameManager.gameManager.RankManager.CacheRankeBaseId = (int)(eRankDataIndex)24;
        UIManager.ShowUI(EUIType.RankingList);
    }

    public void MissionBtnOnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);

        UIManager.ShowUI(EUIType.LadderMissionUI);
    }

    /// <summary>
    /// Refuses outside ladder activity time and in prison scenes, then recomputes the remaining
    /// count exactly as InitCount does.
    /// </summary>
    public void MatchBtnOnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);

        if (!ActivityUtils.IsLadderActivityTime())
        {

            MessageTipManager.ShowTips(1662278);

            return;
        }

        if (Utils.IsPrisonScene())
        {
            MessageTipManager.ShowTips(1410004);
            return;
        }

        FB_CopySceneLimit data = FB_CopySceneLimitProvider.Instance.GetDataById((int)EFB_CopySceneLimitType.LadderAskCount);
        int iMd = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)data.MDId);
        int iMdBy = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)data.BuyAttendTimesMDID);

        int iMdItem = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)data.UseItemAddCountID);
        int refreshTime = TimeCheckHelp.CheckRefreshTime(0, (ERefreshType)0);
        int iMdByCount = 0;
        int iMdCount = 0;
        int iMdItemCount = 0;
        if ((iMd / 100) != refreshTime)
        {
            iMdCount = 0;
        }
        else
        {
            iMdCount = iMd % 100;
        }
        if ((iMdBy / 100) != refreshTime)
        {
            iMdByCount = 0;
        }
        else
        {
            iMdByCount = iMdBy % 100;
        }

        if ((iMdItem / 100) != refreshTime)
        {
            iMdItemCount = 0;
        }
        else
        {
            iMdItemCount = iMdItem % 100;
        }
        // With entries left: switch to the matching view, set IsLadderMatch, try to equip a
        // RenItem, send the match request and start the 50-second timeout.
        if (10 + iMdByCount + iMdItemCount - iMdCount > 0)
        {
            this.m_TargetTexture.gameObject.SetActive(false);
            this.m_EffectRoot.SetActive(true);
            this.m_MatchBtn.SetActive(false);
            this.m_MatchingBtn.SetActive(true);

            // InitMatchPanel reads this flag, so a rebuilt panel shows the matching view until the
            // flag is cleared.
            GameManager.gameManager.IsLadderMatch = true;
            ChangeRenShouHuOnLadder();
            CG_ApplySoloMatch vNet = new CG_ApplySoloMatch();
            NetworkSystem.Instance.SendMessage(vNet);

            this.m_TargetTexture.gameObject.SetActive(false);
            this.m_EffectRoot.SetActive(true);
            this.m_MatchBtn.SetActive(false);
            this.m_MatchingBtn.SetActive(true);
            AddAndProcessCoroutine(AfterMatch());
        }
        else
        {
            // With no entries left, which tip is shown depends on whether the used count is at
            // least 15.
            if (iMdCount >= 15)
            {
                MessageTipManager.ShowTips(1662279);
            }
            else
            {
                MessageTipManager.ShowTips(1662280);
            }
        }
    }

    /// <summary>
    /// After 50 seconds clears IsLadderMatch and restores the idle view whether or not an opponent
    /// arrived; UpdateLadderTargetInfo does not stop this coroutine.
    /// </summary>
    IEnumerator AfterMatch()
    {
        yield return new WaitForSeconds(50);
        GameManager.gameManager.IsLadderMatch = false;
        LadderMatchTimeOut();
    }

    /// <summary>
    /// Silently ignored in IsInOtherWorld, and shows a tip outside activity time. Only the bought
    /// count is decoded, with the same stamp rule as InitCount, and buying is allowed while fewer
    /// than 5 have been bought in the current refresh period.
    /// </summary>
    public void BuyCountBtnOnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        if (Utils.IsInOtherWorld()) return;

        if (!ActivityUtils.IsLadderActivityTime())
        {

            MessageTipManager.ShowTips(1669193);
            return;
        }

        FB_CopySceneLimit data = FB_CopySceneLimitProvider.Instance.GetDataById((int)EFB_CopySceneLimitType.LadderAskCount);
        if (data != null)
        {
            int iMdByCount = 0;
            int iMdBy = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)data.BuyAttendTimesMDID);
            int refreshTime = TimeCheckHelp.CheckRefreshTime(0, (ERefreshType)0);
            if ((iMdBy / 100) != refreshTime)
            {
                iMdByCount = 0;
            }
            else
            {
                iMdByCount = iMdBy % 100;
            }

            if (iMdByCount < 5)
            {
                if (Singleton<ObjManager>.Instance.MainPlayer != null)
                {
                    // Until the flag has been stored as true, each purchase goes through the
                    // confirmation box; after that, requests are sent directly.
                    if (!GameManager.gameManager.BuyLadderCountCommit)
                    {
                        string strContentGive = StrDictionary.GetClientDictionaryString_WithNameSex(11415);
                        MessageBoxLogic.OpenOptionOkCancelBox(StrDictionary.GetClientDictionaryString_WithNameSex(71012), null, OnOptionOkClick,
                            null, strContentGive, NGUIText.Alignment.Center, -1, -1, null, null, false);
                    }
                    else
                    {
                        CG_BuyCopySceneCout_Ask vMsg = new CG_BuyCopySceneCout_Ask();
                        vMsg.CopySceneId = (int)EFB_CopySceneLimitType.LadderAskCount;
                        NetworkSystem.Instance.SendMessage(vMsg);
                    }
                }
            }
            else
            {
                MessageTipManager.ShowTips(1662281);
            }

        }
    }

    /// <summary>
    /// Callback of the confirmation box: stores its argument, converted with Convert.ToBoolean, as
    /// the flag that skips the box next time, then sends the buy request.
    /// </summary>
    private void OnOptionOkClick(object obj)
    {
        if (Singleton<ObjManager>.Instance.MainPlayer != null)
        {
            GameManager.gameManager.BuyLadderCountCommit = Convert.ToBoolean(obj);
            CG_BuyCopySceneCout_Ask vMsg = new CG_BuyCopySceneCout_Ask();
            vMsg.CopySceneId = (int)EFB_CopySceneLimitType.LadderAskCount;
            NetworkSystem.Instance.SendMessage(vMsg);
        }
    }

    public void HelpBtnOnClick()
    {
        string strContentGive = StrDictionary.GetClientDictionaryString(1662282);
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString((71011)),
           strContentGive, NGUIText.Alignment.Left);
    }

    /// <summary>
    /// Picks a backpack item to equip: the first unexpired RenItemID_2, or failing that the last
    /// unexpired RenItemID_1. An item counts as unexpired while its ActiveTime is not before the
    /// current server time.
    /// </summary>
    public void ChangeRenShouHuOnLadder()
    {
        long lItemGuid = -1;
        long lItemId = -1;
        for (int i = 0; i < GameManager.gameManager.PlayerDataPool.BackPack.ItemList.Count; i++)
        {
            if (GameManager.gameManager.PlayerDataPool.BackPack.ItemList[i].ItemId == RenItemID_2 || GameManager.gameManager.PlayerDataPool.BackPack.ItemList[i].ItemId == RenItemID_1)
            {
                if (GameManager.gameManager.PlayerDataPool.BackPack.ItemList[i].ActiveTime >= ServerTimeHelper.CurServerTime)
                {
                    // The first match is taken; a later match replaces it only while the held one
                    // is RenItemID_1, so once a RenItemID_2 is held it stays.
                    if (lItemId == -1)
                    {
                        lItemId = GameManager.gameManager.PlayerDataPool.BackPack.ItemList[i].ItemId;
                        lItemGuid = GameManager.gameManager.PlayerDataPool.BackPack.ItemList[i].ItemGuid;
                    }
                    else if (lItemId == RenItemID_1)
                    {
                        lItemId = GameManager.gameManager.PlayerDataPool.BackPack.ItemList[i].ItemId;
                        lItemGuid = GameManager.gameManager.PlayerDataPool.BackPack.ItemList[i].ItemGuid;
                    }
                }
            }
        }

        // Equips the chosen item into the shield slot. The request swaps out any shield item
        // already there by its guid, or sends GuidSwap -1 when the slot is empty. Nothing is sent
        // when no item qualified.
        if (lItemGuid != -1)
        {
            CItem vSheildItem = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipedItemByComponent((int)EItemComDataIndex.ShieldDataIndex);
            if (vSheildItem == null)
            {
                CG_EQUIP_ITEM vItem = new CG_EQUIP_ITEM();
                vItem.EquipGuid = lItemGuid;
                vItem.GuidSwap = -1;
                NetworkSystem.Instance.SendMessage(vItem);
                MessageTipManager.ShowTips(9502);
            }
            else
            {
                CG_EQUIP_ITEM vItem = new CG_EQUIP_ITEM();
                vItem.EquipGuid = lItemGuid;
                vItem.GuidSwap = vSheildItem.ItemGuid;
                NetworkSystem.Instance.SendMessage(vItem);
                MessageTipManager.ShowTips(9502);
            }
        }
    }
}

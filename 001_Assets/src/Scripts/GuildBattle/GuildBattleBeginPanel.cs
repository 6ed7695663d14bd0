/*
 * Fills the guild battle schedule panel from the shared GuildBattleData held by GameManager, and
 * picks one of two layouts by battle state. While the battle is pending or running, InitBegin
 * shows one row per round with both guild names and the winner, colours the round labels by
 * progress and sets the enter button. Once the state is EGBS_End, InitEnd hides the rounds and
 * lists guild names in blocks of four. InitInspector binds the widgets once from the
 * AttributeList, and every OnEnable redraws from the current data, so a parent panel can call
 * OnEnable again after fresh data arrives.
 */
using System;
using DataTable;
using UnityEngine;
using Shark;

internal class GuildBattleBeginPanelLogic : ComponentBase
{
    /// <summary>
    /// Round rows bound from the first ten AttributeList objects; rounds beyond the tenth are never
    /// shown.
    /// </summary>
    private Transform[] RoundList = new Transform[10];
    /// <summary>
    /// Result labels for the end layout, taken from label slots 4 to 23, so InitEnd shows at most
    /// twenty names.
    /// </summary>
    private UILabel[] EndList = new UILabel[20];
    private UILabel Title;
    private UILabel WeekLabel;
    private UILabel OneRoundLabel;
    private UILabel TwoRoundLabel;
    private UIButton EnterSceneBtn;
    private GuildBattleData GuildBattleInfo
    {
        get { return GameManager.gameManager.GuildManager.GuildBattle; }
    }
    private ServerConfig ServerCfg
    {
        get { return GameManager.gameManager.ServerCfg; }
    }

    /// <summary>
    /// Widgets are bound before OnEnable runs because Init dereferences every field that
    /// InitInspector fills.
    /// </summary>
    public override void Awake()
    {
        InitInspector();
        OnEnable();
    }

    /// <summary>
    /// The AttributeList must hold at least ten game objects, twenty-four labels and one button, or
    /// the indexing below throws.
    /// </summary>
    private void InitInspector()
    {
        var attribute = transform.GetComponent<AttributeList>();
        var objAry = attribute.m_lstGameObj;
        var labelAry = attribute.m_lstLabel;
        var spriteAry = attribute.m_lstSprite;
        var textureAry = attribute.m_lstTexture;
        var btnAry = attribute.m_lstUIButton;
        
        for (int i = 0; i < RoundList.Length; i++)
        {
            RoundList[i] = objAry[i].transform;
        }
        
        Title = labelAry[0];
        WeekLabel = labelAry[1];
        OneRoundLabel = labelAry[2];
        TwoRoundLabel = labelAry[3];
        for (int i = 0; i < EndList.Length; i++)
        {
            EndList[i] = labelAry[i + 4];
        }
        
        EnterSceneBtn = btnAry[0];
    }
    public override void OnEnable()
    {
        Init();
    }

    private void Init()
    {
        // EGBS_End switches to the result layout; every other state uses the round layout.
        if (GuildBattleInfo.State == EGuildBattleState.EGBS_End)
        {
            InitEnd();
            return;
        }
        InitBegin();
    }

    private void InitBegin()
    {
        // A state with no matching branch below leaves the title text as it was.
        if (GuildBattleInfo.State == EGuildBattleState.EGBS_Notice)
        {
            UIManager.SetLabel(Title, StrDictionary.GetClientDictionaryString(14004));
        }
        else if (GuildBattleInfo.State == EGuildBattleState.EGBS_First)
        {
            UIManager.SetLabel(Title, StrDictionary.GetClientDictionaryString(14005));
        }
        else if (GuildBattleInfo.State == EGuildBattleState.EGBS_FirstOver)
        {
            UIManager.SetLabel(Title, StrDictionary.GetClientDictionaryString(14006));
        }
        else if (GuildBattleInfo.State == EGuildBattleState.EGBS_Second)
        {
            UIManager.SetLabel(Title, StrDictionary.GetClientDictionaryString(14007));
        }
        int index = 0;
        // Rows are filled in order while both the ten slots and the round list last; index ends as
        // the number of rows shown, so the rows after it can be hidden below.
        for (int i = 0; i < RoundList.Length; i++)
        {
            if (i >= GuildBattleInfo.RoundList.Count)
                break;
            SMDGuildBattleRound RoundInfo = GuildBattleInfo.RoundList[i];
            RoundList[i].gameObject.SetActive(true);
            Transform red = RoundList[i].Find("Red");
            if (red != null)
            {
                // Win is 1 when the red side took the round and 2 for blue; any other value marks
                // neither side as the winner.
                bool win = RoundInfo.Win == 1;
                bool isMine = RoundInfo.RedGuild == GameManager.gameManager.PlayerDataPool.GuildId;
                var label = red.GetComponent<UILabel>();
                if (label != null)
                {
                    UIManager.SetLabel(label, GetGuildName(RoundInfo.RedGuild));
                    UIManager.SetLabelColor(label, win ? ColorManager.UITextColor[1] : ColorManager.UITextColor[0]);
                    // The player's own guild gets a thick outline and its own text colour, which
                    // replaces the win or lose colour set just above.
                    label.effectStyle = isMine ? UILabel.Effect.ThickOutLine : UILabel.Effect.None;
                    if (isMine)
                    {
                        label.effectColor = UIManager.Instance().getColorByString("461f07ff");
                        UIManager.SetLabelColor(label, "[ffe88dff]");
                    }
                }

                Transform winObj = red.Find("Win");
                if (winObj != null)
                {
                    winObj.gameObject.SetActive(win);
                }
            }

            // The blue side gets the same treatment, reusing the red variable for the Blue child.
            red = RoundList[i].Find("Blue");
            if (red != null)
            {
                bool win = RoundInfo.Win == 2;
                bool isMine = RoundInfo.BlueGuild == GameManager.gameManager.PlayerDataPool.GuildId;
                var label = red.GetComponent<UILabel>();
                if (label != null)
                {
                    UIManager.SetLabel(label, GetGuildName(RoundInfo.BlueGuild));
                    UIManager.SetLabelColor(label, win ? ColorManager.UITextColor[1] : ColorManager.UITextColor[0]);
                    label.effectStyle = isMine ? UILabel.Effect.ThickOutLine : UILabel.Effect.None;
                    if (isMine)
                    {
                        label.effectColor = UIManager.Instance().getColorByString("461f07ff");
                        UIManager.SetLabelColor(label, "[ffe88dff]");
                    }
                }

                Transform winObj = red.Find("Win");
                if (winObj != null)
                {
                    winObj.gameObject.SetActive(win);
                }
            }

            index++;
        }

        for (int i = index; i < RoundList.Length; i++)
        {
            RoundList[i].gameObject.SetActive(false);
        }

        // The end-layout labels are hidden so that names from an earlier result view do not stay
        // on screen.
        for (int i = 0; i < EndList.Length; i++)
        {
            EndList[i].gameObject.SetActive(false);
        }

        // CurServerTime is in milliseconds, and multiplying by TicksPerMillisecond gives DateTime
        // ticks. Sunday is remapped to 7, so week runs from 1 (Monday) to 7.
        var nowTime = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
        int week = nowTime.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)nowTime.DayOfWeek;
        int OpenDays;
        int OpenWeek;
        // The week label text depends on how long the server has been open. The first two days
        // after opening get one text. Later days, and servers outside the three-day check, get
        // another.
        if (ActivityUtils.SeverOpenedThreeDay(out OpenDays, out OpenWeek))
        {
            if (OpenDays <= 2) //开服前2天
            {
                int delta =  ServerCfg.GuildBattleOneRoundTime / 10000;
                UIManager.SetLabel(WeekLabel, StrDictionary.GetClientDictionaryString(14142));
            }
            else
            {
                UIManager.SetLabel(WeekLabel, StrDictionary.GetClientDictionaryString(14143));
            }
        }
        else
        {
            int delta =  ServerCfg.GuildBattleOneRoundTime / 10000;
            UIManager.SetLabel(WeekLabel, StrDictionary.GetClientDictionaryString(14143));
        }

        UIManager.SetLabelColor(WeekLabel, ColorManager.ItemQualityColor[0]);
        bool oneOpen = GuildBattleInfo.State == EGuildBattleState.EGBS_First;
        // This relies on enum declaration order: any state declared after EGBS_First counts as
        // round one finished. Round one is drawn in the current colour while running, in the
        // finished colour afterwards, and grey before. Round two only tells running from not
        // running.
        bool oneEnd = (int)GuildBattleInfo.State > (int)EGuildBattleState.EGBS_First;
        UIManager.SetLabelColor(OneRoundLabel, oneOpen ? ColorManager.ItemQualityColor[0] : oneEnd ? ColorManager.ItemQualityColor[5] : ColorManager.UITextColor[3]);
        bool twoOpen = GuildBattleInfo.State == EGuildBattleState.EGBS_Second;
        UIManager.SetLabelColor(TwoRoundLabel, twoOpen ? ColorManager.ItemQualityColor[0] : ColorManager.UITextColor[3]);
        bool bCanEnter = this.GuildBattleInfo.CanEnterGuildBattleScene(GameManager.gameManager.PlayerDataPool.GuildId);
        EnterSceneBtn.isEnabled = bCanEnter;
        EnterSceneBtn.GetComponent<UISprite>().spriteName = bCanEnter ? "1_public_Tab_1" : "1_public_Tab_2";
        if (this.GuildBattleInfo.IsEnteredGuildBattle()) //已经进入战场了，直接刷新按钮状态为可跳转按钮！
        {
            EnterSceneBtn.isEnabled = true;
            EnterSceneBtn.GetComponent<UISprite>().spriteName = "1_public_Tab_1";
        }
    }

    private void InitEnd()
    {
        UIManager.SetLabel(Title, StrDictionary.GetClientDictionaryString(2011606));
        int indexBlock = 0;
        int indexToptalBlock = 0;
        int index = 0;
        // Names are grouped in blocks of four. In the first four blocks the fourth name gets a
        // suffix and the finished colour, and the first name of every block after the first gets
        // another suffix. Example: entries 0 to 2 are plain, entry 3 is marked, entry 4 opens
        // block two with the other suffix, and entry 19 stays unmarked because indexToptalBlock
        // has reached 4.
        foreach (var endDic in GuildBattleInfo.GuildBattleGuidDic)
        {
            if (index >= EndList.Length)
                break;
            string add = "";
            if (indexBlock == 0 && indexToptalBlock > 0)
            {
                add = StrDictionary.GetClientDictionaryString(1663066);
            }
            else if (indexBlock >= 3 && indexToptalBlock < 4)
            {
                add = StrDictionary.GetClientDictionaryString(1663067);
                UIManager.SetLabelColor(EndList[index], ColorManager.ItemQualityColor[5]);
            }
            UIManager.SetLabel(EndList[index], endDic.Value + add);
            EndList[index].gameObject.SetActive(true);
            indexBlock++;
            if (indexBlock >= 4)
            {
                indexToptalBlock++;
                indexBlock = 0;
            }
            index++;
        }

        for (int i = index; i < EndList.Length; i++)
        {
            EndList[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < RoundList.Length; i++)
        {
            RoundList[i].gameObject.SetActive(false);
        }

        var nowTime = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
        int week = nowTime.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)nowTime.DayOfWeek;
        // Config times are packed as day*10000 + hour*100 + minute, so dividing by 10000 keeps
        // only the weekday; for example, 32030 gives 3. The labels are highlighted only on the
        // weekday of round one.
        bool activeWeek = week == GameManager.gameManager.ServerCfg.GuildBattleOneRoundTime / 10000;
        UIManager.SetLabelColor(WeekLabel, activeWeek ? ColorManager.ItemQualityColor[0] : ColorManager.UITextColor[3]);
        UIManager.SetLabelColor(OneRoundLabel, activeWeek ? ColorManager.ItemQualityColor[5] : ColorManager.UITextColor[3]);
        UIManager.SetLabelColor(TwoRoundLabel, activeWeek ? ColorManager.ItemQualityColor[5] : ColorManager.UITextColor[3]);
        // The result layout always disables the enter button.
        EnterSceneBtn.isEnabled = false;
        EnterSceneBtn.GetComponent<UISprite>().spriteName = "1_public_Tab_2";
    }

    /// <summary>
    /// Looks the guild id up in the same dictionary that InitEnd lists; a missing or empty name
    /// falls back to a dictionary string.
    /// </summary>
    private string GetGuildName(long lGuid) //获取对战双方
    {
        string result = "";
        GuildBattleInfo.GuildBattleGuidDic.TryGetValue(lGuid, out result);
        if (string.IsNullOrEmpty(result))
        {
            return StrDictionary.GetClientDictionaryString(1663068);
        }

        return result;
    }
}

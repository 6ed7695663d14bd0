/*
 * Runs a guild management panel with two pages, guild upgrade and formation research. The pages
 * read the current guild from GuildManager and rows from the FB_GuildBase and
 * FB_GuildFormationLevel providers. Awake resolves child objects and AttributeList slots, calls
 * OnEnable to show the upgrade page and register an event handler, then creates a per-frame update
 * timer. Update then rewrites both pages from the guild data on each run, including the research
 * countdown. Once the research end time has passed, Update shows the finished state and calls
 * SetGuildFormationResearchTime with -1. The click handlers switch pages, confirm and send a guild
 * upgrade request, or check the conditions for formation research and show tips.
 */
using System;
using System.Text;
using Shark;
using UnityEngine;

public class GuildManagerUI : ComponentBase
{
    /// <summary>
    /// Public fields are overwritten by the lookups in Awake, so any references set in the
    /// inspector are replaced.
    /// </summary>
    public GameObject GuildUpgradeBtn;
    public GameObject GuildFormationBtn;
    public UILabel UpgradeBtnLabel;
    public GameObject UpgradeBtnSprite;
    public UILabel FormationBtnLabel;
    public GameObject FormationBtnSprite;

    public GameObject GuildFormation;
    public UISprite FormationBG;
    public UILabel FormationTitle;
    public UILabel FormationDesc;
    public UILabel FormationLevel;
    public UILabel FormationHint;
    public UILabel FormationExpLabel;
    public UISprite FormationExpSprite;
    public UILabel FormationResearchLabel;
    public UISprite FormationResearchSprite;
    public UISprite FormationOwnSprite;
    public UILabel FormationOwnLabel;
    public UISprite FormationCostSprite;
    public UILabel FormationCostLabel;

    public GameObject GuildUpgrade;
    public UILabel CapitalLabel;
    public UILabel MaintenanceLabel;
    public UILabel DividendLabel;
    public UILabel LevelLabel;
    public UISprite UpgradeCostSprite;
    public UILabel UpgradeCostLabel;
    public UISprite UpgradeNeedSprite;
    public UILabel UpgradeNeedLabel;
    public UILabel UpgradeLabel;
    public UISprite UpgradeSprite;

    public UISprite CloseBtn;
    public UISlider GuildExp;

    /// <summary>
    /// Cached copies of current-guild values; Update and the click handlers reread them from
    /// GuildContainerForMem before each use.
    /// </summary>
    private int m_GuildLevel;
    private int m_Capital;
    private int m_Dividend;
    private int m_FormationLevel;
    private int m_Exp;
    
    /// <summary>
    /// Research end instant in DateTime ticks; a value above zero means research is running, and
    /// zero or less means idle.
    /// </summary>
    private long m_Time;

    /// <summary>
    /// Shows the upgrade page each time the panel is enabled; the handler registered here is
    /// removed in OnDisable, which OnDestroy also calls.
    /// </summary>
    public override void OnEnable()
    {
        OnClickUpgradePanel();
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpgradeGuildFormation, ShowUpgradeGuildFormation);
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpgradeGuildFormation, ShowUpgradeGuildFormation);
    }
    public override void OnDestroy()
    {
        OnDisable();
    }

    /// <summary>
    /// Called through the FRAME timer created in Awake. If the guild level has no FB_GuildBase row,
    /// the upgrade labels keep their previous text.
    /// </summary>
    public override void Update()
    {
        m_GuildLevel = GameManager.gameManager.GuildManager.GuildContainerForMem.CurGuild.GuildLevel;
        m_Capital = GameManager.gameManager.GuildManager.GuildContainerForMem.CurGuild.Capital;
        m_Dividend = GameManager.gameManager.GuildManager.GuildContainerForMem.CurGuild.Dividend;

        FB_GuildBase GuildBase = FB_GuildBaseProvider.Instance.GetDataById(m_GuildLevel);
        if (GuildBase != null)
        {
            this.CapitalLabel.text = m_Capital.ToString();
            this.MaintenanceLabel.text = StrDictionary.GetClientDictionaryString(1663120) + GuildBase.UpKeepMoney +
                                         StrDictionary.GetClientDictionaryString(1663121) + StrDictionary.GetClientDictionaryString(1663122);
            // Above HighUpKeepLimit the maintenance text uses HighUpKeepMoney and a different
            // closing dictionary string.
            if (m_Capital > GuildBase.HighUpKeepLimit)
            {
                this.MaintenanceLabel.text = StrDictionary.GetClientDictionaryString(1663120) + GuildBase.HighUpKeepMoney +
                                             StrDictionary.GetClientDictionaryString(1663121) + StrDictionary.GetClientDictionaryString(1663124);
            }
            this.DividendLabel.text = StrDictionary.GetClientDictionaryString(1663125) + m_Dividend;
            // Builds the level text with a pooled StringBuilder, for example "3/10" at guild level
            // 3; the builder goes back through Recycle after ToString.
            StringBuilder strbuilder = MyStrBuilder.Get();
            strbuilder.Append(m_GuildLevel);
            strbuilder.Append("/");
            strbuilder.Append(10);
            string strLevel = strbuilder.ToString();
            MyStrBuilder.Recycle(strbuilder);

            this.LevelLabel.text = StrDictionary.GetClientDictionaryString(1663126) + " " + strLevel;
            this.UpgradeCostLabel.text = StrDictionary.GetClientDictionaryString(1663127) + " " + GuildBase.CostMoney;
            this.UpgradeNeedLabel.text = StrDictionary.GetClientDictionaryString(1663128) + " " + GuildBase.NeedMoney;
        }

        m_FormationLevel = GameManager.gameManager.GuildManager.GuildContainerForMem.CurGuild.FormationLevel;
        m_Time = GameManager.gameManager.GuildManager.GuildContainerForMem.CurGuild.FormationResearchTime;
        m_Exp = GameManager.gameManager.GuildManager.GuildContainerForMem.CurGuild.FormationExp;
        this.FormationOwnLabel.text = m_Capital.ToString();

        // Here m_Time is read as the research end instant in ticks.
        if (m_Time > 0)
        {
            // 正在研究
            DateTime endTime = new DateTime(m_Time);
            // Multiplying by 10000 reads server time as milliseconds and turns it into 100 ns
            // ticks, so both DateTimes use one unit; for example, 1,000 ms becomes 10,000,000
            // ticks, one second.
            DateTime curTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
            if (endTime <= curTime)
            {
                // 可升级
                FormationResearchLabel.text = StrDictionary.GetClientDictionaryString(1663116);
                FormationResearchLabel.color = Utils.GetColorByString("1C2832");
                FormationResearchSprite.spriteName = "1_public_btne_1";
                
                FB_GuildFormationLevel FormationLevelDesc =
                    FB_GuildFormationLevelProvider.Instance.GetDataById(m_FormationLevel);
                if (FormationLevelDesc != null)
                {
                    // The level's UpgradeExp is added to the stored exp. With exp 80, UpgradeExp
                    // 20 and LevelExp 100 the sum is exactly 100, so the next level is shown at 0
                    // exp; a sum of 90 shows 90/100 instead.
                    if (m_Exp + FormationLevelDesc.UpgradeExp == FormationLevelDesc.LevelExp)
                    {
                        FB_GuildFormationLevel NextFormationLevel = FB_GuildFormationLevelProvider.Instance.GetDataById(m_FormationLevel + 1);
                        if (NextFormationLevel != null)
                        {
                            // The bar gets 0 over the current LevelExp and shows empty, while the
                            // labels show the next level's number, exp total, cost and
                            // UpgradeTime.
                            SetCountBar(GuildExp, 0, FormationLevelDesc.LevelExp);
                            FormationLevel.text = StrDictionary.GetClientDictionaryString(1663117) + (m_FormationLevel + 1);
                            FormationExpLabel.text = "0/" + NextFormationLevel.LevelExp;
                            FormationCostLabel.text = NextFormationLevel.CostMoney.ToString();
                            TimeSpan timeSpan = new TimeSpan((long)(NextFormationLevel.UpgradeTime * TimeSpan.TicksPerSecond));
                            InitFormationHint(timeSpan);
                        }
                        else
                        {
                            // Without a next-level row, the bar and exp text show full, the cost
                            // shows 0, and the hint gets a fixed dictionary string.
                            SetCountBar(GuildExp, FormationLevelDesc.LevelExp, FormationLevelDesc.LevelExp);
                            StringBuilder strBuilder = MyStrBuilder.Get();
                            strBuilder.Append(FormationLevelDesc.LevelExp);
                            strBuilder.Append("/");
                            strBuilder.Append(FormationLevelDesc.LevelExp);
                            string Exp = strBuilder.ToString();
                            MyStrBuilder.Recycle(strBuilder);
                            FormationExpLabel.text = Exp;
                            FormationCostLabel.text = "0";
                            FormationHint.text = StrDictionary.GetClientDictionaryString(1663118);
                        }
                    }
                    else
                    {
                        // SetCountBar clamps the sum, so a sum of 130 against LevelExp 100 draws a
                        // full bar while the text still reads 130/100.
                        SetCountBar(GuildExp, m_Exp + FormationLevelDesc.UpgradeExp, FormationLevelDesc.LevelExp);
                        StringBuilder strBuilder = MyStrBuilder.Get();
                        strBuilder.Append(m_Exp + FormationLevelDesc.UpgradeExp);
                        strBuilder.Append("/");
                        strBuilder.Append(FormationLevelDesc.LevelExp);
                        string Exp = strBuilder.ToString();
                        MyStrBuilder.Recycle(strBuilder);
                        FormationExpLabel.text = Exp;
                    }
                }
                // Runs every time this finished branch is taken, after the labels are set; -1
                // fails the m_Time > 0 test.
                GameManager.gameManager.GuildManager.SetGuildFormationResearchTime(-1);
            }
            else
            {
                FormationResearchLabel.text = StrDictionary.GetClientDictionaryString(1663119);
                FormationResearchLabel.color = Utils.GetColorByString("43596B");
                FormationResearchSprite.spriteName = "1_public_btne_0";
                // Positive here, because this branch runs only while endTime is later than
                // curTime.
                TimeSpan timeSpan = endTime - curTime;
                InitFormationHint(timeSpan);
            }
        }
        else
        {
            // With no research running, the bar shows the stored exp over LevelExp and the hint
            // shows the level's full UpgradeTime.
            FormationResearchLabel.text = StrDictionary.GetClientDictionaryString(1663116);
            FormationResearchLabel.color = Utils.GetColorByString("1C2832");
            FormationResearchSprite.spriteName = "1_public_btne_1";
            FB_GuildFormationLevel FormationLevelDesc = FB_GuildFormationLevelProvider.Instance.GetDataById(m_FormationLevel);
            if (FormationLevelDesc != null)
            {
                SetCountBar(GuildExp, m_Exp, FormationLevelDesc.LevelExp);
                FormationLevel.text = StrDictionary.GetClientDictionaryString(1663117) + m_FormationLevel;
                StringBuilder strBuilder = MyStrBuilder.Get();
                strBuilder.Append(m_Exp);
                strBuilder.Append("/");
                strBuilder.Append(FormationLevelDesc.LevelExp);
                string Exp = strBuilder.ToString();
                MyStrBuilder.Recycle(strBuilder);
                FormationExpLabel.text = Exp;
                FormationCostLabel.text = FormationLevelDesc.CostMoney.ToString();
                // UpgradeTime is scaled by TicksPerSecond and so read as seconds; for example, 90
                // becomes 1 min 30 s in the hint.
                TimeSpan timeSpan = new TimeSpan((long)(FormationLevelDesc.UpgradeTime * TimeSpan.TicksPerSecond));
                //研究帮助说明
                InitFormationHint(timeSpan);
            }
        }
    }

    public override void Awake()
    {

        GuildUpgradeBtn = transform.Find("Btns/GuildUpgradeBtn").gameObject;
        GuildFormationBtn = transform.Find("Btns/GuildFormationBtn").gameObject;
        UpgradeBtnSprite = transform.Find("Btns/GuildUpgradeBtn/UpgradeBtnSprite").gameObject;
        FormationBtnSprite = transform.Find("Btns/GuildFormationBtn/FormationBtnSprite").gameObject;
        GuildFormation = transform.Find("Page/GuildFormation").gameObject;
        GuildUpgrade = transform.Find("Page/GuildUpgrade").gameObject;
        // AttributeList slots 0 to 21 must be in this fixed order with matching component types,
        // or the fields stay null.
        AttributeList attribue = this.GetComponent<AttributeList>();
        this.UpgradeBtnLabel = attribue.m_lstGameObj[0].GetComponent<UILabel>();
        this.FormationBtnLabel = attribue.m_lstGameObj[1].GetComponent<UILabel>();
        this.FormationTitle = attribue.m_lstGameObj[2].GetComponent<UILabel>();
        this.FormationDesc = attribue.m_lstGameObj[3].GetComponent<UILabel>();
        this.FormationLevel = attribue.m_lstGameObj[4].GetComponent<UILabel>();
        this.FormationHint = attribue.m_lstGameObj[5].GetComponent<UILabel>();
        this.FormationExpLabel = attribue.m_lstGameObj[6].GetComponent<UILabel>();
        this.FormationExpSprite = attribue.m_lstGameObj[7].GetComponent<UISprite>();
        this.FormationResearchLabel = attribue.m_lstGameObj[8].GetComponent<UILabel>();
        this.FormationResearchSprite = attribue.m_lstGameObj[9].GetComponent<UISprite>();
        this.FormationOwnLabel = attribue.m_lstGameObj[10].GetComponent<UILabel>();
        this.FormationCostLabel = attribue.m_lstGameObj[11].GetComponent<UILabel>();
        this.CapitalLabel = attribue.m_lstGameObj[12].GetComponent<UILabel>();
        this.MaintenanceLabel = attribue.m_lstGameObj[13].GetComponent<UILabel>();
        this.DividendLabel = attribue.m_lstGameObj[14].GetComponent<UILabel>();
        this.LevelLabel = attribue.m_lstGameObj[15].GetComponent<UILabel>();
        this.UpgradeCostLabel = attribue.m_lstGameObj[16].GetComponent<UILabel>();
        this.UpgradeNeedLabel = attribue.m_lstGameObj[17].GetComponent<UILabel>();
        this.UpgradeLabel = attribue.m_lstGameObj[18].GetComponent<UILabel>();
        this.UpgradeSprite = attribue.m_lstGameObj[19].GetComponent<UISprite>();
        this.CloseBtn = attribue.m_lstGameObj[20].GetComponent<UISprite>();
        this.GuildExp = attribue.m_lstGameObj[21].GetComponent<UISlider>();

        // Calling OnEnable here shows the upgrade page and registers the handler while Awake runs.
        this.OnEnable();

        // This timer drives Update once per frame.
        this.CreateUpdateTimer(UpdateTimerType.FRAME);
    }
    /// <summary>
    /// Highlights the upgrade tab, dims the formation tab, and fills the upgrade labels once;
    /// Update later rewrites the same labels.
    /// </summary>
    public void OnClickUpgradePanel()
    {
        GuildUpgrade.SetActive(true);
        UpgradeBtnSprite.SetActive(true);
        UpgradeBtnLabel.color = Utils.GetColorByString("1C2832");

        GuildFormation.SetActive(false);
        FormationBtnSprite.SetActive(false);
        FormationBtnLabel.color = Utils.GetColorByString("43596B");
        
        m_GuildLevel = GameManager.gameManager.GuildManager.GuildContainerForMem.CurGuild.GuildLevel;
        m_Capital = GameManager.gameManager.GuildManager.GuildContainerForMem.CurGuild.Capital;
        m_Dividend = GameManager.gameManager.GuildManager.GuildContainerForMem.CurGuild.Dividend;
        FB_GuildBase GuildBase = FB_GuildBaseProvider.Instance.GetDataById(m_GuildLevel);
        if (GuildBase != null)
        {
            this.CapitalLabel.text = m_Capital.ToString();
            this.MaintenanceLabel.text = StrDictionary.GetClientDictionaryString(1663120) + GuildBase.UpKeepMoney +
                                         StrDictionary.GetClientDictionaryString(1663121) + StrDictionary.GetClientDictionaryString(1663122);
            if (m_Capital > GuildBase.HighUpKeepLimit)
            {
                this.MaintenanceLabel.text = StrDictionary.GetClientDictionaryString(1663120) + GuildBase.UpKeepMoney +
                                             StrDictionary.GetClientDictionaryString(1663121) + StrDictionary.GetClientDictionaryString(1663124);
            }
            this.DividendLabel.text = StrDictionary.GetClientDictionaryString(1663125) + m_Dividend;
            // Same "level/10" shape that Update builds with a StringBuilder.
            this.LevelLabel.text = StrDictionary.GetClientDictionaryString(1663126) + " " + m_GuildLevel + "/"
                                   + 10;
            this.UpgradeCostLabel.text = StrDictionary.GetClientDictionaryString(1663127) + " " + GuildBase.CostMoney;
            this.UpgradeNeedLabel.text = StrDictionary.GetClientDictionaryString(1663128) + " " + GuildBase.NeedMoney;
        }
    }

    /// <summary>
    /// Switches to the formation page and fills its labels. The hint shows the remaining time if
    /// research is running, otherwise the level's full UpgradeTime. Nothing is filled if the
    /// formation level has no table row.
    /// </summary>
    public void OnClickFormationPanel()
    {
        GuildUpgrade.SetActive(false);
        UpgradeBtnSprite.SetActive(false);
        UpgradeBtnLabel.color = Utils.GetColorByString("43596B");
        GuildFormation.SetActive(true);
        FormationBtnSprite.SetActive(true);
        FormationBtnLabel.color = Utils.GetColorByString("1C2832");
        
        m_FormationLevel = GameManager.gameManager.GuildManager.GuildContainerForMem.CurGuild.FormationLevel;
        m_Exp = GameManager.gameManager.GuildManager.GuildContainerForMem.CurGuild.FormationExp;
        m_Time = GameManager.gameManager.GuildManager.GuildContainerForMem.CurGuild.FormationResearchTime;

        this.FormationDesc.text = StrDictionary.GetClientDictionaryString(3513);
        m_Capital = GameManager.gameManager.GuildManager.GuildContainerForMem.CurGuild.Capital;
        this.FormationOwnLabel.text = m_Capital.ToString();
        FB_GuildFormationLevel FormationLevelDesc = FB_GuildFormationLevelProvider.Instance.GetDataById(m_FormationLevel);
        if (FormationLevelDesc != null)
        {
            this.FormationLevel.text = StrDictionary.GetClientDictionaryString(1663117) + m_FormationLevel ;
            this.FormationExpLabel.text = m_Exp + "/" + FormationLevelDesc.LevelExp;
            this.FormationCostLabel.text = FormationLevelDesc.CostMoney.ToString();
            if (m_Time > 0)
            {
                //研究帮助说明
                DateTime endTime = new DateTime(m_Time);
                TimeSpan timeSpan = endTime - System.DateTime.Now;
                InitFormationHint(timeSpan);
            }
            else
            {
                TimeSpan timeSpan = new TimeSpan((long)(FormationLevelDesc.UpgradeTime * TimeSpan.TicksPerSecond));
                //研究帮助说明
                InitFormationHint(timeSpan);
            }
        }
    }

    /// <summary>
    /// Chooses the units from the size of the span: under 60 s seconds only, under 60 min minutes
    /// and seconds, under 24 h hours to seconds, otherwise days to seconds. For example, 3,725 s
    /// (TotalMinutes about 62) gives 1 h 2 min 5 s. Each part is the TimeSpan component within its
    /// unit, and a negative span takes the first branch.
    /// </summary>
    public void InitFormationHint(TimeSpan timespan)
    {
        if (timespan.TotalSeconds < 60)
        {
            this.FormationHint.text = StrDictionary.GetClientDictionaryString(1663129) + timespan.Seconds +
                                      StrDictionary.GetClientDictionaryString(1663130);
        }
        else if (timespan.TotalMinutes < 60)
        {
            this.FormationHint.text = StrDictionary.GetClientDictionaryString(1663129) + timespan.Minutes +
                                      StrDictionary.GetClientDictionaryString(1663131) + timespan.Seconds +
                                      StrDictionary.GetClientDictionaryString(1663130);
        }
        else if (timespan.TotalHours < 24)
        {
            this.FormationHint.text = StrDictionary.GetClientDictionaryString(1663129) + timespan.Hours +
                                      StrDictionary.GetClientDictionaryString(1663132) + timespan.Minutes +
                                      StrDictionary.GetClientDictionaryString(1663131) + timespan.Seconds +
                                      StrDictionary.GetClientDictionaryString(1663130);
        }
        else
        {
            this.FormationHint.text = StrDictionary.GetClientDictionaryString(1663129) + timespan.Days +
                                      StrDictionary.GetClientDictionaryString(1663133) + timespan.Hours +
                                      StrDictionary.GetClientDictionaryString(1663132) + timespan.Minutes +
                                      StrDictionary.GetClientDictionaryString(1663131) + timespan.Seconds +
                                      StrDictionary.GetClientDictionaryString(1663130);
        }
    }

    public void ShowUpgradeGuild()
    {
    }

    public void ShowUpgradeGuildFormation()
    {
    }

    /// <summary>
    /// OK callback for the confirmation box: plays the sound and sends CG_UpgradeGuild with the
    /// current guild's id; nothing local changes here.
    /// </summary>
    public void EnsureGuildUpgrade()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042, 1f);
        CG_UpgradeGuild msg = new CG_UpgradeGuild();
        msg.GuildId = GameManager.gameManager.GuildManager.GuildContainerForMem.CurGuild.GuildGuidId;
        NetworkSystem.Instance.SendMessage(msg);
    }

    public void OnClickGuildUpgradeBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042, 1f);
        // The request is sent only by EnsureGuildUpgrade, which is passed as the OK callback; the
        // cancel callback is null.
        MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(1663097), null, EnsureGuildUpgrade);
    }

    /// <summary>
    /// Checks in order that capital covers CostMoney, that no research is running, that the level
    /// is not 5, and that the player's position value is at most SUPERVISOR. The first failing
    /// check shows its tip and returns, and a final tip follows if all pass. If the level has no
    /// table row, nothing happens.
    /// </summary>
    public void OnClickGuildFormationBtn()
    {
        m_FormationLevel = GameManager.gameManager.GuildManager.GuildContainerForMem.CurGuild.FormationLevel;
        m_Exp = GameManager.gameManager.GuildManager.GuildContainerForMem.CurGuild.FormationExp;
        m_Time = GameManager.gameManager.GuildManager.GuildContainerForMem.CurGuild.FormationResearchTime;

        FB_GuildFormationLevel FormationLevelDesc = FB_GuildFormationLevelProvider.Instance.GetDataById(m_FormationLevel);
        if (FormationLevelDesc != null)
        {
            if (FormationLevelDesc.CostMoney > GameManager.gameManager.GuildManager.GuildContainerForMem.CurGuild.Capital)
            {
                MessageTipManager.ShowTips(1663134);
                return;
            }
            if (m_Time > 0)
            {
                MessageTipManager.ShowTips(1663135);
                return;
            }
            if (m_FormationLevel == 5)
            {
                MessageTipManager.ShowTips(1663136);
                return;
            }
            // Any position value above SUPERVISOR is refused, so smaller values count as higher
            // rank here.
            if (GameManager.gameManager.GuildManager.GetPositionInGuild(Singleton<ObjManager>.Instance.MainPlayer.GUID) > (int)GuildPositionType.SUPERVISOR)
            {
                MessageTipManager.ShowTips(1663137);
                return;
            }
            MessageTipManager.ShowTips(1663138);
        }
    }

    public void OnClickCloseBtn()
    {
        UIManager.CloseUI(UIInfo.GuildManagerPanel);
    }

    /// <summary>
    /// Clamps curValue to 0..maxValue and sets the fraction: 130 over 100 gives 1, and -5 gives 0.
    /// With maxValue 0, curValue becomes 0 and 0/0 gives NaN, which is replaced by 0.
    /// </summary>
    void SetCountBar(UISlider bar, int curValue, int maxValue)
    {
        if (curValue < 0)
        {
            curValue = 0;
        }
        if (curValue > maxValue)
        {
            curValue = maxValue;
        }
        float nValue = (float)curValue / (float)maxValue;
        if (float.IsNaN(nValue))
        {
            nValue = 0f;
        }
        bar.value = nValue;
    }
}

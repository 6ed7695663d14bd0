/*
 * Drives the HUD experience bar, either for the player level or, when the preference is on and a
 * YuanShen level exists, for the YuanShen progression. The m_Old and m_YuanShenOld fields hold the
 * value on display, which trails the real data in PlayerDataPool. An Event_UpdateExpLabel event
 * runs MoveExpLabel, which works out the total gain and starts the animation. The frame timer's
 * Update then steps the displayed value toward the real one, wrapping through each level, until
 * the two meet. Event_ChangeExpBar switches the bar between the two modes and snaps it to the
 * current value.
 */
using Shark;
using UnityEngine;
using System.Text;

public class PlayerExpLogic : ComponentBase
{
    private UISprite    m_ExpBar;
    private UISprite    m_ExpBg;
    private UILabel     m_ExpLabel;
    private UIProgressBar   m_ExpProgress;
    /// <summary>
    /// Minimum animation rate in exp per second; Start sets it to 270.5.
    /// </summary>
    private float       m_Speed;
    private GameObject  m_ExpEffect;
    public GameObject   m_YuanShenEffect;
    private long        m_OldExp;
    private long        m_OldMaxExp;
    private int         m_OldLevel;
    private bool        m_IsMoving;
    /// <summary>
    /// Rate used while animating: the total exp gained, raised to at least m_Speed.
    /// </summary>
    private float       m_RealSpeed;
    private StringBuilder m_updateStringBuilder;
    private long        m_YuanShenOldExp;
    private long        m_YuanShenMaxExp;
    private int         m_YuanShenOldLevel;

    public override void Awake()
    {
        m_Speed = 0;
        m_updateStringBuilder = new StringBuilder();
        AttributeList attr = GetAttrList();
        m_ExpBar = attr.m_lstSprite[0];
        m_ExpBg = attr.m_lstSprite[1];
        m_ExpLabel = attr.m_lstLabel[0];
        m_ExpProgress = attr.m_lstGameObj[0].GetComponent<UIProgressBar>();
        m_ExpEffect = attr.m_lstGameObj[1];
        m_YuanShenEffect = attr.m_lstGameObj[1];
        // Events are registered first, then Start seeds the displayed values, then the frame timer
        // starts, then ChangeExpBar picks the bar.
        OnEnable();
        Start();
        CreateUpdateTimer(UpdateTimerType.FRAME);
        ChangeExpBar();
    }

    void Start()
    {
        m_OldExp = GameManager.gameManager.PlayerDataPool.AttrData.CurExp;
        m_OldMaxExp = GameManager.gameManager.PlayerDataPool.AttrData.MaxExp;
        m_OldLevel = GameManager.gameManager.PlayerDataPool.AttrData.Level;
        
        // Level rows are keyed as 10000 plus level, so level 35 reads id 10035; the row's Exp
        // replaces AttrData.MaxExp as the bar maximum.
        FB_LevelExp tempLevelExp = FB_LevelExpProvider.Instance.GetDataById(10000 + m_OldLevel);
        if (tempLevelExp == null) {
            LogModule.ErrorLog("Table LevelExp is null !");
            return;
        }
        m_OldMaxExp = tempLevelExp.Exp;
        
        m_YuanShenOldExp = GameManager.gameManager.PlayerDataPool.YuanShenData.YuanShenExp;
        m_YuanShenOldLevel = GameManager.gameManager.PlayerDataPool.YuanShenData.YuanShenLevel;
        FB_YuanShenBase tempBaseExp = FB_YuanShenBaseProvider.Instance.GetDataById(m_YuanShenOldLevel);
        // A missing row returns before the speed and scale below are set, which leaves m_Speed at
        // 0.
        if (tempBaseExp == null) { return; }
        m_YuanShenMaxExp = tempBaseExp.Exp;

        m_IsMoving = false;
        m_Speed = 270.5f;
        m_RealSpeed = m_Speed;
        UpdateExpBar();
        // Integer division, so this holds for ratios from 2.0 up to below 3; for example 2400/1080
        // gives 2, and the bar is then widened by 1.125.
        if (Screen.width/Screen.height == 2)
        {
            transform.localScale = new Vector3(1.125f,1f,1f);
        }
        else
        {
            transform.localScale = new Vector3(1f, 1f, 1f);
        }
    }

    public override void Update()
    {
        // Work is done only while MoveExpLabel has an animation running; the same mode test as
        // ChangeExpBar and MoveExpLabel picks the bar.
        if (m_IsMoving) {
            if (PlayerPreferenceData.IsShowYuanShenExp && GameManager.gameManager.PlayerDataPool.YuanShenData.YuanShenLevel > 0) {
                UpdateYuanShenExpBar();
            }
            else {
                UpdateExpBar();
            }
        }
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent( EEventType.Event_UpdateExpLabel, MoveExpLabel );
        CEventManager.Instance.RegisterEvent( EEventType.Event_ChangeExpBar, ChangeExpBar );
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent( EEventType.Event_UpdateExpLabel, MoveExpLabel );
        CEventManager.Instance.UnRegisterEvent( EEventType.Event_ChangeExpBar, ChangeExpBar );
    }

    public override void OnDestroy()
    {
        OnDisable();
    }

    void ChangeExpBar()
    {
        if (PlayerPreferenceData.IsShowYuanShenExp && GameManager.gameManager.PlayerDataPool.YuanShenData.YuanShenLevel > 0) {
            m_ExpBar.spriteName = "2_hud1_ExpPic4";
            m_ExpProgress.thumb = m_YuanShenEffect.transform;
            // Resetting the displayed values to the current data makes the next update step clamp
            // straight to it, so the bar jumps instead of animating.
            m_YuanShenOldExp = GameManager.gameManager.PlayerDataPool.YuanShenData.YuanShenExp;
            m_YuanShenOldLevel = GameManager.gameManager.PlayerDataPool.YuanShenData.YuanShenLevel;
            FB_YuanShenBase temp = FB_YuanShenBaseProvider.Instance.GetDataById(m_YuanShenOldLevel);
            if (temp == null) { return; }
            m_YuanShenMaxExp = temp.Exp;
            
            UpdateYuanShenExpBar();
        }
        else {
            m_ExpBar.spriteName = "2_hud1_ExpPic3";
            m_ExpProgress.thumb = m_ExpEffect.transform;
            m_OldExp = GameManager.gameManager.PlayerDataPool.AttrData.CurExp;
            // This branch takes the maximum from AttrData.MaxExp, not from the table row that
            // Start reads.
            m_OldMaxExp = GameManager.gameManager.PlayerDataPool.AttrData.MaxExp;
            m_OldLevel = GameManager.gameManager.PlayerDataPool.AttrData.Level;
        
            UpdateExpBar();
        }
    }

    void MoveExpLabel()
    {
        if (PlayerPreferenceData.IsShowYuanShenExp && GameManager.gameManager.PlayerDataPool.YuanShenData.YuanShenLevel > 0) {
            YuanShenData tempData = GameManager.gameManager.PlayerDataPool.YuanShenData;

            FB_YuanShenBase tempBaseExp = FB_YuanShenBaseProvider.Instance.GetDataById(tempData.YuanShenLevel);
            if (tempBaseExp == null || tempBaseExp.Exp < 0)
            {
                m_ExpProgress.Set(1,true);
                m_IsMoving = false;
                return;
            }
            // An animation starts only when level or exp went up; otherwise it is stopped.
            if (m_YuanShenOldLevel < tempData.YuanShenLevel || m_YuanShenOldExp < tempData.YuanShenExp) {
                m_IsMoving = true;
            }
            else {
                m_IsMoving = false;
                return;
            }

            m_YuanShenEffect.SetActive(false);
            m_YuanShenEffect.SetActive(true);

            long totalExp = 0;
            // Sums the max exp of each level from the displayed level up to, but not including,
            // the current one, then adds current exp minus displayed exp. Displayed level 5 at
            // 100, now level 6 at 50, with level 5 needing 1000, gives 1000 + 50 - 100 = 950.
            for (int i = m_YuanShenOldLevel; i < tempData.YuanShenLevel; i++) {
                FB_YuanShenBase tempNextExp = FB_YuanShenBaseProvider.Instance.GetDataById(i);

                if (tempNextExp != null) {
                    totalExp += tempNextExp.Exp;
                }
            }
            totalExp = totalExp + tempData.YuanShenExp - m_YuanShenOldExp;

            // At 950 and 60 fps, each step adds about 950 × (1/60) × 2 ≈ 31.7, so the gain plays
            // out in roughly half a second; smaller gains use the floor of 270.5 and finish
            // sooner.
            m_RealSpeed = totalExp;
            if (m_RealSpeed < m_Speed)
            {
                m_RealSpeed = m_Speed;
            }
        }
        else {
            m_ExpEffect.SetActive(false);
            m_ExpEffect.SetActive(true);
            RoleAttrData tempData = GameManager.gameManager.PlayerDataPool.AttrData;
            FB_LevelExp temp = FB_LevelExpProvider.Instance.GetDataById(10000 + tempData.Level);
            if (temp == null || temp.Exp < 0)
            {
                m_ExpProgress.Set(1,true);
                UIManager.SetLabel(m_ExpLabel, "100.0%");
                m_IsMoving = false;
                return;
            }
            // Unlike the other branch, this starts the animation even with no gain; UpdateExpBar
            // then clamps and stops it on its first step.
            m_IsMoving = true;

            long totalExp = 0;
            for (int i = m_OldLevel; i < tempData.Level; i++)
            {
                FB_LevelExp tempNextLevelExp = FB_LevelExpProvider.Instance.GetDataById(10000 + i);
                if (tempNextLevelExp == null)
                {
                    LogModule.ErrorLog("Table LevelExp is null, OldLevel = " + m_OldLevel + ", data.Level = " + tempData.Level + ", id = " + (10000 + i - 1));
                    continue;
                }
                totalExp += tempNextLevelExp.Exp;
            }

            totalExp = totalExp + tempData.CurExp - m_OldExp;

            m_RealSpeed = totalExp;
            if (m_RealSpeed < m_Speed)
            {
                m_RealSpeed = m_Speed;
            }
        }
    }

    void UpdateExpBar()
    {
        RoleAttrData temp = GameManager.gameManager.PlayerDataPool.AttrData;

        // The factor 2 makes a gain at rate m_RealSpeed take about half a second.
        m_OldExp += (long)(m_RealSpeed * UnityEngine.Time.deltaTime * 2);

        // Once the displayed level has reached the real one, it is pinned there and exp is clamped
        // so the bar never overshoots.
        if (m_OldLevel >= temp.Level)
        {
            m_OldLevel = temp.Level;
            if (m_OldExp > temp.CurExp)
            {
                m_OldExp = temp.CurExp;
            }
        }
        else if (m_OldExp > m_OldMaxExp)
        {
            // Still below the real level and past this level's max, so the bar wraps to the next
            // level at 0. Any excess from this step is dropped, and a missing row keeps the
            // previous max.
            m_OldExp = 0;
            m_OldLevel++;
            FB_LevelExp maxExp = FB_LevelExpProvider.Instance.GetDataById(10000 + m_OldLevel);
            if (maxExp != null)
            {
                m_OldMaxExp = maxExp.Exp;
            }
        }

        float showExp = (float)m_OldExp / m_OldMaxExp;
        if (showExp > 1)
        {
            showExp = 1;
        }
        else if (showExp < 0)
        {
            showExp = 0;
        }

        // percent is the whole part and realShow the two decimals. For example, 0.125 gives 12 and
        // 1250 - 1200 = 50, shown as "12.50%", and 0.5 gives 50 and 0, padded to "50.00%".
        int percent = (int) (showExp* 100);
        int realShow = (int)(showExp * 10000) - percent*100;

        m_ExpProgress.Set(showExp, true);
        m_updateStringBuilder.Clear();
        m_updateStringBuilder.Append(percent);
        m_updateStringBuilder.Append(".");
        if (realShow < 10)
        {
            m_updateStringBuilder.Append("0");
        }
        m_updateStringBuilder.Append(realShow);
        m_updateStringBuilder.Append("%");
        UIManager.SetLabel(m_ExpLabel, m_updateStringBuilder.ToString());

        // The displayed value has met the real one: stop, reset the rate to the floor, and replay
        // the effect by toggling it off and on.
        if (m_OldLevel == temp.Level && 
            m_OldExp == temp.CurExp)
        {
            m_IsMoving = false;
            m_RealSpeed = m_Speed;

            // A negative Exp in the level row shows the bar full at "100.0%".
            if (FB_LevelExpProvider.Instance.GetDataById(10000 + temp.Level).Exp < 0)
            {
                m_ExpProgress.Set(1, true);
                UIManager.SetLabel(m_ExpLabel, "100.0%");
            }

            m_ExpEffect.SetActive(false);
            m_ExpEffect.SetActive(true);
        }
    }

    /// <summary>
    /// Follows the same steps as UpdateExpBar but against YuanShenData, with rows keyed by the
    /// level itself; it moves the bar only and leaves the label text unchanged.
    /// </summary>
    void UpdateYuanShenExpBar() {
        YuanShenData temp = GameManager.gameManager.PlayerDataPool.YuanShenData;

        m_YuanShenOldExp += (long)(m_RealSpeed * UnityEngine.Time.deltaTime * 2);

        if (m_YuanShenOldLevel >= temp.YuanShenLevel) {
            m_YuanShenOldLevel = temp.YuanShenLevel;
            if (m_YuanShenOldExp > temp.YuanShenExp) {
                m_YuanShenOldExp = temp.YuanShenExp;
            }
        }
        else if (m_YuanShenOldExp > m_YuanShenMaxExp) {
            m_YuanShenOldExp = 0;
            m_YuanShenOldLevel++;
            FB_YuanShenBase maxExp = FB_YuanShenBaseProvider.Instance.GetDataById(m_YuanShenOldLevel);
            if (maxExp != null) {
                m_YuanShenMaxExp = maxExp.Exp;
            }
        }

        float showExp = (float)m_YuanShenOldExp / m_YuanShenMaxExp;
        if (showExp > 1) {
            showExp = 1;
        }
        else if (showExp < 0) {
            showExp = 0;
        }

        m_ExpProgress.Set(showExp, true);

        if (m_YuanShenOldLevel == temp.YuanShenLevel && m_YuanShenOldExp == temp.YuanShenExp) {
            m_IsMoving = false;
            m_RealSpeed = m_Speed;

            if (FB_YuanShenBaseProvider.Instance.GetDataById(m_YuanShenOldLevel).Exp < 0) {
                m_ExpProgress.Set(1, true);
            }

            m_YuanShenEffect.SetActive(false);
            m_YuanShenEffect.SetActive(true);
        }
    }
}

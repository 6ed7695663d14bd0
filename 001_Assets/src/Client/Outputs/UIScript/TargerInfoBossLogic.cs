/*
 * Drives a layered boss health bar: maximum HP is split into ShowNameBoard equal layers, shown as
 * a layer count, a fill for the current layer and a delayed fill that drains toward it.
 * InitBossTargetBoard sets the board up from a character's HP, UpdateBossTargetBoard refreshes it
 * on each change, and both end in CalcuteHp. CalcuteHp chooses a normal mode, where Update drains
 * the delayed fill slowly, or a quick mode, where QuicklyHp steps the shown layer count down once
 * per frame. The board also shows an award-type panel, scene points and a faction label, and plays
 * a delayed scale tween on request.
 */
using System.Collections.Generic;
using UnityEngine;
using Games.LogicObj;
using GameMain;
using Shark;

public class TargerInfoBossLogic : ComponentBase
{
    private UISprite m_BossHeadIcon;
    private UITexture m_BossTex;
    private UILabel m_BossLevel;
    private UILabel m_NameLabel;
    private UILabel m_LayerLabel;
    private UILabel m_QXOwnLabel;
    private UISprite m_CurLayerSprite;
    private UISprite m_CachaLayerSprite;
    private UISprite m_NextLayerSprite;
    private UILabel m_SceenPoint;
    /// <summary>
    /// Layer count for the current HP, from 0 up to ShowNameBoard; a layer that is only partly full
    /// still counts as one.
    /// </summary>
    private int m_nCurLayerCount;
    /// <summary>
    /// Layer count the board is showing; it lags m_nCurLayerCount while QuicklyHp steps it down,
    /// and is synced to it in normal mode.
    /// </summary>
    private int m_nLastLayerCount;
    private FB_RoleBaseAttr m_RoleBaseData;
    /// <summary>
    /// Fill fraction of the delayed layer sprite, normally 0 to 1; in normal mode Update lowers it
    /// toward the current layer's fill.
    /// </summary>
    private double m_fCacheOldPercet;
    private long m_nCacheOldHp;
    private long m_nCurHp;
    /// <summary>
    /// Set only by InitBossTargetBoard; the full-HP checks in Update and CalcuteHp compare against
    /// it.
    /// </summary>
    private long m_lMaxHp;
    /// <summary>
    /// HP per layer: max HP divided by ShowNameBoard, e.g. 1000 / 5 = 200.
    /// </summary>
    private double m_fAverageHp;
    /// <summary>
    /// InitBossTargetBoard and ClearInfo clear both flags; CalcuteHp sets one and clears the other
    /// unless it returns early at full HP.
    /// </summary>
    private bool m_bIsNormal;
    private bool m_bIsQuickly;
    private GameObject m_BossTypePanel;
    private UILabel m_BossType;
    private string BossStr;
    /// <summary>
    /// Five sprite names picked by layer count modulo 5, so neighbouring layers always get
    /// different entries.
    /// </summary>
    private string[] m_BloodSprite;
    private TweenScale m_TweenScale;
    private float m_fPlayTime;
    /// <summary>
    /// bPlay marks a requested tween waiting for its delay, bPlayTween marks that it has started;
    /// OnTweenFinish clears both.
    /// </summary>
    private bool bPlay;
    private bool bPlayTween;
    private WorldBossData BossData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.WorldBossData;
        }
    }

    private CSQingXuanData CSQingXuanData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.CSQingXuanData;
        }
    }

    /// <summary>
    /// Binds widgets by fixed index from the AttributeList, so the order of m_lstGameObj must match
    /// these indices. InitBossTargetBoard runs it again on every initialisation.
    /// </summary>
    void InitInspector()
    {
        m_BloodSprite = new string[5] {
            "blood_01",
            "blood_03",
            "blood_02",
            "blood_04",
            "blood_05",
        };
        List<GameObject> componentList = transform.GetComponent<AttributeList>().m_lstGameObj;
        m_BossHeadIcon = componentList[0].GetComponent<UISprite>();
        m_BossTex = componentList[1].GetComponent<UITexture>();
        m_BossLevel = componentList[2].GetComponent<UILabel>();
        m_NameLabel = componentList[3].GetComponent<UILabel>();
        m_LayerLabel = componentList[4].GetComponent<UILabel>();
        m_CurLayerSprite = componentList[5].GetComponent<UISprite>();
        m_CachaLayerSprite = componentList[6].GetComponent<UISprite>();
        m_NextLayerSprite = componentList[7].GetComponent<UISprite>();
        m_SceenPoint = componentList[8].GetComponent<UILabel>();
        m_BossTypePanel = componentList[9];
        m_BossType = componentList[10].GetComponent<UILabel>();
        m_TweenScale = componentList[11].GetComponent<TweenScale>();
        m_QXOwnLabel = componentList[12].GetComponent<UILabel>();
        m_TweenScale.SetOnFinished(OnTweenFinish);

    }

    public override void Awake()
    {
        InitInspector();
        BossStr = StrDictionary.GetClientDictionaryString(2002501);
        // Registers the board's events directly from Awake; OnDestroy removes them through
        // OnDisable.
        this.OnEnable();
        this.CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public override void Update()
    {

        // Nothing animates until InitBossTargetBoard has stored role data.
        if (m_RoleBaseData == null)
        {
            return;
        }

        if (m_bIsNormal)
        {
            // When the old HP was the full value and HP has since changed, the delayed fill
            // restarts from a full layer and the old HP catches up, so this runs once per drop
            // from full.
            if (m_nCacheOldHp != m_nCurHp && m_nCacheOldHp == m_lMaxHp)
            {
                m_nCacheOldHp = m_nCurHp;
                m_fCacheOldPercet = 1.0f;
            }

            // Fill of the current layer is the HP remainder within a layer over the layer size,
            // e.g. 450 HP with 200 per layer gives 50 / 200 = 0.25.
            double fPercet = (m_nCurHp % m_fAverageHp) / m_fAverageHp;

            m_CachaLayerSprite.fillAmount = (float)m_fCacheOldPercet;
            // Drains half a layer per second and stops once it is at or below the current fill;
            // the sprite shows the value from before this frame's step.
            if (m_fCacheOldPercet > fPercet)
            {
                m_fCacheOldPercet -= (Time.deltaTime * 0.5f);
            }
        }

        if (m_bIsQuickly)
        {
            QuicklyHp();
        }

        // A pending tween starts once its delay has passed since the request, and only once until
        // OnTweenFinish resets the flags.
        if (bPlay && Time.time - m_fPlayTime > m_fDelayTime && !bPlayTween)
        {
            m_TweenScale.ResetToBeginning();
            m_TweenScale.PlayForward();
            bPlayTween = true;
        }
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<Obj_Character, long, long, long>(EEventType.Event_InitBossTargetBoard, InitBossTargetBoard);
        CEventManager.Instance.RegisterEvent<Obj_Character, long, long, long>(EEventType.Event_UpdateBossTargetBoard, UpdateBossTargetBoard);
        CEventManager.Instance.RegisterEvent<int, float>(EEventType.Event_PlayBossBoardTween, PlayScaleTween);

    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<Obj_Character, long, long, long>(EEventType.Event_InitBossTargetBoard, InitBossTargetBoard);
        CEventManager.Instance.UnRegisterEvent<Obj_Character, long, long, long>(EEventType.Event_UpdateBossTargetBoard, UpdateBossTargetBoard);
        CEventManager.Instance.UnRegisterEvent<int, float>(EEventType.Event_PlayBossBoardTween, PlayScaleTween);

    }

    public override void OnDestroy()
    {
        this.OnDisable();
    }

    //初始化BOSS血条
    void InitBossTargetBoard(Obj_Character vObj, long nOldHp, long nCurHp, long nMaxhp)
    {
        InitInspector();
        FB_RoleBaseAttr data = FB_RoleBaseAttrProvider.Instance.GetDataById(vObj.BaseAttr.RoleBaseID);
        // Both modes are cleared so nothing animates until CalcuteHp picks one.
        m_bIsNormal = false;
        m_bIsQuickly = false;
        m_RoleBaseData = data;
        m_NameLabel.text = vObj.BaseAttr.RoleName;
        m_BossLevel.text = "Lv." + vObj.BaseAttr.Level.ToString();
        m_nCacheOldHp = nOldHp;
        m_nCurHp = nCurHp;
        m_lMaxHp = nMaxhp;

        FB_CharModel charModelData = FB_CharModelProvider.Instance.GetDataById(data.CharModelID);
        if (charModelData != null)
        {
            // Head textures whose name is empty or contains "Nil" are not loaded, leaving
            // m_BossTex as it was.
            if(!string.IsNullOrEmpty(charModelData.HeadPic) && !charModelData.HeadPic.Contains("Nil"))
                GameManager.gameManager.ABManager.AddLoadTask(new TexutrueLoadTask("Texture/BossIcon/" + charModelData.HeadPic, m_BossTex));
        }

        //计算m_fPercet
        m_fAverageHp = (double)nMaxhp / (double)m_RoleBaseData.ShowNameBoard;
        // E.g. max 1000 over 5 layers and 450 HP: layer = 2.25, so the count is 3; exactly 400 HP
        // gives 2.0 and also a count of 3, while 0 HP gives 0.
        double layer = nCurHp / m_fAverageHp;

        if (layer > 0.0f)
        {
            m_nCurLayerCount = ((int)layer) + 1;
        }
        else
        {
            m_nCurLayerCount = 0;
        }
		 
        // At full HP the formula gives one more than the layer total (1000 / 200 + 1 = 6), so it
        // is capped.
        if(m_nCurLayerCount > m_RoleBaseData.ShowNameBoard)
        {
            m_nCurLayerCount = m_RoleBaseData.ShowNameBoard;
        }

        // At full HP the remainder formula would give 0 (1000 % 200), so the delayed fill is set
        // to a full layer instead.
        if (m_nCurHp - nMaxhp == 0)
        {
            m_fCacheOldPercet = 1.0f;

        }
        else
        {
            double fPercet = (m_nCurHp % m_fAverageHp) / m_fAverageHp;
            m_fCacheOldPercet = fPercet;
        }
        // Starting the shown count equal to the current one makes CalcuteHp draw directly in
        // normal mode.
        m_nLastLayerCount = m_nCurLayerCount;
        m_LayerLabel.text = "X" + m_nCurLayerCount;

        CalcuteHp();
        m_SceenPoint.gameObject.SetActive(data.ScenePoint > 0);
        if (data.ScenePoint > 0)
        {
            UIManager.SetLabel(m_SceenPoint, data.ScenePoint.ToString());
        }
        FB_WorldBoss worldBossData = FB_WorldBossProvider.Instance.GetDataById(data.WorldBossType);
        if (worldBossData != null)
        {
            // AwardType -1 hides the panel; 0 shows the dictionary text loaded in Awake; 1 shows
            // the first name in this boss type's damage list, or hides the panel when the list is
            // empty or missing.
            m_BossTypePanel.SetActive(worldBossData.AwardType != -1);
            if (worldBossData.AwardType == 0)
            {
                m_BossType.text = BossStr;
            }
            else if (worldBossData.AwardType == 1)
            {
                List<WorldBossDamageUnit> bossData = BossData.GetDamageList(data.WorldBossType);
                if (bossData != null && bossData.Count > 0)
                {
                    m_BossType.text = bossData[0].UserName;
                }
                else if (m_BossTypePanel.activeSelf)
                {
                    m_BossTypePanel.SetActive(false);
                }

            }
        }
        else if (m_BossTypePanel.activeSelf)
        {
            m_BossTypePanel.SetActive(false);
        }

        // The faction label appears only in the WarBoss scene for this one role base ID, but in
        // that scene its text is refreshed for any boss.
        m_QXOwnLabel.gameObject.SetActive(GameManager.Instance.RunningScene == (int)EResType.WarBoss && vObj.BaseAttr.RoleBaseID == 526000);
        if (GameManager.Instance.RunningScene == (int)EResType.WarBoss)
        {
            UpdateQXOwnLabel();
        }
    }

    /// <summary>
    /// Stops both animation modes; role data and HP values stay as they were.
    /// </summary>
    public void ClearInfo()
    {
        m_bIsNormal = false;
        m_bIsQuickly = false;
    }

    /// <summary>
    /// Runs each frame in quick mode and lowers the shown layer count by one per frame until it
    /// meets the current count, then shows the real fill of the current layer. Subtracting
    /// 1,000,000 per second takes the fill below zero in one frame, so the two inner branches
    /// alternate between emptying a layer and resetting m_fCacheOldPercet to 1.
    /// </summary>
    void QuicklyHp()
    {
        if (m_RoleBaseData == null)
        {
            return;
        }
        // Acts only while the shown count is above the current one; once they meet, quick mode
        // stays set but does nothing here.
        if (m_nLastLayerCount != 0 && m_nLastLayerCount > m_nCurLayerCount)
        {
            m_LayerLabel.text = "X" + m_nLastLayerCount;
        if (m_fCacheOldPercet > 0)
        {
            m_fCacheOldPercet -= Time.deltaTime * 1000000;
                m_CurLayerSprite.fillAmount = (float)m_fCacheOldPercet;
            m_nLastLayerCount--;
                if (m_nLastLayerCount == 0)
            {
                m_CurLayerSprite.spriteName = string.Empty;
                m_NextLayerSprite.spriteName = string.Empty;
                
                m_LayerLabel.text = "X0";
            }
                else if (m_nLastLayerCount == m_nCurLayerCount)
            {
                double fPercet = (m_nCurHp % m_fAverageHp) / m_fAverageHp;
                m_CurLayerSprite.fillAmount = (float)fPercet;
            }
        }
        else
        {
            m_fCacheOldPercet = 1.0f;
            m_nLastLayerCount--;
                if (m_nLastLayerCount == 0)
            {
                m_CurLayerSprite.spriteName = string.Empty;
                m_NextLayerSprite.spriteName = string.Empty;
                m_LayerLabel.text = "X0";
            }
                else if (m_nLastLayerCount == m_nCurLayerCount)
            {
                double fPercet = (m_nCurHp % m_fAverageHp) / m_fAverageHp;
                m_CurLayerSprite.fillAmount = (float)fPercet;
            }
        }
            if (m_nLastLayerCount != 0)
            {
                // Sprites for the shown layer and the one beneath it, e.g. a shown count of 7 uses
                // entries 1 and 2.
                int nmax = (m_nLastLayerCount - 1) % 5;
                int nmin = m_nLastLayerCount % 5;

                m_CurLayerSprite.spriteName = m_BloodSprite[(int)nmax];
                m_NextLayerSprite.spriteName = m_BloodSprite[(int)nmin];
            }
        }
        else if (m_nLastLayerCount == 0)
        {
            m_CurLayerSprite.spriteName = string.Empty;
            m_NextLayerSprite.spriteName = string.Empty;
		    m_LayerLabel.text = "X0";
		}

    }

    /// <summary>
    /// Redraws the bar from m_nCurHp and the two layer counts and picks the animation mode; callers
    /// must store the HP and layer counts first.
    /// </summary>
    void CalcuteHp()
    {
        if (m_RoleBaseData == null)
        {
            return;
        }

        // Full HP draws a full top layer and returns without touching the mode flags, e.g. a count
        // of 5 uses entries 0 and 4.
        if (m_nCurHp - m_lMaxHp == 0)
        {
            int nmax = m_nCurLayerCount % 5;
            int nmin = (m_nCurLayerCount - 1)% 5;

            m_CurLayerSprite.spriteName = m_BloodSprite[(int)nmax];
            m_NextLayerSprite.spriteName = m_BloodSprite[(int)nmin];
            m_CurLayerSprite.fillAmount = 1f;
            m_LayerLabel.text = "X" + m_nCurLayerCount;
            return;
        }
        else
        {
            double fPercet = (m_nCurHp % m_fAverageHp) / m_fAverageHp;
            m_CurLayerSprite.fillAmount = (float)fPercet;
        }

        // A drop of at most one layer, or a rise, is drawn directly in normal mode; a drop of two
        // or more, e.g. 5 to 2, goes to quick mode so QuicklyHp steps through the skipped layers.
        if(m_nLastLayerCount - m_nCurLayerCount <= 1)
        {
            m_LayerLabel.text = "X" + m_nCurLayerCount;
            m_bIsNormal = true;
            m_bIsQuickly = false;

            if (m_nCurLayerCount == 1)
            {
                // The last layer has nothing beneath it, so the next-layer sprite is blank.
                m_CurLayerSprite.spriteName = m_BloodSprite[(int)1];
                m_NextLayerSprite.spriteName = string.Empty;
            }
            else if(m_nCurLayerCount > 1)
            {
                int nmax = m_nCurLayerCount % 5;
                int nmin = (m_nCurLayerCount - 1)% 5;

                m_CurLayerSprite.spriteName = m_BloodSprite[(int)nmax];
                m_NextLayerSprite.spriteName = m_BloodSprite[(int)nmin];
            }
            else if (m_nCurLayerCount == 0)
            {
                m_CurLayerSprite.spriteName = string.Empty;
                m_NextLayerSprite.spriteName = string.Empty;
            }
        }
        else
        {
            m_bIsNormal = false;
            m_bIsQuickly = true;
            m_fCacheOldPercet = 1.0f;
        }

        // In normal mode the shown count catches up at once and the delayed fill restarts from a
        // full layer unless HP is gone; in quick mode the delayed sprite is emptied while
        // QuicklyHp steps.
        if(m_nLastLayerCount != m_nCurLayerCount)
        {
            if(m_bIsNormal)
            {
                m_nLastLayerCount = m_nCurLayerCount;
                if(m_nCurLayerCount != 0)
                    m_fCacheOldPercet = 1.0f;
            }
            else
            {
                m_CachaLayerSprite.fillAmount = 0f;
            }
        }
    }

    /// <summary>
    /// Handles each HP change: stores the new HP, runs InitBossTargetBoard first if no role data is
    /// held, recomputes the layer count as InitBossTargetBoard does, and leaves m_nLastLayerCount
    /// alone so CalcuteHp can compare old and new counts.
    /// </summary>
    void UpdateBossTargetBoard(Obj_Character vObj, long nOldHp, long nCurHp, long nMaxhp)
    {
        m_nCacheOldHp = nOldHp;
        m_nCurHp = nCurHp;
        if(m_RoleBaseData == null)
        {
            InitBossTargetBoard(vObj, nOldHp, nCurHp, nMaxhp);
        }

        //计算m_fPercet
        m_fAverageHp = (double)nMaxhp / (double)m_RoleBaseData.ShowNameBoard;
        double layer = m_nCurHp / m_fAverageHp;
        if (layer > 0.0f)
        {
            m_nCurLayerCount = ((int)layer) + 1;
        }
        else
        {
            m_nCurLayerCount = 0;
        }
		 
        if(m_nCurLayerCount > m_RoleBaseData.ShowNameBoard)
        {
            m_nCurLayerCount = m_RoleBaseData.ShowNameBoard;
        }

        var worldBossData = FB_WorldBossProvider.Instance.GetDataById(m_RoleBaseData.WorldBossType);
        // For AwardType 1 the top damage name shows only while the list has entries and the boss
        // is below full HP; a null list leaves the panel as it is.
        if(worldBossData != null && worldBossData.AwardType == 1)
        {
            List<WorldBossDamageUnit> bossData = BossData.GetDamageList(m_RoleBaseData.WorldBossType);
            if (bossData != null)
            {
                if(bossData.Count > 0 && nCurHp != nMaxhp)
                {
                    m_BossTypePanel.SetActive(true);
                    m_BossType.text = bossData[0].UserName;
                }
                else
                {
                    m_BossTypePanel.SetActive(false);
                }  
            }
        }

        CalcuteHp();
        UpdateQXOwnLabel();
    }



    /// <summary>
    /// Shows one dictionary text when red damage leads and is positive, another when blue leads; a
    /// tie leaves the text unchanged.
    /// </summary>
    private void UpdateQXOwnLabel()
    {

        if(CSQingXuanData.RedDamage > CSQingXuanData.BlueDamage && CSQingXuanData.RedDamage > 0)
        {

            UIManager.SetLabel(m_QXOwnLabel, StrDictionary.GetClientDictionaryString(1170087));
            return;
        }
        if (CSQingXuanData.BlueDamage > CSQingXuanData.RedDamage && CSQingXuanData.BlueDamage > 0)
        {
            
            UIManager.SetLabel(m_QXOwnLabel, StrDictionary.GetClientDictionaryString(1170088));
            return;
        }
    }

    /// <summary>
    /// Delay in seconds before a requested tween plays, stored by PlayScaleTween.
    /// </summary>
    private float m_fDelayTime = -1f;

    /// <summary>
    /// Ignores requests while one is pending or playing. Random.Range with ints returns 0 to 99, so
    /// fHpShakeRate acts as a percent chance: 30 plays on draws 0 to 29.
    /// </summary>
    void PlayScaleTween(int fHpShakeRate, float fDelayTime)
    {
        if (bPlay)
        {
            return;
        }

        if (Random.Range(0, 100) >= fHpShakeRate)
        {
            return;
        }

        bPlay = true;
        m_fPlayTime = Time.time;
        m_fDelayTime = fDelayTime;
    }

    /// <summary>
    /// Clearing both flags lets the next request start a new tween.
    /// </summary>
    void OnTweenFinish()
    {
        bPlay = false;
        bPlayTween = false;
    }
}

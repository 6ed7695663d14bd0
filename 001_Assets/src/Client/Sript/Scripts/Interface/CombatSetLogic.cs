/*
 * Builds the auto-combat settings panel and keeps it in step with the stored preferences and the
 * GameManager combat-idle ("GuaJi") state. Awake must call InitInspector first, because every
 * later Init method uses the widget fields it fills. The Init methods then draw each widget from
 * PlayerPreferenceData or GameManager. Click handlers play a sound and send the toggled value to
 * GameSettingManager. Some handlers redraw their own widget; the GuaJi switches are redrawn only
 * by UpdateGuaJiSet when Event_UpdateGuaJiSet fires. OnEnable registers the two event listeners,
 * and OnDisable and OnDestroy remove them.
 */
using System;
using System.Collections.Generic;
using Shark;
using UnityEngine;
using ZyGames.Framework.Game.Context;
using static HelpTipsUI;

public class CombatSetLogic : ComponentBase
{
    private UILabel m_HpPercent;

    private UISlider m_HpSlider;

    /// <summary>
    /// Set by InitHpUsed just before it moves the slider, so the next SetHpCurPercent call skips
    /// the click sound and clears the flag again.
    /// </summary>
    private bool m_bInitSlider = false;

    private GameObject m_CombatArea_Hight;

    private GameObject m_CombatArea_Middle;

    private GameObject m_CombatArea_Low;

    private GameObject m_CombatSkill_1;

    private GameObject m_CombatSkill_2;

    private GameObject m_CombatSkill_3;

    private GameObject m_CombatSkill_4;

    private GameObject m_CombatSkill_5;

    private GameObject m_CombatSkill_6;

    private GameObject m_CombatSkill_7;

    private GameObject m_Skill_1;

    private GameObject m_Skill_2;

    private GameObject m_Skill_3;

    private GameObject m_Skill_4;

    private GameObject m_Skill_5;

    private GameObject m_Skill_6;

    private GameObject m_Skill_7;

    private GameObject m_AutoDropItemSwitch;

    private GameObject m_AutoSaleSwitch;

    private GameObject m_AutoReliveSwitch;

    private GameObject m_AutoTunShiSwitch;

    private GameObject m_AutoCombatAFKSwitch;

    private GameObject m_AutoBuySwitch;

    private GameObject m_WhileBtn;

    private GameObject m_BlueBtn;

    private GameObject m_DiamondBtn;

    private GameObject m_YaoBtn;

    private GameObject m_OtherBtn;

    private UILabel m_TimeLabel;
    
    private UISprite m_AddTimeBtn;

    private GameObject m_ShakeCameraBtn;  // 战斗震动
    private GameObject m_BigSkillCamAnimBtn;  // 大招镜头动画
    /// <summary>
    /// Decimal digit-packed value loaded per role in InitSkillIcon; GetByteOfSkillSymbol reads one
    /// digit of it at a time.
    /// </summary>
    private int SkillUsedSymbolNum = 0;
    
    /// <summary>
    /// Read-only shortcut, so every use reads the current WarPetData from the player data pool
    /// rather than a copy kept at Awake.
    /// </summary>
    private WarPetData WarPetData => GameManager.gameManager.PlayerDataPool.WarPetData;
    
    /// <summary>
    /// Skill ids to show in the slots, built in InitSkillIcon from the sect skills and the ShenTong
    /// list; entries are only appended, never cleared in this class.
    /// </summary>
    protected List<int> m_OwnUsedSkills = new List<int>();
    
    /// <summary>
    /// Binds fields to widgets by fixed position in the attribute list, so the prefab's list order
    /// must match these indexes exactly. Then it wires the click and change callbacks.
    /// </summary>
    private void InitInspector()
    {
        // GetAttrList is inherited; m_lstGameObj holds the panel's objects and m_lstUIButton the
        // seven skill-toggle buttons used at the end.
        AttributeList attrList = GetAttrList();
        var lstGo = attrList.m_lstGameObj;
        this.m_HpPercent = (lstGo[0].GetComponent<UILabel>());
        this.m_HpSlider = (lstGo[1].GetComponent<UISlider>());
        this.m_CombatArea_Hight = (lstGo[2]);
        this.m_CombatArea_Middle = (lstGo[3]);
        this.m_CombatArea_Low = (lstGo[4]);
        this.m_CombatSkill_1 = (lstGo[5]);
        this.m_CombatSkill_2 = (lstGo[6]);
        this.m_CombatSkill_3 = (lstGo[7]);
        this.m_CombatSkill_4 = (lstGo[8]);
        this.m_CombatSkill_5 = (lstGo[9]);
        this.m_Skill_1 = (lstGo[10]);
        this.m_Skill_2 = (lstGo[11]);
        this.m_Skill_3 = (lstGo[12]);
        this.m_Skill_4 = (lstGo[13]);
        this.m_Skill_5 = (lstGo[14]);
        this.m_AutoSaleSwitch = (lstGo[16]);
        this.m_AutoReliveSwitch = (lstGo[17]);
        this.m_AutoTunShiSwitch = (lstGo[18]);
        this.m_AutoCombatAFKSwitch = (lstGo[19]);
        this.m_WhileBtn = (lstGo[20]);
        this.m_BlueBtn = (lstGo[21]);
        this.m_DiamondBtn = (lstGo[22]);
        this.m_YaoBtn = (lstGo[23]);
        this.m_OtherBtn = (lstGo[24]);
        this.m_TimeLabel = (lstGo[25].GetComponent<UILabel>());
        this.m_AddTimeBtn = (lstGo[26].GetComponent<UISprite>());
        this.m_ShakeCameraBtn = (lstGo[27]);
        this.m_CombatSkill_6 = (lstGo[28]);
        this.m_Skill_6 = (lstGo[29]);
        this.m_AutoBuySwitch = (lstGo[30]);
        this.m_BigSkillCamAnimBtn = (lstGo[31]);
        this.m_Skill_7 = (lstGo[32]);
        this.m_CombatSkill_7 = (lstGo[33]);
        // Slot 7 is hidden when bit 554 of FunctionOpen is clear. The check below can still
        // re-show it, but CheckSkill runs later in Awake and applies both conditions together, so
        // its result is the final one.
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 554))
        {
            this.m_Skill_7.SetActive(false);
        }
        if (Singleton<ObjManager>.Instance.MainPlayer.ShowWarPetId > 0 && this.WarPetData.IsHaveActiveSkill())
        {
            this.m_Skill_7.SetActive(true);
            this.InitWarPetSkillIcon();
        }
        // The slider's onChange also fires during InitHpUsed, which m_bInitSlider accounts for.
        this.m_HpSlider.onChange.Add(new EventDelegate(SetHpCurPercent));
        this.m_CombatArea_Hight.GetComponent<UIButton>().onClick.Add(new EventDelegate(SetCombatArea_Hight));
        this.m_CombatArea_Middle.GetComponent<UIButton>().onClick.Add(new EventDelegate(SetCombatArea_Middle));
        this.m_CombatArea_Low.GetComponent<UIButton>().onClick.Add(new EventDelegate(SetCombatArea_Low));
        // Each switch has two children, and both are bound to the same handler, so a click on
        // either child toggles the setting.
        this.m_AutoSaleSwitch.transform.GetChild(0).GetComponent<UIButton>().onClick.Add(new EventDelegate(AutoSaleBtnOnClick));
        this.m_AutoSaleSwitch.transform.GetChild(1).GetComponent<UIButton>().onClick.Add(new EventDelegate(AutoSaleBtnOnClick));
        this.m_AutoReliveSwitch.transform.GetChild(0).GetComponent<UIButton>().onClick.Add(new EventDelegate(ReliveBtnOnClick));
        this.m_AutoReliveSwitch.transform.GetChild(1).GetComponent<UIButton>().onClick.Add(new EventDelegate(ReliveBtnOnClick));
        this.m_AutoTunShiSwitch.transform.GetChild(0).GetComponent<UIButton>().onClick.Add(new EventDelegate(TunSHiBtnOnClick));
        this.m_AutoTunShiSwitch.transform.GetChild(1).GetComponent<UIButton>().onClick.Add(new EventDelegate(TunSHiBtnOnClick));
        this.m_AutoCombatAFKSwitch.transform.GetChild(0).GetComponent<UIButton>().onClick.Add(new EventDelegate(AutoCombatAFKBtnOnClick));
        this.m_AutoCombatAFKSwitch.transform.GetChild(1).GetComponent<UIButton>().onClick.Add(new EventDelegate(AutoCombatAFKBtnOnClick));
        this.m_AutoBuySwitch.transform.GetChild(0).GetComponent<UIButton>().onClick.Add(new EventDelegate(AutoBuyBtnOnClick));
        this.m_AutoBuySwitch.transform.GetChild(1).GetComponent<UIButton>().onClick.Add(new EventDelegate(AutoBuyBtnOnClick));
        this.m_AddTimeBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(AddTimeBtnOnClick));
        this.m_ShakeCameraBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(ShakeCameraBtnOnClick));
        m_BigSkillCamAnimBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(BigSkillCamAnimBtnOnClick));
        // Button n in m_lstUIButton maps to SetCombatSkill_{n+1}, which toggles bit n+1 of
        // AutoCombatSkillUseDrug.
        attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(SetCombatSkill_1));
        attrList.m_lstUIButton[1].onClick.Add(new EventDelegate(SetCombatSkill_2));
        attrList.m_lstUIButton[2].onClick.Add(new EventDelegate(SetCombatSkill_3));
        attrList.m_lstUIButton[3].onClick.Add(new EventDelegate(SetCombatSkill_4));
        attrList.m_lstUIButton[4].onClick.Add(new EventDelegate(SetCombatSkill_5));
        attrList.m_lstUIButton[5].onClick.Add(new EventDelegate(SetCombatSkill_6));
        attrList.m_lstUIButton[6].onClick.Add(new EventDelegate(SetCombatSkill_7));
    }

    /// <summary>
    /// Runs the Init steps in a fixed order. InitInspector must come first. CheckSkill follows
    /// InitSkillIcon and InitInspector, so its visibility choices override theirs. It ends by
    /// calling OnEnable to register the listeners and draw the time label.
    /// </summary>
    public override void Awake()
    {
        InitInspector();
        InitHpUsed();
        InitCombatArea();
        InitSkillIcon();
        InitAutoCombat();
        CheckSkill();
        InitAutoBuy();
        InitAutoSale();
        InitAutoTunShi();
        InitAutoRelive();
        InitShakeCamera();
        InitBigSkillCamAnim();
        InitAutoCombatWhenAFK();
        OnEnable();
    }

    /// <summary>
    /// Registers UpdateGuaJiSet for per-setting refreshes and InitGuaJiTime for time changes, then
    /// draws the remaining time once.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int, int>(EEventType.Event_UpdateGuaJiSet, UpdateGuaJiSet);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateOCTime, InitGuaJiTime);
        InitGuaJiTime();
    }

    /// <summary>
    /// Removes exactly the two handlers that OnEnable registered, with the same event types and
    /// delegates.
    /// </summary>
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int, int>(EEventType.Event_UpdateGuaJiSet, UpdateGuaJiSet);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateOCTime, InitGuaJiTime);
    }

    /// <summary>
    /// Delegates to OnDisable so the event manager keeps no handlers pointing at a destroyed panel.
    /// </summary>
    public override void OnDestroy()
    {
        OnDisable();
    }

    /// <summary>
    /// Any value above 0 in the stored preference counts as on; 0 or below counts as off.
    /// </summary>
    private void InitBigSkillCamAnim()
    {
        if (PlayerPreferenceData.BigSkillCamAnim > 0)
        {
            SetSelectTrue(m_BigSkillCamAnimBtn);
        }
        else
        {
            SetSelectFalse(m_BigSkillCamAnimBtn);
        }
    }

    /// <summary>
    /// Reads the stored value before writing it, so each click flips the preference between 0 and 1
    /// and redraws the marker to match.
    /// </summary>
    public void BigSkillCamAnimBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        if (PlayerPreferenceData.BigSkillCamAnim > 0)
        {
            PlayerPreferenceData.BigSkillCamAnim = 0;
            SetSelectFalse(m_BigSkillCamAnimBtn);
        }
        else
        {
            PlayerPreferenceData.BigSkillCamAnim = 1;
            SetSelectTrue(m_BigSkillCamAnimBtn);
        }
    }
    
    /// <summary>
    /// Same on/off rule as InitBigSkillCamAnim: above 0 means on.
    /// </summary>
    private void InitShakeCamera()
    {
        if (PlayerPreferenceData.CombatShakeCamera > 0)
        {
            SetSelectTrue(m_ShakeCameraBtn);
        }
        else
        {
            SetSelectFalse(m_ShakeCameraBtn);
        }
    }

    /// <summary>
    /// Flips CombatShakeCamera between 0 and 1 and moves the selection marker with it.
    /// </summary>
    public void ShakeCameraBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        if (PlayerPreferenceData.CombatShakeCamera > 0)
        {
            PlayerPreferenceData.CombatShakeCamera = 0;
            SetSelectFalse(m_ShakeCameraBtn);
        }
        else
        {
            PlayerPreferenceData.CombatShakeCamera = 1;
            SetSelectTrue(m_ShakeCameraBtn);
        }
    }

    /// <summary>
    /// Shows the stored HP threshold as a percent. For example, a stored 30 gives the label "30%"
    /// and a slider value of 0.3.
    /// </summary>
    private void InitHpUsed()
    {
        int hpPercent = PlayerPreferenceData.AutoCombatHpUseDrug;
        // Must be set before the slider value changes, so the onChange it may trigger is treated
        // as initialisation and plays no sound.
        m_bInitSlider = true;
        m_HpPercent.text = hpPercent + "%";
        m_HpSlider.value = (float)hpPercent / 100f;
    }

    /// <summary>
    /// Converts the slider position into a whole percent from 1 to 99, shows it and hands it to
    /// GameSettingManager.
    /// </summary>
    public void SetHpCurPercent()
    {
        if (m_HpSlider != null)
        {
            // A user drag plays the sound. The one call marked by InitHpUsed only clears the flag.
            if(!m_bInitSlider)
                GameManager.gameManager.SoundManager.PlaySoundEffect(23030, 1f);
            else
            {
                m_bInitSlider = false;
            }
            // Examples: 0.004 rounds to 0 and is raised to 1; 1.0 gives 100 and is lowered to 99.
            // So neither 0 nor 100 ever reaches the setting manager.
            int hpPercent = Mathf.RoundToInt(m_HpSlider.value * 100f);
            if (hpPercent < 1)               
            {
                hpPercent = 1;
            }
            
            if (hpPercent > 99)
            {
                hpPercent = 99;
            }

            m_HpPercent.text = hpPercent + "%";
            GameManager.gameManager.GameSettingManager.SetHupUsedPercent(hpPercent);
        }
    }

    /// <summary>
    /// Only the stored ranges 10, 15 and 20 are handled, mapping to Low, Middle and Hight. Any
    /// other value leaves the markers as they are and calls no setter.
    /// </summary>
    private void InitCombatArea()
    {
        // Besides drawing the marker, each case also re-applies the range through
        // GameSettingManager.
        switch (PlayerPreferenceData.AutoCombatRange)
        {
            case 10:
                SetSelectTrue(m_CombatArea_Low);
                SetSelectFalse(m_CombatArea_Middle);
                SetSelectFalse(m_CombatArea_Hight);
                GameManager.gameManager.GameSettingManager.SetCombatArea_Low();
                break;
            case 15:
                SetSelectTrue(m_CombatArea_Middle);
                SetSelectFalse(m_CombatArea_Low);
                SetSelectFalse(m_CombatArea_Hight);
                GameManager.gameManager.GameSettingManager.SetCombatArea_Middle();
                break;
            case 20:
                SetSelectTrue(m_CombatArea_Hight);
                SetSelectFalse(m_CombatArea_Middle);
                SetSelectFalse(m_CombatArea_Low);
                GameManager.gameManager.GameSettingManager.SetCombatArea_Hight();
                break;
        }
    }

    /// <summary>
    /// The three area handlers keep exactly one marker active: the chosen one is turned on, the
    /// other two are turned off.
    /// </summary>
    public void SetCombatArea_Hight()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        SetSelectTrue(m_CombatArea_Hight);
        SetSelectFalse(m_CombatArea_Middle);
        SetSelectFalse(m_CombatArea_Low);
        GameManager.gameManager.GameSettingManager.SetCombatArea_Hight();
    }

    public void SetCombatArea_Middle()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        SetSelectTrue(m_CombatArea_Middle);
        SetSelectFalse(m_CombatArea_Low);
        SetSelectFalse(m_CombatArea_Hight);
        GameManager.gameManager.GameSettingManager.SetCombatArea_Middle();
    }

    public void SetCombatArea_Low()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        SetSelectTrue(m_CombatArea_Low);
        SetSelectFalse(m_CombatArea_Middle);
        SetSelectFalse(m_CombatArea_Hight);
        GameManager.gameManager.GameSettingManager.SetCombatArea_Low();
    }

    /// <summary>
    /// Bits 1 to 7 of AutoCombatSkillUseDrug each drive the selection marker of the matching
    /// m_CombatSkill object.
    /// </summary>
    private void InitAutoCombat()
    {
        int autoCombatSkillUseDrug = PlayerPreferenceData.AutoCombatSkillUseDrug;
        if (BitOperator.GetBitFlag(autoCombatSkillUseDrug, 1))
        {
            SetSelectTrue(m_CombatSkill_1);
        }
        else
        {
            SetSelectFalse(m_CombatSkill_1);
        }

        if (BitOperator.GetBitFlag(autoCombatSkillUseDrug, 2))
        {
            SetSelectTrue(m_CombatSkill_2);
        }
        else
        {
            SetSelectFalse(m_CombatSkill_2);
        }

        if (BitOperator.GetBitFlag(autoCombatSkillUseDrug, 3))
        {
            SetSelectTrue(m_CombatSkill_3);
        }
        else
        {
            SetSelectFalse(m_CombatSkill_3);
        }

        if (BitOperator.GetBitFlag(autoCombatSkillUseDrug, 4))
        {
            SetSelectTrue(m_CombatSkill_4);
        }
        else
        {
            SetSelectFalse(m_CombatSkill_4);
        }

        if (BitOperator.GetBitFlag(autoCombatSkillUseDrug, 5))
        {
            SetSelectTrue(m_CombatSkill_5);
        }
        else
        {
            SetSelectFalse(m_CombatSkill_5);
        }
        
        if (BitOperator.GetBitFlag(autoCombatSkillUseDrug, 6))
        {
            SetSelectTrue(m_CombatSkill_6);
        }
        else
        {
            SetSelectFalse(m_CombatSkill_6);
        }
        
        if (BitOperator.GetBitFlag(autoCombatSkillUseDrug, 7))
        {
            SetSelectTrue(m_CombatSkill_7);
        }
        else
        {
            SetSelectFalse(m_CombatSkill_7);
        }
    }

    /// <summary>
    /// Reads the stored bit before changing anything. The marker is redrawn here, and the inverse
    /// value is sent to SetAutoCombatSet with the same index. SetCombatSkill_2 to _7 repeat this
    /// with indexes 2 to 7.
    /// </summary>
    public void SetCombatSkill_1()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        if (BitOperator.GetBitFlag(PlayerPreferenceData.AutoCombatSkillUseDrug, 1))
        {
            SetSelectFalse(m_CombatSkill_1);
            GameManager.gameManager.GameSettingManager.SetAutoCombatSet(1, false);
        }
        else
        {
            SetSelectTrue(m_CombatSkill_1);
            GameManager.gameManager.GameSettingManager.SetAutoCombatSet(1, true);
        }
    }

    public void SetCombatSkill_2()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        if (BitOperator.GetBitFlag(PlayerPreferenceData.AutoCombatSkillUseDrug, 2))
        {
            SetSelectFalse(m_CombatSkill_2);
            GameManager.gameManager.GameSettingManager.SetAutoCombatSet(2, false);
        }
        else
        {
            SetSelectTrue(m_CombatSkill_2);
            GameManager.gameManager.GameSettingManager.SetAutoCombatSet(2, true);
        }
    }

    public void SetCombatSkill_3()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        if (BitOperator.GetBitFlag(PlayerPreferenceData.AutoCombatSkillUseDrug, 3))
        {
            SetSelectFalse(m_CombatSkill_3);
            GameManager.gameManager.GameSettingManager.SetAutoCombatSet(3, false);
        }
        else
        {
            SetSelectTrue(m_CombatSkill_3);
            GameManager.gameManager.GameSettingManager.SetAutoCombatSet(3, true);
        }
    }

    public void SetCombatSkill_4()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        if (BitOperator.GetBitFlag(PlayerPreferenceData.AutoCombatSkillUseDrug, 4))
        {
            SetSelectFalse(m_CombatSkill_4);
            GameManager.gameManager.GameSettingManager.SetAutoCombatSet(4, false);
        }
        else
        {
            SetSelectTrue(m_CombatSkill_4);
            GameManager.gameManager.GameSettingManager.SetAutoCombatSet(4, true);
        }
    }

    public void SetCombatSkill_5()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        if (BitOperator.GetBitFlag(PlayerPreferenceData.AutoCombatSkillUseDrug, 5))
        {
            SetSelectFalse(m_CombatSkill_5);
            GameManager.gameManager.GameSettingManager.SetAutoCombatSet(5, false);
        }
        else
        {
            SetSelectTrue(m_CombatSkill_5);
            GameManager.gameManager.GameSettingManager.SetAutoCombatSet(5, true);
        }
    }

    public void SetCombatSkill_6()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        if (BitOperator.GetBitFlag(PlayerPreferenceData.AutoCombatSkillUseDrug, 6))
        {
            SetSelectFalse(m_CombatSkill_6);
            GameManager.gameManager.GameSettingManager.SetAutoCombatSet(6, false);
        }
        else
        {
            SetSelectTrue(m_CombatSkill_6);
            GameManager.gameManager.GameSettingManager.SetAutoCombatSet(6, true);
        }
    }

    public void SetCombatSkill_7()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        if (BitOperator.GetBitFlag(PlayerPreferenceData.AutoCombatSkillUseDrug, 7))
        {
            SetSelectFalse(m_CombatSkill_7);
            GameManager.gameManager.GameSettingManager.SetAutoCombatSet(7, false);
        }
        else
        {
            SetSelectTrue(m_CombatSkill_7);
            GameManager.gameManager.GameSettingManager.SetAutoCombatSet(7, true);
        }
    }

    /// <summary>
    /// Shows or hides each skill slot from FunctionOpen bits. Slot 4 follows bit 64 and slot 5
    /// follows bit 44.
    /// </summary>
    private void CheckSkill()
    {
        byte[] functionOpen = GameManager.gameManager.PlayerDataPool.FunctionOpen;
        if (BitOperator.GetBitFlag(functionOpen, 140))
        {
            m_Skill_1.SetActive(true);
        }
        else
        {
            m_Skill_1.SetActive(false);
        }

        if (BitOperator.GetBitFlag(functionOpen, 42))
        {
            m_Skill_2.SetActive(true);
        }
        else
        {
            m_Skill_2.SetActive(false);
        }

        if (BitOperator.GetBitFlag(functionOpen, 43))
        {
            m_Skill_3.SetActive(true);
        }
        else
        {
            m_Skill_3.SetActive(false);
        }

        if (BitOperator.GetBitFlag(functionOpen, 44))
        {
            m_Skill_5.SetActive(true);
        }
        else
        {
            m_Skill_5.SetActive(false);
        }

        if (BitOperator.GetBitFlag(functionOpen, 64))
        {
            m_Skill_4.SetActive(true);
        }
        else
        {
            m_Skill_4.SetActive(false);
        }

        // Slot 7 needs bit 554, a shown war pet id above 0 and an active war pet skill. If any one
        // is missing, it is hidden.
        if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 554) && Singleton<ObjManager>.Instance.MainPlayer.ShowWarPetId > 0 && this.WarPetData.IsHaveActiveSkill())
        {
            m_Skill_7.SetActive(true);
        }
        else
        {
            m_Skill_7.SetActive(false);
        }
        
        // Slot 6 visibility is decided separately, from the star-soul learn state.
        CheckStarSoulSkill() ;
    }

    /// <summary>
    /// Slot 6 visibility mirrors IsStarSoulSkillLearn only. The icon itself is set in
    /// InitStarSoulSkillIcon.
    /// </summary>
    private void CheckStarSoulSkill()
    {
        // 只展示激活的星魂技能
        var bActive = GameManager.gameManager.PlayerDataPool.XingHunData.IsStarSoulSkillLearn();
        m_Skill_6.SetActive(bActive);
    }

    /// <summary>
    /// Slot indexes 1 to 7 select m_Skill_1 to m_Skill_7; any other index does nothing. Each slot
    /// object needs a child named "SkillIcon" with a UISprite.
    /// </summary>
    private void SetSkillIcon(int nIndex, string vIcon)
    {
        UISprite uisprite = null;
        switch (nIndex)
        {
            case 1:
                uisprite = m_Skill_1.transform.Find("SkillIcon").GetComponent<UISprite>();
                break;
            case 2:
                uisprite = m_Skill_2.transform.Find("SkillIcon").GetComponent<UISprite>();
                break;
            case 3:
                uisprite = m_Skill_3.transform.Find("SkillIcon").GetComponent<UISprite>();
                break;
            case 4:
                uisprite = m_Skill_4.transform.Find("SkillIcon").GetComponent<UISprite>();
                break;
            case 5:
                uisprite = m_Skill_5.transform.Find("SkillIcon").GetComponent<UISprite>();
                break;
            case 6:
                uisprite = m_Skill_6.transform.Find("SkillIcon").GetComponent<UISprite>();
                break;
            case 7:
                uisprite = m_Skill_7.transform.Find("SkillIcon").GetComponent<UISprite>();
                break;
        }

        // Stays null only for an index outside 1 to 7, which skips the icon update.
        if (uisprite != null)
        {
            UIManager.SetSkillIcon(uisprite, vIcon);
        }
    }

    /// <summary>
    /// Builds m_OwnUsedSkills and then sets icons for slots 1 onward from MenPaiSkills. Finally,
    /// the star-soul icon may replace slot 6.
    /// </summary>
    private void InitSkillIcon()
    {
        SkillUsedSymbolNum = GetUsedSkillValueSymbolByMenPai();
        // Reads MenPaiSkills indexes 0 to 5, so the list needs at least six entries.
        for (int index = 0; index < 6; index++)
        {
            int skillId = GameManager.gameManager.PlayerDataPool.MenPaiSkills[index];
            bool bAddSkill = true;
            // A ShenTong id counts as a variant of a sect skill when both share the same id / 100.
            // For example, 10205 and 10203 both give 102.
            List<int> shenTongs = GameManager.gameManager.PlayerDataPool.GetShenTongList();
            for (int i = 0; i < shenTongs.Count; i++)
            {
                // Every matching ShenTong is added, not just the first, and a match stops the base
                // skill from being added.
                if (shenTongs[i] / 100 == skillId / 100)
                {
                    m_OwnUsedSkills.Add(shenTongs[i]);
                    bAddSkill = false;
                }
            }

            // Used only when no ShenTong shares the skill's group.
            if (bAddSkill)
            {
                m_OwnUsedSkills.Add(skillId);
            }
        }

        List<int> menPaiSkills = GameManager.gameManager.PlayerDataPool.MenPaiSkills;
        // Starts at 1, so entry i fills slot i and entry 0 gets no icon. Entries past 7 fall
        // outside SetSkillIcon's cases and are ignored.
        for (int i = 1; i < menPaiSkills.Count; i++)
        {
            FB_SkillEx skillEx = FB_SkillExProvider.Instance.GetDataById(menPaiSkills[i]);
            if (skillEx == null)
            {
                LogModule.ErrorLog("FB_SkillEx表中不存在id:" + menPaiSkills[i]);
                continue;
            }

            FB_SkillBase skillBase = FB_SkillBaseProvider.Instance.GetDataById(skillEx.BaseId);
            if (skillBase == null)
            {
                LogModule.ErrorLog("FB_SkillBase表中不存在id:" + skillEx.BaseId);
                continue;
            }

            // The base-table icon is used when the sect skill itself is owned. Otherwise the icon
            // comes from the first owned skill in the same id / 100 group.
            if (m_OwnUsedSkills.Contains(menPaiSkills[i]))
                SetSkillIcon(i, skillBase.Icon);
            else
                SetSkillIcon(i, GetUsedSTIconName(menPaiSkills[i]));
        }
        
        // Called last so that, when active, the star-soul icon overrides whatever slot 6 got
        // above.
        InitStarSoulSkillIcon();
    }

    /// <summary>
    /// Does nothing unless a war pet is selected (SelectId above 0). If an active skill is found,
    /// it shows slot 7 and sets its icon.
    /// </summary>
    private void InitWarPetSkillIcon()
    {
        if (this.WarPetData.SelectId > 0)
        {
            List<SMDWarPetSkillData> skillList = this.WarPetData.GetWarPetSkillData(this.WarPetData.SelectId);

            SMDWarPetSkillData activeSkill = null;
            // No break, so when several entries have Component 0, the last one in the list is
            // used.
            for (int i = 0; i < skillList.Count; i++)
            {
                if (skillList[i].Component == 0)
                {
                    activeSkill = skillList[i];
                }
            }

            if (activeSkill != null)
            {
                m_Skill_7.SetActive(true);
                Transform uISprite = m_Skill_7.transform.Find("SkillIcon");
                if (uISprite != null)
                {
                    FB_WarPetSkill skillDataById = FB_WarPetSkillProvider.Instance.GetDataById(activeSkill.SkillTabId);
                    UIManager.SetSkillIcon(uISprite.GetComponent<UISprite>(), skillDataById.Icon);
                }
            }
        }
    }

    /// <summary>
    /// Exits early when bit 197 is clear, the occupation row is missing or the star-soul skill row
    /// is missing. In those cases slot 6 keeps its earlier icon.
    /// </summary>
    private void InitStarSoulSkillIcon()
    {
        // 功能未开启，就不初始化了
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen,
                197))
            return;

        // 初始化星魂技能
        int occupationId = GameManager.gameManager.PlayerDataPool.AttrData.MenPai;
        // Looked up by the player's MenPai value from AttrData.
        FB_OccupationBase menpaiData =
            FB_OccupationBaseProvider.Instance.GetDataById(occupationId);
        if (menpaiData == null)
            return;
        // 获取门派的星魂技能
        int skillId = menpaiData.StarSoulSkillId;
        FB_SkillEx starSoulSkillData = FB_SkillExProvider.Instance.GetDataById(skillId);

        if (starSoulSkillData == null)
            return;

        // 是否已经激活星魂技能?
        List<SMDZhuanJingUnitData> zhuan = GameManager.gameManager.PlayerDataPool.XingHunData.ZhuanJingList;
        // Becomes true when any ZhuanJing entry's Id equals the first-level star-soul id worked
        // out below. A null list or null entries count as no match.
        bool bActive = false;
        if (zhuan != null)
        {
            for (int i = 0; i < zhuan.Count; i++)
            {
                SMDZhuanJingUnitData zhuanjing = zhuan[i];
                if (zhuanjing == null)
                    continue;
                // 当前门派id 的星魂技能一级id
                var nowStarSoulSkillFirstId = occupationId / 10 * 100 + 1;
                // The first-level id uses integer division: occupationId 23 gives 23 / 10 * 100 +
                // 1 = 201.
                if (zhuanjing.Id == nowStarSoulSkillFirstId)
                {
                    bActive = true;
                    break;
                }
            }
        }

        // Without a match, slot 6 keeps the icon set by InitSkillIcon.
        if (bActive)
            SetSkillIcon(6, starSoulSkillData.Icon);
    }

    /// <summary>
    /// Returns decimal digit i of SkillUsedSymbolNum, counting from the ones place. For 123456, i =
    /// 0 gives 6, i = 2 gives 4 and i = 5 gives 1.
    /// </summary>
    private int GetByteOfSkillSymbol(int i)
    {
        int result;
        switch (i)
        {
            case 0:
                result = this.SkillUsedSymbolNum % 10;
                break;
            case 1:
                result = this.SkillUsedSymbolNum % 100 / 10;
                break;
            case 2:
                result = this.SkillUsedSymbolNum % 1000 / 100;
                break;
            case 3:
                result = this.SkillUsedSymbolNum % 10000 / 1000;
                break;
            case 4:
                result = this.SkillUsedSymbolNum % 100000 / 10000;
                break;
            case 5:
                // No modulo here, so a value of 1,000,000 or more yields more than one digit for i
                // = 5.
                result = this.SkillUsedSymbolNum / 100000;
                break;
            // Any index outside 0 to 5 returns 1, not a digit.
            default:
                result = 1;
                break;
        }

        return result;
    }

    /// <summary>
    /// SelectRoleNum 0 to 3 picks one of four stored preference values; any other role number gives
    /// 0.
    /// </summary>
    private int GetUsedSkillValueSymbolByMenPai()
    {
        int result;
        switch (GameManager.gameManager.SelectRoleNum)
        {
            case 0:
                result = PlayerPreferenceData.UsedSkillValueSymbolJL;
                break;
            case 1:
                result = PlayerPreferenceData.UsedSkillValueSymbolLX;
                break;
            case 2:
                result = PlayerPreferenceData.UsedSkillValueSymbolQM;
                break;
            case 3:
                result = PlayerPreferenceData.UsedSkillValueSymbolQL;
                break;
            default:
                result = 0;
                break;
        }

        return result;
    }

    /// <summary>
    /// Returns the FB_SkillEx icon of the first owned skill whose id / 100 matches skillId / 100.
    /// If nothing matches, it returns null, and SetSkillIcon passes that on to
    /// UIManager.SetSkillIcon as is.
    /// </summary>
    private string GetUsedSTIconName(int skillId)
    {
        string result = null;
        for (int i = 0; i < this.m_OwnUsedSkills.Count; i++)
        {
            if (this.m_OwnUsedSkills[i] / 100 == skillId / 100)
            {
                result = FB_SkillExProvider.Instance.GetDataById(this.m_OwnUsedSkills[i]).Icon;
                break;
            }
        }

        return result;
    }

    /// <summary>
    /// The first child of a toggle object is its selection marker. It is deactivated only when
    /// active, so repeat calls change nothing.
    /// </summary>
    private void SetSelectFalse(GameObject vObj)
    {
        GameObject selcetObj = vObj.transform.GetChild(0).gameObject;
        if (selcetObj.activeSelf)
            selcetObj.SetActive(false);
    }

    /// <summary>
    /// Counterpart of SetSelectFalse: activates the first-child marker only if it is not already
    /// active.
    /// </summary>
    private void SetSelectTrue(GameObject vObj)
    {
        GameObject selcetObj = vObj.transform.GetChild(0).gameObject;
        if (!selcetObj.activeSelf)
            selcetObj.SetActive(true);
    }

    /// <summary>
    /// Handler for Event_UpdateGuaJiSet. nType picks the widget (1 to 5 are the drop buttons, 6 to
    /// 9 the switches), and bit nType of nGuaJieVaule gives its new state.
    /// </summary>
    private void UpdateGuaJiSet(int nType, int nGuaJieVaule)
    {
        // For example, nType 7 with bit 7 set in the value shows the auto-sale switch's "Open"
        // child.
        bool bFlag = BitOperator.GetBitFlag(nGuaJieVaule, nType);
        switch (nType)
        {
            case 1:
                UpdateDropBtn(m_WhileBtn, bFlag);
                return;
            case 2:
                UpdateDropBtn(m_BlueBtn, bFlag);
                return;
            case 3:
                UpdateDropBtn(m_DiamondBtn, bFlag);
                return;
            case 4:
                UpdateDropBtn(m_YaoBtn, bFlag);
                return;
            case 5:
                UpdateDropBtn(m_OtherBtn, bFlag);
                return;
            case 6:
                UpdateSwitchItem(m_AutoBuySwitch, bFlag);
                return;
            case 7:
                UpdateSwitchItem(m_AutoSaleSwitch, bFlag);
                return;
            case 8:
                UpdateSwitchItem(m_AutoTunShiSwitch, bFlag);
                return;
            case 9:
                UpdateSwitchItem(m_AutoReliveSwitch, bFlag);
                break;
            // Types outside 1 to 9 change nothing.
            default:
                return;
        }
    }

    /// <summary>
    /// Draws the five drop buttons from the current GuaJi flags, using the same pairings as
    /// UpdateGuaJiSet types 1 to 5.
    /// </summary>
    private void InitAutoDropItem()
    {
        bool isOpen = GameManager.gameManager.IsGuaJiOpen(EGuaJiGameSetType.DropMoreColor);
        UpdateDropBtn(m_WhileBtn, isOpen);
        bool isOpen2 = GameManager.gameManager.IsGuaJiOpen(EGuaJiGameSetType.DropHugeColor);
        UpdateDropBtn(m_BlueBtn, isOpen2);
        bool isOpen3 = GameManager.gameManager.IsGuaJiOpen(EGuaJiGameSetType.DropWordColor);
        UpdateDropBtn(m_DiamondBtn, isOpen3);
        bool isOpen4 = GameManager.gameManager.IsGuaJiOpen(EGuaJiGameSetType.DropExtrColor);
        UpdateDropBtn(m_YaoBtn, isOpen4);
        bool isOpen5 = GameManager.gameManager.IsGuaJiOpen(EGuaJiGameSetType.DropOther);
        UpdateDropBtn(m_OtherBtn, isOpen5);
    }

    /// <summary>
    /// Unlike SetSelectTrue/False, this sets the marker directly from the flag, whatever its
    /// current state.
    /// </summary>
    private void UpdateDropBtn(GameObject vBtn, bool bSet)
    {
        vBtn.transform.GetChild(0).gameObject.SetActive(bSet);
    }

    /// <summary>
    /// Switch objects need children named "Open" and "Close"; exactly one of them is shown.
    /// </summary>
    private void UpdateSwitchItem(GameObject vSwitch, bool bIsOpen)
    {
        vSwitch.transform.Find("Open").gameObject.SetActive(bIsOpen);
        vSwitch.transform.Find("Close").gameObject.SetActive(!bIsOpen);
    }

    /// <summary>
    /// Matches vObj by reference against the five drop buttons and requests the inverse of that
    /// button's GuaJi flag. An unmatched object still plays the sound but changes nothing. The
    /// button itself is redrawn only through UpdateGuaJiSet.
    /// </summary>
    public void DropItemBtnOnClick(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        if (vObj == m_WhileBtn)
        {
            bool isOpen = GameManager.gameManager.IsGuaJiOpen(EGuaJiGameSetType.DropMoreColor);
            GameManager.gameManager.GameSettingManager.SetGuaJiParam(EGuaJiGameSetType.DropMoreColor, !isOpen);
        }
        else
        {
            if (vObj == m_BlueBtn)
            {
                bool isOpen2 = GameManager.gameManager.IsGuaJiOpen(EGuaJiGameSetType.DropHugeColor);
                GameManager.gameManager.GameSettingManager.SetGuaJiParam(EGuaJiGameSetType.DropHugeColor, !isOpen2);
            }
            else
            {
                if (vObj == m_DiamondBtn)
                {
                    bool isOpen3 = GameManager.gameManager.IsGuaJiOpen(EGuaJiGameSetType.DropWordColor);
                    GameManager.gameManager.GameSettingManager.SetGuaJiParam(EGuaJiGameSetType.DropWordColor,
                        !isOpen3);
                }
                else
                {
                    if (vObj == m_YaoBtn)
                    {
                        bool isOpen4 = GameManager.gameManager.IsGuaJiOpen(EGuaJiGameSetType.DropExtrColor);
                        GameManager.gameManager.GameSettingManager.SetGuaJiParam(EGuaJiGameSetType.DropExtrColor,
                            !isOpen4);
                    }
                    else
                    {
                        if (vObj == m_OtherBtn)
                        {
                            bool isOpen5 = GameManager.gameManager.IsGuaJiOpen(EGuaJiGameSetType.DropOther);
                            GameManager.gameManager.GameSettingManager.SetGuaJiParam(EGuaJiGameSetType.DropOther,
                                !isOpen5);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Toggles the GuaJiScvae flag to the inverse of its current value; no widget is redrawn here.
    /// </summary>
    public void DropItemSwitchBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        bool isOpen = GameManager.gameManager.IsGuaJiOpen(EGuaJiGameSetType.GuaJiScvae);
        GameManager.gameManager.GameSettingManager.SetGuaJiParam(EGuaJiGameSetType.GuaJiScvae, !isOpen);
    }

    /// <summary>
    /// The auto-buy, auto-sale, TunShi and relive switches each draw from one GuaJi flag in their
    /// Init method. Their click handlers only request the toggle, so the visuals change later
    /// through UpdateGuaJiSet types 6 to 9.
    /// </summary>
    private void InitAutoBuy()
    {
        bool isOpen = GameManager.gameManager.IsGuaJiOpen(EGuaJiGameSetType.AutoBuyDrug);
        UpdateSwitchItem(m_AutoBuySwitch, isOpen);
    }

    public void AutoBuyBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        // Reads the current flag first, so the request always asks for the opposite state.
        bool isOpen = GameManager.gameManager.IsGuaJiOpen(EGuaJiGameSetType.AutoBuyDrug);
        GameManager.gameManager.GameSettingManager.SetGuaJiParam(EGuaJiGameSetType.AutoBuyDrug, !isOpen);
    }

    private void InitAutoSale()
    {
        bool isOpen = GameManager.gameManager.IsGuaJiOpen(EGuaJiGameSetType.AutoSellItem);
        UpdateSwitchItem(m_AutoSaleSwitch, isOpen);
    }

    public void AutoSaleBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        bool isOpen = GameManager.gameManager.IsGuaJiOpen(EGuaJiGameSetType.AutoSellItem);
        GameManager.gameManager.GameSettingManager.SetGuaJiParam(EGuaJiGameSetType.AutoSellItem, !isOpen);
    }

    private void InitAutoTunShi()
    {
        bool isOpen = GameManager.gameManager.IsGuaJiOpen(EGuaJiGameSetType.AutoUseTunShi);
        UpdateSwitchItem(m_AutoTunShiSwitch, isOpen);
    }

    /// <summary>
    /// The sound plays before the checks, so a refused click still makes a sound.
    /// </summary>
    public void TunSHiBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        // The FunctionOpen bit 68 check comes before the level check, so a player failing both
        // sees only tip 60008.
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 68))
        {
            MessageTipManager.ShowTips(60008);
            return;
        }
        // Levels below 80 are refused with a tip; level 80 itself passes.
        if (GameManager.gameManager.PlayerDataPool.AttrData.Level < 80)
        {
            MessageTipManager.ShowTips(1662263);
            return;
        }
        // Only reached when both checks pass.
        bool isOpen = GameManager.gameManager.IsGuaJiOpen(EGuaJiGameSetType.AutoUseTunShi);
        GameManager.gameManager.GameSettingManager.SetGuaJiParam(EGuaJiGameSetType.AutoUseTunShi, !isOpen);
    }

    private void InitAutoRelive()
    {
        bool isOpen = GameManager.gameManager.IsGuaJiOpen(EGuaJiGameSetType.AutoRelive);
        UpdateSwitchItem(m_AutoReliveSwitch, isOpen);
    }

    public void ReliveBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        bool isOpen = GameManager.gameManager.IsGuaJiOpen(EGuaJiGameSetType.AutoRelive);
        GameManager.gameManager.GameSettingManager.SetGuaJiParam(EGuaJiGameSetType.AutoRelive, !isOpen);
    }

    /// <summary>
    /// Formats OCMinutes for the time label. Under an hour it shows unpadded minutes, for example
    /// 45 gives "45" plus Utils.Minute. From one hour up, hours and minutes are zero-padded to two
    /// digits, for example 125 gives "02" Hour "05" Minute. Hours of 10 or more are shown in full.
    /// </summary>
    private void InitGuaJiTime()
    {
        int ocminutes = GameManager.gameManager.PlayerDataPool.OCMinutes;
        int hour = ocminutes / 60;
        int minute = ocminutes % 60;
        // The string is read with ToString before Recycle, because the builder returns to
        // MyStrBuilder's pool after that call.
        if (hour == 0)
        {
            var strBuilder = MyStrBuilder.Get();
            strBuilder.Append(ocminutes);
            strBuilder.Append(Utils.Minute);
            var timeStr = strBuilder.ToString();
            MyStrBuilder.Recycle(strBuilder);

            m_TimeLabel.text = timeStr;
            return;
        }
        else
        {
            // Both branches take a builder from the pool and give it back after use.
            var strBuilder = MyStrBuilder.Get();
            if (hour < 10)
            {
                strBuilder.Append("0");
            }

            strBuilder.Append(hour);
            strBuilder.Append(Utils.Hour);

            if (minute < 10)
            {
                strBuilder.Append("0");
            }

            strBuilder.Append(minute);
            strBuilder.Append(Utils.Minute);
            var timeStr = strBuilder.ToString();
            MyStrBuilder.Recycle(strBuilder);

            m_TimeLabel.text = timeStr;
        }
    }

    /// <summary>
    /// Unlike the GuaJi switches, this one reads GoToAutoCombatSwitch directly from GameManager.
    /// </summary>
    private void InitAutoCombatWhenAFK()
    {
        bool isOpen = GameManager.gameManager.GoToAutoCombatSwitch;
        UpdateSwitchItem(m_AutoCombatAFKSwitch, isOpen);
    }

    /// <summary>
    /// Requests the inverse value and then redraws from GoToAutoCombatSwitch, so the switch shows
    /// whatever value the setter left rather than the requested one.
    /// </summary>
    private void AutoCombatAFKBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        bool isOpen = GameManager.gameManager.GoToAutoCombatSwitch;
        GameManager.gameManager.GameSettingManager.SetAFKAutoCombatSwitch(!isOpen);
        UpdateSwitchItem(m_AutoCombatAFKSwitch, GameManager.gameManager.GoToAutoCombatSwitch);
    }

    /// <summary>
    /// Opens a help box from two client dictionary strings, left-aligned.
    /// </summary>
    public void HelpBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        // The dictionary text holds literal backslash-n pairs; they are turned into real line
        // breaks before display.
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(60003).Replace("\\n", "\n"),
            StrDictionary.GetClientDictionaryString(60002), NGUIText.Alignment.Left);
    }

    /// <summary>
    /// Below level 120 it shows tip 14611 and plays no sound. At 120 or above it plays the sound
    /// and opens UI 331.
    /// </summary>
    public void AddTimeBtnOnClick()
    {
        if (GameManager.gameManager.PlayerDataPool.AttrData.Level < 120)
        {
            MessageTipManager.ShowTips(14611);
        }
        else
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
            UIManager.ShowUI(331);
        }
    }
}

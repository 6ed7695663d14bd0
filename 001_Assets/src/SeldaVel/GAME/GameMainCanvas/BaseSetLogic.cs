/*
 * Drives a settings panel that shows stored player preferences as toggle buttons and volume
 * sliders, and passes each change on to GameManager's setting and sound managers. Awake first
 * looks up the widgets by fixed index and hooks up their handlers, and then each Init method
 * copies PlayerPreferenceData into the checkmarks and the managers. Music and sound effects each
 * keep a live volume and a "close" volume that remembers the level before muting, so that opening
 * again can restore it. Each toggle handler reads the stored preference to decide which way to
 * switch, and marks its state by showing or hiding the button's first child.
 */
using System.Collections.Generic;
using UnityEngine;

public class BaseSetLogic : ComponentBase
{
    private GameObject m_Music_Open;

    private UISlider m_BGMMusicVolume;

    /// <summary>
    /// Controls only the slide sound. It is cleared whenever code sets the BGM slider, so the first
    /// onChange after that is silent, and later onChange calls play the slide sound.
    /// </summary>
    private bool m_bSlideBGM = false;

    private UILabel m_MusicVolNum;

    private GameObject m_SoundEffect_Open;

    private UISlider m_SFXMusicVolume;

    private UILabel m_MusicEffNum;

    /// <summary>
    /// Does the same job for the SFX slider as m_bSlideBGM does for the BGM slider. The first
    /// onChange after a reset only sets this flag, and later changes play the slide sound.
    /// </summary>
    private bool m_bSlideSFX = false;

    private GameObject m_TeamInvite;

    private GameObject m_TeamApplicant;

    private GameObject m_TeamEnter;

    private GameObject m_JoyStickSet_Show;

    private GameObject m_JoyStickSet_Hide;

    private GameObject m_NameBoard_Self;

    private GameObject m_NameBoard_Team;

    private GameObject m_NameBoard_Monster;

    private GameObject m_NameBoard_Guild;

    private GameObject m_NameBoard_All;

    private GameObject m_DefaultBtn;

    /// <summary>
    /// The widget mapping depends on the order of the attribute list. Game objects 0 to 15 and
    /// labels 0 and 1 must stay in this order in the prefab, or each field gets the wrong widget or
    /// the list lookup throws.
    /// </summary>
    private void InitInspector()
    {
        AttributeList _attrList = GetAttrList();
        List<GameObject> _tmpGo = _attrList.m_lstGameObj;
        m_Music_Open = _tmpGo[0];
        m_BGMMusicVolume = _tmpGo[1].GetComponent<UISlider>();
        m_SoundEffect_Open = _tmpGo[2];
        m_SFXMusicVolume = _tmpGo[3].GetComponent<UISlider>();
        m_TeamInvite = _tmpGo[4];
        m_TeamApplicant = _tmpGo[5];
        m_JoyStickSet_Show = _tmpGo[6];
        m_JoyStickSet_Hide = _tmpGo[7];
        m_NameBoard_Self = _tmpGo[8];
        m_NameBoard_Team = _tmpGo[9];
        m_NameBoard_Monster = _tmpGo[10];
        m_NameBoard_Guild = _tmpGo[11];
        m_NameBoard_All = _tmpGo[12];
        m_DefaultBtn = _tmpGo[13];
        // Index 15 is read out of order. Index 14 is not kept in a field and is only used below to
        // hook up the flee button.
        m_TeamEnter = _tmpGo[15];

        // Label 0 shows the sound effect percentage and label 1 shows the music percentage, the
        // reverse of the slider order.
        m_MusicEffNum = _attrList.m_lstLabel[0];
        m_MusicVolNum = _attrList.m_lstLabel[1];

        m_Music_Open.GetComponent<UIButton>().onClick.Add(new EventDelegate(BGMMusicBtnOnClick));
        m_BGMMusicVolume.GetComponent<UISlider>().onChange.Add(new EventDelegate(this.OnChaneVolume_BGM));
        m_SoundEffect_Open.GetComponent<UIButton>().onClick.Add(new EventDelegate(EffectMusicBtnOnClick));
        m_SFXMusicVolume.GetComponent<UISlider>().onChange.Add(new EventDelegate(this.OnChangeVolume_SFX));

        m_TeamInvite.GetComponent<UIButton>().onClick.Add(new EventDelegate(this.SetTeamInvite));
        m_TeamApplicant.GetComponent<UIButton>().onClick.Add(new EventDelegate(this.SetTeamApplicant));
        m_JoyStickSet_Show.GetComponent<UIButton>().onClick.Add(new EventDelegate(this.SetJoyStick_Show));
        m_JoyStickSet_Hide.GetComponent<UIButton>().onClick.Add(new EventDelegate(this.SetJoyStick_Hide));

        m_DefaultBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(this.DefalutBtnOnClick));
        _tmpGo[14].GetComponent<UIButton>().onClick.Add(new EventDelegate(this.FleeBtnOnClick));

        m_TeamEnter.GetComponent<UIButton>().onClick.Add(new EventDelegate(this.SetTeamEnter));
    }

    public override void Awake()
    {
        // InitInspector has to run before the Init methods, because they all use the fields it
        // fills.
        InitInspector();
        InitMusiceSet();
        InitSoundEffect();
        InitTeamSetting();
        InitJoyStick();
        InitNameBoardSet();
        OnEnable();
    }

    /// <summary>
    /// Copies the stored music switch into the button, GameSettingManager and the slider. A
    /// SystemMusic value other than 0 or 1 changes nothing.
    /// </summary>
    public void InitMusiceSet()
    {
        switch (PlayerPreferenceData.SystemMusic)
        {
            case 0:
                {
                    SetSelectFalse(m_Music_Open);
                    GameManager.gameManager.GameSettingManager.SetMusic_Close();
                    // The current volume is remembered before it is zeroed. For example, a stored
                    // BGMVolume of 0.6 with music off becomes BGMVolumeClose 0.6 and BGMVolume 0,
                    // and a later SetMusic_Open brings back 0.6.
                    PlayerPreferenceData.BGMVolumeClose = PlayerPreferenceData.BGMVolume;
                    PlayerPreferenceData.BGMVolume = 0.0f;
                    m_bSlideBGM = false;
                    m_BGMMusicVolume.value = PlayerPreferenceData.BGMVolume;
                }
                break;
            case 1:
                {
                    SetSelectTrue(m_Music_Open);
                    GameManager.gameManager.GameSettingManager.SetMusic_Open();
                    m_bSlideBGM = false;
                    m_BGMMusicVolume.value = PlayerPreferenceData.BGMVolume;
                }
                break;
        }
    }

    public void BGMMusicBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);

        // Branches on the stored switch: 0 runs the open path and 1 runs the close path.
        switch (PlayerPreferenceData.SystemMusic)
        {
            case 0:
                {
                    SetMusic_Open();
                }
                break;
            case 1:
                {
                    SetMusic_Close();
                }
                break;
        }
    }

    public void OnChaneVolume_BGM()
    {
        if (m_bSlideBGM)
            GameManager.gameManager.SoundManager.PlaySoundEffect(23030, 1f);
        else
            m_bSlideBGM = true;

        // When the slider reaches zero while music is on, the button path runs first and closes
        // the music.
        if (m_BGMMusicVolume.value <= 0.0)
        {
            if (PlayerPreferenceData.SystemMusic != 0)
                BGMMusicBtnOnClick();

            PlayerPreferenceData.SystemMusic = 0;
            // Clearing the remembered level after a drag to zero means that reopening uses the
            // 0.02 fallback in SetMusic_Open, not the old level.
            PlayerPreferenceData.BGMVolumeClose = 0.0f;
        }
        else
        {
            // A positive value while music is off runs the open path through the button handler,
            // which sets the slider to the restored level. The value read below is the slider's
            // value at that point.
            if (PlayerPreferenceData.SystemMusic != 1)
                BGMMusicBtnOnClick();

            PlayerPreferenceData.SystemMusic = 1;

            if (GameManager.gameManager.SoundManager.EnableBGM == false)
            {
                GameManager.gameManager.SoundManager.EnableBGM = true;
            }
        }

        // The preference is saved before the small-value bump below, so a drag to 0.005 stores
        // 0.005 even though the slider then shows 0.018.
        PlayerPreferenceData.BGMVolume = m_BGMMusicVolume.value;

        // Values above 0 but below 0.01 are raised to 0.018, so the truncated label reads 1% and
        // not 0%: (int)(0.018 * 100) is 1.
        if (m_BGMMusicVolume.value != 0 && m_BGMMusicVolume.value < 0.01)
        {
            m_BGMMusicVolume.value = 0.018f;
        }

        // The cast truncates, so a slider value of 0.456 is shown as "45%".
        m_MusicVolNum.text = ((int)(m_BGMMusicVolume.value * 100)).ToString() + "%";
        GameManager.gameManager.SoundManager.OnChaneVolume_BGM(m_BGMMusicVolume.value);
    }

    /// <summary>
    /// Restores the remembered level when one exists. Otherwise it falls back to 0.02 so the slider
    /// never opens at zero. For example, BGMVolumeClose 0.7 gives "70%", and both values at 0 give
    /// 0.02, shown as "2%".
    /// </summary>
    public void SetMusic_Open()
    {
        SetSelectTrue(m_Music_Open);
        GameManager.gameManager.GameSettingManager.SetMusic_Open();

        if (PlayerPreferenceData.BGMVolumeClose > 0.0f)
            PlayerPreferenceData.BGMVolume = PlayerPreferenceData.BGMVolumeClose;

        if (PlayerPreferenceData.BGMVolume == 0.0f)
        {
            PlayerPreferenceData.BGMVolume = 0.02f;
        }

        m_bSlideBGM = false;
        m_BGMMusicVolume.value = PlayerPreferenceData.BGMVolume;
        if (m_BGMMusicVolume.value != 0 && m_BGMMusicVolume.value < 0.01)
        {
            m_BGMMusicVolume.value = 0.018f;
        }

        m_MusicVolNum.text = ((int)(m_BGMMusicVolume.value * 100)).ToString() + "%";
    }
    public void SetMusic_Close()
    {
        SetSelectFalse(m_Music_Open);
        GameManager.gameManager.GameSettingManager.SetMusic_Close();
        // The live volume is saved before it is zeroed, so it can become the remembered level.
        float fTmp = PlayerPreferenceData.BGMVolume;
        PlayerPreferenceData.BGMVolume = 0.0f;
        m_bSlideBGM = false;
        m_BGMMusicVolume.value = PlayerPreferenceData.BGMVolume;
        // BGMVolumeClose is assigned only after the slider update, so any handler run by that
        // update, which can set it to 0, cannot leave the remembered level at 0.
        PlayerPreferenceData.BGMVolumeClose = fTmp;
        if (m_BGMMusicVolume.value != 0 && m_BGMMusicVolume.value < 0.01)
        {
            m_BGMMusicVolume.value = 0.018f;
        }
        m_MusicVolNum.text = ((int)(m_BGMMusicVolume.value * 100)).ToString() + "%";
    }

    public void EffectMusicBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);

        // Branches on the stored switch in the same way as the music button: 0 opens and 1 closes.
        switch (PlayerPreferenceData.SystemSoundEffect)
        {
            case 0:
                {
                    SetSoundEffect_Open();
                }
                break;
            case 1:
                {
                    SetSountEffect_Close();
                }
                break;
        }
    }

    /// <summary>
    /// Sets up sound effects in the same way as InitMusiceSet. When the switch is off, the current
    /// SFX volume is remembered before it is zeroed.
    /// </summary>
    private void InitSoundEffect()
    {
        switch (PlayerPreferenceData.SystemSoundEffect)
        {
            case 0:
                {
                    SetSelectFalse(m_SoundEffect_Open);
                    GameManager.gameManager.GameSettingManager.SetSountEffect_Close();
                    PlayerPreferenceData.SFXVolumeClose = PlayerPreferenceData.SFXVolume;
                    PlayerPreferenceData.SFXVolume = 0.0f;

                    m_bSlideSFX = false;
                    m_SFXMusicVolume.value = PlayerPreferenceData.SFXVolume;
                }
                break;
            case 1:
                {
                    SetSelectTrue(m_SoundEffect_Open);
                    GameManager.gameManager.GameSettingManager.SetSoundEffect_Open();
                    m_bSlideSFX = false;
                    m_SFXMusicVolume.value = PlayerPreferenceData.SFXVolume;
                }
                break;
        }
    }
    public void OnChangeVolume_SFX()
    {
        // At zero or below, the close path updates the button, the slider and the label itself.
        // The early return skips the save and the SoundManager update below.
        if (m_SFXMusicVolume.value <= 0.0)
        {
            SetSountEffect_Close();
            return;
        }
        else
        {
            // Unlike the music handler, this turns sound effects on by writing the preference and
            // the checkmark directly, without going through the button handler.
            PlayerPreferenceData.SystemSoundEffect = 1;
            SetSelectTrue(m_SoundEffect_Open);

            if (GameManager.gameManager.SoundManager.EnableSFX == false)
            {
                GameManager.gameManager.SoundManager.EnableSFX = true;
            }

            // SoundManager's EnableSFX is switched on before the slide sound is played, so that
            // sound can be heard as the user drags up from silence.
            if (m_bSlideSFX)
                GameManager.gameManager.SoundManager.PlaySoundEffect(23030, 1f);
            else
                m_bSlideSFX = true;
        }

        PlayerPreferenceData.SFXVolume = m_SFXMusicVolume.value;

        // Uses the same small-value bump as for music: 0.005 is shown as 0.018, which reads "1%".
        if (m_SFXMusicVolume.value < 0.01 && m_SFXMusicVolume.value != 0)
        {
            m_SFXMusicVolume.value = 0.018f;
        }
        m_MusicEffNum.text = ((int)(m_SFXMusicVolume.value * 100)).ToString() + "%";
        GameManager.gameManager.SoundManager.OnChangeVolume_SFX(m_SFXMusicVolume.value);
    }

    /// <summary>
    /// Restores the remembered SFX level or falls back to 0.02, as SetMusic_Open does for music.
    /// </summary>
    public void SetSoundEffect_Open()
    {
        SetSelectTrue(m_SoundEffect_Open);
        GameManager.gameManager.GameSettingManager.SetSoundEffect_Open();

        if (PlayerPreferenceData.SFXVolumeClose > 0.0f)
            PlayerPreferenceData.SFXVolume = PlayerPreferenceData.SFXVolumeClose;

        if (PlayerPreferenceData.SFXVolume == 0.0f)
        {
            PlayerPreferenceData.SFXVolume = 0.02f;
        }

        m_bSlideSFX = false;
        m_SFXMusicVolume.value = PlayerPreferenceData.SFXVolume;
        if (m_SFXMusicVolume.value < 0.01 && m_SFXMusicVolume.value != 0)
        {
            m_SFXMusicVolume.value = 0.018f;
        }
        m_MusicEffNum.text = ((int)(m_SFXMusicVolume.value * 100)).ToString() + "%";
    }

    public void SetSountEffect_Close()
    {
        SetSelectFalse(m_SoundEffect_Open);
        GameManager.gameManager.GameSettingManager.SetSountEffect_Close();
        // Saves the live level before zeroing it. It is written to SFXVolumeClose only after the
        // slider is set, for the same reason as in SetMusic_Close.
        float fTmp = PlayerPreferenceData.SFXVolume;
        PlayerPreferenceData.SFXVolume = 0.0f;

        m_bSlideSFX = false;
        m_SFXMusicVolume.value = PlayerPreferenceData.SFXVolume;
        PlayerPreferenceData.SFXVolumeClose = fTmp;
        if (m_SFXMusicVolume.value < 0.01 && m_SFXMusicVolume.value != 0)
        {
            m_SFXMusicVolume.value = 0.018f;
        }

        m_MusicEffNum.text = ((int)(m_SFXMusicVolume.value * 100)).ToString() + "%";
    }

    /// <summary>
    /// Copies the three stored auto-accept flags into the checkmarks and into GameSettingManager,
    /// one flag at a time.
    /// </summary>
    private void InitTeamSetting()
    {
        if (PlayerPreferenceData.AutoAcceptTeamInvite)
        {
            SetSelectTrue(m_TeamInvite);
            GameManager.gameManager.GameSettingManager.SetTeamInvite(true);
        }
        else
        {
            SetSelectFalse(m_TeamInvite);
            GameManager.gameManager.GameSettingManager.SetTeamInvite(false);
        }

        if (PlayerPreferenceData.AutoAcceptTeamApplicant)
        {
            SetSelectTrue(m_TeamApplicant);
            GameManager.gameManager.GameSettingManager.SetTeamApplicant(true);
        }
        else
        {
            SetSelectFalse(m_TeamApplicant);
            GameManager.gameManager.GameSettingManager.SetTeamApplicant(false);
        }

        if (PlayerPreferenceData.AutoAcceptTeamEnter)
        {
            SetSelectTrue(m_TeamEnter);
            GameManager.gameManager.GameSettingManager.SetTeamEnter(true);
        }
        else
        {
            SetSelectFalse(m_TeamEnter);
            GameManager.gameManager.GameSettingManager.SetTeamEnter(false);
        }
    }

    public void SetTeamInvite()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);

        // The stored flag decides the direction: a flag that is set is turned off, and a flag that
        // is clear is turned on.
        if (PlayerPreferenceData.AutoAcceptTeamInvite)
        {
            SetSelectFalse(m_TeamInvite);
            GameManager.gameManager.GameSettingManager.SetTeamInvite(false);
        }
        else
        {
            SetSelectTrue(m_TeamInvite);
            GameManager.gameManager.GameSettingManager.SetTeamInvite(true);
        }
    }
    public void SetTeamApplicant()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);

        if (PlayerPreferenceData.AutoAcceptTeamApplicant)
        {
            SetSelectFalse(m_TeamApplicant);
            GameManager.gameManager.GameSettingManager.SetTeamApplicant(false);
        }
        else
        {
            SetSelectTrue(m_TeamApplicant);
            GameManager.gameManager.GameSettingManager.SetTeamApplicant(true);
        }
    }
    void SetTeamEnter()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);

        if (PlayerPreferenceData.AutoAcceptTeamEnter)
        {
            SetSelectFalse(m_TeamEnter);
            GameManager.gameManager.GameSettingManager.SetTeamEnter(false);
        }
        else
        {
            SetSelectTrue(m_TeamEnter);
            GameManager.gameManager.GameSettingManager.SetTeamEnter(true);
        }
    }

    /// <summary>
    /// Turns off all three team options. The only caller shown is the default button.
    /// </summary>
    private void ResetTeamShip()
    {
        SetSelectFalse(m_TeamInvite);
        GameManager.gameManager.GameSettingManager.SetTeamInvite(false);
        SetSelectFalse(m_TeamApplicant);
        GameManager.gameManager.GameSettingManager.SetTeamApplicant(false);
        SetSelectFalse(m_TeamEnter);
        GameManager.gameManager.GameSettingManager.SetTeamEnter(false);
    }

    private void InitJoyStick()
    {
        // Value 0 selects hide and value 1 selects show. The two checkmarks are always set as an
        // opposite pair, so only one of them shows.
        switch (PlayerPreferenceData.JoyStickSet)
        {
            case 0:
                {
                    SetSelectTrue(m_JoyStickSet_Hide);
                    SetSelectFalse(m_JoyStickSet_Show);
                    GameManager.gameManager.GameSettingManager.SetJoyStick_Hide();
                }
                break;
            case 1:
                {
                    SetSelectTrue(m_JoyStickSet_Show);
                    SetSelectFalse(m_JoyStickSet_Hide);
                    GameManager.gameManager.GameSettingManager.SetJoyStick_Show();
                }
                break;
        }
    }
    /// <summary>
    /// Checks show, clears hide and applies the change through GameSettingManager. SetJoyStick_Hide
    /// does the reverse.
    /// </summary>
    public void SetJoyStick_Show()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);

        SetSelectTrue(m_JoyStickSet_Show);
        SetSelectFalse(m_JoyStickSet_Hide);
        GameManager.gameManager.GameSettingManager.SetJoyStick_Show();
    }
    public void SetJoyStick_Hide()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);

        SetSelectTrue(m_JoyStickSet_Hide);
        SetSelectFalse(m_JoyStickSet_Show);
        GameManager.gameManager.GameSettingManager.SetJoyStick_Hide();
    }
    /// <summary>
    /// Flag positions 0 to 4 of the stored NameBoardSet value map in order to the self, team,
    /// monster, guild and all buttons. This only sets checkmarks and does not call
    /// GameSettingManager.
    /// </summary>
    private void InitNameBoardSet()
    {
        int iNameBoardSet = PlayerPreferenceData.NameBoardSet;
        if (BitOperator.GetBitFlag(iNameBoardSet, 0))
        {
            SetSelectTrue(m_NameBoard_Self);
        }
        else
        {
            SetSelectFalse(m_NameBoard_Self);
        }

        if (BitOperator.GetBitFlag(iNameBoardSet, 1))
        {
            SetSelectTrue(m_NameBoard_Team);
        }
        else
        {
            SetSelectFalse(m_NameBoard_Team);
        }

        if (BitOperator.GetBitFlag(iNameBoardSet, 2))
        {
            SetSelectTrue(m_NameBoard_Monster);
        }
        else
        {
            SetSelectFalse(m_NameBoard_Monster);
        }

        if (BitOperator.GetBitFlag(iNameBoardSet, 3))
        {
            SetSelectTrue(m_NameBoard_Guild);
        }
        else
        {
            SetSelectFalse(m_NameBoard_Guild);
        }

        if (BitOperator.GetBitFlag(iNameBoardSet, 4))
        {
            SetSelectTrue(m_NameBoard_All);
        }
        else
        {
            SetSelectFalse(m_NameBoard_All);
        }
    }
    /// <summary>
    /// "All" stays on only while flags 0 to 3 are all set. The first missing flag clears the "All"
    /// checkmark, writes flag 4 as false and returns.
    /// </summary>
    private void CheckNameBoard()
    {
        bool bchange = false;
        int iNameBoardSet = PlayerPreferenceData.NameBoardSet;
        if (BitOperator.GetBitFlag(iNameBoardSet, 0))
        {
            bchange = true;
        }
        else
        {
            bchange = false;
            SetSelectFalse(m_NameBoard_All);
            GameManager.gameManager.GameSettingManager.SetNameBoardSet(4, false);
            return;
        }

        if (BitOperator.GetBitFlag(iNameBoardSet, 1))
        {
            bchange = true;
        }
        else
        {
            bchange = false;
            SetSelectFalse(m_NameBoard_All);
            GameManager.gameManager.GameSettingManager.SetNameBoardSet(4, false);
            return;
        }

        if (BitOperator.GetBitFlag(iNameBoardSet, 2))
        {
            bchange = true;
        }
        else
        {
            bchange = false;
            SetSelectFalse(m_NameBoard_All);
            GameManager.gameManager.GameSettingManager.SetNameBoardSet(4, false);
            return;
        }

        if (BitOperator.GetBitFlag(iNameBoardSet, 3))
        {
            bchange = true;
        }
        else
        {
            bchange = false;
            SetSelectFalse(m_NameBoard_All);
            GameManager.gameManager.GameSettingManager.SetNameBoardSet(4, false);
            return;
        }

        // Reached only when all four checks passed, so "All" is checked and flag 4 is written as
        // true.
        if (bchange)
        {
            SetSelectTrue(m_NameBoard_All);
            GameManager.gameManager.GameSettingManager.SetNameBoardSet(4, true);
        }
    }

    private void SetSelectFalse(GameObject vObj)
    {
        // Each toggle button must have its checkmark as child 0. A button with no children makes
        // GetChild throw.
        GameObject m_Select = vObj.transform.GetChild(0).gameObject;
        // Testing activeSelf first skips SetActive calls that would change nothing.
        if (m_Select.activeSelf)
        {
            m_Select.SetActive(false);
        }
    }

    private void SetSelectTrue(GameObject vObj)
    {
        GameObject m_Select = vObj.transform.GetChild(0).gameObject;
        if (!m_Select.activeSelf)
        {
            m_Select.SetActive(true);
        }
    }

    /// <summary>
    /// 传送回主城
    /// </summary>
    public void FleeBtnOnClick()
    {
        // While the main player is in a team ship, the request is refused with a tip and no sound
        // plays.
        if (Singleton<ObjManager>.Instance.MainPlayer.IsInTeamShip())
        {
            MessageTipManager.ShowTips(60007);
            return;
        }

        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);

        // The confirm box gets ConfigTransform as its callback, so the request is sent only from
        // the box and not directly from this click.
        MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(60006), StrDictionary.GetClientDictionaryString(1662261), ConfigTransform);// 传送
    }
    //发送传送请求
    void ConfigTransform()
    {
        // The message is sent without setting any fields.
        Shark.CG_FleeBugPostition _myMsg = new Shark.CG_FleeBugPostition();
        Shark.NetworkSystem.Instance.SendMessage(_myMsg);
    }

    /// <summary>
    /// 恢复默认
    /// </summary>
    public void DefalutBtnOnClick()
    {
        // Resets music and sound effects to their remembered level or the 0.02 fallback, turns off
        // every team option and shows the joystick. Name board settings are not changed.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        SetMusic_Open();
        SetSoundEffect_Open();
        ResetTeamShip();
        // SetJoyStick_Show plays the same click sound again, so this button plays it twice.
        SetJoyStick_Show();
    }

    void OnUpdataRes()
    {
        // While IsDownLoadThirdZip is set, only a tip is shown. Otherwise the resource-load
        // message box is opened.
        if (GameManager.Instance.IsDownLoadThirdZip == true)
        {
            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(60021));
            return;
        }
        GameManager.Instance.OpenResLoadMsgBox(StrDictionary.GetClientDictionaryString(60019), true);
    }
}

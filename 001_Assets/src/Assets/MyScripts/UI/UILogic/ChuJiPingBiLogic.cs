/*
 * Drives a display-settings dialog that keeps the player's choices only as UI state until they
 * confirm. Each option button's first child is a marker, and that marker's active flag means the
 * option is selected. Awake finds every option object by path, wires seventeen buttons by list
 * position, sets the tip text and puts the markers into default positions. Picture quality and
 * role count act as one-of-four radio groups, and the six hide options act as independent toggles.
 * Nothing reaches PlayerPreferenceData or GameSettingManager until OK, when SetSeniorShielding
 * reads the markers back through index-ordered lists and applies each group; Close and Cancel
 * discard the choices and record FrameCheck.RefuseTime.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using Shark;

public class ChuJiPingBiLogic : ComponentBase
{

    /// <summary>
    /// Holds the dialog's tip text, filled once from the client string dictionary by InitLabel.
    /// </summary>
    private UILabel m_TipLabel = null;

    //画质选项
    private GameObject m_GameFrameQuality_VeryHigh;
    private GameObject m_GameFrameQuality_Hight;
    private GameObject m_GameFrameQuality_Middle;
    private GameObject m_GameFrameQuality_Low;
    /// <summary>
    /// Ordered Low, Middle, High, VeryHigh, so that list index plus one is the value
    /// SetSeniorShielding casts to EGameQualitySetting; reordering these entries changes which
    /// quality level gets applied.
    /// </summary>
    private List<GameObject> m_GameFrameQualityList = new List<GameObject>();//画质选项

    //角色数量  
    private GameObject m_RoleNum_Hight;
    private GameObject m_RoleNum_Middle;
    private GameObject m_RoleNum_Low;
    private GameObject m_RoleNum_None;
    /// <summary>
    /// Ordered None, Low, Middle, High; the list index goes straight to RoleNumSetting, whose cases
    /// 0 to 3 follow this same order.
    /// </summary>
    private List<GameObject> m_RoleNumList = new List<GameObject>();//角色数量
    //显示特效
    private GameObject m_HideBossEffect;
    private GameObject m_HidePlayerEffect;
    //名字称号
    private GameObject m_HideNameBoard;
    private GameObject m_HideTitle;

    //隐藏模型
    private GameObject m_HidePlayer;
    private GameObject m_HideMonster;

    /// <summary>
    /// The order here must match the cases of DisPlayEffectSetting: boss effect, player effect,
    /// name board, title, player model, monster.
    /// </summary>
    private List<GameObject> m_DisPlayEffectList = new List<GameObject>();//显示或隐藏的表现效果

    private FB_OptionType m_Data;
    private MainChatUILogic MainCharUI = null;

    /// <summary>
    /// InitAttr must run first, because the label and default methods dereference the fields it
    /// fills; the defaults are in place before OnEnable is invoked.
    /// </summary>
    public override void Awake()
    {
        InitAttr();
        InitLabel();
        DefaultRoleNum();
        DefaultGameQuality();
        DefaultHideEffect();
        OnEnable();
    }

    private void InitAttr()
    {
        // Every path below must exist in the prefab; a missing one makes Find return null and the
        // following member access throws.
        m_TipLabel = transform.Find("MainPanel/Main/Label").GetComponent<UILabel>();

        m_GameFrameQuality_VeryHigh = transform.Find("MainPanel/Main/DisplaySetPanel/DisplayQuality/VeryHigh").gameObject;
        m_GameFrameQuality_Hight = transform.Find("MainPanel/Main/DisplaySetPanel/DisplayQuality/HightBtn").gameObject;
        m_GameFrameQuality_Middle = transform.Find("MainPanel/Main/DisplaySetPanel/DisplayQuality/MiddleBtn").gameObject;
        m_GameFrameQuality_Low = transform.Find("MainPanel/Main/DisplaySetPanel/DisplayQuality/LowBtn").gameObject;

        // These are looked up again by the same paths, so each list entry is the same object as
        // the matching field above.
        m_GameFrameQualityList.Add(transform.Find("MainPanel/Main/DisplaySetPanel/DisplayQuality/LowBtn").gameObject);
        m_GameFrameQualityList.Add(transform.Find("MainPanel/Main/DisplaySetPanel/DisplayQuality/MiddleBtn").gameObject);
        m_GameFrameQualityList.Add(transform.Find("MainPanel/Main/DisplaySetPanel/DisplayQuality/HightBtn").gameObject);
        m_GameFrameQualityList.Add(transform.Find("MainPanel/Main/DisplaySetPanel/DisplayQuality/VeryHigh").gameObject);

        m_RoleNum_Hight = transform.Find("MainPanel/Main/DisplaySetPanel/PlayerNumSet/HightBtn").gameObject;
        m_RoleNum_Middle = transform.Find("MainPanel/Main/DisplaySetPanel/PlayerNumSet/MiddleBtn").gameObject;
        m_RoleNum_Low = transform.Find("MainPanel/Main/DisplaySetPanel/PlayerNumSet/LowBtn").gameObject;
        m_RoleNum_None = transform.Find("MainPanel/Main/DisplaySetPanel/PlayerNumSet/NoneBtn").gameObject;

        m_RoleNumList.Add(transform.Find("MainPanel/Main/DisplaySetPanel/PlayerNumSet/NoneBtn").gameObject);
        m_RoleNumList.Add(transform.Find("MainPanel/Main/DisplaySetPanel/PlayerNumSet/LowBtn").gameObject);
        m_RoleNumList.Add(transform.Find("MainPanel/Main/DisplaySetPanel/PlayerNumSet/MiddleBtn").gameObject);
        m_RoleNumList.Add(transform.Find("MainPanel/Main/DisplaySetPanel/PlayerNumSet/HightBtn").gameObject);

        m_HideBossEffect = transform.Find("MainPanel/Main/DisplaySetPanel/Effect/HideBossEffect").gameObject;
        m_HidePlayerEffect = transform.Find("MainPanel/Main/DisplaySetPanel/Effect/HidePlayerEffect").gameObject;
        m_HideNameBoard = transform.Find("MainPanel/Main/DisplaySetPanel/NameBoard/HideNameBoardBtn").gameObject;
        m_HideTitle = transform.Find("MainPanel/Main/DisplaySetPanel/NameBoard/HideTitleBtn").gameObject;
        m_HidePlayer = transform.Find("MainPanel/Main/DisplaySetPanel/Model/HidePlayerBtn").gameObject;
        m_HideMonster = transform.Find("MainPanel/Main/DisplaySetPanel/Model/HideMonsterBtn").gameObject;


        m_DisPlayEffectList.Add(transform.Find("MainPanel/Main/DisplaySetPanel/Effect/HideBossEffect").gameObject);
        m_DisPlayEffectList.Add(transform.Find("MainPanel/Main/DisplaySetPanel/Effect/HidePlayerEffect").gameObject);
        m_DisPlayEffectList.Add(transform.Find("MainPanel/Main/DisplaySetPanel/NameBoard/HideNameBoardBtn").gameObject);
        m_DisPlayEffectList.Add(transform.Find("MainPanel/Main/DisplaySetPanel/NameBoard/HideTitleBtn").gameObject);
        m_DisPlayEffectList.Add(transform.Find("MainPanel/Main/DisplaySetPanel/Model/HidePlayerBtn").gameObject);
        m_DisPlayEffectList.Add(transform.Find("MainPanel/Main/DisplaySetPanel/Model/HideMonsterBtn").gameObject);

        // Buttons are bound by position in the attribute list: 0 close, 1 OK, 2 cancel, 3 to 6
        // quality from VeryHigh down to Low, 7 to 10 role count from High down to None, 11 to 16
        // the six hide toggles. The quality and role count buttons run in the reverse order of the
        // index lists.
        List<UIButton> btnList = GetAttrList().m_lstUIButton;

        BtnAddClick(btnList[0], OnCloseBtnClick);
        BtnAddClick(btnList[1], OnOkBtnClick);
        BtnAddClick(btnList[2], OnCancelBtnClick);

        BtnAddClick(btnList[3], SetGameFrame_VeryHight);
        BtnAddClick(btnList[4], SetGameFrame_Hight);
        BtnAddClick(btnList[5], SetGameFrame_Middle);
        BtnAddClick(btnList[6], SetGameFrame_Low);
        BtnAddClick(btnList[7], SetRoleNum_Hight);
        BtnAddClick(btnList[8], SetRoleNum_Middle);
        BtnAddClick(btnList[9], SetRoleNum_Low);
        BtnAddClick(btnList[10], SetRoleNum_None);

        BtnAddClick(btnList[11], OnHideBossEffectBtnClick);
        BtnAddClick(btnList[12], OnHidePlayerEffectBtnClick);
        BtnAddClick(btnList[13], OnHideNameBoardBtnClick);
        BtnAddClick(btnList[14], OnHideTitleBtnClick);
        BtnAddClick(btnList[15], OnHidePlayerBtnClick);
        BtnAddClick(btnList[16], OnHideMonsterBtnClick);

    }

    /// <summary>
    /// Appends a new EventDelegate to the button's onClick list; binding the same button twice
    /// would make both callbacks fire.
    /// </summary>
    private void BtnAddClick(UIButton btn,  EventDelegate.Callback call)
    {
        btn.onClick.Add(new EventDelegate(call));
    }

    private void InitLabel()
    {
        // The text comes from the client dictionary by numeric key, so it follows the active
        // language table.
        m_TipLabel.text = StrDictionary.GetClientDictionaryString(60011);
    }

    /// <summary>
    /// Converts the marker state of all three groups into preferences and manager calls; it is
    /// called only from OnOkBtnClick.
    /// </summary>
    private void SetSeniorShielding()
    {
        //高级画质
        for (int i = 0; i < m_GameFrameQualityList.Count; i++)
        {
            // The first selected entry wins and the loop stops. With Middle marked, i is 1 and
            // UpdateQualitySetting receives (EGameQualitySetting)2. If no marker is active,
            // quality is left untouched.
            if (IsActiveChild(m_GameFrameQualityList[i]))
            {
                UpdateQualitySetting((EGameQualitySetting)(i + 1));
                break;
            }
        }

        //角色数量
        for (int i = 0; i < m_RoleNumList.Count; i++)
        {
            // Same first-match rule: with Middle marked, i is 2 and RoleNumSetting(2) runs. No
            // active marker means no role count change.
            if (IsActiveChild(m_RoleNumList[i]))
            {
                RoleNumSetting(i);
                break;
            }
        }

        //显示特效
        for (int i = 0; i < m_DisPlayEffectList.Count; i++)
        {
            // Every toggle is written, both on and off, so clearing a marker also clears the
            // matching preferences.
            if (IsActiveChild(m_DisPlayEffectList[i]))
            {
                DisPlayEffectSetting(i, true);
            }
            else
            {
                DisPlayEffectSetting(i, false);
            }
        }
    }

    /// <summary>
    /// 角色数量设置
    /// </summary>
    private void RoleNumSetting(int Index)
    {
        // Each case stores RoleNumSet, calls SetRoleNumState, then sets that level's Select flag
        // and calls the level-specific setter. An index outside 0 to 3 changes nothing.
        switch (Index)
        {
            case 0:
                {
                    PlayerPreferenceData.RoleNumSet = 0;
                    GameManager.gameManager.GameSettingManager.SetRoleNumState();
                    PlayerPreferenceData.SelectRoleNumNone = true;
                    GameManager.gameManager.GameSettingManager.SetRoleNum_None();
                    break;
                }
            case 1:
                {
                    PlayerPreferenceData.RoleNumSet = 1;
                    GameManager.gameManager.GameSettingManager.SetRoleNumState();
                    PlayerPreferenceData.SelectRoleNumLow = true;
                    GameManager.gameManager.GameSettingManager.SetRoleNum_Low();
                    break;
                }
            case 2:
                {
                    PlayerPreferenceData.RoleNumSet = 2;
                    GameManager.gameManager.GameSettingManager.SetRoleNumState();
                    PlayerPreferenceData.SelectRoleNumMiddle = true;
                    GameManager.gameManager.GameSettingManager.SetRoleNum_Middle();
                    break;
                }
            case 3:
                {
                    PlayerPreferenceData.RoleNumSet = 3;
                    GameManager.gameManager.GameSettingManager.SetRoleNumState();
                    PlayerPreferenceData.SelectRoleNumHight = true;
                    GameManager.gameManager.GameSettingManager.SetRoleNum_Hight();
                    break;
                }
        }
    }

    /// <summary>
    /// 展示效果设置
    /// </summary>
    private void DisPlayEffectSetting(int index, bool IsEnabel)
    {
        // Each case writes the same value to the System and Select preference flags and then asks
        // GameSettingManager to refresh. Cases 2 and 3 both refresh through HideNameBoard. An
        // index outside 0 to 5 does nothing.
        switch (index)
        {
            case 0:
                {
                    PlayerPreferenceData.SystemBossEffect = IsEnabel;
                    PlayerPreferenceData.SelectHideBossEffect = IsEnabel;
                    GameManager.gameManager.GameSettingManager.HideBossEffect();
                    break;
                }
            case 1:
                {
                    PlayerPreferenceData.SystemPlayerEffect = IsEnabel;
                    PlayerPreferenceData.SelectHidePlayerEffect = IsEnabel;
                    GameManager.gameManager.GameSettingManager.HidePlayerEffect();
                    break;
                }
            case 2:
                {
                    PlayerPreferenceData.SystemNameBoard = IsEnabel;
                    PlayerPreferenceData.SelectHideNameBoard = IsEnabel;
                    GameManager.gameManager.GameSettingManager.HideNameBoard();
                    break;
                }
            case 3:
                {
                    PlayerPreferenceData.SystemTitle = IsEnabel;
                    PlayerPreferenceData.SelectHideTitle = IsEnabel;
                    GameManager.gameManager.GameSettingManager.HideNameBoard();
                    break;
                }
            case 4:
                {
                    PlayerPreferenceData.SystemHidePlayerModel = IsEnabel;
                    PlayerPreferenceData.SelectHidePlayer = IsEnabel;
                    GameManager.gameManager.GameSettingManager.HideOtherPlayerModel();
                    break;
                }
            case 5:
                {
                    PlayerPreferenceData.SystemHideMonster = IsEnabel;
                    PlayerPreferenceData.SelectHideMonster = IsEnabel;
                    GameManager.gameManager.GameSettingManager.HideBossModel();
                    break;
                }
        }
    }

    /// <summary>
    /// The four quality handlers clear the whole group before marking one, so at most one quality
    /// marker is shown at a time; they only move markers, and nothing is applied until OK.
    /// </summary>
    public void SetGameFrame_VeryHight()
    {
        ClearGameQuality();
        SetSelectTrue(m_GameFrameQuality_VeryHigh);
    }

    public void SetGameFrame_Hight()
    {
        ClearGameQuality();
        SetSelectTrue(m_GameFrameQuality_Hight);
    }

    public void SetGameFrame_Middle()
    {
        ClearGameQuality();
        SetSelectTrue(m_GameFrameQuality_Middle);
    }

    public void SetGameFrame_Low()
    {
        ClearGameQuality();
        SetSelectTrue(m_GameFrameQuality_Low);
    }

    public void UpdateQualitySetting(EGameQualitySetting nGameFrameQuality)
    {

        // The value is stored before the switch, so a level outside the four cases is still saved,
        // and the re-initialisation below still runs for it.
        PlayerPreferenceData.GameFrameQuality = (int)nGameFrameQuality;

        switch (nGameFrameQuality)
        {
            case EGameQualitySetting.VeryHigh:
            {
                GameManager.gameManager.GameSettingManager.SetQualityState();
                PlayerPreferenceData.SelectGameFrameQualityVeryHigh = true;
                break;
            }
            case EGameQualitySetting.High:
                {
                    GameManager.gameManager.GameSettingManager.SetQualityState();
                    PlayerPreferenceData.SelectGameFrameQualityHigh = true;
                    break;
                }
            case EGameQualitySetting.Medium:
                {
                    GameManager.gameManager.GameSettingManager.SetQualityState();
                    PlayerPreferenceData.SelectGameFrameQualityMiddle = true;
                    break;
                }
            case EGameQualitySetting.Low:
                {
                    GameManager.gameManager.GameSettingManager.SetQualityState();
                    PlayerPreferenceData.SelectGameFrameQualityLow = true;
                    break;
                }
        }

        // Runs after the per-level Select flag is set, so the quality re-initialisation and the
        // content-scale update see the new choice.
        GameManager.gameManager.GameSettingManager.InitGameFrameQuality();
        GameManager.gameManager.setDesignContentScale();
    }


    private void ClearRoleNum()
    {
        SetSelectFalse(m_RoleNum_Hight);
        SetSelectFalse(m_RoleNum_Middle);
        SetSelectFalse(m_RoleNum_Low);
        SetSelectFalse(m_RoleNum_None);
    }

    private void ClearGameQuality()
    {
        SetSelectFalse(m_GameFrameQuality_VeryHigh);
        SetSelectFalse(m_GameFrameQuality_Hight);
        SetSelectFalse(m_GameFrameQuality_Middle);
        SetSelectFalse(m_GameFrameQuality_Low);
    }

    /// <summary>
    /// Five hide toggles start selected, while the monster toggle mirrors the saved
    /// SystemHideMonster preference.
    /// </summary>
    private void DefaultHideEffect()
    {
        SetSelectTrue(m_HideBossEffect);
        SetSelectTrue(m_HidePlayerEffect);
        SetSelectTrue(m_HideNameBoard);
        SetSelectTrue(m_HideTitle);
        SetSelectTrue(m_HidePlayer);
        if (PlayerPreferenceData.SystemHideMonster)
        {
            SetSelectTrue(m_HideMonster);
        }
        else
        {
            SetSelectFalse(m_HideMonster);
        }

    }

    /// <summary>
    /// Picture quality starts with Middle marked regardless of any saved GameFrameQuality.
    /// </summary>
    private void DefaultGameQuality()
    {
        SetSelectFalse(m_GameFrameQuality_VeryHigh);
        SetSelectFalse(m_GameFrameQuality_Hight);
        SetSelectTrue(m_GameFrameQuality_Middle);
        SetSelectFalse(m_GameFrameQuality_Low);

    }

    /// <summary>
    /// Role count starts with Low marked regardless of the saved RoleNumSet.
    /// </summary>
    private void DefaultRoleNum()
    {
        SetSelectFalse(m_RoleNum_Hight);
        SetSelectFalse(m_RoleNum_Middle);
        SetSelectTrue(m_RoleNum_Low);
        SetSelectFalse(m_RoleNum_None);
    }

    /// <summary>
    /// The four role count handlers clear the group first, so only one role count marker stays
    /// visible.
    /// </summary>
    public void SetRoleNum_Hight()
    {
        ClearRoleNum();
        SetSelectTrue(m_RoleNum_Hight);
    }

    public void SetRoleNum_Middle()
    {
        ClearRoleNum();
        SetSelectTrue(m_RoleNum_Middle);
    }

    public void SetRoleNum_Low()
    {
        ClearRoleNum();
        SetSelectTrue(m_RoleNum_Low);
    }

    public void SetRoleNum_None()
    {
        ClearRoleNum();
        SetSelectTrue(m_RoleNum_None);
    }

    /// <summary>
    /// Reads the state of child 0 and writes its negation to the child named Sprite. A click flips
    /// the marker, and the new state is only applied on OK.
    /// </summary>
    public void OnHideBossEffectBtnClick()
    {
        SetSelectActive(m_HideBossEffect, !IsActiveChild(m_HideBossEffect));

    }

    public void OnHidePlayerEffectBtnClick()
    {
        SetSelectActive(m_HidePlayerEffect, !IsActiveChild(m_HidePlayerEffect));
    }

    public void OnHideNameBoardBtnClick()
    {
        SetSelectActive(m_HideNameBoard, !IsActiveChild(m_HideNameBoard));
    }

    public void OnHideTitleBtnClick()
    {
        SetSelectActive(m_HideTitle, !IsActiveChild(m_HideTitle));
    }

    public void OnHidePlayerBtnClick()
    {
        SetSelectActive(m_HidePlayer, !IsActiveChild(m_HidePlayer));
    }

    public void OnHideMonsterBtnClick()
    {
        SetSelectActive(m_HideMonster, !IsActiveChild(m_HideMonster));
    }

    /// <summary>
    /// GetChild(0) throws if the object has no children; SetActive is only called when the state
    /// actually changes.
    /// </summary>
    private void SetSelectFalse(GameObject vObj)
    {
        GameObject temp = vObj.transform.GetChild(0).gameObject;
        if (temp.activeSelf)
        {
            temp.SetActive(false);
        }
    }

    private void SetSelectTrue(GameObject vObj)
    {
        GameObject temp = vObj.transform.GetChild(0).gameObject;
        if (!temp.activeSelf)
        {
            temp.SetActive(true);
        }
    }


    private void SetSelectActive(GameObject vObj, bool bActive)
    {
        // Looks the marker up by the name Sprite, unlike the other helpers, which use the first
        // child.
        GameObject temp = vObj.transform.Find("Sprite").gameObject;
        if (temp != null)
        {
            temp.SetActive(bActive);
        }
    }

    /// <summary>
    /// Uses activeSelf, so a marker counts as selected even while its parent is inactive.
    /// </summary>
    private bool IsActiveChild(GameObject vObj)//判断GameObject是否是true
    {
        GameObject temp = vObj.transform.GetChild(0).gameObject;
        if (temp.activeSelf)
        {
            return true;
        }
        return false;
    }




    //确认并关闭界面
    public void OnOkBtnClick()
    {
        // The order is play sound, apply the markers, flag SystemChuJiPingBi, then fire
        // Event_UpdateSettingState. Listeners therefore read the already updated preferences
        // before the dialog closes.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        SetSeniorShielding();
        PlayerPreferenceData.SystemChuJiPingBi = true;
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateSettingState, null);
        UIManager.CloseUI(EUITragetType.ChuJiPingBiUI, true, false, null);
    }


    //界面关闭 
    public void OnCloseBtnClick()
    {
        // Closes without calling SetSeniorShielding, so marker changes are dropped, and records
        // the current Time.time in FrameCheck.RefuseTime.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1f);
        UIManager.CloseUI(EUITragetType.ChuJiPingBiUI, true, false, null);
        FrameCheck.RefuseTime = Time.time;
    }
    //界面关闭 
    public void OnCancelBtnClick()
    {
        // Behaves like OnCloseBtnClick apart from the sound id: it discards the selection and
        // stamps RefuseTime.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        UIManager.CloseUI(EUITragetType.ChuJiPingBiUI, true, false, null);
        FrameCheck.RefuseTime = Time.time;
    }
}

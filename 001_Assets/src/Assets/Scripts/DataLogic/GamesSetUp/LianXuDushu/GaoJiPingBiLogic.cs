/*
 * Runs the advanced-shielding settings dialog with two toggles whose state lives in
 * GameSettingManager toggle objects. Awake finds the toggles, fills the labels, selects senior
 * shielding and mirrors the saved hide-monster preference. Toggle clicks only flip the visual
 * state, and nothing is stored until OK. OK writes preferences for the selected toggles, fires
 * Event_UpdateSettingState and closes the window. Cancel closes without applying and records the
 * refusal time.
 */
using System.Collections.Generic;
using UnityEngine;
using Shark;

/// <summary>
/// 描述 设置—系统设置 高级屏蔽
/// </summary>
public class GaoJiPingBiLogic : ComponentBase
{
    // 界面显示
    private UILabel m_TipLabel;
    private UILabel m_SubTipLabel;

    private GameObject m_SeniorShielding;

    private GameObject m_HideMonster;

    FB_OptionType m_Data;

    public override void Awake()
    {
        InitAttr();
        InitLabel();
        DefaultSetting();
        OnEnable();
    }

    private void InitAttr()
    {
        AttributeList Srclist = GetAttrList();

        m_TipLabel = Srclist.m_lstLabel[0];
        m_SubTipLabel = Srclist.m_lstLabel[1];

        // Both paths are searched below this component's transform, so the dialog must sit above
        // that hierarchy for Find to succeed.
        m_SeniorShielding = transform.Find("MainPanel/Main/DisplaySetPanel/Effect/HideBossEffect").gameObject;
        m_HideMonster = transform.Find("MainPanel/Main/DisplaySetPanel/Effect/HidePlayerEffect").gameObject;

        List<UIButton> btnGroup = Srclist.m_lstUIButton;

        // Buttons 0 and 4 both cancel, and button 3 is OK.
        btnGroup[0].onClick.Add(new EventDelegate(CancelBtnOnClick));
        btnGroup[1].onClick.Add(new EventDelegate(OnSeniorShieldingClick));
        btnGroup[2].onClick.Add(new EventDelegate(OnHideMonsterClick));
        btnGroup[3].onClick.Add(new EventDelegate(OkBtnOnClick));
        btnGroup[4].onClick.Add(new EventDelegate(CancelBtnOnClick));
    }

    private void InitLabel()
    {
        m_TipLabel.text = StrDictionary.GetClientDictionaryString(60011);
        m_SubTipLabel.text = StrDictionary.GetClientDictionaryString(60012);
    }

    private void DefaultSetting()
    {
        // Senior shielding starts selected on every Awake regardless of the stored preference,
        // while hide monster follows SystemHideMonster.
        GameManager.gameManager.GameSettingManager.SetSelectTrue(m_SeniorShielding);
        if (PlayerPreferenceData.SystemHideMonster)
        {
            GameManager.gameManager.GameSettingManager.SetSelectTrue(m_HideMonster);
        }
        else
        {
            GameManager.gameManager.GameSettingManager.SetSelectFalse(m_HideMonster);
        }
    }

    public void OnSeniorShieldingClick()
    {
        GameManager.gameManager.GameSettingManager.SetSelectActive(m_SeniorShielding, !GameManager.gameManager.GameSettingManager.IsActive(m_SeniorShielding));
    }

    public void OnHideMonsterClick()
    {
        GameManager.gameManager.GameSettingManager.SetSelectActive(m_HideMonster, !GameManager.gameManager.GameSettingManager.IsActive(m_HideMonster));
    }

    public void SeniorShieldingSetting()
    {
        // Only selected toggles are applied; an unselected toggle leaves its stored preferences as
        // they were rather than setting them false.
        if (GameManager.gameManager.GameSettingManager.IsActive(m_SeniorShielding))
        {
            PlayerPreferenceData.SystemSeniorShielding = true;
            GameManager.gameManager.GameSettingManager.GojiPingBiSetting(true);
        }

        if (GameManager.gameManager.GameSettingManager.IsActive(m_HideMonster))
        {
            PlayerPreferenceData.SystemHideMonster = true;
            PlayerPreferenceData.SelectHideMonster = true;
            GameManager.gameManager.GameSettingManager.HideBossModel();
        }
    }

    public void OkBtnOnClick()
    {
        SeniorShieldingSetting();

        //界面隐藏刷新
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateSettingState);

        UIManager.CloseUI((int)UIConfig.GaoJiPingBiLogic);
    }

    public void CancelBtnOnClick()
    {
        // The window closes first; the refusal time recorded after it is Time.time, in seconds
        // since the game started.
        UIManager.CloseUI((int)UIConfig.GaoJiPingBiLogic);

        //记录拒绝时间
        FrameCheck.RefuseTime = Time.time;
    }
}

/*
 * Runs the button this component sits on. From level 50 it asks the skill grid, through
 * Event_RepositionSkillGrid, to include the button. It shows an effect while the up/red-point list
 * holds entries other than a lone 100, and a bubble only alongside that effect. Level and state
 * events registered in OnEnable keep this in step. A click honours a 4-second gap after
 * BigSkillTime, then opens UI 46 or 142 when nothing is pending; otherwise it records a spot
 * beside the button and opens UI 208.
 */
using System;
using System.Collections.Generic;
using Shark;
using UnityEngine;

public class OtherBtnPanelLogic : ComponentBase
{
    private GameObject m_AnalyzeBtn;
    private GameObject m_AnaylzeEffect;
    private GameObject m_QiPao;

    public override void Awake()
    {
        this.m_AnalyzeBtn = transform.gameObject;
        transform.GetComponent<UIButton>().onClick.Add(new EventDelegate(CombatPowetBtnOnClick));
        this.m_AnaylzeEffect = transform.Find("ZhuanEffect").gameObject;
        m_QiPao = transform.Find("QiPao").gameObject;
        // Awake also runs OnEnable and Start itself, registering handlers and setting the grid
        // state as soon as the object wakes.
        OnEnable();
        Start();
    }

    private void Start()
    {
        // Below 50 the grid is always told to drop the button; at 50 or above it is told to add it
        // only while it is still inactive.
        if (GameManager.gameManager.PlayerDataPool.AttrData.Level >= 50)
        {
            if (m_AnalyzeBtn.activeSelf == false)
            {
                CEventManager.Instance.FireEvent<GameObject,bool>(EEventType.Event_RepositionSkillGrid, m_AnalyzeBtn, true);
            }
        }
        else
        {
            CEventManager.Instance.FireEvent<GameObject,bool>(EEventType.Event_RepositionSkillGrid, m_AnalyzeBtn, false);
        }
        // The bubble starts hidden.
        SetSkillRootOtherBtnState(false);
    }

    public override void OnEnable()
    {
        // Refreshes the effect from the current red-point list.
        SetAnalyzeBtnState(true);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateMainPlayerLevel, UpdateLevelLabel);
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_SetAnalyzeBtnState, SetAnalyzeBtnState);
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_SetSkillRootOtherBtnState, SetSkillRootOtherBtnState);
        CEventManager.Instance.FireEvent(EEventType.Event_DestinyUpRedPoint);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateMainPlayerLevel, UpdateLevelLabel);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_SetAnalyzeBtnState, SetAnalyzeBtnState);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_SetSkillRootOtherBtnState, SetSkillRootOtherBtnState);
    }

    public override void OnDestroy()
    {
        OnDisable();

        this.m_AnalyzeBtn = null;
        this.m_AnaylzeEffect = null;
    }

    private void UpdateLevelLabel()
    {
        // Only reaching 50 matters here; once the button is active, nothing is fired.
        if (GameManager.gameManager.PlayerDataPool.AttrData.Level >= 50 && m_AnalyzeBtn.activeSelf == false)
        {
            CEventManager.Instance.FireEvent<GameObject,bool>(EEventType.Event_RepositionSkillGrid, m_AnalyzeBtn, true);
        }
    }

    public void CombatPowetBtnOnClick()
    {
        // Clicks within 4 seconds of the big skill are dropped; for example, BigSkillTime 10.0 and
        // Time.time 13.5 give 3.5 and return.
        if (Time.time - GameManager.gameManager.PlayerDataPool.BigSkillTime < 4.0f)
        {
            return;
        }

        SetSkillRootOtherBtnState(false);


        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        GameManager.gameManager.UpAndRedPointManager.SelectType = UpAndRedPointManager.ESelectType.RedPoint;
        List<int> lstUpAndRedPoint = GameManager.gameManager.UpAndRedPointManager.UpAndRedPointList;

            int funcId = 69;
            // An empty list, or one holding only 100, counts as nothing pending: if function 69 is
            // open UI 46 is shown, otherwise UI 142 opens with cache info 4.
            if (lstUpAndRedPoint.Count == 0 || (lstUpAndRedPoint.Count == 1 && lstUpAndRedPoint[0] == 100))
            {
                if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, funcId))
                {
                    UIManager.ShowUI(46, (bool bSynv, object[] vParam) =>
                    {
                        UIManager.AddCacheUIInfo(1);
                        CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel);
                    });
                    return;
                }
                else
                {
                    UIManager.AddCacheUIInfoToUI(142, 4);//八门命格
                    UIManager.ShowUI(142, (bool bSynv, object[] vParam) =>
                    {
                        CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel);
                    });
                    return;
                }
            }
            else
            {
                if (GameManager.gameManager.PlayerDataPool.AttrData.Level >= 50)
                {
                    // Remove then add moves a single 100 to the end, or appends it if absent:
                    // [100, 5, 7] becomes [5, 7, 100]. Below level 50 the list is left as it is.
                    lstUpAndRedPoint.Remove(100);

                    if (!lstUpAndRedPoint.Contains(100))
                    {
                        lstUpAndRedPoint.Add(100);
                    }
                }
            }


        // The button's position in the first UI root's space, shifted left by 1.8 widths and up by
        // half a height, becomes ChatUrlPosition. Example: width 100 and height 81 move x by -180
        // and y by +40, since the int height halves with integer division.
        Vector3 recordPosition = UIRoot.list[0].transform.InverseTransformPoint(m_AnalyzeBtn.transform.position);
     

        recordPosition.x -= m_AnalyzeBtn.transform.GetComponent<UIWidget>().width * 1.8f;
        recordPosition.y += m_AnalyzeBtn.transform.GetComponent<UIWidget>().height / 2;
        GameManager.gameManager.PlayerDataPool.ChatUrlPosition = recordPosition;
        UIManager.ShowUI(208, (bool bSync, object[] vParam) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_ShowRechargeBtn, true);
        });
        
    }


    private void SetAnalyzeBtnState(bool bSet)
    {
        // Below level 50 the effect is left as it is.
        if (GameManager.gameManager.PlayerDataPool.m_AttrData.m_nLevel >= 50)
        {
            List<int> lstUpAndRedPoint = GameManager.gameManager.m_UpAndRedPointManager.m_UpAndRedPointList;
            // Same test as the click: the effect is off for an empty list or a lone 100, and on
            // otherwise.
            if (lstUpAndRedPoint.Count == 0 || (lstUpAndRedPoint.Count == 1 && lstUpAndRedPoint[0] == 100))
            {
                if (m_AnaylzeEffect.activeSelf)
                {
                    m_AnaylzeEffect.SetActive(false);
                }
            }
            else
            {
                if (!m_AnaylzeEffect.activeSelf)
                {
                    m_AnaylzeEffect.SetActive(true);
                }
            }
        }
    }

    private void SetSkillRootOtherBtnState(bool flag)
    {
        if (m_QiPao == null)
        {
            return;
        }

        // While the ExchangeMirror mission value is above 0, the bubble stays hidden whatever the
        // flag.
        if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.eMissionDataId_ExchangeMirror) > 0)
        {
            m_QiPao.SetActive(false);
            return;
        }

        // The bubble can only show while the effect is on, so it follows SetAnalyzeBtnState's
        // result.
        if (m_AnaylzeEffect.activeSelf)
        {
            m_QiPao.SetActive(flag);
            if (flag)
            {
                //切换场景隐藏气泡保险请求一下
                CG_EnterCopySence msg = new CG_EnterCopySence();
                NetworkSystem.Instance.SendMessage(msg);
            }
        }
        else
        {
            m_QiPao.SetActive(false);
        }
       
    }
}

/*
 * Shows a first-recharge countdown tip with a button that opens UI 852. Awake takes widgets by
 * position, subscribes UpdatePanelState to three events (removed again in OnDestroy) and hides the
 * root at once. Update counts down only while showTips is true, and hides the root once thirty
 * minutes are used.
 */
using UnityEngine;
using System.Collections.Generic;
using Shark;

public class FreeVipTipUI : ComponentBase
{
    GameObject root;
    GameObject openBtn;
    GameObject effectRoot;
    UILabel tipsLeftTime;
    GameObject tipsTip;
	public override void Awake()
	{
        List<GameObject> lstGameObj = GetAttrList().m_lstGameObj;
        root = lstGameObj[0];
        openBtn = lstGameObj[1];
        effectRoot = lstGameObj[2];
        tipsLeftTime = lstGameObj[3].GetComponent<UILabel>();
        tipsTip = lstGameObj[4];
        UIEventListener.Get(openBtn).onClick = OpenFristRecharge;
        // Each of these three registrations has a matching unregister in OnDestroy.
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateVipUIPanel, UpdatePanelState);
        CEventManager.Instance.RegisterEvent(EEventType.Event_LoadingBegin, UpdatePanelState);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateYuanBao, UpdatePanelState);
        EffectManager.Instance.CreateEffect(6008, effectRoot);
        UpdatePanelState();
        CreateUpdateTimer(UpdateTimerType.FRAME);
	}

    public override void OnDestroy()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateVipUIPanel, UpdatePanelState);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_LoadingBegin, UpdatePanelState);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateYuanBao, UpdatePanelState);
    }

    /// <summary>
    /// Hides the root on every call, whichever event triggered it.
    /// </summary>
    private void UpdatePanelState()
    {
        root.SetActive(false);
    }

    bool showTips = false;
    bool showTipsTip = false;
    public override void Update()
    {
        if (showTips)
        {
            // Used time in milliseconds is the stored board time in seconds times 1000 plus the
            // time since login. For 600 s stored and 300000 ms since login, that is 900000,
            // leaving 900000 ms, shown as 15, 00, 00.
            long time = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDID_FirstReChargeBoardTime);
            time *= 1000;
            time += ServerTimeHelper.CurServerTime - GameManager.gameManager.PlayerDataPool.m_LoginTime;
            if (time > 1800000)
            {
                showTips = false;
                root.SetActive(false);
                return;
            }

            time = 1800000 - time;
            string min = (time / 60000).ToString("D2");
            string sec = (time / 1000 % 60).ToString("D2");
            // The third field is hundredths of a second, taken from the leftover milliseconds.
            string ms = (time % 1000 / 10).ToString("D2");
            tipsLeftTime.text = StrDictionary.GetClientDictionaryString(590032, min, sec, ms);
            // The extra tip shows during the last 300000 ms unless the button was pressed while it
            // was visible.
            tipsTip.SetActive(time < 300000 && !showTipsTip);
        }
    }

    void OpenFristRecharge(GameObject go)
	{
        // A press while the extra tip is visible keeps it hidden for the rest of this component's
        // life.
        if (tipsTip.activeSelf)
        {
            showTipsTip = true;
        }
        UIManager.ShowUI(852);
	}
}

/*
 * Shows a tip with a dictionary text and closes it after eight seconds or when
 * Event_CloseBloodTips fires. Awake starts the timer and calls OnEnable directly. OnEnable and
 * OnDisable pair the event registration with adding and removing the mask for the tip UI, and
 * OnDestroy reuses OnDisable.
 */
using UnityEngine;
using System.Collections;

public class BloodZYLogic : ComponentBase
{
    GameObject m_panel;
    UILabel m_Dic;

    public override void Awake()
    {
        m_panel = transform.Find("GameObject").gameObject;
        m_Dic = transform.Find("GameObject/Arrow/Label").GetComponent<UILabel>();
        m_Dic.text = StrDictionary.GetClientDictionaryString("#{1400003}");
        AutoCloseUI();
        OnEnable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_CloseBloodTips, CloseUI2);
        UIManager.AddMask(UIPathData.GetUIPathData(UIInfo.BZYTipsUI));
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CloseBloodTips, CloseUI2);
        UIManager.RemoveMask(UIPathData.GetUIPathData(UIInfo.BZYTipsUI));
    }

    public override void OnDestroy()
    {
        OnDisable();
    }

    public void CloseUI2()
    {
        UIManager.CloseUI(UIInfo.BZYTipsUI);
    }

    private void AutoCloseUI()
    {
        StartCoroutineManager.inst.StartCoroutine(CloseUI());
    }

    public IEnumerator CloseUI()
    {
        yield return new WaitForSeconds(8);
        UIManager.CloseUI(UIInfo.BZYTipsUI);
    }
}

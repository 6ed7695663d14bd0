/*
 * Shows a spinning loading object in response to global open and close events. The object is shown
 * only if no close event arrives within 0.2 seconds of an open, so a brief open-close pair never
 * shows it. A close hides the object at once.
 */
using Common;
using System.Collections;
using UnityEngine;

public class JuHuaZhuanZhuanZhuan : ComponentBase
{
    public float m_Speed = 500f;
    public GameObject m_ZhuanObj;

    private bool isOpenJuHua;
    public override void Awake()
    {
        m_ZhuanObj = transform.Find("NewJuHuaEffect").gameObject;
        if (m_ZhuanObj)
        {
            // The child is given a NewJuHuaEffect component if it does not already have one.
            this.CheckAndAddComp<NewJuHuaEffect>(m_ZhuanObj);
        }
        OnEnable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_OpenZhuanJuHua, OpenZhuanJuHua);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CloseZhuanJuHua, CloseZhuanJuHua);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OpenZhuanJuHua, OpenZhuanJuHua);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CloseZhuanJuHua, CloseZhuanJuHua);
    }


    public override void OnDestroy()
    {
        OnDisable();
        m_ZhuanObj = null;
    }
    void OpenZhuanJuHua()
    {
        // The flag set here is what the delayed coroutine checks; CloseZhuanJuHua clears it to
        // cancel a pending show.
        isOpenJuHua = true;
         
        RemoveCoroutine(CoroOpenZhuanJuHuaDone());
        AddAndProcessCoroutine(CoroOpenZhuanJuHuaDone());
        
    }

    void CloseZhuanJuHua()
    {
        isOpenJuHua = false;
        
        m_ZhuanObj.SetActive(false);
    }


    IEnumerator CoroOpenZhuanJuHuaDone()
    {
        yield return new WaitForSeconds(0.2f);
         
        // If a close arrived during the 0.2-second wait, the flag is false and the object stays
        // hidden.
        if (isOpenJuHua)
        {
            m_ZhuanObj.SetActive(true);
            // The flag is reset after showing, so a pending show only happens after a new open
            // event sets it again.
            isOpenJuHua = false;
        }
    }
}

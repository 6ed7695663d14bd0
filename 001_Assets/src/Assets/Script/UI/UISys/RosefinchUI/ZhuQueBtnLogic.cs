/*
 * Keeps the entry button for the ZhuQue panel visible and opens UI 147 when clicked. The frame
 * timer created in Awake drives Update.
 */
using UnityEngine;
using Shark;
using Games.GlobeDefine;
using Games;

public class ZhuQueBtnLogic : ComponentBase
{
    [HideInInspector]
    public GameObject m_BtnObj;
    private FB_ActivityBase m_ZhuQue;

    public override void Awake()
    {
        m_ZhuQue = FB_ActivityBaseProvider.Instance.GetDataById(FB_ClientConfigProvider.Instance.GetDataById(2).Param);

        OnEnable();

        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public override void Update()
    {
        // Whenever the button is found inactive, it is reactivated and its parent is moved back to
        // the local origin.
        if(!m_BtnObj.activeSelf)
        {
            m_BtnObj.SetActive(true);
            m_BtnObj.transform.parent.localPosition = Vector3.zero;
        }
    }

    public override void OnEnable()
    {
        m_ZhuQue = FB_ActivityBaseProvider.Instance.GetDataById(FB_ClientConfigProvider.Instance.GetDataById(2).Param);
    }


    public void BtnOnClick()
    {
        UIManager.ShowUI(147);  
    }

}

/*
 * Runs a two-stage timed draw animation. When a 10-second countdown ends, or the button is
 * pressed, the shake animation and effect start; a coroutine waits through most of the shake,
 * swaps the first model for the second, shows the mask and starts a 4-second countdown, after
 * which UI 473 is closed. Disabling or destroying the component sends a mission-complete message
 * for mission 56.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Shark;

public class DrawUILogic : ComponentBase
{
    /// <summary>
    /// Seconds left in the current countdown; while it is below zero, Update does nothing.
    /// </summary>
    private float m_Time = 10;
    private AttributeList m_AttriList;
    private UnityEngine.Animation m_Ani;
    private string m_StringFormat = "";
    private UIButton m_Button;
    private UIButton m_CloseBtn;
    private UILabel m_Text;
    private GameObject m_EffectPrefab;
    private GameObject m_MaskObj;
    private GameObject m_DescObj;
    /// <summary>
    /// True until the first draw, so BtnOnClick plays the shake only once.
    /// </summary>
    private bool m_IsDraw = true;
    int m_CurTime;
    private float m_fCountDonwTime;
    private GameObject m_YaoDorveraTong;
    private GameObject m_Dorvera;
    private bool m_IsClose;
    /// <summary>
    /// Pauses Update while the shake plays; EndShow clears it.
    /// </summary>
    bool m_Stop;
    /// <summary>
    /// Set once OnDisable has sent the message, so that OnDestroy does not send it again.
    /// </summary>
    private bool m_MissionSent;
    #region 方法

    public override void Awake()
    {
        m_StringFormat = "xx";
        m_AttriList = GetAttrList();
        m_AttriList.m_lstUIButton[0].onClick.Add(new EventDelegate(BtnOnClick));
        m_Text = m_AttriList.m_lstLabel[0];


        // Slots 0, 1 and 3 of the attribute list are prefabs instantiated under slot 2, and slots
        // 4 and 5 are used directly; only the first model starts active.
        m_YaoDorveraTong = GameObject.Instantiate(m_AttriList.m_lstGameObj[0] as GameObject, m_AttriList.m_lstGameObj[2].transform);
        m_YaoDorveraTong.transform.localPosition = new Vector3(0, -228, -194);
        m_YaoDorveraTong.transform.localRotation = UnityEngine.Quaternion.Euler(0, 180, 0);
        m_YaoDorveraTong.transform.localScale = new Vector3(600, 600, 600);

        m_Dorvera = GameObject.Instantiate(m_AttriList.m_lstGameObj[1] as GameObject, m_AttriList.m_lstGameObj[2].transform);
        m_Dorvera.transform.localPosition = new Vector3(0, 0, 0);
        m_Dorvera.transform.localRotation = UnityEngine.Quaternion.Euler(-60, -90, 90);
        m_Dorvera.transform.localScale = new Vector3(800, 800, 800);

        m_EffectPrefab = GameObject.Instantiate(m_AttriList.m_lstGameObj[3] as GameObject, m_AttriList.m_lstGameObj[2].transform);
        m_EffectPrefab.SetActive(false);

        m_MaskObj = m_AttriList.m_lstGameObj[4];
        m_DescObj = m_AttriList.m_lstGameObj[5];

        m_YaoDorveraTong.layer = 5;
        m_Dorvera.layer = 5;
        m_Ani = m_YaoDorveraTong.GetComponent<UnityEngine.Animation>();
     
        m_YaoDorveraTong.SetActive(true);
        m_Dorvera.SetActive(false);
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }
    public override void OnDisable()
    {
        FB_MissionBase mBase = FB_MissionBaseProvider.Instance.GetDataById(56);
        if (mBase == null)
        {
            return;
        }
        CG_MissionComplete mc = new CG_MissionComplete();
        mc.selectNum = 1;
        mc.missionId = mBase.Id;
        mc.bindId = -1;
        mc.doubleExp = false;
        NetworkSystem.Instance.SendMessage(mc);
        m_MissionSent = true;
    }

    public override void OnDestroy()
    {
        if (!m_MissionSent)
        {
            OnDisable();
        }
    }

    void EndShow()
    {
        m_Time = 4;
        m_IsClose = true;
        m_Stop = false;
        m_StringFormat = "xx";
    }


    /// <summary>
    /// m_Time drops by each frame's delta because the accumulator is reset at the end; the text
    /// updates only when the whole-second part changes, so 9.98 after a first 0.02 s frame shows 9.
    /// At zero, m_Time clamps to 0 and BtnOnClick runs, which in the first stage starts the draw.
    /// </summary>
    public override void Update()
    {
        if (m_Stop) return;
        if (m_Time < 0)
            return;
        m_fCountDonwTime += Time.deltaTime;
        if (m_fCountDonwTime < 0)
            return;
        m_Time = m_Time - m_fCountDonwTime;

        if (m_CurTime != (int)m_Time)
        {
            m_CurTime = (int)m_Time;
            SetTxt();
        }
        if(m_Time<=0)
        {
            m_Time = 0;
            if(m_IsClose)
            {
                UIManager.CloseUI(473,true,false);
            }
            BtnOnClick();
        }
        m_fCountDonwTime = 0;
    }
    private void SetTxt()
    {
        m_Text.text = string.Format(m_StringFormat, m_CurTime);
       
    }
    private void BtnOnClick()
    {
        

        if (m_IsDraw)
        {
            m_Ani.CrossFadeQueued("shake", 0.1f, QueueMode.PlayNow);
            m_EffectPrefab.SetActive(true);
            m_IsDraw = false;
            m_Stop = true;

            m_DescObj.SetActive(false);
            // Waits 0.8 s less than the shake clip, so a 2.0 s shake swaps the models after 1.2 s.
            AddAndProcessCoroutine(DrawEndingTime(m_Ani["shake"].length - 0.8f));
        }
        
        // In the second stage a press closes the UI at once, without waiting for the countdown.
        if (m_IsClose)
        {
            UIManager.CloseUI(473,true,false);
        }
    }

    IEnumerator DrawEndingTime(float mWaitTime)
    {
        yield return new WaitForSeconds(mWaitTime);
        m_YaoDorveraTong.SetActive(false);

        m_Dorvera.SetActive(true);
        m_MaskObj.SetActive(true);
        EndShow();
        yield return null;
    }

    #endregion
}

/*
 * Drives a timed progress bar panel from global events. A set event converts a duration in
 * milliseconds to seconds and shows the bar, Update fills the slider from elapsed time, and
 * separate break and finish events hide it again. Init, break and over callbacks registered
 * beforehand run at start, interruption or completion, and are cleared when the run ends. Breaking
 * a bar in a scene flagged as an artifact scene shows a continue button one second later, which
 * puts the main player into auto combat.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Shark;


public class ProgressBarLogic : ComponentBase
{
    GameObject root;
    public UISlider progesSlider;
    public UISprite m_SpriteIcon;
    public UILabel label;
    public UISprite goOnButton;
    //进度条时间
    float m_fTotalTime = -1f;

    public delegate void ProgressDelegate();
    ProgressDelegate m_ProgressInitDelegate = null;
    ProgressDelegate m_ProgressOverDelegate = null;
    ProgressDelegate m_ProgressBreakDelegate = null;
    float m_fNowProTime ;

    public override void Awake()
    {
        IniAttr();
        if (root.activeSelf)
        {
            root.SetActive(false);
        }
        if (this.goOnButton.gameObject.activeSelf)
        {
            this.goOnButton.gameObject.SetActive(false);
        }

        // Registers the event handlers here, so a bar can be requested right after Awake;
        // OnDestroy unregisters them through OnDisable.
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }
    void IniAttr()
    {
        root = transform.Find("Root").gameObject;
        AttributeList attrList = GetAttrList();
        // Widgets are taken from the attribute list by fixed index, so its order (game object 0,
        // sprites 0 and 1, label 0) must be kept.
        progesSlider = attrList.m_lstGameObj[0].GetComponent<UISlider>();
        m_SpriteIcon = attrList.m_lstSprite[0];
        label = attrList.m_lstLabel[0];
        goOnButton = attrList.m_lstSprite[1];

        var btn = goOnButton.GetComponent<UIButton>();
        if (btn != null)
        {
            btn.onClick.Add (new EventDelegate(OnGotoBtnClick));
        }
    }

    public void OnGotoBtnClick()
    {
        Singleton<ObjManager>.Instance.MainPlayer.EnterAutoCombat();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<float>(EEventType.Event_SetProgressBarAlpha,SetProgressBarAlpha);
        CEventManager.Instance.RegisterEvent<int, string, string>(EEventType.Event_SetProgressBar, InitProgressBar);
        CEventManager.Instance.RegisterEvent(EEventType.Event_BreakProgressBar, BreakProgressBar);
        CEventManager.Instance.RegisterEvent(EEventType.Event_FinishProgressBar, FinishProgressBar);
        CEventManager.Instance.RegisterEvent<ProgressDelegate, ProgressDelegate, ProgressDelegate>(EEventType.Event_SetProgressBarDelegate, SetProgressBarDelegate);
        CEventManager.Instance.RegisterEvent(EEventType.Event_InitProgressBtn, InitBtn);
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<float>(EEventType.Event_SetProgressBarAlpha,SetProgressBarAlpha);
        CEventManager.Instance.UnRegisterEvent<int, string, string>(EEventType.Event_SetProgressBar, InitProgressBar);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_BreakProgressBar, BreakProgressBar);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_FinishProgressBar, FinishProgressBar);
        CEventManager.Instance.UnRegisterEvent<ProgressDelegate, ProgressDelegate, ProgressDelegate>(EEventType.Event_SetProgressBarDelegate, SetProgressBarDelegate);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_InitProgressBtn, InitBtn);
    }

    public override void OnDestroy()
    {
        OnDisable();
    }

    private void InitBtn()
    {
        if (this.goOnButton.gameObject.activeSelf)
        {
            this.goOnButton.gameObject.SetActive(false);
        }
    }

    ProgressDelegate ProgressOver
    {
        get { return m_ProgressOverDelegate; }
        set { m_ProgressOverDelegate = value; }
    }

    ProgressDelegate ProgressBreak
    {
        get { return m_ProgressBreakDelegate; }
        set { m_ProgressBreakDelegate = value; }
    }

    ProgressDelegate ProgressInit
    {
        get { return m_ProgressInitDelegate; }
        set { m_ProgressInitDelegate = value; }
    }


    public override void Update()
    {
        if (m_fTotalTime != -1f)
        {
            m_fNowProTime += Time.deltaTime;
            // Fill is elapsed over total, capped at 1. For delayTime 2500 the total is 2.5 s, so
            // the slider shows 0.5 after 1.25 s and stays at 1 from 2.5 s on. Reaching 1 does not
            // end the run; only the finish or break event does.
            progesSlider.value = (float)(m_fNowProTime / m_fTotalTime) > 1f ? 1f : (float)(m_fNowProTime / m_fTotalTime);
        }
    }

    void InitProgressBar(int delayTime, string text, string icon)
    {
        CleanUp();
        m_fTotalTime = (float)delayTime / 1000;
        label.text = text;

        m_SpriteIcon.spriteName = icon;

        if (!root.activeSelf)
        {
            root.SetActive(true);
        }
        if (this.goOnButton.gameObject.activeSelf)
        {
            this.goOnButton.gameObject.SetActive(false);
        }

        // The init callback runs only if SetProgressBarDelegate was called before this request,
        // because OnFinish clears all three callbacks at the end of each run.
        if (ProgressInit != null)
            ProgressInit();

        if(UIManager.GetUIByUIInfo(EUIID.UI_ProgressBar))
        {
            // The fired event reaches this component's own SetProgressBarAlpha, which sets its
            // panel alpha to 0.
            CEventManager.Instance.FireEvent(EEventType.Event_SetProgressBarAlpha, 0f);
        }
    }

    void SetProgressBarDelegate(ProgressDelegate initDel, ProgressDelegate breakDel, ProgressDelegate overDelegate)
    {
        // Stores the callbacks for the next run only; CleanUp keeps them and OnFinish drops them.
        ProgressBreak = breakDel;
        ProgressOver = overDelegate;
        ProgressInit = initDel;
    }

    void BreakProgressBar()
    {
        // 如果是技能读条的中断
        if (Singleton<ObjManager>.Instance.MainPlayer.IsSkillProgressing)
        {
            // The tip shows only when a skill cast was in progress, but the flag is cleared in
            // every case.
            MessageTipManager.ShowTips(11408);
        }
        Singleton<ObjManager>.Instance.MainPlayer.IsSkillProgressing = false;

        if (ProgressBreak != null)
            ProgressBreak();
        CleanUp();

        OnFinish();

        FB_SceneClass SceneInfo = FB_SceneClassProvider.Instance.GetDataById(GameManager.gameManager.RunningScene);
        if (SceneInfo == null)
        {
            return;
        }

        if (SceneInfo.IsArtifact)
        {
            AddAndProcessCoroutine(ShowButton());
        }
    }

    IEnumerator ShowButton()
    {
        yield return new WaitForSeconds(1);

        if (!this.goOnButton.gameObject.activeSelf)
        {
            this.goOnButton.gameObject.SetActive(true);
        }
        // CleanUp leaves the icon untouched, so the button takes the sprite of the interrupted
        // bar.
        goOnButton.spriteName = m_SpriteIcon.spriteName;
    }

    void FinishProgressBar()
    {
        Singleton<ObjManager>.Instance.MainPlayer.IsSkillProgressing = false;

        if (ProgressOver != null)
        {
            ProgressOver();
        }
        CleanUp();

        OnFinish();
    }

    void CleanUp()
    {
        m_fTotalTime = -1f;
        label.text = "";
        m_fNowProTime = 0;
    }

    void OnFinish()
    {
        if (root.activeSelf)
        {
            root.SetActive(false);
        }
        ProgressOver = null;
        ProgressBreak = null;
        ProgressInit = null;
        GameManager.gameManager.SoundManager.StopSoundEffect(30013);
    }

    void SetProgressBarAlpha(float malpha)
    {
        // Unity's overloaded equality makes this true once the component is destroyed, so a late
        // alpha event is ignored. Alpha applies only while the object is active and carries a
        // UIPanel.
        if (this == null)return;
        if (gameObject == null)return;
        if (gameObject.activeSelf)
        {
            UIPanel panel = gameObject.GetComponent<UIPanel>();
            if (panel != null)
            {
                panel.alpha = malpha;
            }
        }
    }
}

/*
 * Shows a seconds countdown and then tells the server the copy scene is ready. Awake binds fields,
 * registers UpdateInfo for the countdown event, runs OnEnable and Start by hand, and creates a
 * frame timer. When the event arrives, UpdateInfo sets the title and StartCountDown shows the
 * first number at once. After that, Update calls UpdateTime about once a second while isStartCount
 * is set. m_counter, isStartCount and lastTime carry the count between these calls. Once the
 * counter falls below zero, CG_ClientCopySceneReady is sent and the panel closes.
 */
using Shark;
using UnityEngine;

public class TowerCountDownEnterPanel : ComponentBase
{
    UILabel m_titleLabel;
    GameObject m_countDownContainer;
    GameObject m_Mask;
    /// <summary>
    /// Keeps the value the event delivered; the ticking itself runs on m_counter.
    /// </summary>
    int m_nLeftSeconds;
    int m_counter;
    bool m_isOnScaling;
    GameObject m_curNum;

    /// <summary>
    /// Upper bound of the children named "0" to "16" that HideAllNums looks up.
    /// </summary>
    const int MAX_SECONDS = 16;
    /// <summary>
    /// The three arrays are parallel, with one entry per child of m_Num at the same index.
    /// </summary>
    UILabel[] m_NumLabel;
    TweenScale[] m_NumScale;
    TweenAlpha[] m_NumAlpha;
    GameObject m_Start;
    GameObject m_Num;
    GameObject m_NumEffect;
    int m_timerId = -1;
    /// <summary>
    /// OnEnable clears this in destiny copy scenes, which mutes both the tick sound and the start
    /// sound.
    /// </summary>
    private bool m_isPlaySound = true;


    /// <summary>
    /// 创建组件
    /// </summary>
    public override void Awake()
    {
        SetAttributes();

        // The title's parent is shown only when CurSceneClassId is 52.
        if (GameManager.gameManager.PlayerDataPool.CurSceneClassId != 52)
        {
            m_titleLabel.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            m_titleLabel.transform.parent.gameObject.SetActive(true);
        }
        // The handler is registered here, before any countdown event can reach UpdateInfo.
        HandlerOnEnable();
        OnEnable();
        Start();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    void SetAttributes()
    {
        AttributeList tmpAttrList = GetAttrList();

        m_titleLabel = tmpAttrList.m_lstGameObj[0].GetComponent<UILabel>();
        m_countDownContainer = tmpAttrList.m_lstGameObj[1];
        m_Mask = tmpAttrList.m_lstGameObj[2];
        m_Start = tmpAttrList.m_lstGameObj[3];
        m_Num = tmpAttrList.m_lstGameObj[4];
        m_NumEffect = tmpAttrList.m_lstGameObj[5];
        int NumCnt = m_Num.transform.childCount;
        m_NumLabel = new UILabel[NumCnt];
        m_NumScale = new TweenScale[NumCnt];
        m_NumAlpha = new TweenAlpha[NumCnt];
        // Each child of m_Num needs a UILabel on its first child and a TweenScale and TweenAlpha
        // on itself; otherwise UpdateCountDownTxt hits null entries.
        for (int i = 0; i < m_Num.transform.childCount; i++)
        {
            Transform large = m_Num.transform.GetChild(i);
            m_NumLabel[i] = large.GetChild(0).GetComponent<UILabel>();
            m_NumScale[i] = large.GetComponent<TweenScale>();
            m_NumAlpha[i] = large.GetComponent<TweenAlpha>();
        }
        UIEventListener.Get(m_Mask).onClick = BtnOnClick;
    }

    void Start()
    {
        if (GameManager.gameManager.m_RunningScene == 55)
        {
            m_Mask.SetActive(true);
        }
        else
        {
            m_Mask.SetActive(false);
        }
    }

    void HideAllNums()
    {
        Transform tsf;
        // The bound is inclusive, so names "0" to "16" are tried. Missing names are skipped, and
        // each one found is hidden and reset to scale 1.2.
        for (int i = 0; i <= MAX_SECONDS; ++i)
        {
            tsf = m_countDownContainer.transform.Find(i.ToString());
            if (tsf != null)
            {
                tsf.gameObject.SetActive(false);
                tsf.localScale = new Vector3(1.2f, 1.2f, 1.2f);
            }
        }
    }

    GameObject GetCountDownTimeNumByLeftSeconds(int leftSeconds)
    {
        if (leftSeconds > 10)
        {
            return null;
        }
        Transform tsf = m_countDownContainer.transform.Find(leftSeconds.ToString());
        if (tsf != null)
        {
            return tsf.gameObject;
        }
        return null;
    }

    void UpdateInfo(int leftSeconds, string sceneName)
    {
        m_titleLabel.text = sceneName;
        this.m_nLeftSeconds = leftSeconds;
        StartCountDown(m_nLeftSeconds);
    }

    bool isStartCount = false;
    float lastTime = 0f;
    /// <summary>
    /// lastTime is reset to zero, not reduced by one second. Frames adding up to 0.6 + 0.5 = 1.1
    /// fire a tick and drop the extra 0.1.
    /// </summary>
    public override void Update()
    {
        if (!isStartCount) return;
        lastTime += UnityEngine.Time.deltaTime;
        if (lastTime > 1f)
        {
            UpdateTime();
            lastTime = 0f;
        }
    }

    void StartCountDown(int leftSeconds)
    {
        m_counter = leftSeconds;
        isStartCount = true;
        // Called immediately so the first number appears without waiting a second.
        UpdateTime();
    }

    /// <summary>
    /// Trace from 3: the ticks show 3, 2, 1 and then the start graphic at 0, leaving m_counter at
    /// -1. The fifth call clears isStartCount, which stops Update, then sends the message and
    /// closes.
    /// </summary>
    void UpdateTime()
    {
        if (m_counter < 0)
        {
            isStartCount = false;
            CG_ClientCopySceneReady tmpMsg = new CG_ClientCopySceneReady();
            NetworkSystem.Instance.SendMessage(tmpMsg);
            ClosePanel();
            return;
        }

        UpdateCountDownTxt(m_counter);
        m_counter--;
    }

    void UpdateCountDownTxt(int counter, bool sound = true)
    {
        if (m_counter == 0)
        {
            m_Num.SetActive(false);
            m_Start.SetActive(true);
            m_NumEffect.SetActive(false);
            if (sound && this.m_isPlaySound)
            {
                GameManager.gameManager.SoundManager.PlaySoundEffect(22034, 1);
            }
        }
        else
        {
            // Turning the effect off and then on each tick replays it through Unity's OnDisable
            // and OnEnable.
            m_NumEffect.SetActive(false);
            m_NumEffect.SetActive(true);
            m_Num.SetActive(true);
            m_Start.SetActive(false);

            for (int i = 0; i < m_NumLabel.Length; i++)
            {
                m_NumLabel[i].text = m_counter.ToString();
                // Each tween is rewound before PlayForward, so it restarts from its first frame
                // every second.
                m_NumScale[i].ResetToBeginning();
                m_NumScale[i].PlayForward();
                m_NumAlpha[i].ResetToBeginning();
                m_NumAlpha[i].PlayForward();
            }
            if (sound && this.m_isPlaySound)
            {
                GameManager.gameManager.SoundManager.PlaySoundEffect(22033, 1);
            }
        }
    }

    public void OnScaleFinished()
    {
        m_isOnScaling = false;
        if (m_curNum != null)
        {
            m_curNum.SetActive(false);
        }
    }

    void ClosePanel()
    {
        UIManager.CloseUI(129);
    }

    public override void OnEnable()
    {
        m_isOnScaling = false;
        HideAllNums();
        // In destiny copy scenes the number container is hidden; OnDisable turns it back on for
        // the next opening.
        if (GameManager.gameManager.TheDestinyManager.IsDestinyCopyScene(GameManager.gameManager.m_RunningScene))
        {
            m_countDownContainer.SetActive(false);
            m_isPlaySound = false;
        }
    }

    void HandlerOnEnable()
    {
        CEventManager.Instance.RegisterEvent<int/*leftSeconds*/, string/*sceneName*/>(EEventType.Event_UpdateTowerCountDownEnterPanel, UpdateInfo);
    }

    public override void OnDisable()
    {
        base.OnDisable();
        if (m_countDownContainer != null && !m_countDownContainer.activeSelf)
        {
            m_countDownContainer.SetActive(true);
        }
    }

    public override void OnDestroy()
    {
        // Runs OnDisable first to restore the container, then unregisters the handler that Awake
        // registered.
        OnDisable();
        CEventManager.Instance.UnRegisterEvent<int/*leftSeconds*/, string/*sceneName*/>(EEventType.Event_UpdateTowerCountDownEnterPanel, UpdateInfo);
    }

    #region Btn
    public void BtnOnClick(GameObject go)
    {
        if (GameManager.gameManager.m_RunningScene == 55)
        {
            MessageTipManager.ShowTips(1667053);
        }
    }

    #endregion
}

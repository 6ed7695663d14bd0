/*
 * Drives one side-panel tab button of the face editor. A click plays a sound, highlights this tab,
 * sends its label text as the panel title and broadcasts its type and group. Every tab in that
 * group then highlights only the clicked one. Tabs also replay their fade and slide tweens when
 * the show event fires.
 */
using UnityEngine;
using Shark;


/// <summary>
/// 捏脸面板上点击按钮组件 侧栏
/// </summary>
public class KneadFaceItemCtr : ComponentBase
{
    private GameObject m_UsualRoot;                 //普通状态
    private GameObject m_SelectRoot;                //选择状态
    private UIButton m_Btn;
    private KneadFaceType m_ParentTypeID;           //侧栏按钮类型
    private KneadFaceType m_KneadFaceTypeID;        //侧栏按钮类型
    AttributeList attrilist;
    private bool bIsFrist = true;

    TweenPosition m_TweenPos;
    TweenAlpha m_TweenAlpha;

    public bool IsFrist
    {
        get { return bIsFrist; }
        set { bIsFrist = value; }
    }

    /// <summary>
    /// Setting the type also picks the group used to filter selection events: 3 to 7 map to Face, 9
    /// to Hair, and anything above 10 to MakeUp. Other values (8, 10, or 2 and below) leave the
    /// group as it was, which starts at the enum's zero value.
    /// </summary>
    public KneadFaceType KneadFaceTypeID
    {
        set
        {
            if ((int)value > 2 && (int)value < 8)
            {
                m_ParentTypeID = KneadFaceType.Face;
            }
            if ((int)value > 8 && (int)value < 10)
            {
                m_ParentTypeID = KneadFaceType.Hair;
            }
            if ((int)value > 10)
            {
                m_ParentTypeID = KneadFaceType.MakeUp;
            }
            m_KneadFaceTypeID = value;
        }
        get
        {
            return m_KneadFaceTypeID;
        }
    }

    /// <summary>
    /// Expects the AttributeList to hold the normal and selected roots in game object slots 0 and 1
    /// and the button in slot 0; the click handler is added here.
    /// </summary>
    public override void Awake()
    {
        attrilist = transform.GetComponent<AttributeList>();
        m_UsualRoot = attrilist.m_lstGameObj[0];
        m_SelectRoot = attrilist.m_lstGameObj[1];
        m_Btn = attrilist.m_lstUIButton[0];

        m_TweenPos = transform.GetComponent<TweenPosition>();
        m_TweenAlpha = transform.GetComponent<TweenAlpha>();

        m_Btn.onClick.Add(new EventDelegate(BtnOnClickRoot));

        OnEnable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_SelectKneadFaceItemShow, PlayTweenPosition);
        CEventManager.Instance.RegisterEvent<int, bool, int>(EEventType.Event_SelectKneadFaceItem, SelectOne);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SelectKneadFaceItemShow, PlayTweenPosition);
        CEventManager.Instance.UnRegisterEvent<int, bool, int>(EEventType.Event_SelectKneadFaceItem, SelectOne);
    }

    public override void OnDestroy()
    {
        OnDisable();
    }

    /// <summary>
    /// The tween components are optional; each one found restarts from its start values.
    /// </summary>
    private void PlayTweenPosition()
    {
        if (m_TweenAlpha != null)
        {
            m_TweenAlpha.ResetToBeginning();
            m_TweenAlpha.PlayForward();
        }
        
        if (m_TweenPos != null)
        {
            m_TweenPos.ResetToBeginning();
            m_TweenPos.PlayForward();
        }
    }

    public void BtnOnClickRoot()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042);
        BtnOnClick();
    }

    public void BtnOnClick()
    {
        SelectItem(true);

        string str = m_UsualRoot.GetComponentInChildren<UILabel>().text;
        CEventManager.Instance.FireEvent<string>(EEventType.Event_ChangeKneadFaceTitleText, str);
        CEventManager.Instance.FireEvent<int, bool, int>(EEventType.Event_SelectKneadFaceItem, (int)m_KneadFaceTypeID, bIsFrist, (int)m_ParentTypeID);

        CEventManager.Instance.FireEvent(EEventType.Event_UpdateKneadFaceKeyDown);
    }

    /// <summary>
    /// 选中按钮状态
    /// </summary>
    /// <param name="isActive"></param>
    public void SelectItem(bool isActive)
    {
        m_SelectRoot.SetActive(isActive);

        bIsFrist = false;
    }

    /// <summary>
    /// Replays the click only while this tab is highlighted, resending the title and selection for
    /// it.
    /// </summary>
    public void AnthorShow()
    {
        if (m_SelectRoot.activeSelf)
        {
            BtnOnClick();
        }
    }

    /// <summary>
    /// Tabs of another group ignore the event; within the group, only the tab whose type matches is
    /// highlighted and the rest are cleared.
    /// </summary>
    public void SelectOne(int typeId, bool isBool, int parentId)
    {
        //屏蔽按钮组事件
        if (parentId != (int)m_ParentTypeID)
        {
            return;
        }

        if ((int)m_KneadFaceTypeID == typeId)
        {
            SelectItem(true);
        }
        else
        {
            SelectItem(false);
        }
    }
}

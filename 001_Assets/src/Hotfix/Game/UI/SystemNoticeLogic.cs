/*
 * Shows cached system notices one at a time in a panel. Each frame it waits until the current
 * notice has been visible longer than the configured duration, then hides it. It then pulls the
 * next notice from the chat manager, sets the label text and replays the slide-in tween from its
 * start.
 */
using UnityEngine;
using Shark;

internal class SystemNoticeLogic : ComponentBase
{
    public GameObject SystemNotice;

    public UILabel SystemNoticeLabel;

    public TweenPosition SystemNoticeTween;

    public float SystemNoticeDuration = 3f;

    private bool isSystemNotice;

    private float SystemNoticeStartTime;

    private ChatManager ChatManager => GameManager.gameManager.ChatManager;

    public override void Awake()
    {
        SystemNotice = transform.Find("Panel").gameObject;
        AttributeList component = transform.GetComponent<AttributeList>();
        // The attribute list's first object supplies the label, its second the tween and its first
        // float the display time, so the prefab must keep that order.
        SystemNoticeLabel = component.m_lstGameObj[0].GetComponent<UILabel>();
        SystemNoticeTween = component.m_lstGameObj[1].GetComponent<TweenPosition>();
        SystemNoticeDuration = component.m_lstFloatValue[0];
        Start();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    private void Start()
    {
        isSystemNotice = false;
    }

    public override void Update()
    {
        UpdateSystemNotice();
    }

    private void UpdateSystemNotice()
    {
        if (isSystemNotice)
        {
            // With the default 3 seconds, a notice shown at time 10 stays until Time.time passes
            // 13, and no new notice is fetched before then.
            if (!(Time.time - SystemNoticeStartTime > SystemNoticeDuration))
            {
                return;
            }
            isSystemNotice = false;
            SystemNotice.SetActive(value: false);
        }
        // Reached when nothing is showing or the last notice has just expired, so a waiting notice
        // replaces an expired one in the same frame.
        ChatInfo systemNoticeCache = ChatManager.GetSystemNoticeCache();
        if (systemNoticeCache != null)
        {
            SystemNotice.SetActive(value: true);
            UIManager.SetLabel(SystemNoticeLabel, systemNoticeCache.Contents);
            isSystemNotice = true;
            SystemNoticeTween.ResetToBeginning();
            SystemNoticeTween.PlayForward();
            SystemNoticeStartTime = Time.time;
        }
    }
}

/*
 * Drives the main player's buff button: its label shows a buff count, and clicking it toggles a
 * BuffPanelUILogic panel filled with the player's impacts. The impact list is the one held by
 * PlayerDataPool, so when CheckImpact removes timed-out entries it changes that shared list.
 * ResetImpact recomputes the count once from Start, on each of the four registered events, and
 * after removals. Awake calls InitInspector, OnEnable and Start in that order, then starts the
 * frame timer that runs Update.
 */
using System.Collections.Generic;
using System.Text;
using Games.ImpactModle;
using Shark;
using UnityEngine;

public class ImpactUILogic : ComponentBase
{
    private GameObject m_BuffBtn;
    private BuffPanelUILogic BuffPanel;
    private UIGrid ImpactList;
    private GameObject ImpactItem;

    private List<ClientImpactInfo> ImpactInfo { get { return GameManager.gameManager.PlayerDataPool.ClientImpactInfo; } }
    
    private GameObject m_MaxSp;
    private const int MAX_SHOW_COUNT = 9;
    private string NumSprite = "hud_buff_";
    private UILabel m_buffNumLabel;
    public override void Awake()
    {
        InitInspector();
        OnEnable();
        Start();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    /// <summary>
    /// Reads AttributeList slots by fixed index. Objects 0 to 4 are the button, panel, grid, item
    /// template and m_MaxSp, and label 0 is the count, so the prefab must keep that order.
    /// </summary>
    private void InitInspector()
    {
        AttributeList attr = GetAttrList();
        m_BuffBtn = attr.m_lstGameObj[0];
        BuffPanel = CheckAndAddComp<BuffPanelUILogic>(attr.m_lstGameObj[1]);
        m_BuffBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(OnShowImpactBtnClick));
        ImpactList = attr.m_lstGameObj[2].GetComponent<UIGrid>();
        ImpactItem = attr.m_lstGameObj[3];
        CheckAndAddComp<ImpactItem>(ImpactItem);

        this.m_MaxSp = attr.m_lstGameObj[4];
        this.m_buffNumLabel = attr.m_lstLabel[0];
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_AddImpact, ResetImpact);
        CEventManager.Instance.RegisterEvent(EEventType.Event_DeleteImpact, ResetImpact);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateServerLevel, ResetImpact);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateMainPlayerLevel, ResetImpact);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_AddImpact, ResetImpact);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_DeleteImpact, ResetImpact);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateServerLevel, ResetImpact);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateMainPlayerLevel, ResetImpact);
    }

    /// <summary>
    /// Hides the panel after the first count, so it starts closed.
    /// </summary>
    private void Start()
    {
        ResetImpact();
        BuffPanel.gameObject.SetActive(false);
    }

    public override void Update()
    {
        CheckImpact();
    }

    public override void OnDestroy()
    {
        OnDisable();
        m_BuffBtn = null;
        BuffPanel = null;
    }

    /// <summary>
    /// Plays the click sound even when there is nothing to show; with a null or empty list the
    /// panel is not toggled.
    /// </summary>
    public void OnShowImpactBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        if (ImpactInfo == null)
            return;
        if (ImpactInfo.Count == 0)
            return;
        bool isShow = !BuffPanel.gameObject.activeSelf;
        BuffPanel.gameObject.SetActive(isShow);
        if (isShow)
        {
            BuffPanel.Init(ImpactInfo);
        }
    }

    /// <summary>
    /// The count drops by one unless the server level is at least 150, the player level is at least
    /// 110 and the rate from GetExtraExpRate is above 0; it is then clamped at 0. For 3 impacts
    /// with server level 120 the label reads BUFF×2. A zero count hides both the button and the
    /// panel, and a panel that is still open is refilled.
    /// </summary>
    private void ResetImpact()
    {
        int showCount = ImpactInfo.Count;
        int serverLevel = GameManager.gameManager.PlayerDataPool.ServerLevel;
        int level = GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.Level;
        int extraRate = -1;
        GameManager.gameManager.PlayerDataPool.GetExtraExpRate(level, ref extraRate);
        if (serverLevel < 150 || level < 110 || extraRate <= 0)
        {
            --showCount;
        }
        showCount = Mathf.Max(0, showCount);
        StringBuilder labelBuilder = MyStrBuilder.Get();
        string labelText = labelBuilder.Append("BUFF×").Append(showCount).ToString();
        MyStrBuilder.Recycle(labelBuilder);
        this.m_buffNumLabel.text = labelText;
        if (showCount > 0)
        {
            if (m_BuffBtn.activeSelf == false)
            {
                m_BuffBtn.SetActive(true);
            }
        }
        else
        {
            if (m_BuffBtn.activeSelf)
            {
                m_BuffBtn.SetActive(false);
            }
            BuffPanel.gameObject.SetActive(false);
        }
        if (BuffPanel.gameObject.activeSelf)
        {
            BuffPanel.Init(this.ImpactInfo);
        }
    }

    private void CheckImpact()
    {
        // Walks backward so RemoveAt does not shift entries not yet visited, and refreshes only
        // when something was removed.
        if (ImpactInfo.Count <= 0) return;
        bool isDirty = false;
        for (int i = ImpactInfo.Count - 1; i >= 0; --i)
        {
            if (ImpactInfo[i].IsTimeOut())
            {
                ImpactInfo.RemoveAt(i);
                isDirty = true;
            }
        }
        if (isDirty)
        {
            ResetImpact();
        }
    }
}

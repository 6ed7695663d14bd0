/*
 * Shows queued achievement unlocks one at a time as a popup, chained through tween callbacks. The
 * Event_ContinueShowNewAchv event calls ContinueShow. When nothing is already playing and the
 * combat-power display is off, ContinueShow takes the head of HonorData's queue and runs the
 * background width tween. StartShow then fills the labels and runs the fade tween, whose finish
 * calls OnComplete. OnComplete drops the head and calls ContinueShow again, so the chain repeats
 * until the queue is empty and the UI closes itself. HonorData.IsOnNotifying is the shared flag
 * that stops a second chain from starting mid-show.
 */
using UnityEngine;

public class AchievementNotify: ComponentBase
{
    public GameObject m_mainPanel;

    public UISprite m_achvIcon;
    public UILabel m_achvNameLabel;
    public UILabel m_achvContentLabel;
    public UILabel m_achvPointLabel;

    TweenAlpha m_tweenAlpha;
    GameObject m_bg;
    UISprite m_bgSprite;
    TweenWidth m_tweenWidth;
    HonorData m_honorData;

    int m_Achvid;

    public override void Awake()
    {
        m_Achvid = -1;
        SetAttributes();
    }

    private void SetAttributes()
    {
        AttributeList attrList = GetAttrList();
        // Slots 0–5 of the attribute list must hold, in this order, the panel, icon, name, content
        // and points labels, and the clickable background; another prefab layout binds the wrong
        // widgets.
        m_mainPanel = attrList.m_lstGameObj[0];
        m_achvIcon = attrList.m_lstGameObj[1].GetComponent<UISprite>();
        m_achvNameLabel = attrList.m_lstGameObj[2].GetComponent<UILabel>();
        m_achvContentLabel = attrList.m_lstGameObj[3].GetComponent<UILabel>();
        m_achvPointLabel = attrList.m_lstGameObj[4].GetComponent<UILabel>();
        m_bg = attrList.m_lstGameObj[5];
        m_bgSprite = m_bg.GetComponent<UISprite>();
		m_bg.GetComponent<UIButton>().onClick.Add(new EventDelegate(CloseBtnOnClick));
        m_honorData = GameManager.gameManager.PlayerDataPool.HonorData;
        // Everything starts invisible and the background narrow, so nothing shows until
        // ContinueShow raises the background alpha and runs the width tween.
        m_mainPanel.GetComponent<UIWidget>().alpha = 0;
        m_bgSprite.width = 200;
        m_bgSprite.alpha = 0;
        m_tweenAlpha = m_mainPanel.GetComponent<TweenAlpha>();
        m_tweenWidth = m_bg.GetComponent<TweenWidth>();
        OnEnable();
    }
    void ContinueShow()
    {
        if (m_honorData == null)
        {
            return;
        }
        // IsOnNotifying blocks a second chain, and the combat-power display takes priority; if
        // either is set the call does nothing and the queue waits for the next event.
        if (!m_honorData.IsOnNotifying && !GameManager.gameManager.PlayerDataPool.HonorData.IsCombatPowerOnShow)
        {
            if (m_honorData.m_qeueNewAchvOnPlaying.Count > 0)
            {
                m_bgSprite.alpha = 1;
                m_honorData.IsOnNotifying = true;
                // The head is only read here; OnComplete or OnDisable removes it once its popup
                // ends.
                m_Achvid = m_honorData.m_qeueNewAchvOnPlaying[0];
                m_tweenWidth.PlayForward();
                // Resetting after PlayForward restarts the tween from its first frame even if it
                // finished for an earlier achievement; SetOnFinished then replaces the old finish
                // callback.
                m_tweenWidth.ResetToBeginning();
                m_tweenWidth.SetOnFinished(StartShow);
            }
            else
            {
                UIManager.CloseUI(UIInfo.AchievementNotify);
            }
        }
    }
    public void StartShow()
    {
        if (!m_mainPanel.activeSelf)
        {
            m_mainPanel.SetActive(true);
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(21036);//解锁音效
        m_tweenAlpha.PlayForward();
        m_tweenAlpha.ResetToBeginning();
        m_tweenAlpha.SetOnFinished(OnComplete);
        // The fade is already running, so a missing table row leaves the previous labels shown,
        // but OnComplete still fires and the queue advances.
        Shark.FB_AchievementBase tempData = Shark.FB_AchievementBaseProvider.Instance.GetDataById(m_Achvid);
        if(tempData == null)
        {
            return;
        }
        m_achvNameLabel.text = tempData.Name;
        m_achvContentLabel.text = StrDictionary.GetClientDictionaryString(tempData.StrDictID);
        UIManager.SetSprite(m_achvIcon, tempData.Icon);
        m_achvPointLabel.text = tempData.AchievementPoint + "";
    }
    public void OnComplete()
    {
        if (m_mainPanel.activeSelf)
        {
            m_mainPanel.SetActive(false);
        }
        m_honorData.IsOnNotifying = false;
        // Guards RemoveAt(0) against an empty queue.
        if (m_honorData.m_qeueNewAchvOnPlaying.Count > 0)
        {
            m_honorData.m_qeueNewAchvOnPlaying.RemoveAt(0);
        }
        ContinueShow();
    }
    public void CloseBtnOnClick()
    {
        // Ending the current popup first advances the queue, then the related achievement panels
        // are closed.
        OnComplete();
        UIManager.CloseUI(UIInfo.NewTitleUnlockPanel);
        UIManager.CloseUI(UIInfo.HonorUnlockPanel);
        UIManager.CloseUI(UIInfo.TitlesInAchvPanel);
        UIManager.CloseUI(UIInfo.HonorSelectPanel);
        UIManager.CloseUI(UIInfo.AchvTopPanel);
        if (m_honorData.IsSkipThisAchievement || UIManager.GetUIByUIInfo(UIInfo.SharePanel) != null || UIManager.GetUIByUIInfo(UIInfo.ViewShareImagePanel) != null)
        {
            return;
        }
        // If UnionMainPanel is closed it is opened and Event_SwitchPanel fires once it loads; if
        // it is open, only the tab-select event with value 2 fires.
        if (UIManager.GetUIByUIInfo(UIInfo.UnionMainPanel) == null)
        {
            UIManager.AddCacheUIInfoToUI(UIInfo.UnionMainPanel, 2);
            UIManager.ShowUI(UIInfo.UnionMainPanel, (vResult, vParam) =>
            {
                CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel);
            });
        }
        else
        {
            CEventManager.Instance.FireEvent<int>(EEventType.Event_OnDiamondTabSelect, 2);
        }
    }
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_ContinueShowNewAchv, ContinueShow);
        UIManager.AddMask(UIPathData.GetUIPathData(UIInfo.AchievementNotify));
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ContinueShowNewAchv, ContinueShow);
        if (m_mainPanel.activeSelf)
        {
            m_mainPanel.SetActive(false);
        }
        // Disabling mid-show clears the flag and drops the current head, so an interrupted
        // achievement is not replayed.
        m_honorData.IsOnNotifying = false;
        if (m_honorData.m_qeueNewAchvOnPlaying.Count > 0)
        {
            m_honorData.m_qeueNewAchvOnPlaying.RemoveAt(0);
        }
        UIManager.RemoveMask(UIPathData.GetUIPathData(UIInfo.AchievementNotify));
    }
}

/*
 * Shows a story dialogue panel for mission, timed story and dungeon story events. Each load method
 * stores the story id, a completion delegate and its argument, then calls SetDialogContext to fill
 * the labels, pick the scene or movie layout, and point the chat camera at the speaker. Pages
 * advance by button click or by the Update countdown through GoToNextPage, which follows NextId in
 * the story table. When the chain ends, the panel tweens out, CloseDialog restores the hidden UI,
 * closes the panel and invokes the delegate. The entrance tweens are cached one frame after Awake
 * by DelayStart.
 */
using System.Collections.Generic;
using Games.Mission;
using UnityEngine;
using Shark;
using System;
using Common;
using Games.Item;
using System.Collections;
using Games.LogicObj;
using Games.FakeObject;

public class MissionDialogue : ComponentBase
{
    /// <summary>
    /// This holds the story table id of the page on screen, and GoToNextPage reads it to find
    /// NextId.
    /// </summary>
    private int m_nCurrentStoryId = -1;

    /// <summary>
    /// This is the auto-advance countdown in seconds, with -1 meaning no automatic paging.
    /// </summary>
    private float m_nNextPageTime = -1;

    /// <summary>
    /// This argument is handed to m_StoryDelegate when the dialogue closes.
    /// </summary>
    public object m_Param;

    private UILabel m_LabelDialogInScene;
    private UILabel m_LabelNameInScene;
    private GameObject m_AnchorBottom;
    private UITexture m_TexFakeObj;

    private UILabel m_LabelDialogInMov;
    private UILabel m_LeftLabelNameInMov;
    private UILabel m_RightLabelNameInMov;

    private GameObject m_MovLeft;
    private GameObject m_MovRight;
    private GameObject m_InScene;
    private GameObject m_InMov;
    private GameObject m_Top;

    private UILabel m_TimeLabel;

    private FakeObject m_FakeObject;

    public Action<object> m_StoryDelegate = null;

    AttributeList m_AttriList;
    GameObject m_Anchors;
    TweenPosition m_TweenPos;
    TweenAlpha m_TweenAlpha;
    /// <summary>
    /// This is updated only for scene-layout pages, with the speaker's resource id.
    /// </summary>
    int m_PreviousSpeakerId = -1;

    public override void Awake()
    {
        InitAttr();
        // This hides the base and message UI while the dialogue is open, and CloseDialog shows
        // them again.
        ShowAndHideUI(false);
        gameObject.SetActive(true);
        OnEnable();
        // The tween fields stay null until this coroutine has run one frame later.
        AddAndProcessCoroutine(DelayStart());

        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    IEnumerator DelayStart()
    {
    
        // The anchors are toggled off and back on across the end of a frame before the chat
        // animation is added, and the TweenAlpha and TweenPosition it leaves on the bottom anchor
        // are cached for paging and closing.
        m_Anchors.SetActive(false);
        yield return new WaitForEndOfFrame();
        m_Anchors.SetActive(true);
        UIAnimationUtil.AddNpcChatAnimation(m_AnchorBottom, m_Anchors);
        m_TweenAlpha = m_AnchorBottom.GetComponent<TweenAlpha>();
        m_TweenPos = m_AnchorBottom.GetComponent<TweenPosition>();
    }

    private void InitAttr()
    {
        m_AttriList = GetAttrList();

        m_LabelDialogInScene = m_AttriList.m_lstLabel[0];
        m_LabelNameInScene = m_AttriList.m_lstLabel[1];
        m_LabelDialogInMov = m_AttriList.m_lstLabel[2];
        m_LeftLabelNameInMov = m_AttriList.m_lstLabel[3];
        m_RightLabelNameInMov = m_AttriList.m_lstLabel[4];
        m_TimeLabel = m_AttriList.m_lstLabel[5];
        m_AnchorBottom = m_AttriList.m_lstGameObj[0];
        m_TexFakeObj = m_AttriList.m_lstTexture[0];
        m_MovLeft = m_AttriList.m_lstGameObj[1];
        m_MovRight = m_AttriList.m_lstGameObj[2];
        m_InScene = m_AttriList.m_lstGameObj[3];
        m_InMov = m_AttriList.m_lstGameObj[4];
        m_Top = m_AttriList.m_lstGameObj[5];
        m_Anchors = m_AttriList.m_lstGameObj[6];
        
        // Buttons 0 and 3 skip straight to closing, while 1, 2, 4 and 5 advance one page.
        m_AttriList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnSkipClick));
        m_AttriList.m_lstUIButton[1].onClick.Add(new EventDelegate(OnClickStep));
        m_AttriList.m_lstUIButton[2].onClick.Add(new EventDelegate(OnClickStep));
        m_AttriList.m_lstUIButton[3].onClick.Add(new EventDelegate(OnSkipClick));
        m_AttriList.m_lstUIButton[4].onClick.Add(new EventDelegate(OnClickStep));
        m_AttriList.m_lstUIButton[5].onClick.Add(new EventDelegate(OnClickStep));
    }

    public override void OnEnable()
    {
        // Opening the dialogue releases the joystick and stops a moving main player before the
        // story events are registered.
        GfxLogicBrige.GfxEventManager.FireEvent(GfxEventType.Gfx_ReleaseJoyStick);

        ObjManager vObjManager = Singleton<ObjManager>.Instance;

        Obj_MainPlayer vMainPlayer = vObjManager.MainPlayer;

        if (null != vMainPlayer && vMainPlayer.IsMoving)
        {
            vMainPlayer.RequestStopMove(true);
        }

        CEventManager.Instance.RegisterEvent<Obj_NPC, int, Action<object>, object>(EEventType.Event_OpenMissionStory, LoadDialogInfo);
        CEventManager.Instance.RegisterEvent<int, float, Action<object>>(EEventType.Event_ShowTxtStory, LoadDialogInfoByStory);
        CEventManager.Instance.RegisterEvent<int, Action<object>>(EEventType.Event_ShowFubenStory, LoadDialogInfoByFuben);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<Obj_NPC, int, Action<object>, object>(EEventType.Event_OpenMissionStory, LoadDialogInfo);
        CEventManager.Instance.UnRegisterEvent<int,float, Action<object>>(EEventType.Event_ShowTxtStory, LoadDialogInfoByStory);
        CEventManager.Instance.UnRegisterEvent<int, Action<object>>(EEventType.Event_ShowFubenStory, LoadDialogInfoByFuben);
        CameraLogic.Instance.EndChat();

    }
    /// <summary>
    /// This is the last whole second shown on the time label, so the label is rewritten only when
    /// that second changes.
    /// </summary>
    int m_nLeftTime = 0;
    public override void Update()
    {
        if (m_nNextPageTime != -1f)
        {
            m_nNextPageTime -= Time.deltaTime;
            // With 2.5 s left the label shows 3, and at 1.9 s it shows 2. The cast truncates
            // toward zero, so from just under 1 s to just above -1 s it shows 1. The page flips as
            // soon as the countdown drops below 0.
            if ((int)m_nNextPageTime != m_nLeftTime)
            {
                m_nLeftTime = (int)m_nNextPageTime;
                m_TimeLabel.text = StrDictionary.GetClientDictionaryString_WithNameSex(11441, m_nLeftTime + 1);
            }
            if (m_nNextPageTime < 0)
            {
                GoToNextPage();
            }
        }
    }

    public override void OnDestroy()     
    {              
        OnDisable();         
        if (m_FakeObject != null)         
        {             
            m_FakeObject.HideFakeObj(true);         
        }         
        UIManager.ClearAllCacheUI();     
    }
    
    public void LoadDialogInfoByStory(int nStoryId,float duration, Action<object> storyDelegate)
    {
        m_nCurrentStoryId = nStoryId;
        // SetDialogContext sets the countdown from the table first, and the duration passed in
        // then overrides it.
        SetDialogContext(m_nCurrentStoryId);
        m_nNextPageTime = duration;
        m_StoryDelegate = storyDelegate;
    }

    public void LoadDialogInfoByFuben(int nStoryId, Action<object> storyDelegate)
    {
        CEventManager.Instance.FireEvent(EEventType.Event_CloseTakePhotoUI);
        m_nCurrentStoryId = nStoryId;
        // For dungeon stories the story id itself becomes the delegate argument.
        m_Param = nStoryId;
        m_StoryDelegate = storyDelegate;
        SetDialogContext(m_nCurrentStoryId);
    }

    public void LoadDialogInfo(Obj_NPC objNpc, int nStoryId, Action<object> storyDelegate, object param)
    {
        if(null != objNpc)
            objNpc.FaceTo(Singleton<ObjManager>.GetInstance().MainPlayer.Position);
        m_StoryDelegate = storyDelegate;
        m_Param = param;
        m_nCurrentStoryId = nStoryId;

        // An id of -1 stores the delegate and argument but shows no page.
        if (m_nCurrentStoryId != -1)
        {
            SetDialogContext(m_nCurrentStoryId);
        }
    }

    private void SetDialogContext(int id)
    {

        FB_ClientStoryTable vClientStoryTable = FB_ClientStoryTableProvider.Instance.GetDataById(id);

        if (null == vClientStoryTable)
            return;

        string strName;
        int nResId;
        bool bShowFKObj = vClientStoryTable.IsShowFakeObj;
        m_InScene.SetActive(bShowFKObj);
        m_InMov.SetActive(!bShowFKObj);
        // The top bar appears only on scene-layout pages that have a following page.
        m_Top.SetActive(bShowFKObj && vClientStoryTable.NextId != -1);
        if (bShowFKObj)
            m_LabelDialogInScene.text = StrDictionary.GetClientString_WithNameSex(vClientStoryTable.Story);
        else
            m_LabelDialogInMov.text = StrDictionary.GetClientString_WithNameSex(vClientStoryTable.Story);
        // SpeakerID -1 means the player is speaking, so the right-side movie layout is used. Any
        // other SpeakerID uses the left side.
        m_MovLeft.SetActive(vClientStoryTable.SpeakerID != -1);
        m_MovRight.SetActive(vClientStoryTable.SpeakerID == -1);
        Shader.EnableKeyword("NPCDIALOG_ON");
        Shader.DisableKeyword("FAKEOBJ_ON");
        if (vClientStoryTable.SpeakerID == -1)
        {
            // The player's resource id is MenPai * 100 + 3, so MenPai 2 gives 203. The camera
            // chats with the player directly.
            nResId = Singleton<ObjManager>.GetInstance().MainPlayer.MenPai * 100 + 3;
            strName = Singleton<ObjManager>.GetInstance().MainPlayer.BaseAttr.RoleName;
            if (bShowFKObj)
                m_LabelNameInScene.text = strName;
            else
                m_RightLabelNameInMov.text = strName;

            CameraLogic.Instance.BeginChat(Singleton<ObjManager>.GetInstance().MainPlayer.gameObject.transform);
        }
        else
        {
            nResId = vClientStoryTable.SpeakerID;
            strName = vClientStoryTable.RoleName;

            if (bShowFKObj)
                m_LabelNameInScene.text = strName;
            else
                m_LeftLabelNameInMov.text = strName;

            // The NPC may not be in the scene yet, so StartChat looks for it over the next frames.
            if (nResId != -1)
                AddAndProcessCoroutine(StartChat(nResId));
        }
        //处理情景对话NPC表情问题
        if (m_PreviousSpeakerId != nResId && bShowFKObj)
        {
            m_PreviousSpeakerId = nResId;
        }

        // This value is the table's page time in seconds, or -1 for no auto-advance. The time
        // label is shown only in the scene layout.
        m_nNextPageTime = vClientStoryTable.NextPageTime;
        if (bShowFKObj)
        {
            if (m_nNextPageTime != -1)
            {
                m_nLeftTime = (int)m_nNextPageTime;
                m_TimeLabel.gameObject.SetActive(true);
                m_TimeLabel.text = StrDictionary.GetClientDictionaryString_WithNameSex(11441,m_nLeftTime+1);
            }
            else
                m_TimeLabel.gameObject.SetActive(false);
        }
    }
    IEnumerator StartChat(int curSpeaker)
    {
        int nCount = 0;
        // The loop checks for the speaker NPC at the end of up to three frames. Finding it aims
        // the chat camera, flags its effects as chatting, and sets nCount to 3 to stop.
        while (nCount<3)
        {
            yield return new WaitForEndOfFrame();
            Obj_NPC vNpc = Singleton<ObjManager>.GetInstance().FindObjCharacterInSceneByRoleBaseId(curSpeaker) as Obj_NPC;
            if (vNpc != null)
            {
                CameraLogic.Instance.BeginChat(vNpc.gameObject.transform);
                EffectLogic vEffectLogic = vNpc.ObjEffectLogic;
                if (vEffectLogic != null)
                    vEffectLogic.IsChating = true;
                nCount = 3;
            }
            else
                nCount++;
        }
     }

    private void GoToNextPage()
    {
        // The current record is looked up again to read NextId. A missing record or NextId -1
        // closes the dialogue.
        FB_ClientStoryTable vNextClientStoryTable = FB_ClientStoryTableProvider.Instance.GetDataById(m_nCurrentStoryId);
        if (vNextClientStoryTable!=null&&vNextClientStoryTable.NextId != -1)
        {
            m_nCurrentStoryId = vNextClientStoryTable.NextId;
            SetDialogContext(m_nCurrentStoryId);
            PlatTween2();
        }
        else
        {
            TweenCloseDialog(CloseDialog);
        }
    }

    private void PlatTween2()
    {
        StartCoroutineManager.inst.StartCoroutine(PlayPingPongTween());
    }

    IEnumerator PlayPingPongTween()
    {
        yield return new WaitForEndOfFrame();
        // The old finish callbacks are cleared so this reverse play does not close the dialogue.
        // The panel then plays out, waits the tween's duration plus delay, and plays back in with
        // the new page.
        m_TweenPos.onFinished.Clear();
        m_TweenPos.PlayReverse();
        m_TweenAlpha.PlayReverse();
        yield return new WaitForSeconds(m_TweenPos.duration + m_TweenPos.delay);
        m_TweenPos.PlayForward();
        m_TweenAlpha.PlayForward();
    }

    private void TweenCloseDialog(EventDelegate.Callback callback)
    {
        //初始化UI动效数据
        m_TweenPos.onFinished.Clear();
        m_TweenPos.SetOnFinished(callback);
        m_TweenPos.PlayReverse();
        m_TweenAlpha.PlayReverse();
    }

    private void CloseDialog()
    {
        if (CameraLogic.Instance != null)
        {
            CameraLogic.Instance.EndChat();
            Shader.DisableKeyword("NPCDIALOG_ON");
            Shader.DisableKeyword("FAKEOBJ_ON");
        }
        ShowAndHideUI(true);
        
        UIManager.CloseUI(EUIID.UI_MissionDialogue);

        // The delegate runs after the panel is closed, with the stored argument.
        if (null != m_StoryDelegate)
        {
            m_StoryDelegate(m_Param);
        }
        // Resetting to -1 stops Update from counting down after the dialogue has closed.
        m_nNextPageTime = -1f;
    }
     
    /// <summary>
    /// 跳过按钮
    /// </summary>
    public void OnSkipClick()
    {
        TweenCloseDialog(CloseDialog);
    }

    public void OnClickStep()
    {
        GoToNextPage();
    }

    private void ShowAndHideUI(bool showorhide)
    {
        UIManager.Instance().CloseOrOpenBaseUI(showorhide);
        UIManager.Instance().CloseOrOpenMesUI(showorhide);

        if (CameraEffectManager.instance != null)
        {
            // The box blur is hidden both when the dialogue opens and when it closes.
            CameraEffectManager.instance.HideBoxBlur();
        }     
    }
}

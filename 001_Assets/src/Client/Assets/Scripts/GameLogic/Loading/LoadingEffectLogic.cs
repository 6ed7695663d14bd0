/*
 * Runs the visual effect layer of the loading screen. Awake picks one of two variants (backgrounds
 * plus effect prefab) from the player-data FinishSpecMission flag, instantiates the chosen effect
 * under a root object, and hides both the effect and the percentage label. While enabled, the
 * component handles global events: loading begin and end toggle the label, progress events rewrite
 * its text, and the fade-in and fade-out events play tween groups 1 and 0 and store callbacks.
 * Those callbacks run when the first or second TweenAlpha on the effect root finishes. When
 * loading ends, the fade-out leads to CameraIn, which in the normal variant eases the camera from
 * a fixed overhead pose to the gameplay pose before firing the main UI mask fade-in.
 */
using UnityEngine;
using System.Collections;

public class LoadingEffectLogic : ComponentBase
{
    /// <summary>
    /// Percentage text. It stays hidden until Event_LoadingBegin and is hidden again by
    /// Event_LoadingEnd.
    /// </summary>
    private UILabel m_ProgressLabel = null;

    /// <summary>
    /// Effect used in the normal case. m_EffectPrefab2 is used instead when the special-mission
    /// flag was set at Awake.
    /// </summary>
    private GameObject m_EffectPrefab1 = null;
    private GameObject m_EffectPrefab2 = null;

    private GameObject m_Tex1 = null;
    private GameObject m_Tex2 = null;

    /// <summary>
    /// Instance of whichever prefab Awake chose, parented under m_EffectRoot. FaceIn shows it, and
    /// CameraIn or the camera coroutine hide it.
    /// </summary>
    private GameObject m_Effect = null;
    private GameObject m_EffectRoot = null;

    public override void Awake()
    {
        //确定特效图片
        m_bSpecChange = GameManager.gameManager.PlayerDataPool.FinishSpecMission;

        // Must run before the branch below, because the branch uses the objects that InitAttr
        // fills in.
        InitAttr();

        if (m_bSpecChange)
        {
            m_Tex1.SetActive(false);
            m_Tex2.SetActive(true);

            UIManager.SetLabelColor(m_ProgressLabel, "[fffffff]");

            m_Effect = NGUITools.AddChild(m_EffectRoot, m_EffectPrefab2);
        }
        else
        {
            m_Tex1.SetActive(true);
            m_Tex2.SetActive(false);

            m_Effect = NGUITools.AddChild(m_EffectRoot, m_EffectPrefab1);
        }
        // The effect starts hidden in both variants; only FaceIn makes it visible.
        m_Effect.SetActive(false);
        m_ProgressLabel.gameObject.SetActive(false);


        Vector3 vScale = Utils.GetAdapterScale();
        m_EffectRoot.transform.localScale = vScale;

        // 以防没有经过 UIManager.ShowUI的调用
        OnEnable();
    }

    private void InitAttr()
    {
        // The attribute list slots are positional: label 0 is the progress label; game objects 0
        // to 4 are the root, the normal prefab, the special prefab, and the two backgrounds, in
        // that order.
        AttributeList vAition = GetAttrList();
        m_ProgressLabel = vAition.m_lstLabel[0];
        m_EffectRoot = vAition.m_lstGameObj[0];

        // The first TweenAlpha on the root marks the end of the fade-in and the second marks the
        // end of the fade-out. If either is absent, its callback never runs.
        TweenAlpha[] tweenAlphas = vAition.m_lstGameObj[0].GetComponents<TweenAlpha>();
        if (tweenAlphas.Length > 0)
            tweenAlphas[0].onFinished.Add(new EventDelegate(OnFadeInTweenEnd));
        if (tweenAlphas.Length > 1)
            tweenAlphas[1].onFinished.Add(new EventDelegate(OnFadeOutTweenEnd));

        m_EffectPrefab1 = vAition.m_lstGameObj[1];
        m_EffectPrefab2 = vAition.m_lstGameObj[2];

        m_Tex1 = vAition.m_lstGameObj[3];
        m_Tex2 = vAition.m_lstGameObj[4];
    }

    public override void OnEnable()
    {
        GuestureHandler.instance.Dragging = false;
        // Clears the end state so a new showing starts with no pending fade-out callback.
        m_IsEndCallBack = false;
        m_EndCallBack = null;

        CEventManager.Instance.RegisterEvent<EventDelegate.Callback>(EEventType.Event_ShowLoadingFaceIn, FaceIn);
        CEventManager.Instance.RegisterEvent<EventDelegate.Callback>(EEventType.Event_ShowLoadingFaceOut, FaceOut);

        CEventManager.Instance.RegisterEvent(EEventType.Event_LoadingBegin, LoadingBegin);
        CEventManager.Instance.RegisterEvent(EEventType.Event_LoadingEnd, LoadingEnd);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_SetLoadingProgress, SetLoadingProgress);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<EventDelegate.Callback>(EEventType.Event_ShowLoadingFaceIn, FaceIn);
        CEventManager.Instance.UnRegisterEvent<EventDelegate.Callback>(EEventType.Event_ShowLoadingFaceOut, FaceOut);

        CEventManager.Instance.UnRegisterEvent(EEventType.Event_LoadingBegin, LoadingBegin);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_LoadingEnd, LoadingEnd);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_SetLoadingProgress, SetLoadingProgress);

        // If no fade-out tween has finished since the last enable or FaceOut, the camera lock is
        // released here so the camera is not left locked.
        if (!m_IsEndCallBack) CameraLogic.Instance.m_bIsLock = false;

        Games.LogicObj.Obj_MainPlayer vMainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
        // For a dead main player, shows the RaisePawn UI, which closes the main UI once shown, and
        // closes all tips.
        if (vMainPlayer != null && vMainPlayer.IsDie())
        {
            UIManager.ShowUI(UIInfo.RaisePawn, (bool bSync, object[] vParams) =>
                            {
                                UIManager.CloseMainUI();
                            });

            UIManager.CloseAllTipUI();
        }
    }

    public override void OnDestroy()
    {
        m_ProgressLabel = null;
        m_Effect = null;

        // 以防没有经过 UIManager.ShowUI的调用
        OnDisable();
    }

    /// <summary>
    /// 动画完成事件
    /// </summary>
    public void OnFadeInTweenEnd()
    {
        if (m_BeginCallBack != null)
            m_BeginCallBack();
    }

    /// <summary>
    /// 动画完成事件
    /// </summary>
    public void OnFadeOutTweenEnd()
    {
        if (m_EndCallBack != null)
            m_EndCallBack();

        // Records that the fade-out finished, which stops OnDisable from unlocking the camera a
        // second time.
        m_IsEndCallBack = true;
    }

    private void LoadingBegin()
    {
        m_ProgressLabel.gameObject.SetActive(true);
    }

    private void LoadingEnd()
    {
        m_ProgressLabel.gameObject.SetActive(false);

        OnLoadingEnd();
    }

    private void OnLoadingEnd()
    {
        // Assumes the main player exists when loading ends.
        Transform vPlayerTransform = Singleton<ObjManager>.Instance.MainPlayer.gameObject.transform;

        if(!m_bSpecChange)
        {
            // Places the camera 15 units behind and 25 above the player, looking at them. Example:
            // a player at the origin facing +z puts the camera at (0, 25, -15). The special
            // variant keeps the camera where it is.
            UnityEngine.Camera.main.transform.position = vPlayerTransform.position - vPlayerTransform.forward * 15f + (Vector3.up * 25f);
            UnityEngine.Camera.main.transform.LookAt(vPlayerTransform.position);
            GameManager.gameManager.ShowCameraEffect(2);
        }
        // Clearing the flag makes the next loading screen's Awake pick the normal variant.
        GameManager.gameManager.PlayerDataPool.FinishSpecMission = false;

	    // CameraIn is stored as the end callback and runs when the second TweenAlpha finishes.
	    FaceOut(CameraIn);
    }

    /// <summary>
    /// 设置进度
    /// </summary>
    private void SetLoadingProgress(int nProgress)
    {
        // Example: 42 becomes "42%".
        m_ProgressLabel.text = string.Format("{0}%", nProgress);
    }

    #region 特效处理API

    private void FaceIn(EventDelegate.Callback vCallback)
    {
        // Group 1 holds the fade-in tweeners and group 0 the fade-out ones; these ids must match
        // the tweenGroup set on the tweeners.
        FaceCombineCall(1);
        m_BeginCallBack = vCallback;
        m_Effect.SetActive(true);
    }

    private void FaceOut(EventDelegate.Callback vCallback)
    {
        FaceCombineCall(0);
        m_EndCallBack = vCallback;
        // Resets the flag so it reflects only this fade-out.
        m_IsEndCallBack = false;
    }

    private void CameraIn()
    {
        if(m_bSpecChange)
        {
            m_Effect.SetActive(false);
            CEventManager.Instance.FireEvent(EEventType.Event_MainUIMaskFaceIn);
        }
        else
        {
            AddAndProcessCoroutine(CameraInIEnumerator());
        }
    }
    
    private IEnumerator CameraInIEnumerator()
    {
        Transform vPlayerTransform = Singleton<ObjManager>.Instance.MainPlayer.gameObject.transform;

        UnityEngine.Camera.main.transform.position = vPlayerTransform.position - vPlayerTransform.forward * 15f + (Vector3.up * 25f);
        UnityEngine.Camera.main.transform.LookAt(vPlayerTransform.position);

        // The target pose is distance 5 from the player at the custom pitch and the player's
        // current yaw.
        Vector3 vDestPosition = CameraLogic.Instance.GetCameraPosition(CameraLogic.Instance.m_CustomXAngle, vPlayerTransform.eulerAngles.y, 5);
        Quaternion vDestQuaternion = Quaternion.Euler(CameraLogic.Instance.m_CustomXAngle, vPlayerTransform.eulerAngles.y, 0);

        float fDelay = 0;

        Vector3 vStartPos = UnityEngine.Camera.main.transform.position;
        Quaternion vStartQuaternion = UnityEngine.Camera.main.transform.rotation;
        // fDelay grows by 1.5 per second, so Lerp and Slerp reach the target after about 0.67 s.
        // The loop continues only while both tests hold; failing either one ends it.
        while (Vector3.Distance(UnityEngine.Camera.main.transform.position, vDestPosition) > 0.5f && 
               Mathf.Abs(UnityEngine.Camera.main.transform.rotation.x - CameraLogic.Instance.m_CustomXAngle) > 0.2f)
        {
            fDelay += 1.5f * Time.deltaTime;
            UnityEngine.Camera.main.transform.position = Vector3.Lerp(vStartPos, vDestPosition, fDelay);
            UnityEngine.Camera.main.transform.rotation = Quaternion.Slerp(vStartQuaternion, vDestQuaternion, fDelay);
            yield return new WaitForEndOfFrame();
        }
        // Snaps to the exact target and then copies the final pose into CameraLogic's fields
        // before unlocking it.
        UnityEngine.Camera.main.transform.position = vDestPosition;
        UnityEngine.Camera.main.transform.rotation = vDestQuaternion;
        CameraLogic.Instance.m_fDesiredDistance = CameraLogic.Instance.m_CustomDis;
        CameraLogic.Instance.m_fCurXAngle = CameraLogic.Instance.m_CustomXAngle;
        if ((bool)vPlayerTransform)
            CameraLogic.Instance.m_fCurYAngle = vPlayerTransform.eulerAngles.y;
        CameraLogic.Instance.m_fDistance = CameraLogic.Instance.MIN_DISTANCE + 4f;
        CameraLogic.Instance.SetLastDistance(CameraLogic.Instance.m_fDistance);
        CameraLogic.Instance.m_bIsLock = false;

        m_Effect.SetActive(false);
        GameManager.gameManager.HideCameraEffect(2);
        
        CEventManager.Instance.FireEvent(EEventType.Event_MainUIMaskFaceIn);
    }

    private void FaceCombineCall(int nGroupId)
    {
        int nCount = 0;
        // With no argument, GetComponentsInChildren finds tweeners on active objects only.
        UITweener[] tweeners = this.transform.GetComponentsInChildren<UITweener>();
        for (int i = 0; i < tweeners.Length; i++)
        {
            UITweener itemBehavior = tweeners[i];
            if (itemBehavior.tweenGroup == nGroupId)
            {
                itemBehavior.PlayForward();
                nCount++;
            }
        }
    }
    #endregion

    /// <summary>
    /// Set by FaceIn and invoked by OnFadeInTweenEnd.
    /// </summary>
    private EventDelegate.Callback m_BeginCallBack = null;

    private EventDelegate.Callback m_EndCallBack = null;

    private bool m_IsEndCallBack = false;

    /// <summary>
    /// Captured once in Awake and read by OnLoadingEnd and CameraIn.
    /// </summary>
    private bool m_bSpecChange = false;
}

public class CommonServerBtnInfo : ComponentBase
{
    private int m_begin;
    private int m_End;

    public int Begin { get; set; }
    public int End { get; set; }
}

/*
 * Runs the waiting room shown while the player queues for a match: a rotating tip, the room fill
 * count, a 60-second wait countdown and, after a match is found, a short animated countdown. Awake
 * builds the tip pool, registers the room-update and stop-sound events, spawns a fake model of the
 * main player and starts the tip timer. When the model has loaded, the main camera is attached to
 * a point inside the model and locked; OnDestroy restores it and removes the model. UpdateRoomNum
 * starts the wait timer on the first non-success update and the success countdown on the first
 * success update.
 */
using System;
using System.Collections.Generic;
using Shark;
using Shark.Libs;
using Games.GlobeDefine;
using Games.LogicObj;
using System.Text;
using UnityEngine;
using CommonUtility;
using Games.FakeObject;
using GameDefine;
using Games.AudioEffectSystem;
using Utils = global::Utils;

public class ChickenLittleWaitRoom : ComponentBase
{
    /// <summary>
    /// Full pool of tip indices 0..19; m_cacheTipsList is the subset not yet shown in the current
    /// cycle.
    /// </summary>
    private List<int> m_tipsList = new List<int>();
    private List<int> m_cacheTipsList = new List<int>();
    private UILabel m_tips;
    private UILabel m_roomCount;
    private UILabel m_countDown;
    private GameObject m_matching;
    private GameObject m_panelEffectRoot;
    private GameObject m_matchSuccessEffectRoot;
    private GameObject m_successCountDownGo;
    private TweenScale m_state1Scale;
    private TweenAlpha m_state1Alpha;
    private TweenScale m_state2Scale;
    private TweenAlpha m_state2Alpha;
    private UILabel m_state1Label;
    private UILabel m_state2Label;
    private int timerId;
    private int countTimerId;
    private int countDownTimerId;
    /// <summary>
    /// Match start time, built from a millisecond value in UpdateRoomNum and compared with server
    /// time in CountTime.
    /// </summary>
    private DateTime m_matchTime;
    private int m_countDownTime;
    private const int m_tipsCount = 20;
    private FakeObject m_Fakeobj = null;
    private Camera _camera;
    private float fieldOfView;
    private Transform m_cameraMoveRoot;
    /// <summary>
    /// Time of the last manual tip click; the timed rotation skips any update within 5 seconds of
    /// it.
    /// </summary>
    private float m_clickTime;
    /// <summary>
    /// The two flags let each branch of UpdateRoomNum start its timer only once, however many room
    /// updates arrive.
    /// </summary>
    private bool m_isShowCountTime = false;
    private bool m_isSuccess = false;
    
    /// <summary>
    /// Binds by fixed list index; game object 1 and label 3 are not used here.
    /// </summary>
    private void GetAttr()
    {
        AttributeList attrList = GetAttrList();
        m_matching = attrList.m_lstGameObj[0];
        m_panelEffectRoot = attrList.m_lstGameObj[2];
        m_matchSuccessEffectRoot = attrList.m_lstGameObj[3];
        m_state1Scale = attrList.m_lstGameObj[4].GetComponent<TweenScale>();
        m_state1Alpha = attrList.m_lstGameObj[4].GetComponent<TweenAlpha>();
        m_state2Scale = attrList.m_lstGameObj[5].GetComponent<TweenScale>();
        m_state2Alpha = attrList.m_lstGameObj[5].GetComponent<TweenAlpha>();
        m_successCountDownGo = attrList.m_lstGameObj[6];
        
        List<UILabel> lstLabels = attrList.m_lstLabel;
        m_tips = lstLabels[0];
        m_roomCount = lstLabels[1];
        m_countDown = lstLabels[2];
        m_state1Label = lstLabels[4];
        m_state2Label = lstLabels[5];
        attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickTips));
    }
    
    public override void Awake()
    {
        GetAttr();
        m_tipsList.Clear();
        m_cacheTipsList.Clear();
        for (int i = 0; i < m_tipsCount; i++)
        {
            m_tipsList.Add(i);
        }
        m_cacheTipsList.AddRange(m_tipsList);
        HandlerOnEnable();
        InitPanel();
    }

    private void HandlerOnEnable()
    {
        CEventManager.Instance.RegisterEvent<int, int, bool, long>(EEventType.Event_UpdateChickenLittleWaitRoomNum, UpdateRoomNum);
        CEventManager.Instance.RegisterEvent(EEventType.Event_StopChickenFittleMatchSound, StopMatchSound);
    }

    public override void OnDestroy()
    {
        CEventManager.Instance.UnRegisterEvent<int, int, bool, long>(EEventType.Event_UpdateChickenLittleWaitRoomNum, UpdateRoomNum);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_StopChickenFittleMatchSound, StopMatchSound);
        m_isShowCountTime = false;
        m_isSuccess = false;
        // Each of the three timers is removed here, because the match countdown may still be
        // running when the UI is destroyed.
        CheckAndRemoveTimer(timerId);
        CheckAndRemoveTimer(countTimerId);
        CheckAndRemoveTimer(countDownTimerId);
        DestoryFakeObj();
    }
    
    /// <summary>
    /// Every link in the chain is null-checked, because the fake object or its animation may not
    /// exist yet or any more when the event arrives.
    /// </summary>
    public void StopMatchSound()
    {
        if (m_Fakeobj != null && m_Fakeobj.ObjAnim != null && m_Fakeobj.ObjAnim.AnimLogic != null && m_Fakeobj.ObjAnim.AnimLogic.ObjEffectLogic != null)
        {
            FXController fx = m_Fakeobj.ObjAnim.AnimLogic.ObjEffectLogic.GetTargetEffectIdFx(530000);
            if (fx != null) 
                fx.DestroySoundOfFx();
        }
    }
    
    private void DestoryFakeObj()
    {
        if (CameraLogic.Instance)
        {
            Obj_MainPlayer mainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
            if (mainPlayer != null)
            {
                // _camera is set only once the model has loaded, so the field of view is restored
                // and the camera unparented only if OnFakeObjModelFinish ran.
                if (_camera != null)
                {
                    _camera.fieldOfView = fieldOfView;
                    _camera.gameObject.transform.parent = null;
                }
                CameraLogic.Instance.IsCameraMoving = false;
                CameraLogic.Instance.SetUnlockTime(0f);
                CameraLogic.Instance.m_bIsLock = false;
                CameraLogic.Instance.SetTarget(mainPlayer.ObjTransform);
                CameraLogic.Instance.ResetCameraPosition(mainPlayer.ObjTransform.position);
            }
            // The camera is reset behind the player whenever CameraLogic exists, even if there is
            // no main player.
            CameraLogic.SetCameraOnPlayerBehindNormal();
        }
        if (m_Fakeobj != null)
        {
            m_Fakeobj.HideFakeObj(true);
            GameManager.gameManager.ActiveScene.FakeObjHelper.RemoveFakeObj(m_Fakeobj);
            m_Fakeobj = null;
        }
    }

    private void InitPanel()
    {
        InitFakeObj();
        m_matching.gameObject.SetActive(true);
        m_successCountDownGo.SetActive(false);
        m_countDown.gameObject.SetActive(true);
        // Shows a tip immediately, then every 10 seconds.
        timerId = CreateAndAddTimer(0f, 10f, -1, false, UpdateTips);
    }
    
    private void InitFakeObj()
    {
        m_Fakeobj = new FakeObject();
        CreateFakeObj();
    }
    
    private void OnFakeObjModelFinish(string modelName, GameObject resObj, object param1, object param2, object param3 = null)
    {
        // Ignores a load that finishes after the fake object has been destroyed or has no model.
        if (CameraLogic.Instance && m_Fakeobj != null && m_Fakeobj.FakeObjModel != null)
        {
            CameraLogic.Instance.IsCameraMoving = true;
            _camera = GameManager.gameManager.ActiveScene.MainCamera.GetComponent<Camera>();
            // The original field of view is saved so DestoryFakeObj can restore it.
            fieldOfView = _camera.fieldOfView;
            _camera.fieldOfView = 30f;
            m_cameraMoveRoot = resObj.transform.Find("dazuozhan_ui_01_cam/Point002");
            Transform trans = _camera.gameObject.transform;
            // Parenting the camera to the model's child point makes it follow that point; with
            // zero local offsets the camera sits exactly on the point.
            trans.transform.parent = m_cameraMoveRoot;
            trans.localPosition = Vector3.zero;
            trans.localRotation = Quaternion.identity;
            trans.localScale = Vector3.one;
            CameraLogic.Instance.m_bIsLock = true;
            // Camera locked and given an unlock time 65 seconds ahead.
            CameraLogic.Instance.SetUnlockTime(Time.time + 65f);
        }
    }
    
    private void CreateFakeObj()
    {
        m_Fakeobj.initFakeObject(31000,GameManager.gameManager.ActiveScene.FakeObjTrans,GameDefine_Globe.EFakeObjType.MainPlayer,-1,-1,-1,-1,-1,-1,-1,EFakeObjActivityAvatarType.Type_UIShow,new CharModelLoadTask.LoadSingleFinish(OnFakeObjModelFinish));
    }

    private void UpdateRoomNum(int roomNum, int maxNum, bool isMatchSuccess, long matchTime)
    {
        // The room count label is updated on every event, including repeated ones that the flags
        // below ignore.
        m_roomCount.text = StrDictionary.GetClientDictionaryString(152046, roomNum, maxNum);
        if (isMatchSuccess)
        {
            if (m_isSuccess)
                return;
            m_isSuccess = true;
            m_matching.gameObject.SetActive(false);
            m_countDown.gameObject.SetActive(false);
            // Stops the wait countdown, because the match has been found.
            RemoveTimer(countTimerId);
            // The countdown runs from 9 with a tick at once and then every second, so it fires for
            // 9, 8, ..., 1 and ends on the tick at 0, ten ticks in all.
            m_countDownTime = 9;
            countDownTimerId = CreateAndAddTimer(0f, 1f, -1, false, CountDownTime);
        }
        else
        {
            if (m_isShowCountTime)
                return;
            m_isShowCountTime = true;
            // Multiplying milliseconds by 10000 gives DateTime ticks, the same scale CountTime
            // uses for server time.
            m_matchTime = new DateTime(matchTime * 10000);
            countTimerId = CreateAndAddTimer(0f, 1f, -1, false, CountTime);
        }
    }

    private void CountDownTime(object o)
    {
        // The tick that reaches 0 stops the timer and hides the countdown visuals.
        if (m_countDownTime <= 0)
        {
            RemoveTimer(countDownTimerId);
            m_successCountDownGo.SetActive(false);
            m_countDown.gameObject.SetActive(false);
        }
        else
        {
            // At 9 only the match-success effect plays, at 8 nothing changes, and at 7 the number
            // first appears without a tween.
            if (m_countDownTime == 9)
            {
                EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_XJKP_ppcg_01", m_panelEffectRoot, 0, "ppcg", 1000);
            }
            else if (m_countDownTime == 7)
            {
                m_state1Label.text = m_countDownTime.ToString();
                m_state2Label.text = m_countDownTime.ToString();
                m_successCountDownGo.SetActive(true);
            }
            else if (m_countDownTime < 7)
            {
                m_state1Label.text = m_countDownTime.ToString();
                m_state2Label.text = m_countDownTime.ToString();
                // Each tween is rewound before replaying so every number from 6 down to 1 animates
                // from its start.
                m_state1Alpha.ResetToBeginning();
                m_state1Scale.ResetToBeginning();
                m_state2Alpha.ResetToBeginning();
                m_state2Scale.ResetToBeginning();
                m_state1Alpha.PlayForward();
                m_state1Scale.PlayForward();
                m_state2Alpha.PlayForward();
                m_state2Scale.PlayForward();
                // Turning the effect root off and on again restarts its effects for every number.
                m_matchSuccessEffectRoot.SetActive(false);
                m_matchSuccessEffectRoot.SetActive(true);
            }
            m_countDownTime--;
        }
    }
    
    private void CountTime(object o)
    {
        DateTime time = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
        TimeSpan dateSpan = time - m_matchTime;
        // After 60 seconds of waiting, the wait countdown stops and its label is hidden.
        if (dateSpan.TotalSeconds > 60)
        {
            RemoveTimer(countTimerId);
            m_countDown.gameObject.SetActive(false);
        }
        else
        {
            // Remaining seconds round down from the elapsed time: 53.4 s elapsed gives 7, shown as
            // 00：07 with the second color tag because the value is not above 10.
            int secondsRemaining = 60 - (int) dateSpan.TotalSeconds;
            StringBuilder sb = MyStrBuilder.Get();
            sb.Append(secondsRemaining > 10 ? "[FFEAC5]" : "[FF5D6B]");
            sb.Append("00：");
            if(secondsRemaining < 10)
                sb.Append("0");
            sb.Append(secondsRemaining);
            string countDownStr = sb.ToString();
            MyStrBuilder.Recycle(sb);
            m_countDown.text = countDownStr;
        }
    }

    private void UpdateTips(object o)
    {
        // Skips the timed update if the player clicked for a tip within the last 5 seconds, so a
        // chosen tip is not replaced at once.
        if (Time.time - m_clickTime <= 5f)
            return;
        m_tips.text = StrDictionary.GetClientDictionaryString(152041, StrDictionary.GetClientDictionaryString(152900 + GetRandom()));
    }
    
    private void OnClickTips()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundName.UITouch);
        m_clickTime = Time.time;
        m_tips.text = StrDictionary.GetClientDictionaryString(152041, StrDictionary.GetClientDictionaryString(152900 + GetRandom()));
    }
    
    /// <summary>
    /// Draws without repeats: each draw removes the value from the cache, and the cache is refilled
    /// with all 20 indices only when empty, so every index appears once per cycle. Remove matches
    /// by value, which works because the values are unique.
    /// </summary>
    public int GetRandom()
    {
        if (m_cacheTipsList.Count <= 0)
        {
            m_cacheTipsList.AddRange(m_tipsList);
        }
        int random = UnityEngine.Random.Range(0, m_cacheTipsList.Count);
        int index = m_cacheTipsList[random];
        m_cacheTipsList.Remove(index);
        return index;
    }
}

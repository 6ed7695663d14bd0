/*
 * Shows the panel for a lost copy scene and sends the player's end-of-copy choice to the server.
 * Init starts the parent's countdown. When it ends or the mask is clicked, a destiny copy scene
 * fires an event to break its camera animation and leaves exiting to the anim-end event registered
 * in Awake. Other scenes exit at once. Exit sends the request, cancels movement and closes the
 * parent.
 */
using Games.LogicObj;
using System.Collections.Generic;
using UnityEngine;
using Shark;

public class ArtifactLosePanel : CopyEndBasePanel
{
    public UILabel ExitLabel;

    private Obj_MainPlayer vMainPlayer
    {
        get { return Singleton<ObjManager>.Instance.MainPlayer; }
    }

    /// <summary>
    /// Receives the remaining seconds from the parent countdown and writes them into the exit
    /// label.
    /// </summary>
    public override void UpdateReturnBtnCountDownTxt(int counter)
    {
        UIManager.SetLabel(ExitLabel, StrDictionary.GetClientDictionaryString(50403, counter));
    }

    public override void Awake()
    {
        SetAttributes();
        HandlerOnEnable();
    }

    void HandlerOnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_DestinyCopySceneCollectCameraAnimOnEnd, Exit);
    }

    public override void OnDestroy()
    {
        OnDisable();

        base.OnDestroy();
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_DestinyCopySceneCollectCameraAnimOnEnd, Exit);
    }

    void SetAttributes()
    {
        AttributeList attrList = GetAttrList();
        List<UILabel> lblLst = attrList.m_lstLabel;
        // Expects the attribute list's first label to be the exit label.
        ExitLabel = lblLst[0];
    }

    public override void Init(PveCopyEndUI vParent, object vObjMsg)
    {
        m_parent = vParent;
        if (m_parent != null)
        {
            m_parent.StartCountDown();
        }
    }

    public override void CountDownEnd()
    {
        MaskOnClck();
    }

    /// <summary>
    /// In a destiny copy scene this does not exit directly; Exit runs later through the anim-end
    /// event.
    /// </summary>
    public override void MaskOnClck()
    {
        if (GameManager.gameManager.TheDestinyManager.IsDestinyCopyScene(GameManager.gameManager.RunningScene))
        {
            CEventManager.Instance.FireEvent(EEventType.Event_BreakDestinyCopySceneCollectCameraAnim);
        }
        else
        {
            Exit();
        }
    }

    void Exit()
    {
        CG_OptOnCSEnd vMessage = new CG_OptOnCSEnd();
        if (vMainPlayer.IsTeamLeader())
        {
            vMessage.OptRequest = 3; //队长点击返回需要额外添加一个参数
            NetworkSystem.Instance.SendMessage(vMessage);
        }
        else
        {
            vMessage.OptRequest = 0;
            NetworkSystem.Instance.SendMessage(vMessage);
        }
        vMainPlayer.CancelAllMoveOpt(false, false);  // 副本结束时停止所有动作移动寻路
        if (m_parent != null)
        {
            m_parent.ClosePanel();
        }
    }
}

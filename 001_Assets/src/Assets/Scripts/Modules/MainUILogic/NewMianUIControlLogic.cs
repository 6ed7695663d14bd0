/*
 * Loads main-screen HUD panels on demand, each from its own prefab path, and attaches them under
 * one of the owner's screen-region roots. Each loader first passes its callback to AddCallBackFunc
 * with the panel's numeric key and stops there if that returns true; otherwise it requests the
 * prefab from UIManager.LoadUIPrefab. When the prefab arrives, the load callback parents it to a
 * region root, resets its local transform, renames it and adds its logic component. It then
 * records the panel in the matching region dictionary under the same key, sets its initial
 * visibility and finally calls InvokeLoadCallBack with that key. All state is reached through
 * NewMianUIControlLogic.Instance, so Instance and its region roots must exist before any loader
 * runs.
 */
using Common.Base;
using Common.Res;
using UnityEngine;

public partial class NewMianUIControlLogic : ComponentBase
{
    /// <summary>
    /// Signature of callers' callbacks, which receive the instantiated panel GameObject after it
    /// has been parented, given its component and registered.
    /// </summary>
    public delegate void LoadCallBack(GameObject instGo);
    private sealed partial class PanelLoaders
    {
        /// <summary>
        /// Loads the player target panel into the top region under key 203, adds
        /// TargetInfoBoardLogic_Other and leaves it hidden.
        /// </summary>
        internal void LoadTargetPlayer(NewMianUIControlLogic.LoadCallBack delfunc)
        {
            // A prefab request is made only when AddCallBackFunc returns false; on true, delfunc
            // has still been handed over and the method returns without loading anything.
            if (NewMianUIControlLogic.Instance.AddCallBackFunc(203, delfunc))
            {
                return;
            }
            // The three object parameters of the load callback are not used by any loader here;
            // only the instance matters.
            UIManager.LoadUIPrefab("UI\\MainUIControl\\Top\\Target_Player", delegate (GameObject instGo, object parms1, object parms2, object parms3)
            {
                Transform instTrans = instGo.transform;
                // Assigning Transform.parent keeps the world position, rotation and scale, so the
                // next three lines reset the local values to place the panel exactly at the root's
                // origin, unrotated and at unit scale.
                instTrans.parent = NewMianUIControlLogic.Instance.m_TopRoot.transform;
                instTrans.localPosition = Vector3.zero;
                instTrans.localRotation = Quaternion.identity;
                instTrans.localScale = Vector3.one;
                NewMianUIControlLogic.Instance.ResetObjName(instGo);
                NewMianUIControlLogic.Instance.CheckAndAddComp<TargetInfoBoardLogic_Other>(instGo, true, null);
                // The same key 203 is used for AddCallBackFunc, this dictionary entry and
                // InvokeLoadCallBack; changing one of them without the others breaks the pairing
                // between request and notification.
                NewMianUIControlLogic.Instance.m_TopDict.Add(203, instGo);
                // Top-region target panels start inactive instead of following defaultVisible,
                // unlike the top-left, top-right and center panels.
                instGo.SetActive(false);
                // Runs last so callbacks see the panel already parented, renamed, given its
                // component, registered and hidden.
                NewMianUIControlLogic.Instance.InvokeLoadCallBack(203, instGo);
            }, NewMianUIControlLogic.Instance.m_TopRoot);
        }
        /// <summary>
        /// Same flow as the player target loader, for the boss target panel under key 219; here
        /// TargerInfoBossLogic is added before the rename.
        /// </summary>
        internal void LoadTargetBoss(NewMianUIControlLogic.LoadCallBack delfunc)
        {
            if (NewMianUIControlLogic.Instance.AddCallBackFunc(219, delfunc))
            {
                return;
            }
            UIManager.LoadUIPrefab("UI\\MainUIControl\\Top\\Target_Boss", delegate (GameObject instGo, object parms1, object parms2, object parms3)
            {
                Transform instTrans = instGo.transform;
                instTrans.parent = NewMianUIControlLogic.Instance.m_TopRoot.transform;
                instTrans.localPosition = Vector3.zero;
                instTrans.localRotation = Quaternion.identity;
                instTrans.localScale = Vector3.one;
                NewMianUIControlLogic.Instance.CheckAndAddComp<TargerInfoBossLogic>(instGo, true, null);
                NewMianUIControlLogic.Instance.ResetObjName(instGo);
                NewMianUIControlLogic.Instance.m_TopDict.Add(219, instGo);
                instGo.SetActive(false);
                NewMianUIControlLogic.Instance.InvokeLoadCallBack(219, instGo);
            }, NewMianUIControlLogic.Instance.m_TopRoot);
        }
        /// <summary>
        /// Loads the offline competition target prefab from its own folder but places it under the
        /// top root and m_TopDict with key 851, hidden on creation.
        /// </summary>
        internal void LoadTargetOfflineCompetition(NewMianUIControlLogic.LoadCallBack delfunc)
        {
            if (NewMianUIControlLogic.Instance.AddCallBackFunc(851, delfunc))
            {
                return;
            }
            UIManager.LoadUIPrefab("UI\\OfflineCompetition\\Target_OfflineCompetition", delegate (GameObject instGo, object parms1, object parms2, object parms3)
            {
                Transform instTrans = instGo.transform;
                instTrans.parent = NewMianUIControlLogic.Instance.m_TopRoot.transform;
                instTrans.localPosition = Vector3.zero;
                instTrans.localRotation = Quaternion.identity;
                instTrans.localScale = Vector3.one;
                NewMianUIControlLogic.Instance.CheckAndAddComp<OfflineCompetitionTargetUILogic>(instGo, true, null);
                NewMianUIControlLogic.Instance.ResetObjName(instGo);
                NewMianUIControlLogic.Instance.m_TopDict.Add(851, instGo);
                instGo.SetActive(false);
                NewMianUIControlLogic.Instance.InvokeLoadCallBack(851, instGo);
            }, NewMianUIControlLogic.Instance.m_TopRoot);
        }
        /// <summary>
        /// Loads the ladder target panel into the top region under key 356 with
        /// LadderTargetUILogic.
        /// </summary>
        internal void LoadTargetLadder(NewMianUIControlLogic.LoadCallBack delfunc)
        {
            if (NewMianUIControlLogic.Instance.AddCallBackFunc(356, delfunc))
            {
                return;
            }
            UIManager.LoadUIPrefab("UI\\LadderRank\\Target_Ladder", delegate (GameObject instGo, object parms1, object parms2, object parms3)
            {
                Transform instTrans = instGo.transform;
                instTrans.parent = NewMianUIControlLogic.Instance.m_TopRoot.transform;
                instTrans.localPosition = Vector3.zero;
                instTrans.localRotation = Quaternion.identity;
                instTrans.localScale = Vector3.one;
                NewMianUIControlLogic.Instance.ResetObjName(instGo);
                NewMianUIControlLogic.Instance.CheckAndAddComp<LadderTargetUILogic>(instGo, true, null);
                NewMianUIControlLogic.Instance.m_TopDict.Add(356, instGo);
                instGo.SetActive(false);
                // Overrides the zero position set above: after being hidden, the panel is moved to
                // m_TopOut, so whatever shows it later starts from that offset rather than from
                // the root origin.
                instGo.transform.localPosition = NewMianUIControlLogic.Instance.m_TopOut;
                NewMianUIControlLogic.Instance.InvokeLoadCallBack(356, instGo);
            }, NewMianUIControlLogic.Instance.m_TopRoot);
        }
        /// <summary>
        /// Loads the player info board under key 206, parented to the top-left root and recorded in
        /// m_TopLeftDict.
        /// </summary>
        internal void LoadPlayerInfoBoard(NewMianUIControlLogic.LoadCallBack delfunc)
        {
            if (NewMianUIControlLogic.Instance.AddCallBackFunc(206, delfunc))
            {
                return;
            }
            UIManager.LoadUIPrefab("UI\\MainUIControl\\TopLeft\\PlayerInfoBoard", delegate (GameObject instGo, object parms1, object parms2, object parms3)
            {
                Transform instTrans = instGo.transform;
                instTrans.parent = NewMianUIControlLogic.Instance.m_TopLeftRoot.transform;
                instTrans.localPosition = Vector3.zero;
                instTrans.localRotation = Quaternion.identity;
                instTrans.localScale = Vector3.one;
                // Visibility comes from the owner's defaultVisible flag and is applied before the
                // logic component is added, so the component is attached to an object already in
                // its initial active state.
                instGo.SetActive(NewMianUIControlLogic.Instance.defaultVisible);
                NewMianUIControlLogic.Instance.ResetObjName(instGo);
                NewMianUIControlLogic.Instance.CheckAndAddComp<PlayerInfoBoardLogic>(instGo, true, null);
                NewMianUIControlLogic.Instance.m_TopLeftDict.Add(206, instGo);
                NewMianUIControlLogic.Instance.InvokeLoadCallBack(206, instGo);
            }, NewMianUIControlLogic.Instance.m_TopLeftRoot);
        }
        /// <summary>
        /// Loads the minimap under key 207 into the top-right root and m_TopRightDict; its initial
        /// visibility also follows defaultVisible.
        /// </summary>
        internal void LoadMiniMap(NewMianUIControlLogic.LoadCallBack delfunc)
        {
            if (NewMianUIControlLogic.Instance.AddCallBackFunc(207, delfunc))
            {
                return;
            }
            UIManager.LoadUIPrefab("UI\\MainUIControl\\TopRight\\MiniMapRoot", delegate (GameObject instGo, object parms1, object parms2, object parms3)
            {
                Transform instTrans = instGo.transform;
                instTrans.parent = NewMianUIControlLogic.Instance.m_TopRightRoot.transform;
                instTrans.localPosition = Vector3.zero;
                instTrans.localRotation = Quaternion.identity;
                instTrans.localScale = Vector3.one;
                instGo.SetActive(NewMianUIControlLogic.Instance.defaultVisible);
                NewMianUIControlLogic.Instance.ResetObjName(instGo);
                NewMianUIControlLogic.Instance.CheckAndAddComp<MiniMapControlLogic>(instGo, true, null);
                NewMianUIControlLogic.Instance.m_TopRightDict.Add(207, instGo);
                NewMianUIControlLogic.Instance.InvokeLoadCallBack(207, instGo);
            }, NewMianUIControlLogic.Instance.m_TopRightRoot);
        }
        /// <summary>
        /// Center-region panel under key 191 carrying GroupPointCollectLogic; the center loaders
        /// that follow share this shape and differ only in prefab path, component type and key.
        /// </summary>
        internal void LoadCollectItemIcon(NewMianUIControlLogic.LoadCallBack delfunc)
        {
            if (NewMianUIControlLogic.Instance.AddCallBackFunc(191, delfunc))
            {
                return;
            }
            UIManager.LoadUIPrefab("UI\\MainUIControl\\Center\\CollectItemIcon", delegate (GameObject instGo, object parms1, object parms2, object parms3)
            {
                Transform instTrans = instGo.transform;
                instTrans.parent = NewMianUIControlLogic.Instance.m_CenterRoot.transform;
                instTrans.localPosition = Vector3.zero;
                instTrans.localRotation = Quaternion.identity;
                instTrans.localScale = Vector3.one;
                instGo.SetActive(NewMianUIControlLogic.Instance.defaultVisible);
                NewMianUIControlLogic.Instance.ResetObjName(instGo);
                NewMianUIControlLogic.Instance.CheckAndAddComp<GroupPointCollectLogic>(instGo, true, null);
                NewMianUIControlLogic.Instance.m_CenterDict.Add(191, instGo);
                NewMianUIControlLogic.Instance.InvokeLoadCallBack(191, instGo);
            }, NewMianUIControlLogic.Instance.m_CenterRoot);
        }
        /// <summary>
        /// Loads the event queue panel under key 193 with EventQueueUILogic.
        /// </summary>
        internal void LoadEventQueue(NewMianUIControlLogic.LoadCallBack delfunc)
        {
            if (NewMianUIControlLogic.Instance.AddCallBackFunc(193, delfunc))
            {
                return;
            }
            UIManager.LoadUIPrefab("UI\\MainUIControl\\Center\\EventQueue", delegate (GameObject instGo, object parms1, object parms2, object parms3)
            {
                Transform instTrans = instGo.transform;
                instTrans.parent = NewMianUIControlLogic.Instance.m_CenterRoot.transform;
                instTrans.localPosition = Vector3.zero;
                instTrans.localRotation = Quaternion.identity;
                instTrans.localScale = Vector3.one;
                instGo.SetActive(NewMianUIControlLogic.Instance.defaultVisible);
                NewMianUIControlLogic.Instance.ResetObjName(instGo);
                NewMianUIControlLogic.Instance.CheckAndAddComp<EventQueueUILogic>(instGo, true, null);
                NewMianUIControlLogic.Instance.m_CenterDict.Add(193, instGo);
                NewMianUIControlLogic.Instance.InvokeLoadCallBack(193, instGo);
            }, NewMianUIControlLogic.Instance.m_CenterRoot);
        }
        /// <summary>
        /// Loads the progress bar under key 196 with ProgressBarLogic.
        /// </summary>
        internal void LoadProgressBar(NewMianUIControlLogic.LoadCallBack delfunc)
        {
            if (NewMianUIControlLogic.Instance.AddCallBackFunc(196, delfunc))
            {
                return;
            }
            UIManager.LoadUIPrefab("UI\\MainUIControl\\Center\\ProgressBar", delegate (GameObject instGo, object parms1, object parms2, object parms3)
            {
                Transform instTrans = instGo.transform;
                instTrans.parent = NewMianUIControlLogic.Instance.m_CenterRoot.transform;
                instTrans.localPosition = Vector3.zero;
                instTrans.localRotation = Quaternion.identity;
                instTrans.localScale = Vector3.one;
                instGo.SetActive(NewMianUIControlLogic.Instance.defaultVisible);
                NewMianUIControlLogic.Instance.ResetObjName(instGo);
                NewMianUIControlLogic.Instance.CheckAndAddComp<ProgressBarLogic>(instGo, true, null);
                NewMianUIControlLogic.Instance.m_CenterDict.Add(196, instGo);
                NewMianUIControlLogic.Instance.InvokeLoadCallBack(196, instGo);
            }, NewMianUIControlLogic.Instance.m_CenterRoot);
        }
        /// <summary>
        /// Although loaded from the Bottom prefab folder, this panel is parented under m_CenterRoot
        /// and stored in m_CenterDict with key 307, so lookups for it go through the center
        /// dictionary.
        /// </summary>
        internal void LoadMissionBottomDesc(NewMianUIControlLogic.LoadCallBack delfunc)
        {
            if (NewMianUIControlLogic.Instance.AddCallBackFunc(307, delfunc))
            {
                return;
            }
            UIManager.LoadUIPrefab("UI\\MainUIControl\\Bottom\\MissionBottomDesc", delegate (GameObject instGo, object parms1, object parms2, object parms3)
            {
                Transform instTrans = instGo.transform;
                instTrans.parent = NewMianUIControlLogic.Instance.m_CenterRoot.transform;
                instTrans.localPosition = Vector3.zero;
                instTrans.localRotation = Quaternion.identity;
                instTrans.localScale = Vector3.one;
                instGo.SetActive(NewMianUIControlLogic.Instance.defaultVisible);
                NewMianUIControlLogic.Instance.ResetObjName(instGo);
                NewMianUIControlLogic.Instance.CheckAndAddComp<MissionBottomDesc>(instGo, true, null);
                NewMianUIControlLogic.Instance.m_CenterDict.Add(307, instGo);
                NewMianUIControlLogic.Instance.InvokeLoadCallBack(307, instGo);
            }, NewMianUIControlLogic.Instance.m_CenterRoot);
        }
        /// <summary>
        /// Loads the StoryPaoPao prefab into the center region under key 339 with StroyPaoPaoLogic.
        /// </summary>
        internal void LoadStoryPaoPao(NewMianUIControlLogic.LoadCallBack delfunc)
        {
            if (NewMianUIControlLogic.Instance.AddCallBackFunc(339, delfunc))
            {
                return;
            }
            UIManager.LoadUIPrefab("UI\\MainUIControl\\Center\\StoryPaoPao", delegate (GameObject instGo, object parms1, object parms2, object parms3)
            {
                Transform instTrans = instGo.transform;
                instTrans.parent = NewMianUIControlLogic.Instance.m_CenterRoot.transform;
                instTrans.localPosition = Vector3.zero;
                instTrans.localRotation = Quaternion.identity;
                instTrans.localScale = Vector3.one;
                instGo.SetActive(NewMianUIControlLogic.Instance.defaultVisible);
                NewMianUIControlLogic.Instance.ResetObjName(instGo);
                NewMianUIControlLogic.Instance.CheckAndAddComp<StroyPaoPaoLogic>(instGo, true, null);
                NewMianUIControlLogic.Instance.m_CenterDict.Add(339, instGo);
                NewMianUIControlLogic.Instance.InvokeLoadCallBack(339, instGo);
            }, NewMianUIControlLogic.Instance.m_CenterRoot);
        }
        /// <summary>
        /// Loads the passive skill panel from its own prefab folder into the center region under
        /// key 475.
        /// </summary>
        internal void LoadPassiveSkillPanel(NewMianUIControlLogic.LoadCallBack delfunc)
        {
            if (NewMianUIControlLogic.Instance.AddCallBackFunc(475, delfunc))
            {
                return;
            }
            UIManager.LoadUIPrefab("UI\\PassiveSkillPanel\\PassiveSkillPanelRoot", delegate (GameObject instGo, object parms1, object parms2, object parms3)
            {
                Transform instTrans = instGo.transform;
                instTrans.parent = NewMianUIControlLogic.Instance.m_CenterRoot.transform;
                instTrans.localPosition = Vector3.zero;
                instTrans.localRotation = Quaternion.identity;
                instTrans.localScale = Vector3.one;
                instGo.SetActive(NewMianUIControlLogic.Instance.defaultVisible);
                NewMianUIControlLogic.Instance.ResetObjName(instGo);
                NewMianUIControlLogic.Instance.CheckAndAddComp<PassiveSkillPanelLogic>(instGo, true, null);
                NewMianUIControlLogic.Instance.m_CenterDict.Add(475, instGo);
                NewMianUIControlLogic.Instance.InvokeLoadCallBack(475, instGo);
            }, NewMianUIControlLogic.Instance.m_CenterRoot);
        }
        /// <summary>
        /// Center-region panel under key 453 that, besides the usual setup, caches four
        /// TweenPosition components on the owner and sets their start and end points.
        /// </summary>
        internal void LoadKuaFuActivityUI(NewMianUIControlLogic.LoadCallBack delfunc)
        {
            if (NewMianUIControlLogic.Instance.AddCallBackFunc(453, delfunc))
            {
                return;
            }
            UIManager.LoadUIPrefab("UI\\MainUIControl\\Center\\KuaFuActivityUI", delegate (GameObject instGo, object parms1, object parms2, object parms3)
            {
                Transform instTrans = instGo.transform;
                instTrans.parent = NewMianUIControlLogic.Instance.m_CenterRoot.transform;
                instTrans.localPosition = Vector3.zero;
                instTrans.localRotation = Quaternion.identity;
                instTrans.localScale = Vector3.one;
                NewMianUIControlLogic.Instance.CheckAndAddComp<KuaFuActivityUILogic>(instGo, true, null);
                NewMianUIControlLogic.Instance.ResetObjName(instGo);
                NewMianUIControlLogic.Instance.m_CenterDict.Add(453, instGo);
                // Like the ladder panel, it starts hidden and is moved to m_TopOut, overriding the
                // zero position set above.
                instGo.SetActive(false);
                instGo.transform.localPosition = NewMianUIControlLogic.Instance.m_TopOut;
                // Each of these four child paths must exist in the prefab with a TweenPosition on
                // it; if Find returns null, the GetComponent call throws and InvokeLoadCallBack
                // below is never reached.
                NewMianUIControlLogic.Instance.m_KuaFuActivityLeftTween = instGo.transform.Find("Left/Tween").GetComponent<TweenPosition>();
                NewMianUIControlLogic.Instance.m_KuaFuActivityTopRightTween = instGo.transform.Find("TopRight/Tween").GetComponent<TweenPosition>();
                NewMianUIControlLogic.Instance.m_KuaFuActivityBottomTween = instGo.transform.Find("Bottom/Tween").GetComponent<TweenPosition>();
                NewMianUIControlLogic.Instance.m_KuaFuActivityBottomRightTween = instGo.transform.Find("BottomRight/Tween").GetComponent<TweenPosition>();
                // Every tween starts at its child's local origin and ends 640 units sideways or
                // 360 units vertically away: Left goes from (0,0,0) to (-640,0,0), TopRight to
                // (0,360,0), Bottom to (0,-360,0) and BottomRight to (640,0,0), so each group
                // moves toward its own side.
                NewMianUIControlLogic.Instance.m_KuaFuActivityLeftTween.from = Vector3.zero;
                NewMianUIControlLogic.Instance.m_KuaFuActivityLeftTween.to = new Vector3(-640f, 0f, 0f);
                NewMianUIControlLogic.Instance.m_KuaFuActivityTopRightTween.from = Vector3.zero;
                NewMianUIControlLogic.Instance.m_KuaFuActivityTopRightTween.to = new Vector3(0f, 360f, 0f);
                NewMianUIControlLogic.Instance.m_KuaFuActivityBottomTween.from = Vector3.zero;
                NewMianUIControlLogic.Instance.m_KuaFuActivityBottomTween.to = new Vector3(0f, -360f, 0f);
                NewMianUIControlLogic.Instance.m_KuaFuActivityBottomRightTween.from = Vector3.zero;
                NewMianUIControlLogic.Instance.m_KuaFuActivityBottomRightTween.to = new Vector3(640f, 0f, 0f);
                // Callbacks are invoked only after the four tween fields are assigned, so they can
                // use them straight away.
                NewMianUIControlLogic.Instance.InvokeLoadCallBack(453, instGo);
            }, NewMianUIControlLogic.Instance.m_CenterRoot);
        }
    }
}

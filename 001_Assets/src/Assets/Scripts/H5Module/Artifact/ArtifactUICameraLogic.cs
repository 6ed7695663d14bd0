/*
 * Builds and drives an off-screen 3D gallery of artifact models, with a dedicated camera that
 * slides along one row at a time. Init creates or reuses a root object, an offset node and the
 * camera. InitArtifactModel lays models out in rows by class (y = -OffsetY*(class-1)) and columns
 * by position in the class (x = OffsetX*column), and keeps one ArtifactMoveControl per model in
 * m_DicControl. Init(classId) or QuickMoveTo selects a row into ArtifactList, and the later moves
 * (drag, auto-snap, animated or instant) use that row. Update and LateUpdate must be called by an
 * owner each frame, and only do work once IsActive is set. Start and end delegates report
 * movement.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using Shark;


public class ArtifactUICameraLogic
{
    public Transform InitList;
    public float SpeedRate = 100f;
    public float MoveSpeed = 5f;
    public float ActiveMoveSpeed = 100;
    public float MinPosX = -8;
    public float MaxPosX = 8;
    public float OffsetY = 5;
    public float OffsetX = 3;

    public float MoveClassSpeed = 10f;

    public Transform ArtifactCamera;

    /// <summary>
    /// Local x the animated move ends at; set by CameraMoveTo.
    /// </summary>
    private float MoveTargetX;

    // 移動方向
    private float MoveDir = 1f;

    /// <summary>
    /// Artifact the camera last moved to; its model state is restored when another one is chosen.
    /// </summary>
    private ArtifactMoveControl Target;
    private int CurClassId = -1;

    /// <summary>
    /// True while UpdateCamera is still stepping toward MoveTargetX.
    /// </summary>
    private bool IsCameraMoving;
    /// <summary>
    /// Makes the start delegate fire once per movement; OnMoveEnd clears it.
    /// </summary>
    private bool IsStartMove;
    public  bool IsActive;

    private ArtifactData ArtifactData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.ArtifactData;
        }
    }

    /// <summary>
    /// Signature of the start and end callbacks; they receive the current Target, which may be
    /// null.
    /// </summary>
    public delegate void ArtifactDelegate(ArtifactMoveControl go);
    private ArtifactDelegate OnDelMoveStart;
    private ArtifactDelegate OnDelMoveEnd;

    public GameObject ArtifactObj;
    /// <summary>
    /// Reuses objects found by name, so calling it again adds no duplicates. The tuning values
    /// below replace the field initializers on every call.
    /// </summary>
    public void Init(bool initModel =false)
    {
        if (!ArtifactObj)
        {
            ArtifactObj = new GameObject("ArtifactGameObj");
            ArtifactObj.layer = LayerMask.NameToLayer("UI");
        }

        Transform tfOffset = ArtifactObj.transform.Find("Offset");
        if (!tfOffset)
        {
            tfOffset = NGUITools.AddChild(ArtifactObj).transform;
            tfOffset.name = "Offset";
        }
        // Places the gallery far from the rest of the UI scene, so only this camera frames it.
        tfOffset.localPosition = new Vector3(-5000, -5001, 0);
        InitCamera(tfOffset);

        InitList = tfOffset.Find("Artifact");
        if (!InitList)
        {
            InitList = NGUITools.AddChild(tfOffset.gameObject).transform;
            InitList.name = "Artifact";
        }

        this.SpeedRate = 100f;
        this.MoveSpeed = 10f;
        this.ActiveMoveSpeed = 100f;
        this.MinPosX = 0f;
        this.MaxPosX = 100f;
        this.OffsetY = 7f;
        this.OffsetX = 3.5f;

        if (initModel)
        {
            InitArtifactModel();
        }

    }

    // ========================================

    private void InitCamera(Transform parent)
    {
        // The camera sits at local (0, 1.47, -5.74), tilted down 5 degrees. Init(classId) later
        // keeps this 1.47 height above the chosen row.
        ArtifactCamera = parent.Find("Camera");
        if(!ArtifactCamera)
        {
            ArtifactCamera = NGUITools.AddChild(parent.gameObject).transform;
            ArtifactCamera.name = "Camera";
        }
        ArtifactCamera.localPosition = new Vector3(0, 1.47f, -5.74f);
        ArtifactCamera.localRotation = Quaternion.Euler(5f, 0f, 0f);
        Camera camera = ArtifactCamera.GetComponent<Camera>();
        if (camera == null)
        {
            camera = ArtifactCamera.gameObject.AddComponent<Camera>();
        }
        // Nothing is cleared, so the models draw over what lower-depth cameras already rendered.
        // The culling mask is built by BitOperator from the UI layer index, which is the layer
        // given to the root.
        camera.clearFlags = CameraClearFlags.Nothing;
        camera.cullingMask = BitOperator.SetBitFlag(0, LayerMask.NameToLayer("UI"), true);
        camera.orthographic = false;
        camera.fieldOfView = 60f;
        camera.farClipPlane = 50f;
        camera.nearClipPlane = 0.3f;
        camera.depth = 2f;
        camera.renderingPath = RenderingPath.UsePlayerSettings;
        camera.useOcclusionCulling = true;
        camera.allowHDR = true;
        camera.allowMSAA = false;
    }

    public void Update()
    {
        // Forwards the tick to every control, class by class in m_DicControlKey order.
        if (IsActive && m_DicControl != null)
        {
            List<ArtifactMoveControl> curList = null;
            for (int i = 0; i < m_DicControlKey.Count; i++)
            {
                curList = m_DicControl[m_DicControlKey[i]];
                for (int n = 0; n < curList.Count; n++)
                {
                    curList[n].Update();
                }
            }

        }
    }

    public void LateUpdate()
    {
        if (IsActive)
            UpdateCamera();
    }

    /// <summary>
    /// Selects one class row. It does nothing if that class has no controls, which happens before
    /// InitArtifactModel has run.
    /// </summary>
    public void Init(int nClassId, bool isActive)
    {
        CurClassId = nClassId;
        ArtifactList = null;
        if (!m_DicControl.TryGetValue(nClassId, out ArtifactList))
        {
            return;
        }

        if (ArtifactList == null)
            return;

        ResetArtifactModel();

        // Snaps to the first artifact of the row. The instant path fires the end delegate right
        // away.
        CameraMoveTo(ArtifactList[0], true, isActive);
        Vector3 pos = ArtifactCamera.localPosition;
        // Aligns the camera with the row: class 3 with OffsetY 7 gives -(2*7)+1.47 = -12.53, the
        // row's y of -14 plus the 1.47 base height.
        pos.y = -((nClassId - 1) * OffsetY) + 1.47f;
        ArtifactCamera.localPosition = pos;

        // Dragging is clamped from one unit left of column 0 to one unit past the last model.
        MinPosX = -1;
        MaxPosX = ArtifactList[ArtifactList.Count - 1].ArtifactObj.transform.localPosition.x + 1;
    }

    /// <summary>
    /// Like Init(classId), but the class comes from the artifact's table row and the camera snaps
    /// to that artifact's own column. The target's model state is set false.
    /// </summary>
    public void QuickMoveTo(int nId)
    {
        FB_ArtifactBase artifactBaseData = FB_ArtifactBaseProvider.Instance.GetDataById(nId);
        if (artifactBaseData == null)
            return;
        ArtifactList = null;
        if (!m_DicControl.TryGetValue(artifactBaseData.Class, out ArtifactList))
        {
            return;
        }

        if (ArtifactList == null)
            return;

        ResetArtifactModel();

        Vector3 pos = ArtifactCamera.localPosition;
        pos.y = -((artifactBaseData.Class - 1) * OffsetY) + 1.47f;
        ArtifactCamera.localPosition = pos;

        MinPosX = -1;
        MaxPosX = ArtifactList[ArtifactList.Count - 1].ArtifactObj.transform.localPosition.x + 1;

        ArtifactMoveControl TargetArtifactMoveControl = null;
        for (int m=0;m< ArtifactList.Count;m++)
        {
            if(ArtifactList[m].m_DataId== nId)
            {
                TargetArtifactMoveControl = ArtifactList[m];
                break;
            }
        }

        if(TargetArtifactMoveControl!=null)
        {
            CameraMoveTo(TargetArtifactMoveControl, true, false);
        }

    }

    /// <summary>
    /// 移動后，需要调用
    /// </summary>
    public void ActiveMoveTo(int nId)
    {
        // Needs a row already chosen by Init(classId) or QuickMoveTo.
        if (ArtifactList == null)
            return;

        ArtifactMoveControl move = GetArtifactMoveControl(nId);
        if (move == null)
            return;
        if (!move.ArtifactObj)
            return;

        // isActive true, so the target's model state is not switched off.
        CameraMoveTo(move, true, true);
        move.SetPosition(false);
    }

    private void ResetArtifactModel()
    {
        ArtifactMoveControl artifactMove = null;
        List<ArtifactMoveControl> curList = null;
        for (int i = 0; i < m_DicControlKey.Count; i++)
        {
            curList = m_DicControl[m_DicControlKey[i]];
            for (int n = 0; n < curList.Count; n++)
            {
                artifactMove = curList[n];
                int curId = artifactMove.m_DataId;
                // An artifact that is activated but is not the one currently shown is drawn in
                // full color. Other artifacts are grayed by weapon progress below.
                bool isCurArtifact = (this.ArtifactData.IsArtifactActivated(curId) && !(this.ArtifactData.ShowArtifactId == curId));
                artifactMove.IsArtifactActivated = GameManager.gameManager.PlayerDataPool.ArtifactData.IsArtifactActivated(artifactMove.CurId);
                artifactMove.SetActiveMove(false);

                artifactMove.SetPosition(false);
                if (isCurArtifact)
                    artifactMove.SetGray(false, 0);
                else
                {
                    // Gray rule: no weapon row gives fully gray (1); a weapon level above 0 gives
                    // no gray. Otherwise the rate is the share of experience still missing: Exp
                    // 200 with 50 earned gives (200-50)/200 = 0.75.
                    FB_GodWeaponBase weaponData = FB_GodWeaponBaseProvider.Instance.GetDataById(artifactMove.CurId);
                    if (weaponData == null)
                        artifactMove.SetGray(true, 1);
                    else if (GameManager.gameManager.PlayerDataPool.m_GodEngineryLvl[weaponData.Order] > 0)
                        artifactMove.SetGray(false, 0);
                    else
                    {
                        // Level rows are keyed by artifact id times 10000.
                        FB_GodWeaponLevel weaponLevel = FB_GodWeaponLevelProvider.Instance.GetDataById(artifactMove.CurId * 10000);
                        float rate = (float)(weaponLevel.Exp - GameManager.gameManager.PlayerDataPool.GodEngineryExp[weaponData.Order]) / (float)weaponLevel.Exp;
                        artifactMove.SetGray(true, rate);
                    }

                }
            }
        }

    }

    private void InitArtifactModel()
    {
        // The artifact named by this month's ladder row limits what is built: later artifacts of
        // its class are left out.
        FB_ArtifactBase nextArtifactBase = GetLadderBeginData();
        List<FB_ArtifactBase> listData = FB_ArtifactBaseProvider.Instance.ListData;
        Dictionary<int, List<FB_ArtifactBase>> dicInitData = new Dictionary<int, List<FB_ArtifactBase>>();
        // Groups table rows by class, keeping table order inside each class.
        for (int i = 0; i < listData.Count; i++)
        {
            int classId = listData[i].Class;
            if (!dicInitData.ContainsKey(classId))
            {
                dicInitData.Add(classId, new List<FB_ArtifactBase>());
            }

            dicInitData[classId].Add(listData[i]);
        }

        var dicSortbyKey = new Dictionary<int, List<FB_ArtifactBase>>();
        Dictionary<int, List<FB_ArtifactBase>>.Enumerator iter = dicInitData.GetEnumerator();
        while (iter.MoveNext())
        {
            var curList = iter.Current.Value;
            dicSortbyKey.Add(iter.Current.Key, curList);

        }

        iter.Dispose();
        iter = dicSortbyKey.GetEnumerator();

        while (iter.MoveNext())
        {
            var curList = iter.Current.Value;
            for (int n = 0; n < curList.Count; n++)
            {
                var itemData = curList[n];

                List<ArtifactMoveControl> curArtifactCtrlList = null;
                // First sight of a class creates its control list and records the class in
                // m_DicControlKey, which fixes iteration order.
                if (!m_DicControl.TryGetValue(itemData.Class, out curArtifactCtrlList))
                {
                    curArtifactCtrlList = new List<ArtifactMoveControl>();
                    m_DicControl.Add(itemData.Class, curArtifactCtrlList);

                    m_DicControlKey.Add(itemData.Class);
                }
                // Items past the ladder artifact's index in its class get no model; any control
                // already made for them is removed from the list.
                if (nextArtifactBase != null && nextArtifactBase.Class == itemData.Class
                   && itemData.Index > nextArtifactBase.Index)
                {
                    for(int i=0;i<curArtifactCtrlList.Count;i++)
                    {
                        if (curArtifactCtrlList[i].m_DataId == itemData.Id)
                            curArtifactCtrlList.RemoveAt(i);
                    }

                }
                else
                {
                    // x becomes the column: the index of an existing control for this id, or the
                    // list count when a new control is appended. For example, the third control
                    // with OffsetX 3.5 sits at x = 7.
                    int x = 0;
                    ArtifactMoveControl curArtifactMoveControl = null;
                    for (int i = 0; i < curArtifactCtrlList.Count; i++)
                    {
                        if (curArtifactCtrlList[i].m_DataId == itemData.Id)
                        {
                            curArtifactMoveControl = curArtifactCtrlList[i];
                            break;
                        }
                        x++;
                    }

                    FB_FakeObject fakeObject = FB_FakeObjectProvider.Instance.GetDataById(itemData.FakeobjID);
                    if (fakeObject != null)
                    {
                        FB_CharModel charModel = FB_CharModelProvider.Instance.GetDataById(fakeObject.CharModelId);
                        if (charModel != null)
                        {
                            // One child per class under InitList, named by class id, lowered by
                            // OffsetY per class after the first.
                            Transform parent = InitList.Find(itemData.Class.ToString());
                            if (parent == null)
                            {
                                parent = new GameObject(itemData.Class.ToString()).transform;
                                parent.parent = InitList;
                                parent.localPosition = new Vector3(0f, -OffsetY * (itemData.Class - 1), 0f);
                                parent.localRotation = Quaternion.identity;
                                parent.localScale = Vector3.one;
                                parent.gameObject.layer = InitList.gameObject.layer;
                            }

                            //check control obj
                            if (curArtifactMoveControl == null)
                            {
                                x = curArtifactCtrlList.Count;
                                curArtifactMoveControl = new ArtifactMoveControl();
                                curArtifactMoveControl.m_DataId = itemData.Id;
                                curArtifactCtrlList.Add(curArtifactMoveControl);
                            }

                            // One child per artifact, named by id; an existing child keeps its
                            // earlier position.
                            Transform listObj = parent.Find(itemData.Id.ToString());
                            if (!listObj)
                            {
                                listObj = new GameObject(itemData.Id.ToString()).transform;
                                listObj.parent = parent;
                                listObj.localPosition = new Vector3(OffsetX * x, 0f, 0f);
                                listObj.localRotation = Quaternion.identity;
                                listObj.localScale = Vector3.one;
                                listObj.gameObject.layer = parent.gameObject.layer;
                            }
                            // The model is only loaded while the control has no ModelObj, so
                            // repeated builds do not reload it.
                            if (!curArtifactMoveControl.ModelObj)
                            {
                                curArtifactMoveControl.ArtifactObj = listObj.gameObject;
                                curArtifactMoveControl.Init(itemData.Id);
                                ObjManager.ReloadArtifactModel(listObj.gameObject, charModel.ResPath, itemData, curArtifactMoveControl);
                            }

                        }
                    }

                }
            }
        }

    }

    /// <summary>
    /// 最新开启顺序
    /// </summary>
    /// <returns></returns>
    private FB_ArtifactBase GetLadderBeginData()
    {
        int artifactId = 0;

        // Server time is in milliseconds; scaling by ticks per millisecond gives DateTime ticks.
        // Odd months use DIdShenQi, even months SIdShenQi, from the first ladder row only.
        int nMonth = new DateTime(ServerTimeHelper.CurServerTime * System.TimeSpan.TicksPerMillisecond).Month;
        FB_Ladder fladder = FB_LadderProvider.Instance.ListData.FirstOrDefault();
        if (fladder == null)
            return null;
        if (nMonth % 2 == 1)
        {
            artifactId = fladder.DIdShenQi;

        }
        else
        {
            artifactId = fladder.SIdShenQi;
        }

        return FB_ArtifactBaseProvider.Instance.GetDataById(artifactId);

    }


    /// <summary>
    /// Drag input moves the camera opposite to x and scaled down: x = 50 with SpeedRate 100 moves
    /// it by -0.5, clamped to MinPosX..MaxPosX. The start delegate fires only on the first drag
    /// step of a movement.
    /// </summary>
    public void SetCameraPosX(float x)
    {
        Vector3 oriPos = ArtifactCamera.localPosition;
        oriPos.x += -x / SpeedRate;
        if (oriPos.x > MaxPosX)
            oriPos.x = MaxPosX;
        else if (oriPos.x < MinPosX)
            oriPos.x = MinPosX;

        ArtifactCamera.localPosition = oriPos;

        if (!IsStartMove)
        {
            if (OnDelMoveStart != null)
                OnDelMoveStart(Target);
            IsStartMove = true;
        }
    }

    // ========================================

    // Setter
    public void SetDel(ArtifactDelegate start, ArtifactDelegate end)
    {
        OnDelMoveStart = start;
        OnDelMoveEnd = end;
    }

    // ========================================
    // 根據距離自動移動攝影機
    // ========================================

    public void AutoMoveCamera()
    {
        // Animated snap to whichever model in the current row is nearest the camera, e.g. after a
        // drag ends.
        CameraMoveTo(FindNearestTargetId());
    }

    // ========================================

    private void UpdateCamera()
    {
        if (ArtifactCamera == null)
            return;

        if (IsCameraMoving)
        {
            // Steps by MoveSpeed*MoveDir*deltaTime. The move finishes when it lands within 0.01 of
            // the target or would pass it. With speed 10, dt 0.5, camera at 0 and target 3.5, the
            // step of 5 overshoots by 1.5, so x snaps to 3.5 and the end delegate fires.
            float delta = MoveSpeed * MoveDir * Time.deltaTime;
            Vector3 pos = ArtifactCamera.localPosition;
            float offset = pos.x + delta - MoveTargetX;
            float dir = offset > 0 ? 1 : -1;
            if (Mathf.Abs(offset) <= 0.01f || dir * MoveDir > 0)
            {
                IsCameraMoving = false;
                pos.x = MoveTargetX;
                OnMoveEnd();
            }
            else
            {
                pos.x = pos.x + delta;
            }

            ArtifactCamera.localPosition = pos;
        }
    }

    // ========================================
    // 尋找最近的目標
    // ========================================
    private ArtifactMoveControl FindNearestTargetId()
    {
        // 攝影機不存在
        if (ArtifactCamera == null)
            return null;

        // 目前最近的目標
        ArtifactMoveControl result = null;
        // 目前最近的距離
        float currentClosest = -1f;

        // Scans only the current ArtifactList. On a tie the earlier model wins, because the
        // comparison is strict. Returns null if no item has an ArtifactObj.
        for (int i = 0; i < ArtifactList.Count; i++)
        {
            ArtifactMoveControl item = ArtifactList[i];
            if (item.ArtifactObj)
            {
                Transform artifactObj = item.ArtifactObj.transform;
                float distance = Mathf.Abs(ArtifactCamera.localPosition.x - artifactObj.localPosition.x);
                // 如果我們還沒選取任何目標 or 這個目標比較近
                if (currentClosest < 0f || currentClosest > distance)
                {
                    result = item;
                    currentClosest = distance;
                }
            }
        }

        return result;
    }

    // ========================================

    public void CameraMoveTo(int nId)
    {
        // Animated move; an unknown id leaves the camera where it is.
        ArtifactMoveControl go = GetArtifactMoveControl(nId);
        CameraMoveTo(go);
    }

    /// <summary>
    /// 移動到指定obj
    /// </summary>
    /// <param name="target"></param>
    /// <param name="isQuick"></param>
    /// <param name="isActive"></param>
    public void CameraMoveTo(ArtifactMoveControl target, bool isQuick = false, bool isActive = false)
    {
        // 攝影機不存在
        if (ArtifactCamera == null)
            return;
        if (target == null)
            return;
        if (!target.ArtifactObj)
            return;

        Transform ts = target.ArtifactObj.transform;
        if (ts == null)
            return;
        // Instant path: places the camera, swaps Target and fires the end delegate, but not the
        // start delegate. The animated path sets the direction and fires the start delegate once,
        // and UpdateCamera later ends it.
        if (isQuick)
        {
            Vector3 pos = ArtifactCamera.localPosition;
            pos.x = ts.localPosition.x;
            ArtifactCamera.localPosition = pos;
            OnMoveStart(target, isActive);
            MoveTargetX = ts.localPosition.x;
            OnMoveEnd();
        }
        else
        {
            IsCameraMoving = true;
            MoveTargetX = ts.localPosition.x;
            MoveDir = ArtifactCamera.localPosition.x > MoveTargetX ? -1f : 1f;
            OnMoveStart(target, isActive);
            if (!IsStartMove)
            {
                if (OnDelMoveStart != null)
                    OnDelMoveStart(Target);
                IsStartMove = true;
            }
        }
    }
    private void OnMoveStart(ArtifactMoveControl target, bool isActive)
    {
        // The previous target's model state is set back to true before the new target's is set
        // false. Active moves (isActive) leave the new target at its current state.
        if (Target != null)
        {
            Target.SetModelState(true);
        }
        Target = target;

        if (Target != null && !isActive)
            Target.SetModelState(false);
    }

    private void OnMoveEnd()
    {
        IsStartMove = false;
        if (OnDelMoveEnd != null)
            OnDelMoveEnd(Target);
    }

    /// <summary>
    /// Returns false when there is no target or its control is not yet inited.
    /// </summary>
    public bool StartActive()
    {
        if (Target != null && Target.IsInited)
        {
            Target.StartActive();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Gray true applies the same weapon-progress rule as ResetArtifactModel, but only to the
    /// current Target.
    /// </summary>
    public void SetGray(bool bGray)
    {
        if (Target != null)
        {
            if (bGray)
            {
                FB_GodWeaponBase weaponData = FB_GodWeaponBaseProvider.Instance.GetDataById(Target.CurId);
                if (weaponData == null)
                    Target.SetGray(true, 1);
                else if (GameManager.gameManager.PlayerDataPool.m_GodEngineryLvl[weaponData.Order] > 0)
                    Target.SetGray(false, 0);
                else
                {
                    FB_GodWeaponLevel weaponLevel = FB_GodWeaponLevelProvider.Instance.GetDataById(Target.CurId * 10000);
                    float rate = (float)(weaponLevel.Exp - GameManager.gameManager.PlayerDataPool.m_GodEngineryExp[weaponData.Order]) / (float)weaponLevel.Exp;
                    Target.SetGray(true, rate);
                }
            }
            else
            {
                Target.SetGray(false, 0);
            }

        }

    }

    /// <summary>
    /// Every other control refreshes its activation flag and has SetActiveMove(bDisappear) applied.
    /// The control with this id gets SetEffectDisappear instead.
    /// </summary>
    public void SetModelDisappear(int nExId, bool bDisappear)
    {
        FB_ArtifactBase artifact = FB_ArtifactBaseProvider.Instance.GetDataById(nExId);
        if (artifact == null)
            return;

        List<ArtifactMoveControl> curList = null;
        for (int i = 0; i < m_DicControlKey.Count; i++)
        {
            curList = m_DicControl[m_DicControlKey[i]];
            for (int n = 0; n < curList.Count; n++)
            {
                if (curList[n].CurId != nExId)
                {
                    curList[n].IsArtifactActivated = GameManager.gameManager.PlayerDataPool.ArtifactData.IsArtifactActivated(curList[n].CurId);
                    curList[n].SetActiveMove(bDisappear);
                }
                else if (curList[n].CurId == nExId)
                    curList[n].SetEffectDisappear(bDisappear);

            }
        }

    }



    /// <summary>
    /// Does nothing unless the id has a table row and a control with a created object.
    /// </summary>
    public void SetModelActive(int nId)
    {
        FB_ArtifactBase data = FB_ArtifactBaseProvider.Instance.GetDataById(nId);
        if (data == null)
            return;

        ArtifactMoveControl go = GetArtifactMoveControl(nId);
        if (go == null)
            return;
        if (!go.ArtifactObj)
            return;

        go.SetUnLockMove();
    }
    /// <summary>
    /// Turns on the per-frame work in Update and LateUpdate, and shows the root. Needs ArtifactObj
    /// from Init first.
    /// </summary>
    public void SetObjActive()
    {
        IsActive = true;
        ArtifactObj.SetActive(true);

        List<ArtifactMoveControl> curList = null;
        for (int i = 0; i < m_DicControlKey.Count; i++)
        {
            curList = m_DicControl[m_DicControlKey[i]];
            for (int n = 0; n < curList.Count; n++)
                curList[n].ChangeAnima();

        }
    }

    /// <summary>
    /// Searches only the control list of the artifact's class; null when the id, the class list or
    /// the control is missing.
    /// </summary>
    public ArtifactMoveControl GetArtifactMoveControl(int nId)
    {
        FB_ArtifactBase data = FB_ArtifactBaseProvider.Instance.GetDataById(nId);
        if (data == null)
            return null;

        List<ArtifactMoveControl> curList = null;
        if (!m_DicControl.TryGetValue(data.Class, out curList))
            return null;

        for (int i = 0; i < curList.Count; i++)
        {
            if (nId == curList[i].m_DataId)
            {
                return curList[i];
            }
        }

        return null;

    }

    /// <summary>
    /// Class ids in the order InitArtifactModel first saw them; every all-controls loop walks this
    /// list.
    /// </summary>
    private List<int> m_DicControlKey = new List<int>();
    private Dictionary<int, List<ArtifactMoveControl>> m_DicControl = new Dictionary<int, List<ArtifactMoveControl>>();

    /// <summary>
    /// Controls of the row chosen by Init(classId) or QuickMoveTo; null before either succeeds.
    /// </summary>
    public List<ArtifactMoveControl> ArtifactList;
}

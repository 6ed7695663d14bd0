/*
 * Rotates a preview model that the fake-object camera renders into a UI texture, either by
 * dragging on that texture or by turning on its own, and places the model for the face-editing
 * view. MyUpdate must be called each frame from outside. In manual mode it runs StartRotate,
 * UpdateRotate and StopRotate in that order, and they share m_IsBeginRotate and m_OldPos. A drag
 * starts only when the press lands on the topmost visible UITexture showing the fake camera's
 * render target and, outside fitting, a second ray from the fake camera hits this object's
 * collider. Two events save and restore the camera field of view and the model position around
 * face editing.
 */
using UnityEngine;
using Shark;


public class RotateFakeObject : ComponentBase
{
    /// <summary>
    /// Degrees of turn per pixel of horizontal drag.
    /// </summary>
    public float m_SpeedPercent = 0.9f;

    /// <summary>
    /// Degrees per second used by AutoRotate.
    /// </summary>
    public float m_AutoRotateSpeed = 50f;

    /// <summary>
    /// Pointer position from the previous frame; the sign of the x change picks the rotation
    /// direction.
    /// </summary>
    private Vector3 m_OldPos = Vector3.zero;
    private Vector3 m_CurPos = Vector3.zero;

    private Camera m_FakeObjectCamera = null;
    private Camera m_UICamera = null;

    /// <summary>
    /// Angle in degrees applied in the current frame by UpdateRotate.
    /// </summary>
    private float m_Speed = 1f;

    /// <summary>
    /// True from a press that passes every check in StartRotate until the release handled in
    /// StopRotate; while true, StartRotate ignores new presses.
    /// </summary>
    private bool m_IsBeginRotate = false;

    private bool m_IsAutoRotate = false;

    /// <summary>
    /// On devices, only touches with this finger id set the speed and end a drag; nothing in this
    /// class changes it from 0.
    /// </summary>
    private int m_TouchedFingerId = 0;

    public Vector3 CenterPosition = Vector3.zero;

    public float Distance = 10f;

    /// <summary>
    /// Disabled in Awake; StartRotate enables it on a press so the fake-camera ray can hit it, and
    /// nothing here disables it again.
    /// </summary>
    private Collider m_Collider = null;

    //双指缩放前后的位置信息
    private Touch m_OldTouch1;
    private Touch m_OldTouch2;

    /// <summary>
    /// Local position and field of view recorded by SaveStartState and restored by ResetStartState.
    /// </summary>
    private Vector3 m_StartPosition = Vector3.zero;
    private float m_FakeObjectFov = 5f;

    private Shark.FB_KneadFaceFakeObjMovePos m_KneadFaceFakeObjMovePosData = null;
    /// <summary>
    /// Model positions and rotations at the near and far ends of the face-editing zoom, taken from
    /// the table row; MoveCamera interpolates between the two positions.
    /// </summary>
    private Vector3 m_NearPos = Vector3.zero;
    private Vector3 m_NearRotate = Vector3.zero;
    private Vector3 m_FarPos = Vector3.zero;
    private Vector3 m_FarRotate = Vector3.zero; 

    /// <summary>
    /// Resets the tuning fields to their defaults, so values set in the inspector are overwritten.
    /// The fake-object camera must exist here, because SaveStartState reads its field of view
    /// straight away.
    /// </summary>
    public override void Awake()
    {
        m_SpeedPercent = 0.9f;
        m_AutoRotateSpeed = 50f;
        m_IsBeginRotate = false;
        m_IsAutoRotate = false;
        m_Speed = 1f;
        m_TouchedFingerId = 0;

        // May still be null here; the editor branch of StartRotate fetches it again and gives up
        // if it is still missing.
        m_UICamera = UICamera.mainCamera;

        m_FakeObjectCamera = GameManager.gameManager.ActiveScene.FakeObjCam; 
        m_Collider = gameObject.GetComponent<Collider>();
        if (m_Collider != null)
        {
            m_Collider.enabled = false;
        }

        // Runs once on creation as well, so a model created while face editing is active starts at
        // the near position.
        this.SaveStartState();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_KneadFaceItemSaveStartState, SaveStartState);
        CEventManager.Instance.RegisterEvent(EEventType.Event_KneadFaceItemResetStartState, ResetStartState);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_KneadFaceItemSaveStartState, SaveStartState);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_KneadFaceItemResetStartState, ResetStartState);
    }

    /// <summary>
    /// Records the current field of view and position, then in face-editing mode narrows the view
    /// to 30 and moves the model to the near end. A second call without ResetStartState records
    /// whatever view is current at that moment.
    /// </summary>
    private void SaveStartState()
    {
        
        //记录进入捏脸编辑界面之前的相机配置
        this.m_FakeObjectFov = m_FakeObjectCamera.fieldOfView;
        this.m_StartPosition = this.transform.localPosition;

        if (GameManager.gameManager.PlayerDataPool.KneadFaceData.m_ShowKneadFaceModel == true)
        {
            m_FakeObjectCamera.fieldOfView = 30;
            // Row id from MenPai and Sex: MenPai 3 with Sex 1 gives 3 * 10 + 1 - 1 = 30.
            int attr = GameManager.Instance.PlayerDataPool.AttrData.MenPai * 10 + GameManager.Instance.PlayerDataPool.AttrData.Sex - 1;
            m_KneadFaceFakeObjMovePosData = FB_KneadFaceFakeObjMovePosProvider.Instance.GetDataById(attr);
            // With no row, the view stays at 30 but the model is not moved, and the near and far
            // positions keep their earlier values.
            if (m_KneadFaceFakeObjMovePosData == null)
            {
                Debug.LogWarning("RotateFakeObject.SaveStartState() m_KneadFaceFakeObjMovePosData is null, id = " + attr);
                return;
            }
            m_NearPos = new Vector3(m_KneadFaceFakeObjMovePosData.NearPosX, m_KneadFaceFakeObjMovePosData.NearPosY, m_KneadFaceFakeObjMovePosData.NearPosZ);
            m_NearRotate = new Vector3(m_KneadFaceFakeObjMovePosData.NearRotateX, m_KneadFaceFakeObjMovePosData.NearRotateY, m_KneadFaceFakeObjMovePosData.NearRotateZ);
            m_FarPos = new Vector3(m_KneadFaceFakeObjMovePosData.FarPosX, m_KneadFaceFakeObjMovePosData.FarPosY, m_KneadFaceFakeObjMovePosData.FarPosZ);
            m_FarRotate = new Vector3(m_KneadFaceFakeObjMovePosData.FarRotateX, m_KneadFaceFakeObjMovePosData.FarRotateY, m_KneadFaceFakeObjMovePosData.FarRotateZ);

            transform.localPosition = m_NearPos;
            // The model already sits at the near position, so MoveCamera(0) clamps z into the
            // near-far range and recomputes x and y for that z.
            this.MoveCamera(0);
        }
    }

    /// <summary>
    /// 退出捏脸部件编辑后，还原相机配置
    /// </summary>
    private void ResetStartState()
    {
        // Only field of view and position are restored; any rotation made while editing is kept.
        this.m_FakeObjectCamera.fieldOfView = this.m_FakeObjectFov;
        this.transform.localPosition = this.m_StartPosition;
        this.m_KneadFaceFakeObjMovePosData = null;
    }

    /// <summary>
    /// Manual mode runs start, update and stop in that order each frame, so a press detected now is
    /// tracked from this same frame; auto mode ignores input entirely.
    /// </summary>
    public void MyUpdate()
    {
        if (!m_IsAutoRotate)
        {
            StartRotate();
            UpdateRotate();
            StopRotate();
        }
        else
        {
            AutoRotate();
        }
    }

    /// <summary>
    /// Switching modes does not clear m_IsBeginRotate, so a drag in progress carries on when manual
    /// mode returns.
    /// </summary>
    public void SetAutoRotate()
    {
        m_IsAutoRotate = true;
    }

    public void SetPlayerCtrlRotate()
    {
        m_IsAutoRotate = false;
    }

    /// <summary>
    /// The editor uses the left mouse button and devices test the touches. A press is ignored while
    /// a drag is active.
    /// </summary>
    private void StartRotate()
    {
        if (EnvUtils.IsUnity_Editor())
        {
            if (Input.GetMouseButtonDown(0))
            {
                Vector3 mousePos = Input.mousePosition;

                if (m_IsBeginRotate)
                {
                    return;
                }

                if (m_Collider != null)
                {
                    // Enabled before any ray is cast so the second ray from the fake camera can
                    // hit it.
                    m_Collider.enabled = true;
                }

                if (m_UICamera == null)
                {
                    m_UICamera = UICamera.mainCamera;
                }

                if (m_UICamera == null)
                {
                    return;
                }

                RaycastHit[] hits;
                RaycastHit hit = new RaycastHit();
                // RaycastAll returns hits in no set order, so the loop compares depths instead of
                // trusting the first hit.
                hits = Physics.RaycastAll(m_UICamera.ScreenPointToRay(mousePos));

                // MaxDepth is the highest depth among visible UI-layer hits; UITextureDepth and
                // hit belong to the highest UITexture. Both start at 0, so a texture at depth 0 or
                // below is never picked.
                int MaxDepth = 0;
                int UITextureDepth = 0;
                UITexture uiTexture = null;
                for (int i = 0; i < hits.Length; i++)
                {
                    GameObject _Object = hits[i].collider.gameObject;
                    // Only UI-layer hits that UITool reports as visible at the hit point count
                    // toward either depth.
                    if (_Object.layer == 5)
                    {
                        if (!UITool.IsHitVisibal(hits[i].point, _Object))
                        {
                            continue;
                        }

                        int depth = NGUITools.CalculateRaycastDepth(_Object);
                        if (MaxDepth < depth)
                        {
                            MaxDepth = depth;
                        }

                        UITexture texture = hits[i].collider.gameObject.GetComponent<UITexture>();
                        if (texture != null)
                        {
                            if (UITextureDepth < depth)
                            {
                                UITextureDepth = depth;
                                uiTexture = texture;
                                hit = hits[i];
                            }
                        }
                    }
                    else if (_Object.layer == 20 || _Object.layer == 19)
                    {
                        // Any hit on layer 19 or 20 cancels the press, whatever UI hits came with
                        // it.
                        uiTexture = null;
                        break;
                    }
                }

                if (uiTexture == null)
                {
                    return;
                }

                //如果uiTexture的avatarCameraRenderTexture并不是游戏主摄像机绑定的渲染纹理，说明点中的时候主摄像机也可能是打开的窗口的相机
                if (uiTexture.mainTexture as RenderTexture != m_FakeObjectCamera.targetTexture &&
                   !Singleton<FittingManager>.Instance.IsFitting)
                {
                    return;
                }

                // The texture must be the top visible widget under the pointer; an equal depth
                // still counts.
                if (UITextureDepth < MaxDepth)
                {
                    return;
                }

                // Outside fitting, the pointer is mapped through the texture onto the fake
                // camera's near plane, and a second ray must hit this collider first.
                if (!Singleton<FittingManager>.Instance.IsFitting)
                {
                    Transform camModel = m_FakeObjectCamera.transform;
                    float TempHeight = 0;
                    float TempWidth = 0;
                    float UITextureMaxHeight = 0;
                    float UITextureMaxWidth = 0;
                    float copareXValue = 1;
                    float copareYValue = 1;
                    Vector3 RightPos = Vector3.zero;
                    Vector3 UpPos = Vector3.zero;
                    UITextureMaxHeight = uiTexture.height / 2.0f;
                    UITextureMaxWidth = uiTexture.width / 2.0f;
                    // Hit point in the texture's local space; dividing by half the size gives -1
                    // to 1 from edge to edge. For example, width 400 and local x 100 give
                    // copareXValue 0.5.
                    Vector3 RayHitPosInWorldSpace = hit.collider.transform.InverseTransformPoint(hit.point);
                    copareYValue = RayHitPosInWorldSpace.y / UITextureMaxHeight;
                    copareXValue = RayHitPosInWorldSpace.x / UITextureMaxWidth;
                    // Half height of the near plane, near * tan(fov / 2), with the constant
                    // turning degrees into radians: near 0.3 and fov 30 give 0.3 * tan(15°) ≈
                    // 0.080.
                    TempHeight = m_FakeObjectCamera.nearClipPlane * Mathf.Tan(m_FakeObjectCamera.fieldOfView / 2 * 0.017453292f);
                    TempWidth = TempHeight / m_FakeObjectCamera.aspect;
                    Vector3 TestPos = camModel.position + camModel.forward * m_FakeObjectCamera.nearClipPlane + camModel.up * copareYValue * TempHeight + camModel.right * copareXValue * TempWidth;
                    RaycastHit hitModle = new RaycastHit();
                    // The first collider along the ray must be this object's; any closer collider
                    // blocks the drag.
                    if (Physics.Raycast(new Ray(camModel.position, (TestPos - camModel.position).normalized), out hitModle))
                    {
                        if (hitModle.collider != m_Collider)
                        {
                            return;
                        }
                        m_OldPos = mousePos;
                        m_IsBeginRotate = true;
                    }
                }
                else
                {
                    // While fitting, the render-target check above is skipped and no second ray is
                    // cast, so the texture hit alone starts the drag.
                    m_OldPos = mousePos;
                    m_IsBeginRotate = true;
                }
            }
        }
        else
        {//手机平台
            // Every touch present is tested each frame, whatever its phase, until a drag starts.
            // Any failing check returns from the method, so later touches in that frame are not
            // examined.
            for (int touchIndex = 0; touchIndex < Input.touchCount; touchIndex++)
            {
                if (m_IsBeginRotate)
                {
                    return;
                }

                if (m_Collider != null)
                {
                    m_Collider.enabled = true;
                }

                if (m_UICamera == null)
                {
                    m_UICamera = UICamera.mainCamera;
                }

                Touch pTouch = Input.GetTouch(touchIndex);
                RaycastHit[] hits;
                RaycastHit hit = new RaycastHit();
                hits = Physics.RaycastAll(m_UICamera.ScreenPointToRay(pTouch.position));

                int MaxDepth = 0;
                int UITextureDepth = 0;
                UITexture uiTexture = null;
                for (int i = 0; i < hits.Length; i++)
                {
                    GameObject _Object = hits[i].collider.gameObject;
                    if (_Object.layer == 5)
                    {
                        if (!UITool.IsHitVisibal(hits[i].point, _Object))
                        {
                            continue;
                        }

                        int depth = NGUITools.CalculateRaycastDepth(_Object);
                        if (MaxDepth < depth)
                        {
                            MaxDepth = depth;
                        }

                        UITexture texture = hits[i].collider.gameObject.GetComponent<UITexture>();
                        if (texture != null)
                        {
                            if (UITextureDepth < depth)
                            {
                                UITextureDepth = depth;
                                uiTexture = texture;
                                hit = hits[i];
                            }
                        }
                    }
                    else if (_Object.layer == 20 || _Object.layer == 19)
                    {
                        uiTexture = null;
                        break;
                    }
                }

                if (uiTexture == null)
                {
                    return;
                }

                //如果uiTexture的avatarCameraRenderTexture并不是游戏主摄像机绑定的渲染纹理，说明点中的时候主摄像机也可能是打开的窗口的相机
                if (uiTexture.mainTexture as RenderTexture != m_FakeObjectCamera.targetTexture &&
                   !Singleton<FittingManager>.Instance.IsFitting)
                {
                    return;
                }

                if (UITextureDepth < MaxDepth)
                {
                    return;
                }

                if (!Singleton<FittingManager>.Instance.IsFitting)
                {
                    Transform camModel = m_FakeObjectCamera.transform;
                    float TempHeight = 0;
                    float TempWidth = 0;
                    float UITextureMaxHeight = 0;
                    float UITextureMaxWidth = 0;
                    float copareXValue = 1;
                    float copareYValue = 1;
                    Vector3 RightPos = Vector3.zero;
                    Vector3 UpPos = Vector3.zero;
                    UITextureMaxHeight = uiTexture.height / 2.0f;
                    UITextureMaxWidth = uiTexture.width / 2.0f;
                    Vector3 RayHitPosInWorldSpace = hit.collider.transform.InverseTransformPoint(hit.point);
                    copareYValue = RayHitPosInWorldSpace.y / UITextureMaxHeight;
                    copareXValue = RayHitPosInWorldSpace.x / UITextureMaxWidth;
                    TempHeight = m_FakeObjectCamera.nearClipPlane * Mathf.Tan(m_FakeObjectCamera.fieldOfView / 2 * 0.017453292f);
                    TempWidth = TempHeight / m_FakeObjectCamera.aspect;
                    Vector3 TestPos = camModel.position + camModel.forward * m_FakeObjectCamera.nearClipPlane + camModel.up * copareYValue * TempHeight + camModel.right * copareXValue * TempWidth;
                    RaycastHit hitModle = new RaycastHit();
                    if (Physics.Raycast(new Ray(camModel.position, (TestPos - camModel.position).normalized), out hitModle))
                    {
                        if (hitModle.collider != m_Collider)
                        {
                            return;
                        }
                        m_OldPos = pTouch.position;
                        m_IsBeginRotate = true;
                    }
                }
                else
                {
                    m_OldPos = pTouch.position;
                    m_IsBeginRotate = true;
                }
            }
        }
    }

    /// <summary>
    /// Rotates about the world vertical axis. Moving right turns around Vector3.down; any other
    /// movement, including no x change, turns around Vector3.up.
    /// </summary>
    private void UpdateRotate()
    {
        if (gameObject == null)
        {
            Debug.LogWarning("RotateFakeObject.UpdateRotate() gameObject is null, m_OldPos = " + m_OldPos.x + "  " + m_OldPos.y);
            return;
        }

        if (m_IsBeginRotate)
        {
            // Input.mousePosition is read on every platform; on devices the angle comes from the
            // touch delta below, and this value only picks the direction.
            m_CurPos = Input.mousePosition;
            Vector3 Direction = Vector3.zero;
            if (m_CurPos.x > m_OldPos.x)
            {
                Direction = Vector3.down;
            }
            else
            {
                Direction = Vector3.up;
            }

            if (EnvUtils.IsUnity_Editor())
            {
                // Editor: a 20-pixel drag at 0.9 turns the model 18 degrees this frame.
                m_Speed = Mathf.Abs(m_OldPos.x - m_CurPos.x) * m_SpeedPercent;
            }
            else
            {//手机平台
                // Devices: the speed stays 0 unless the tracked finger moved this frame.
                m_Speed = 0f;
                for (int touchIndex = 0; touchIndex < Input.touchCount; touchIndex++)
                {
                    Touch pTouch = Input.GetTouch(touchIndex);
                    if (pTouch.phase == TouchPhase.Moved && m_TouchedFingerId == pTouch.fingerId)
                    {
                        m_Speed = Mathf.Abs(pTouch.deltaPosition.x) * m_SpeedPercent;
                        break;
                    }
                }
            }
            
            gameObject.transform.Rotate(Direction, m_Speed, Space.World);
            m_OldPos = m_CurPos;
        }
    }

    /// <summary>
    /// The editor ends the drag on left-button release. Devices end it when the tracked finger ends
    /// or is cancelled, or when no touches remain.
    /// </summary>
    private void StopRotate()
    {
        if (EnvUtils.IsUnity_Editor())
        {
            if (Input.GetMouseButtonUp(0))
            {
                if (!m_IsBeginRotate)
                {
                    return;
                }

                m_IsBeginRotate = false;
            }
        }
        else
        {//手机平台
            for (int touchIndex = 0; touchIndex < Input.touchCount; touchIndex++)
            {
                Touch pTouch = Input.GetTouch(touchIndex);

                // With no drag active this returns at the first touch, so the loop does nothing
                // else then.
                if (!m_IsBeginRotate)
                {
                    return;
                }

                if (pTouch.phase == TouchPhase.Ended || pTouch.phase == TouchPhase.Canceled)
                {
                    if (m_TouchedFingerId == pTouch.fingerId)
                    {
                        m_IsBeginRotate = false;
                    }
                }
            }
            
            // Clears the drag whenever no touch is down, even if no Ended or Canceled phase was
            // seen for the tracked finger.
            if (Input.touchCount <= 0)
            { 
                m_IsBeginRotate = false;
            }
        }
    }

    /// <summary>
    /// Turns about the object's own down axis (Rotate defaults to local space) at m_AutoRotateSpeed
    /// degrees per second; at 50 and a 1/60 s frame that is about 0.83 degrees.
    /// </summary>
    private void AutoRotate()
    {
        transform.Rotate(Vector3.down * m_AutoRotateSpeed  * Time.deltaTime);
    }

    /// <summary>
    /// 上下两个方向的滑动改变镜头拉伸
    /// </summary>
    /// <param name="ChangeValue">拉伸变化值， </param> 
    private void MoveCamera(float ChangeValue)
    {
        // Moves the model, not the camera. z drops by three times ChangeValue and is clamped
        // between the near and far z, and x and y then follow at the same fraction t. For example,
        // near (0,1,2), far (1,2,6) and z 4 give t 0.5, so x is 0.5 and y is 1.5.
        float curZ = this.transform.localPosition.z;
        curZ -= ChangeValue*3;
        curZ = Mathf.Clamp(curZ, m_NearPos.z, m_FarPos.z);

        float ZDis = m_FarPos.z - m_NearPos.z; //由远处移向近处，z坐标是大数向小数移动
        // When near and far z are equal, curZ is clamped to that value, so t is 0 and x and y
        // equal the near position.
        if (ZDis == 0) ZDis = 0.0001f; //除数不能为0

        //（当前z值-近处z值）/Z总距离 = t/插值系数
        float t = (curZ - m_NearPos.z) / ZDis;

        //根据z的t间权值算出 x y的坐标
        float changeX = m_NearPos.x - t * (m_NearPos.x - m_FarPos.x);
        float changeY = m_NearPos.y - t * (m_NearPos.y - m_FarPos.y);

        this.transform.localPosition = new Vector3(changeX, changeY, curZ);
    }
}

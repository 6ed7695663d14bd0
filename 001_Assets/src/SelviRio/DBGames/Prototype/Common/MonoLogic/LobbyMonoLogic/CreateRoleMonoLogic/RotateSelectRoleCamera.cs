/*
 * Drives the main camera in a role selection scene. One-finger drags on RoleBackground either
 * orbit the camera or go to SelectLogic to rotate the model. Pinches ease the camera between two
 * stored poses, and named Animator states with a radial blur play camera effects. Gesture
 * callbacks only record state: isDrag, touchDeltaPosition, isPinch and the pinch targets. The
 * frame timer's Update then applies that state through UpdateMove, UpdatePinch and
 * UpdateCameraAnim. UpdatePos runs at drag start to fix the orbit centre and distance that
 * RotateCameraMove uses. IsCreateScene suspends both drag and pinch motion.
 */
using System;
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;
using Utility;
using Shark;

public class RotateSelectRoleCamera : ComponentBase
{
    /// <summary>
    /// SelectLogic receives drag deltas whenever IsRotateCamera is false, and its bPlayingAnim
    /// blocks pinches, so it must be assigned before gestures arrive.
    /// </summary>
    public SelectRoleUILogic    SelectLogic;
    private GameObject          RoleBackground          = null;

    private bool                isRotateCamera          = false;
    private bool	            isDrag                  = false;
    public bool		            IsDrag			        { get { return isDrag; } set { isDrag = value; } }

    public bool		            IsRotateCamera			{ get { return isRotateCamera; } set { isRotateCamera = value; } }

    /// <summary>
    /// These are total ranges, split evenly around AngleX/AngleY: 10 allows ±5 degrees of pitch and
    /// 35 allows ±17.5 degrees of yaw.
    /// </summary>
    private float               MaxAngleX               = 10f;//垂直旋转
    private float               MaxAngleY               = 35f;//水平旋转
    private float               Speed                   = 1f;
    private Vector3             CenterPosition          = Vector3.zero;
    private float               Distance                = 10f;
    private float               AngleX                  = 0f;
    private float               AngleY                  = 0f;
    private float               AutoMoveDuration        = 0f;//自动移动持续时长
    private float               AutoMoveStartTime       = 0f;//自动移动开始时间
    /// <summary>
    /// Seconds a pinch move takes to reach its target pose.
    /// </summary>
    private float               pinchTime               = 0.5f;
    private float               pinchDestance           = 0f;
    private Vector3             pinchStartPos           = Vector3.zero;
    private Vector3             pinchTargetPos          = Vector3.zero;
    private Quaternion          pinchStartRotate        = Quaternion.identity;
    private Quaternion          pinchTargetRotate       = Quaternion.identity;

    private bool                isPinch                 = false;
    private Vector3             touchDeltaPosition      = Vector3.zero;
    private int                 dragindex                 = -1;
    private float               pinchStartTime          = 0;
    private Camera              ShowCamera              = null;
    private Transform           Bind                    = null;
    private Vector3             OriginPosition          = Vector3.zero;
    private Quaternion          OriginRotation          = Quaternion.identity;
    private Vector3             TargetPosition          = Vector3.zero;
    private Quaternion          TargetRotation          = Quaternion.identity;

    private Vector3             TargetAngle             = Vector3.zero;
    /// <summary>
    /// Only ever reset to -1 here, in InitAttr and in StopAutoMove.
    /// </summary>
    private int                 AutoMoveMenPai          = -1;
    private Animator            CameraAnim              = null;
    private ImageEffect_RadialBlur blur                 = null;
    private RuntimeAnimatorController AnimControl       = null;
    private Bloom                     bloom             = null;

    /// <summary>
    /// These four hold the pose captured when a pinch starts and the pose it eases toward.
    /// </summary>
    private Vector3 pinchMoveTarget = Vector3.zero;
    private Vector3 pinchNowPos = Vector3.zero;
    private Quaternion pinchNowRotate = Quaternion.identity;
    private Quaternion pinchMoveTargetRotate = Quaternion.identity;

    private string              CamAnimName             = string.Empty;
    /// <summary>
    /// Set by PlayCameraBlurAnimation and consumed by the next Update, so only the last name set
    /// before a frame is played.
    /// </summary>
    private bool                ChangePlay              = false;

    public override void Awake()
    {
        // InitAttr must come first, because it loads AnimControl, which is used just below.
        InitAttr();

        ShowCamera = Camera.main;
        
        CameraAnim = ShowCamera.GetComponent<Animator>();

        // The controller is assigned only when the Animator has to be added; an existing Animator
        // keeps its own controller.
        if (null == CameraAnim)
        {
            CameraAnim = ShowCamera.gameObject.AddComponent<Animator>();
            CameraAnim.runtimeAnimatorController = AnimControl;
        }
       
        blur = NGUITools.GetAndAddComponent<ImageEffect_RadialBlur>(ShowCamera.gameObject);
        blur.enabled = false;

        GameObject go = GameObject.Find("PostProcess");
        if(null != go)
        {
            // bloom stays null when no "PostProcess" object exists, and SetBloomColor then does
            // nothing.
            go.GetComponent<PostProcessVolume>().profile.TryGetSettings(out bloom);
        }

        ShowCamera.fieldOfView = 30;
        ShowCamera.clearFlags = CameraClearFlags.SolidColor;
        OnEnable();

        // A per-frame update timer is what calls Update.
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    /// <summary>
    /// 设定辉光特效颜色
    /// </summary>
    /// <param name="strColor"></param>
    public void SetBloomColor(string strColor = null)
    {
        if (null != bloom)
        {
            FloatParameter color = bloom.threshold;
            // A string containing "FFFFFF" raises the threshold to 1.5; any other colour, null or
            // empty uses 0.9.
            if (!string.IsNullOrEmpty(strColor) && strColor.Contains("FFFFFF"))
            {
                color.value = 1.5f;
            }
            else
            {
                color.value = 0.9f;
            }

            ColorParameter col = bloom.color;
            // Null or empty falls back to white; otherwise the string is parsed by
            // Utils.GetColorByString.
            if (string.IsNullOrEmpty(strColor))
            {
                col.value = Color.white;
            }
            else
            {
                col.value = Utils.GetColorByString(strColor);
            }
            
        }
    }

    private void InitAttr()
    {
        AttributeList           Comp   = GetAttrList();
        // The attribute list must hold at least 11 GameObjects, and the drag start test compares
        // hits against this one.
        RoleBackground     = Comp.m_lstGameObj[10];
        
        if (Comp.m_AnimaControl.Count == 0)
        {
            LogModule.ErrorLog("AnimControl is null");
        }
        else
        {
            AnimControl = Comp.m_AnimaControl[0];
        }
        pinchDestance   = 0;
        pinchTime       = 0.5f;
        isPinch         = false;
        isDrag          = false;
        dragindex      = -1;
        AngleX          = 0;
        AngleY          = 0;
        AutoMoveMenPai       = -1;
        pinchStartTime = 0;

        // Recognizers send messages by name to this GameObject, and RecognizerCallBack routes
        // "OnMyDrag" and "OnPinch" to the handlers; a child named "FingerGestures" with both
        // recognizers is required.
        RecognizerCallBack callBack     = gameObject.AddComponent<RecognizerCallBack>();
        callBack.DragDel                = new RecognizerCallBack.GestureDelegate(OnMyDrag);
        callBack.PinchDel               = new RecognizerCallBack.GestureDelegate(OnPinch);
        PinchRecognizer pinchRecognizer = transform.Find("FingerGestures").GetComponent<PinchRecognizer>();
        pinchRecognizer.EventMessageName = "OnPinch";
        pinchRecognizer.EventMessageTarget = gameObject;
        DragRecognizer dragRecognizer = transform.Find("FingerGestures").GetComponent<DragRecognizer>();
        dragRecognizer.EventMessageName = "OnMyDrag";
        dragRecognizer.EventMessageTarget = gameObject;
    }

    public override void Update()
    {
        UpdateMove();
        UpdatePinch();
        UpdateCameraAnim();
    }

    public void TryRepairCameraState(GameObject vModel)
    {
        if (null == vModel || null == ShowCamera)
        {
            return;
        }

        // Repairs only when the camera is inactive in the hierarchy. If the camera sits under the
        // inactive model, the model is reactivated; otherwise the camera is detached to the scene
        // root.
        if (!ShowCamera.gameObject.activeInHierarchy)
        {
            // 异常数据, 强制把一切修正回默认
            if (!vModel.activeInHierarchy && ShowCamera.transform.IsChildOf(vModel.transform))
            {
                vModel.SetActive(true);
            }
            else
            {
                SetCameraState(null);
            }
        }
    }

    private void UpdateCameraAnim()
    {
        if (null == CameraAnim)
            return;

        // Play is deferred to Update rather than called in PlayCameraBlurAnimation.
        if(ChangePlay)
        {
            CameraAnim.Play(CamAnimName);
            ChangePlay = false;
        }
    }

    public override void OnDestroy()
    {
        OnDisable();
        // 否则关闭后执行不到前面的动画会导致切换时卡顿
        if(ShowCamera == null)
        {
            return; 
        }
        GameObject Target = ShowCamera.gameObject;
        if(Target == null)
        {
            return;
        }
        // The camera is deactivated, detached from its parent and reactivated, so it is not taken
        // down with the hierarchy being destroyed.
        Target.SetActive(false);
        Target.transform.parent = null;
        Target.SetActive(true);
    }

    //createObj,需要设置的物体
    //needResetPos，是否要重置位置和旋转
    public void SetCameraState(Transform createObj, bool needResetPos = false)
    {
        if (null == ShowCamera)
        {
            return;
        }
        try
        {
            ShowCamera.gameObject.SetActive(false);
            //把相机附加到模型上
            ShowCamera.transform.parent = createObj;
            if (needResetPos)
            {
                ShowCamera.transform.localPosition = Vector3.zero;
                ShowCamera.transform.localRotation = Quaternion.identity;
            }
            // Scale is reset to one on every call, whether or not position and rotation are reset.
            ShowCamera.transform.localScale = Vector3.one;
            ShowCamera.gameObject.SetActive(true);
        }
        catch (Exception e)
        {
            LogModule.ErrorLog(string.Format("SetCameraState {0}", e));
        }
        finally
        {
            if (null != ShowCamera)
            {
                // The finally block reactivates the camera even if reparenting threw, so an
                // exception never leaves it disabled.
                ShowCamera.gameObject.SetActive(true);
            }
        }
    }

    public void SetCaneraFOV(float fov = 30, float nearClip = 0.01f, float farClip = 1000.0f)
    {
        ShowCamera.fieldOfView = fov;
        ShowCamera.nearClipPlane = nearClip;
        ShowCamera.farClipPlane = farClip;
    }

    public void UpdatePos()
    {
        Transform tf     = ShowCamera.transform;
        // This intersects the camera's forward ray with the plane z = 0. For example, position
        // (0,1,-10) looking along +z gives value 10, centre (0,1,0) and Distance 10.
        float     value  = -Vector3.Dot(Vector3.back, tf.position) / Vector3.Dot(Vector3.back, tf.forward);
        CenterPosition   = tf.position + value * tf.forward;

        Distance        = Vector3.Distance(tf.position, CenterPosition);
    }

    public void SetPinchPos(Vector3 oriPos ,Vector3 tarPos, Quaternion oriRot, Quaternion tarRot)
    {
        pinchStartPos       = oriPos;
        pinchTargetPos      = tarPos;
        pinchStartRotate    = oriRot;
        pinchTargetRotate   = tarRot;
    }

    //播放特效动画
    //如果是Nil，不播放；否则根据strAnimaName来播放特效
    public void PlayCameraBlurAnimation(string strAnimaName)
    {
        // Any name containing "Nil" anywhere is skipped.
        if (strAnimaName.Contains("Nil"))
        {
            return;
        }

        if (null != ShowCamera)
        {
            // The local pose is zeroed so the animation plays from the parent's origin.
            ShowCamera.transform.localPosition = Vector3.zero;
            ShowCamera.transform.localRotation = Quaternion.identity;
        }

        if (null != CameraAnim)
        {
            CameraAnim.enabled = true;
            // blur is always created in Awake, so only CameraAnim needs the null check.
            blur.enabled = true;
            ChangePlay = true;
            CamAnimName = strAnimaName;
        }
    }

    /// <summary>
    /// 复位相机播放动画特效
    /// </summary>
    public void ResetCameraBlurAnimation()
    {
        if (null != CameraAnim)
        {
            ChangePlay = false;
            CameraAnim.enabled = false;
            blur.enabled = false;
        }
    }

    public void SetCameraPostion(Vector3 position, Quaternion rotation)
    {
        if (null != ShowCamera)
        {
            ShowCamera.transform.position = position;
            ShowCamera.transform.rotation = rotation;
        }
    }

    public void SetCameraRotation(float fAngleX, float fAngleY)
    {
        AngleX = fAngleX;
        AngleY = fAngleY;
    }

    public bool IsAutoMoving()
    {
        // The initial 0 and the -1 set by StopAutoMove both report false.
        return AutoMoveStartTime > 0;
    }

    public void StopAutoMove()
    {
        AutoMoveStartTime = -1;
        AutoMoveDuration = -1;
        AutoMoveMenPai = -1;
    }

    private bool m_isCreateScene = false;
    public bool IsCreateScene
    {
        get { return m_isCreateScene; }
        set { m_isCreateScene = value; }
    }

    private void UpdateMove()
    {
        if (!IsDrag)
        {
            return;
        }

        if (m_isCreateScene)
        {
            return;
        }

        if (IsRotateCamera)
        {
            RotateCameraMove();
        }
        else
        {
            SelectLogic.RotateModelMove(touchDeltaPosition);
        }

    }

    private void RotateCameraMove()
    {
        // Scaling by deltaTime makes the turn rate per second rather than per frame for a given
        // touch delta.
        float fSpeed = Speed * Time.deltaTime;
        float X = touchDeltaPosition.x * fSpeed;
        float Y = touchDeltaPosition.y * fSpeed;
        Vector3 Angle = ShowCamera.transform.rotation.eulerAngles;
        // Euler angles come back in 0..360, so they are shifted to -180..180 before clamping; 350
        // becomes -10.
        if (Angle.y > 180)
        {
            Angle.y -= 360;
        }
        if (Angle.x > 180)
        {
            Angle.x -= 360;
        }
        // Horizontal drag changes yaw, and vertical drag changes pitch with its sign inverted.
        Angle += new Vector3(-Y, X, 0);

        // With AngleX 0 and MaxAngleX 10, a pitch of 8 is clamped to 5 and -8 to -5.
        if (Angle.x - AngleX > MaxAngleX / 2)
        {
            Angle.x = AngleX + MaxAngleX / 2;
        }
        if (Angle.x - AngleX < -MaxAngleX / 2)
        {
            Angle.x = AngleX - MaxAngleX / 2;
        }

        if (Angle.y - AngleY > MaxAngleY / 2)
        {
            Angle.y = AngleY + MaxAngleY / 2;
        }
        if (Angle.y - AngleY < -MaxAngleY / 2)
        {
            Angle.y = AngleY - MaxAngleY / 2;
        }

        Transform tf = ShowCamera.transform;
        tf.rotation = Quaternion.Euler(Angle);
        // The camera is placed Distance behind CenterPosition along its new forward, so it orbits
        // that point.
        tf.position = -tf.forward * Distance + CenterPosition;
    }

    private void OnPinch(object vGesture)
    {
        PinchGesture gesture = vGesture as PinchGesture;
        // New pinches are ignored while a pinch move, a model animation, camera rotation mode or
        // the kneadface model is active.
        if (isPinch)
        {
            return;
        }
        if (SelectLogic.bPlayingAnim)
        {
            return;
        }
        if (IsRotateCamera)
        {
            return;
        }
        
        if (GameManager.gameManager.PlayerDataPool.KneadFaceData.m_ShowKneadFaceModel)
        {
            return;
        }

        //缩放量
        float fDelta = -gesture.Delta.Centimeters();//手指在屏幕上移动的距离,正数：两点间距减小  负数：两点间距增大

        // Deltas within ±0.1 cm are ignored, as is a move toward an endpoint the camera is already
        // within 0.1 units of.
        if (fDelta > 0.1f)
        {
            if (Vector3.Distance(ShowCamera.transform.position, pinchStartPos) < 0.1f)
            {
                return;
            }
        }
        else if (fDelta < -0.1f)
        {
            if (Vector3.Distance(ShowCamera.transform.position, pinchTargetPos) < 0.1f)
            {
                return;
            }
        }
        else
        {
            return;
        }

        // Fingers closing (positive delta) move toward the start pose; fingers spreading move
        // toward the target pose.
        StartPinch(fDelta > 0 ? pinchStartPos : pinchTargetPos, fDelta > 0 ? pinchStartRotate : pinchTargetRotate);
    }

    private void StartPinch(Vector3 target, Quaternion quater)
    {
        pinchMoveTarget = target;
        pinchMoveTargetRotate = quater;
        isPinch = true;
        pinchStartTime = Time.time;
        // The move interpolates from the camera's current pose, not from a stored endpoint.
        pinchNowPos = ShowCamera.transform.position;
        pinchNowRotate = ShowCamera.transform.rotation;
    }

    private void UpdatePinch()
    {
        if (!isPinch)
        {
            return;
        }

        if (m_isCreateScene)
        {
            return;
        }

        // With pinchTime 0.5 and 0.25 s elapsed, t is 0.5 and the camera is halfway; Lerp and
        // Slerp clamp t at 1, so the move ends exactly on target.
        float fDuration = (Time.time - pinchStartTime) / pinchTime;
        Transform tf = ShowCamera.transform;
        tf.position = Vector3.Lerp(pinchNowPos, pinchMoveTarget, fDuration);
        tf.rotation = Quaternion.Slerp(pinchNowRotate, pinchMoveTargetRotate, fDuration);
        if (fDuration >= 1)
        {
            // Clearing the flag is what lets OnPinch accept the next gesture.
            isPinch = false;
        }
    }

    private void OnMyDrag(object vGesture)
    {
        DragGesture gesture = vGesture as DragGesture;
        // Only the first finger of the gesture is used.
        FingerGestures.Finger Fingers = gesture.Fingers[0];
        //开始拖动
        if (gesture.Phase == ContinuousGesturePhase.Started)
        {
            Vector3 vPos = Input.mousePosition;
            Ray ray = UICamera.mainCamera.ScreenPointToRay(vPos);
            RaycastHit[] HitAll = Physics.RaycastAll(ray);
            //处理射线碰撞多个函数取距离近优先响应带UI的碰撞框
            int iDepth = -1;
            RaycastHit vHit = default(RaycastHit);
            for (int i = 0; i < HitAll.Length; ++i)
            {
                int touchedCamDepth = NGUITools.CalculateRaycastDepth(HitAll[i].collider.gameObject);
                if (touchedCamDepth > iDepth)
                {
                    iDepth = touchedCamDepth;
                    vHit = HitAll[i];
                }
            }
            //判断是否为模型
            if (vHit.collider != null && vHit.collider.gameObject == RoleBackground)
            {
                if (RoleBackground != null)
                {
                    IsDrag = true;
                    // The finger index is remembered so later phases from other fingers are
                    // ignored.
                    dragindex = Fingers.Index;
                    UpdatePos();
                }
            }
        }
        else if (IsDrag && Fingers.Index == dragindex)
        {
            if (gesture.Phase == ContinuousGesturePhase.Updated)
            {
                // UpdateMove reapplies this delta every frame until the next Updated phase or the
                // end of the drag.
                touchDeltaPosition = (Vector3)gesture.DeltaMove;
            }
            else
            {
                // Any phase other than Updated ends the drag.
                IsDrag = false;
                dragindex = -1;
            }
        }
    }
}

/*
 * Keeps a chat bubble over a 3D object on screen. Each placement adds a height offset, scaled by
 * the object's localScale.x, to the object's position. The point is projected through the main
 * camera to screen space, then back through the UI camera, and the bubble is set there at z 0. The
 * first child is hidden when the point is off-viewport or behind the camera. The timed
 * InitChatBubble sets an absolute expiry that StroyPaoPaoLogic checks, while the camera-based
 * overload places the bubble once through ResetPos.
 */
using System.Collections.Generic;
using UnityEngine;
using WellFired;
using Shark;

public class StroryChatBubble : ComponentBase
{
    private UILabel chatLabel;
    private UISprite m_BgIcon;
    private Transform m_BindObjTrans;
    private Transform m_MainCameraTransform;
    /// <summary>
    /// Offset from the bound object, multiplied by its localScale.x. An offset of (0, 2, 0) at
    /// scale 1.5 puts the anchor 3 units above the object.
    /// </summary>
    private Vector3 m_Position;
    private float m_DefaultScale;
    private float m_DefaultDistance;
    private float m_AutoScaleDistance;
    /// <summary>
    /// Absolute Time.time after which the bubble counts as expired. InitAttr sets -1, so an
    /// uninitialised bubble is already expired.
    /// </summary>
    private float m_fLifeTime;
    private int m_ServerId;
    private Camera m_TargetCamera;
    private GameObject m_BindObj;
    private Transform m_BillBoardTransform;
    private float m_fDeltaHeight;
    /// <summary>
    /// Distance from the bubble to the camera, measured at init.
    /// </summary>
    public float MyDepth { get; set; }
    public int ServerId
    {
        get
        {
            return this.m_ServerId;
        }
    }
    public float LifeTime
    {
        get
        {
            return this.m_fLifeTime;
        }
    }

    private void InitAttr()
    {
        this.m_DefaultScale = 1f;
        this.m_DefaultDistance = 50f;
        this.m_AutoScaleDistance = 50f;
        this.m_fLifeTime = -1f;
    }

    public override void Awake()
    {
        this.InitAttr();
        this.InitInspector();
        base.CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public override void OnDestroy()
    {
        if (base.gameObject != null)
        {
            Object.Destroy(base.gameObject);
        }
    }

    /// <summary>
    /// Expects the attribute list to hold the label object at index 0 and the background sprite at
    /// index 1.
    /// </summary>
    private void InitInspector()
    {
        List<GameObject> lstGameObj = this.GetAttrList().m_lstGameObj;
        this.chatLabel = lstGameObj[0].GetComponent<UILabel>();
        this.m_BgIcon = lstGameObj[1].GetComponent<UISprite>();
    }

    /// <summary>
    /// Timed bubble. fLifeTime is relative: at Time.time 100, a value of 5 expires at 105.
    /// vTargetTransform and bindObj must not be null. The immediate LateUpdate call positions the
    /// bubble before its first frame.
    /// </summary>
    public void InitChatBubble(string text, float fLifeTime, int nServerId, Transform vTargetTransform, GameObject bindObj, float fDeltaHeight)
    {
        this.InitInspector();
        this.chatLabel.text = text;
        this.m_fLifeTime = Time.time + fLifeTime;
        this.m_ServerId = nServerId;
        this.m_MainCameraTransform = vTargetTransform;
        this.m_DefaultScale = base.transform.localScale.x;
        base.transform.rotation = Quaternion.identity;
        this.MyDepth = Vector3.Distance(base.transform.position, this.m_MainCameraTransform.position);
        this.m_Position = new Vector3(0f, fDeltaHeight, 0f);
        this.m_BindObjTrans = bindObj.transform;
        this.LateUpdate();
    }

    /// <summary>
    /// Camera-based bubble. It returns early when the camera or its transform is null, leaving only
    /// the text set. The offset is stored only when bindObj exists. The label is hidden and the
    /// expiry is fixed at game time 99999.
    /// </summary>
    public void InitChatBubble(string text, Camera vTargetCamera, GameObject bindObj, Vector3 position)
    {
        this.InitInspector();
        this.chatLabel.text = text;
        this.m_TargetCamera = vTargetCamera;
        this.m_BindObj = bindObj;
        if (null == this.m_TargetCamera)
        {
            return;
        }
        this.m_MainCameraTransform = this.m_TargetCamera.transform;
        this.m_DefaultScale = base.transform.localScale.x;
        if (null == this.m_BillBoardTransform)
        {
            this.m_BillBoardTransform = base.transform;
        }
        this.m_BillBoardTransform.rotation = Quaternion.identity;
        if (null == this.m_MainCameraTransform)
        {
            return;
        }
        this.MyDepth = Vector3.Distance(this.m_BillBoardTransform.position, this.m_MainCameraTransform.position);
        if (this.m_BindObj != null)
        {
            this.m_Position = position;
            this.m_BindObjTrans = this.m_BindObj.transform;
        }
        this.m_BillBoardTransform = base.transform;
        this.m_fDeltaHeight = position.y;
        this.m_fLifeTime = 99999f;
        if (this.chatLabel.gameObject.activeSelf)
        {
            this.chatLabel.gameObject.SetActive(false);
        }
        this.ResetPos();
    }

    /// <summary>
    /// One-off placement using the same projection and visibility test as LateUpdate. When no UI
    /// camera exists, it destroys the bubble's object instead.
    /// </summary>
    private void ResetPos()
    {
        if ((this.m_BindObj != null) && (this.m_BillBoardTransform != null))
        {
            if (this.m_BindObjTrans == null)
            {
                this.m_BindObjTrans = this.m_BindObj.transform;
            }
            if (null != this.m_BindObjTrans)
            {
                if (UICamera.mainCamera == null)
                {
                    UnityEngine.Object.Destroy(gameObject);
                    return;
                }
                Vector3 position = (this.m_BindObjTrans.position + ((Vector3)(this.m_Position * this.m_BindObjTrans.transform.localScale.x)));
                Vector3 screenPos = Camera.main.WorldToScreenPoint(position);
                Vector3 worldPos = UICamera.mainCamera.ScreenToWorldPoint(screenPos);
                Vector3 viewportPos = Camera.main.WorldToViewportPoint(position);
                // The point counts as visible only if it is in front of the camera (or the camera
                // is orthographic) and strictly inside the viewport. A viewport position of (0.5,
                // 1.2, 10) fails on y and hides the child.
                if ((Camera.main.orthographic || (viewportPos.z > 0f)) && ((((viewportPos.x > 0f) && (viewportPos.x < 1f)) && (viewportPos.y > 0f)) && (viewportPos.y < 1f)))
                {
                    worldPos.z = 0f;
                    this.m_BillBoardTransform.position = worldPos;
                    if (!this.transform.GetChild(0).gameObject.activeSelf)
                    {
                        this.transform.GetChild(0).gameObject.SetActive(true);
                    }
                }
                else if (this.transform.GetChild(0).gameObject.activeSelf)
                {
                    this.transform.GetChild(0).gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Clearing the bound transform makes Update and LateUpdate return early until the bubble is
    /// initialised again for reuse.
    /// </summary>
    public void CleanUp()
    {
        this.m_MainCameraTransform = null;
        this.m_BindObjTrans = null;
        if (base.gameObject.activeSelf)
        {
            base.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Places the bubble only when it is active, bound and unexpired, and a UI camera exists.
    /// </summary>
    public override void Update()
    {
        if (this.m_BindObjTrans != null)
        {
            if (base.gameObject.activeSelf)
            {
                if (this.m_fLifeTime >= Time.time)
                {
                    if (UICamera.mainCamera != null)
                    {
                        this.LateUpdate();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Public so InitChatBubble can call it directly. It repeats the guards, so direct calls also
    /// do nothing when the bubble is unbound, expired or there is no UI camera.
    /// </summary>
    public void LateUpdate()
    {
        if ((this.m_BindObjTrans == null) || (UICamera.mainCamera == null) || (this.m_fLifeTime < Time.time))
        {
            return;
        }
        Vector3 position = (this.m_BindObjTrans.position + ((Vector3)(this.m_Position * this.m_BindObjTrans.transform.localScale.x)));
        Vector3 screenPos = Camera.main.WorldToScreenPoint(position);
        Vector3 worldPos = UICamera.mainCamera.ScreenToWorldPoint(screenPos);
        Vector3 viewportPos = Camera.main.WorldToViewportPoint(position);
        bool isVisible = (Camera.main.orthographic || (viewportPos.z > 0f)) && ((((viewportPos.x > 0f) && (viewportPos.x < 1f)) && (viewportPos.y > 0f)) && (viewportPos.y < 1f));
        Transform child = base.gameObject.transform.GetChild(0);
        if (isVisible)
        {
            worldPos.z = 0f;
            base.transform.position = worldPos;
            if (!child.gameObject.activeSelf)
            {
                child.gameObject.SetActive(true);
            }
        }
        else if (child.gameObject.activeSelf)
        {
            child.gameObject.SetActive(false);
        }
        // Once a camera transform is set, the scale is reset to 1 on every placement, regardless
        // of the stored default scale.
        if ((this.m_MainCameraTransform != null) && (base.transform != null))
        {
            base.transform.localScale = new Vector3(1f, 1f, 1f);
        }
    }
}

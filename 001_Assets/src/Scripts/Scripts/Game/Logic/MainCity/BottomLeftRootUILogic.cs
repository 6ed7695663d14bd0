/*
 * Drives the bottom-left button group. The switch button opens or closes a node by playing its
 * scale, position and rotation tweens forward or in reverse. The photo button opens the photo
 * panel. The view button toggles the 3D camera mode, saves it as a preference and swaps the FreeLB
 * and LockLB labels. Awake reads the widgets and sets the tween endpoints before the first
 * OnEnable sync.
 */
using Games.GlobeDefine;
using Games.LogicObj;
using GameUI.MainCity.ToolAssist.TheDestiny;
using UnityEngine;
using Shark;

public class BottomLeftRootUILogic : ComponentBase
{
    #region Inspector属性

    /// <summary>
    /// Serialized, but InitInspector overwrites these from the attribute list.
    /// </summary>
    [SerializeField] private UIButton switchBtn;
    [SerializeField] private UIButton photoBtn;
    [SerializeField] private UIButton shijiaoBtn;
    [SerializeField] private GameObject mNode;

    #endregion

    #region 动画控制相关

    private TweenScale mNodeScaleTween;
    private TweenPosition mNodePosition;
    private TweenRotation mSwitchRotation;

    /// <summary>
    /// Starts closed and flips on each switch click, choosing forward or reverse play.
    /// </summary>
    private bool bNodeIsClosed = true;

    #endregion

    public override void OnEnable()
    {
        // FreeLB shows in 3D mode and LockLB otherwise.
        bool is3DMode = CameraLogic.Is3DMode;

        shijiaoBtn.transform.Find("FreeLB").gameObject.SetActive(is3DMode);
        shijiaoBtn.transform.Find("LockLB").gameObject.SetActive(!is3DMode);
    }

    #region Init方法...

    private void InitInspector()
    {
        AttributeList tempList = GetAttrList();
        var mLstBtn = tempList.m_lstUIButton;
        switchBtn = mLstBtn[0];
        photoBtn = mLstBtn[1];
        shijiaoBtn = mLstBtn[2];

        mNode = tempList.m_lstGameObj[0];


        //Event Binding
        switchBtn.onClick.Add(new EventDelegate(OnSwitchButtonClick));
        photoBtn.onClick.Add(new EventDelegate(OnTakePhotoBtnClick));
        shijiaoBtn.onClick.Add(new EventDelegate(On3DBtnClick));
    }

    /// <summary>
    /// Endpoints set here replace the prefab values: scale from 0.01 to 1, position from (-31.2,
    /// 38.7) to (86, 98), rotation from -45 to 90 degrees.
    /// </summary>
    private void InitTween()
    {
        mNodeScaleTween = mNode.GetComponent<TweenScale>();
        mNodePosition = mNode.GetComponent<TweenPosition>();
        mSwitchRotation = switchBtn.GetComponent<TweenRotation>();

        if (mNodeScaleTween != null)
        {
            mNodeScaleTween.to = new Vector3(1, 1, 1);
            mNodeScaleTween.from = new Vector3(0.01f, 0.01f, 1);
        }

        if (mNodePosition != null)
        {
            mNodePosition.from = new Vector3(-31.2f, 38.7f, 0);
            mNodePosition.to = new Vector3(86, 98, 0);
        }

        if (mSwitchRotation != null)
        {
            mSwitchRotation.from = new Vector3(0f, 0f, -45f);
            mSwitchRotation.to = new Vector3(0f, 0f, 90f);
        }
    }

    #endregion

    #region...

    public override void Awake()
    {
        InitInspector();
        InitTween();

        // InitInspector must run first, since OnEnable reads shijiaoBtn's children.
        OnEnable();
    }

    #endregion

    #region...

    private void OnSwitchButtonClick()
    {
        if (bNodeIsClosed)
        {
            mNodeScaleTween.PlayForward();
            mNodePosition.PlayForward();
            mSwitchRotation.PlayForward();
        }
        else
        {
            mNodeScaleTween.PlayReverse();
            mNodePosition.PlayReverse();
            mSwitchRotation.PlayReverse();
        }

        bNodeIsClosed = !bNodeIsClosed;
    }

    private void OnTakePhotoBtnClick()
    {
        UIManager.ShowUI(EUIPanel.U_TakePohonoPanel);
    }

    private void On3DBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int) ESoundDefine.ClickBtnDefault);
        
        Obj_MainPlayer mMainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
        if (mMainPlayer == null) return;
        // Switching view while flying is refused with tip 11209.
        if (mMainPlayer.IsFlying)
        {
            MessageTipManager.ShowTips(11209);
            return;
        }

        bool is3DMode = CameraLogic.Is3DMode;
        CameraLogic.Set3DMode(!is3DMode);

        // The saved preference is read back after Set3DMode, so it matches the mode actually in
        // effect.
        PlayerPreferenceData.IsSet3DView = CameraLogic.Is3DMode;

        // is3DMode still holds the old mode, so the flags are inverted. Example: switching from 2D
        // (false) turns FreeLB on and LockLB off, matching OnEnable for the new 3D mode.
        shijiaoBtn.transform.Find("FreeLB").gameObject.SetActive(!is3DMode);
        shijiaoBtn.transform.Find("LockLB").gameObject.SetActive(is3DMode);
    }

    #endregion
}

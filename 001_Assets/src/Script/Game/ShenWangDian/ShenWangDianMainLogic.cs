/*
 * Drives a three-level showcase screen: the whole chessboard (MainObject), the group of items
 * under one chessboard part (SubObject), and a single item from that group (OneObject). The
 * current level is held in m_ShowModelType, and the selection in m_CurrentSelectSubId and
 * m_CurrentSelectSubOneId. Input arrives from three buttons bound in Awake and from events
 * registered in OnEnable: model clicks, left-list selections, jumps from other screens and
 * camera-finish notices. Each handler updates the ids, asks ShenWangDianManager to load or show
 * models and place the camera, then swaps between the overview and detail sub-panels. A first
 * button click on a new item only turns it to the front; the camera-finish event and a half-second
 * coroutine then carry on to the next level.
 */
using DG.Tweening;
using Games.GlobeDefine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Shark;

// ================================================
// 神王殿信息界面主逻辑
// 接受指定窗口UI面板
// 逻辑代码Logic
// ================================================

public class ShenWangDianMainLogic : ComponentBase
{
    // 当前选中模型 祭品祭品下页模型祭品下两个模型
    private int m_CurrentSelectSubId;
    /// <summary>
    /// -1 means no item within the group is selected; it is set by sub clicks, by left-list clicks
    /// in group view or by the second outer parameter.
    /// </summary>
    private int m_CurrentSelectSubOneId;
    // 当前展示模型类型 主页，祭品，祭品下两个
    private ShenWangDianCameraShowItemType m_ShowModelType;
    // 神王殿逻辑管理器
    private ShenWangDianManager m_ShenWangDianManager;
    // 神王殿界面UI
    private int m_ShenWangOverviewID;
    /// <summary>
    /// Both ids are set in InitData and passed to UIManager.LoadUISubPanel the first time the
    /// overview or detail panel is needed.
    /// </summary>
    private int m_ShenWangDetailID;
    // 神王殿总览界面逻辑
    private ShenWangOverviewLogic m_ShenWangOverviewLogic;
    /// <summary>
    /// Null until the overview load callback runs, which is how ChangeOverviewUI decides between
    /// loading the panel and refreshing it in place.
    /// </summary>
    private GameObject m_ShenWangOverviewLogicObj;
    // 神王殿细节界面逻辑
    private ShenWangDetailLogic m_ShenWangDetailLogic;
    /// <summary>
    /// Same lazy pattern for the detail panel; ChangeOverviewAndDetailPanel loads it only when a
    /// single item must be shown and this is still null.
    /// </summary>
    private GameObject m_ShenWangDetailLogicObj;
    // 神王殿展示细节面板默认界面选项
    private GameDefine_Globe.ShenWangDianDetailTag m_DetailDefaultTab;
    // 传入参数
    private List<int> m_Params;
    // 棋盘是否加载过
    private bool m_IsLoadedChessboard;
    // 是否展示慢动作
    private bool m_isShowModeling;
    // 是否正在移动相机（由主物体点击神王殿按钮）
    private bool m_isClickMainBtnMoving;
    // 是否正在移动相机（由主物体点击神王殿下按钮）
    private bool m_isClickSubBtnMoving;
    /// <summary>
    /// Fade tween on m_Obj_Mask, played by UpdateInterludeTween; its object is hidden again when
    /// the tween finishes.
    /// </summary>
    private TweenAlpha m_MaskAlpha;
    /// <summary>
    /// Parent that both loaded sub-panels are placed under through ShenWangDianManager.ResetLoadUI.
    /// </summary>
    private GameObject m_Panel_Container;
	private GameObject m_Panel_Mask;
	private GameObject m_Obj_Mask;
	private UIButton m_Btn_Close;
	private UIButton m_Btn_Back;
	private UIButton m_Btn_Main;
	
    public override void Awake()
    {
        // Order matters: InitData reads m_Obj_Mask and m_Btn_Main, and BindEvents uses the
        // buttons, so the AttributeList references must be filled first.
        InitAttributes();
        InitData();
        BindEvents();
        // Registers the event and camera-finish handlers once the buttons and the manager
        // reference exist.
        OnEnable();
        Start();
    }

    /// <summary>
    /// 初始化及进入界面初始赋值
    /// </summary>
    private void InitData()
    {
        // 初始神王殿总览面板id
        m_ShenWangOverviewID = 13001;
        // 初始神王殿细节面板id
        m_ShenWangDetailID = 13002;
        // 当前选中id 
        m_CurrentSelectSubId = -1;
        // -1 on both ids is the "nothing selected" value; Btn_Main_OnClick tests
        // m_CurrentSelectSubId >= 0 to decide whether a selection must be cleared.
        m_CurrentSelectSubOneId = -1;
        m_ShenWangDianManager = GameManager.Instance.ShenWangDianManager;
        m_ShowModelType = ShenWangDianCameraShowItemType.MainObject;
        // Attr is the resting tab; any other tab is stored here only until the next detail
        // refresh, which resets it.
        m_DetailDefaultTab = GameDefine_Globe.ShenWangDianDetailTag.Attr;
        // 棋盘尚未加载
        m_IsLoadedChessboard = false;
        // 记录遮罩动画组件
        m_MaskAlpha = m_Obj_Mask.GetComponent<TweenAlpha>();
        // The mask stays hidden until an interlude event plays the fade.
        m_MaskAlpha.gameObject.SetActive(false);
        // 按钮特效
        EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_huanjing_01",m_Btn_Main.gameObject,0,"fenwei");
    }

    /// <summary>
    /// 界面初始化调用
    /// </summary>
    private void Start()
    {
    }

    /// <summary>
    /// 沧龟祭品界面跳转
    /// </summary>
    private void UpdateViewByOuter()
    {
        // 资源加载
        m_ShenWangDianManager.LoadModelScene(OnLoadSceneCallback);
    }
    /// <summary>
    /// 龙之试炼左侧跳转传参
    /// </summary>
    /// <param name="paramList"></param>
    private void UpdateViewByOuter(List<int> paramList)
    {
        // 传入数据
        m_Params = paramList;
        // 资源加载
        m_ShenWangDianManager.LoadModelScene(OnLoadSceneCallback);
    }
    /// <summary>
    /// 加载场景回调
    /// </summary>
    private void OnLoadSceneCallback()
    {
        // No parameters means a normal open that shows the whole chessboard. Otherwise up to three
        // ints are read in order: group id, item id, detail tab. Missing trailing entries keep
        // their current values, e.g. [3] selects group 3 and leaves the item id at -1.
        if(m_Params == null || m_Params.Count == 0)
        {
            InitShenWangDianModel();
        }
        else
        {
            if(m_Params.Count > 0)
            {
                m_CurrentSelectSubId = m_Params[0];
            }
            if (m_Params.Count > 1)
            {
                m_CurrentSelectSubOneId = m_Params[1];
            }
            if (m_Params.Count > 2)
            {
                // The third value is cast straight to the tab enum and is used by the next detail
                // refresh.
                m_DetailDefaultTab = (GameDefine_Globe.ShenWangDianDetailTag)m_Params[2];
            }
            // Loads the chosen chessboard part; SetGroupObjectByOuter then continues to the group
            // and item view.
            m_ShenWangDianManager.LoadPart_Chessboard(m_CurrentSelectSubId, SetGroupObjectByOuter);
            // Clearing the parameters makes a later scene load without parameters fall back to the
            // chessboard view.
            m_Params = null;
        }
    }

    /// <summary>
    /// 初始化及返回通用阶段UI
    /// </summary>
    private void InitShenWangDianModel()
    {
        // The chessboard model is loaded once per screen; later returns to the main view reuse it
        // and call SetChessboardObject directly.
        if (!m_IsLoadedChessboard)
        {
            m_ShenWangDianManager.LoadChessboardModel(SetChessboardObject);
        }
		else
		{
			// 设置初始棋盘主物体
			SetChessboardObject();
		}
    }

    /// <summary>
    /// 设置棋盘主物体展示
    /// </summary>
    private void SetChessboardObject()
    {
        // 棋盘已加载
        m_IsLoadedChessboard = true;
        // 更新状态
        m_ShowModelType = ShenWangDianCameraShowItemType.MainObject;
        // 更新神王殿棋盘主物体模型显示
        m_ShenWangDianManager.ChangeModelShow(true);
        // 设置相机及ui等
        m_ShenWangDianManager.SetCameraMainDefaultPos();
        // Free state lets the camera move around the chessboard; ChangeOverviewUI then shows the
        // overview for the main view.
        m_ShenWangDianManager.ChangeState(ShenWangDianCamera.SWDCameraState.Free);
        ChangeOverviewUI();
    }
    /// <summary>
    /// 设置棋盘祭品展示
    /// </summary>
    private void SetGroupObject()
    {
        // 更新状态
        m_ShowModelType = ShenWangDianCameraShowItemType.SubObject;
        // 隐藏神王殿棋盘主物体模型显示
        m_ShenWangDianManager.ChangeModelShow(false);
        // 展示
        m_ShenWangDianManager.SetShowGroupModel(m_CurrentSelectSubId);// 设置当前主物体为m_CurrentSelectSubId的展示
        // The camera is placed for the selected group and freed, and the overview panel is
        // refreshed for the SubObject view.
        m_ShenWangDianManager.SetCameraSubDefaultPos(m_CurrentSelectSubId, 1);
        m_ShenWangDianManager.ChangeState(ShenWangDianCamera.SWDCameraState.Free);
        ChangeOverviewUI();
    }
    /// <summary>
    /// 设置棋盘祭品展示（祭品外界跳转）
    /// </summary>
    private void SetGroupObjectByOuter()
    {
        // 更新状态
        m_ShowModelType = ShenWangDianCameraShowItemType.SubObject;
        // 隐藏神王殿棋盘主物体模型显示
        m_ShenWangDianManager.ChangeModelShow(false);
        // 展示
        m_ShenWangDianManager.SetShowGroupModel(m_CurrentSelectSubId);// 设置当前主物体为m_CurrentSelectSubId的展示
        // Unlike SetGroupObject, the overview panel is not refreshed here; only the close/back
        // buttons are switched, and then the outer item id is handed to OnSubObjectClick.
        m_ShenWangDianManager.SetCameraSubDefaultPos(m_CurrentSelectSubId, 1);
        m_ShenWangDianManager.ChangeState(ShenWangDianCamera.SWDCameraState.Free);
        // 改变界面左下角返回按钮
        ChangeCloseBtn();
        // m_CurrentSelectSubOneId already equals this id, so OnSubObjectClick takes its second
        // branch and opens the single-item view at once, even when the id is still -1.
        OnSubObjectClick(m_CurrentSelectSubOneId);
    }

    /// <summary>
    /// 棋盘主物体点击
    /// </summary>
    /// <param name="id">点击祭品id</param>
    /// /// <param name="isClickModel">只要不是点击模型本身才为true</param>
    private void OnMainObjectClick(int id, bool isClickModel = true)
    {
        // Two-click rule: a click on a different group only turns it to the front with the camera
        // fixed and records it, while a click on the already selected group loads it. isClickModel
        // false (a button, not the model) sets m_isClickMainBtnMoving, so OnCameraMoveEnd carries
        // on to the load after the turn.
        if (m_CurrentSelectSubId != id)
        {
            m_isClickMainBtnMoving = !isClickModel;// 移动状态
            // 相机锁定
            ShenWangDianCamera.SWDCameraState cameraState = ShenWangDianCamera.SWDCameraState.Fixed;
            // 更改棋盘子物体至正前方
            m_ShenWangDianManager.ChangeMainTarget(id);
            // 更改相机状态
            m_ShenWangDianManager.ChangeState(cameraState);
			
			// 锁定相机直到相机移动回调更改状态
			m_CurrentSelectSubId = id;
            // 更改介绍界面数据
            m_ShenWangOverviewLogic?.UpdateBottomItemSelectState(id);
			return;
        }
        else
        {
            m_isClickMainBtnMoving = false;// 移动状态
            // Second click on the same id: any pending camera continuation is cancelled and the
            // part is loaded, ending in SetGroupObject.
            m_ShenWangDianManager.LoadPart_Chessboard(id, SetGroupObject);
        }
    }

    /// <summary>
    /// 棋盘子物体点击
    /// </summary>
    /// <param name="id">点击祭品id</param>
    /// /// <param name="isClickModel">只要不是点击模型本身才为true</param>
    private void OnSubObjectClick(int id, bool isClickModel = true)
    {
        // Same two-step pattern for items in a group: the first click on a new id brings it to the
        // front, and a matching second click or the camera continuation switches to the OneObject
        // view.
        if(m_CurrentSelectSubOneId != id)
        {
            m_isClickSubBtnMoving = !isClickModel;// 移动状态
            // 相机锁定
            ShenWangDianCamera.SWDCameraState cameraState = ShenWangDianCamera.SWDCameraState.Fixed;
            // 更改棋盘子物体至正前方
            m_ShenWangDianManager.ChangeTargetToFront(id);
            // 更改相机状态
            m_ShenWangDianManager.ChangeState(cameraState);

            // 锁定相机直到相机移动回调更改状态
            m_CurrentSelectSubOneId = id;
            // 更改介绍界面数据
            m_ShenWangOverviewLogic?.UpdateBottomItemSelectState(id);
            return;
        } 
        else
        {
            // Clearing the flag stops a late camera-finish event from repeating this switch.
            m_isClickSubBtnMoving = false;// 移动状态
            // 状态判断
            m_ShowModelType = ShenWangDianCameraShowItemType.OneObject;
            // 相机状态判断
            m_ShenWangDianManager.SetCameraSubDefaultPos(id, 1);
            // 展示优化
            m_ShenWangDianManager.SetShowSubOneModel(id);
            // 镜头听止
            m_ShenWangDianManager.ChangeState(ShenWangDianCamera.SWDCameraState.Fixed);
            // 改变概览为细节界面+ 显示属性界面
            ChangeOverviewAndDetailPanel();
        }
    }

    /// <summary>
    /// 左侧item点击事件
    /// </summary>
    /// <param name="vId"></param>
    private void OnLeftSecItemClick(int vId)
    {
        // 由主物体跳到祭品
        if(m_ShowModelType == ShenWangDianCameraShowItemType.MainObject)
        {
            // Left-list selection skips the fronting step: in the main view it selects and loads
            // the group directly, and in the group view it opens the item with the Equip tab.
            m_isClickMainBtnMoving = false;
            m_CurrentSelectSubId = vId;
            m_ShenWangDianManager.LoadPart_Chessboard(vId, SetGroupObject);
        }
        else if(m_ShowModelType == ShenWangDianCameraShowItemType.SubObject)
        {
            // 更改状态
            m_ShowModelType = ShenWangDianCameraShowItemType.OneObject;
            // The item id is stored before ChangeOverviewAndDetailPanel reads it for the detail
            // panel.
            m_CurrentSelectSubOneId = vId;
            // 设置相机位置
            m_ShenWangDianManager.SetCameraSubDefaultPos(vId, 1);
            // 展示优化
            m_ShenWangDianManager.SetShowSubOneModel(vId);
            // 镜头听止
            m_ShenWangDianManager.ChangeState(ShenWangDianCamera.SWDCameraState.Fixed);
            // 改变概览为细节界面 + 显示装备界面
            ChangeOverviewAndDetailPanel(GameDefine_Globe.ShenWangDianDetailTag.Equip);
        }
    }

    /// <summary>
	/// 跳转阶段遮罩,预制体内Close_Interlude关闭
	/// </summary>
	private void UpdateInterludeTween()
    {
        // 打开遮罩
        m_MaskAlpha.gameObject.SetActive(true);
        // 清除遮罩播放监听事件
        m_MaskAlpha.onFinished.Clear();
        // 结束监听添加，制空父容器状态
        m_MaskAlpha.AddOnFinished(()=> {
            // Clearing onFinished first keeps repeated interlude events from stacking several hide
            // handlers.
            m_MaskAlpha.gameObject.SetActive(false);
        });
		// Resetting before PlayForward restarts the fade from its first frame, even if a previous
		// play is midway or done.
		m_MaskAlpha.ResetToBeginning();
        // 启动遮罩动画
        m_MaskAlpha.PlayForward();
    }

    /// <summary>
    /// 依据状态改变是否显示关闭按钮
    /// </summary>
    private void ChangeCloseBtn()
    {
        // 是否显示关闭按钮
        UIChecker.SetActive(m_Btn_Close.gameObject, m_ShowModelType == ShenWangDianCameraShowItemType.MainObject);
        // 是否显示返回按钮 非主物体状态
        UIChecker.SetActive(m_Btn_Back.gameObject, m_ShowModelType != ShenWangDianCameraShowItemType.MainObject);
    }

    /// <summary>
    /// 初始化神王殿概览信息
    /// </summary>
    private void InitOverviewLogic()
    {
        // 加载界面
        UIManager.LoadUISubPanel(m_ShenWangOverviewID, OnLoadOverviewPanelCallBack);
    }
    /// <summary>
    /// 加载神王殿概览信息回调
    /// </summary>
    /// <param name="resItem">加载面板实体</param>
    /// <param name="param1">加载参数1 无</param>
    private void OnLoadOverviewPanelCallBack(GameObject resItem, object param1)
    {
        // The load is asynchronous; if this component's object has been destroyed by then, the
        // loaded panel is destroyed instead of being attached.
        if (gameObject == null)
        {
            UnityEngine.Object.Destroy(resItem);
            return;
        }
        // The panel is parented under the container, then its logic component is fetched or added
        // and given the current view type and group id.
        ShenWangDianManager.ResetLoadUI(resItem, m_Panel_Container.transform);
        m_ShenWangOverviewLogicObj = resItem;
        m_ShenWangOverviewLogic = CheckAndAddComp<ShenWangOverviewLogic>(resItem);
        m_ShenWangOverviewLogic.UpdateView(m_ShowModelType, m_CurrentSelectSubId);
    }
    /// <summary>
    /// 改变概览信息界面
    /// </summary>
    private void ChangeOverviewUI()
    {
        ChangeCloseBtn();
        // The first call starts an asynchronous load and the callback fills the panel in; later
        // calls refresh it in place. The detail panel is hidden either way.
        if (m_ShenWangOverviewLogicObj == null)
        {
            InitOverviewLogic();
        }
        else
        {
            m_ShenWangOverviewLogic.UpdateView(m_ShowModelType, m_CurrentSelectSubId);
        }
        UIChecker.SetActive(m_ShenWangDetailLogicObj, false);
        UIChecker.SetActive(m_ShenWangOverviewLogicObj, true);
    }
    /// <summary>
    /// 两者切换
    /// </summary>
    /// <param name="vTag"></param>
    private void ChangeOverviewAndDetailPanel(GameDefine_Globe.ShenWangDianDetailTag vTag = GameDefine_Globe.ShenWangDianDetailTag.Attr)
    {
        // The overview shows for MainObject and SubObject; the detail panel shows only for
        // OneObject.
        bool overviewShow = m_ShowModelType == ShenWangDianCameraShowItemType.OneObject ? false : true;
        UIChecker.SetActive(m_ShenWangOverviewLogicObj, overviewShow);

        // If the detail panel exists it is toggled and then refreshed or closed; if not, it is
        // loaded only when it must be shown.
        if (m_ShenWangDetailLogicObj != null)
        {
            UIChecker.SetActive(m_ShenWangDetailLogicObj, !overviewShow);
            if (!overviewShow)
            {
                // A non-Attr request overrides the stored tab; an Attr request keeps a tab already
                // set, for example by the third outer parameter.
                if (vTag != GameDefine_Globe.ShenWangDianDetailTag.Attr)
                {
                    m_DetailDefaultTab = vTag;
                }
                m_ShenWangDetailLogic.UpdateView(m_CurrentSelectSubId, m_CurrentSelectSubOneId, m_DetailDefaultTab);
                // The tab is reset after use so that a later plain refresh opens Attr.
                m_DetailDefaultTab = GameDefine_Globe.ShenWangDianDetailTag.Attr;
            }
            else
            {
                // Hiding the detail panel also closes its inner panels.
                m_ShenWangDetailLogic.CloseAllPanel();
            }
            
            
        } 
        else if (!overviewShow)
        {
            // The tab travels as the load parameter and is applied in OnLoadDetailPanelCallBack.
            InitDetailUI(vTag);
        }
    }
    /// <summary>
    /// 初始化神王殿细节界面
    /// </summary>
    /// <param name="vTag">目标页签</param>
    private void InitDetailUI(GameDefine_Globe.ShenWangDianDetailTag vTag)
    {
        UIManager.LoadUISubPanel(m_ShenWangDetailID, OnLoadDetailPanelCallBack, vTag);
    }
    /// <summary>
    /// 加载神王殿细节界面完成回调
    /// </summary>
    /// <param name="resItem">加载面板实体</param>
    /// <param name="param1">加载参数1 目标tag</param>
    private void OnLoadDetailPanelCallBack(GameObject resItem, object param1)
    {
        if (gameObject == null)
        {
            UnityEngine.Object.Destroy(resItem);
            return;
        }
        // param1 arrives boxed, and null falls back to Attr. The same override-then-reset rule
        // applies: Equip passed in shows Equip once, then m_DetailDefaultTab returns to Attr.
        var vTag = param1 != null ? (GameDefine_Globe.ShenWangDianDetailTag)param1 : GameDefine_Globe.ShenWangDianDetailTag.Attr;
        if (vTag != GameDefine_Globe.ShenWangDianDetailTag.Attr)
        {
            m_DetailDefaultTab = vTag;
        }
        ShenWangDianManager.ResetLoadUI(resItem, m_Panel_Container.transform);
        m_ShenWangDetailLogicObj = resItem;
        m_ShenWangDetailLogic = CheckAndAddComp<ShenWangDetailLogic>(resItem);
        m_ShenWangDetailLogic.UpdateView(m_CurrentSelectSubId, m_CurrentSelectSubOneId, m_DetailDefaultTab);
        m_DetailDefaultTab = GameDefine_Globe.ShenWangDianDetailTag.Attr;
    }

    #region 生命周期及 初始化，绑定，释放
    /// <summary>
    /// Tears down the model scene, drops the cached references and unregisters every handler.
    /// </summary>
    public override void OnDestroy()
    {
        // 重置场景加载Id，防止被堆栈覆盖env导致清理失败
        m_ShenWangDianManager.m_lastLoadId = -1;
        m_ShenWangDianManager.DestroyScene();
        // References are cleared before OnDisable, which needs only the handler delegates and not
        // the UI objects.
        PartMemberDispose();
        OnDisable();
    }

    /// <summary>
    /// Each registration is paired with an UnRegisterEvent of the same type and delegate in
    /// OnDisable. Both UpdateViewByOuter overloads are registered: one for the parameterless event
    /// and one taking a List&lt;int&gt;.
    /// </summary>
    public override void OnEnable()
    {
        // 注册鼠标点击可响物体，神王殿主物体点击
        CEventManager.Instance.RegisterEvent<int, bool>(EEventType.Event_ShenWangDianMainObjClick, OnMainObjectClick);
        // 注册鼠标点击可响物体，神王殿祭品点击
        CEventManager.Instance.RegisterEvent<int, bool>(EEventType.Event_ShenWangDianSubObjClick, OnSubObjectClick);
        // 一级item点击事件
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_ShenWangSecondItemSelectRes, OnLeftSecItemClick);
        // 神王殿跳转滤镜效果
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShenWangInterludeTween, UpdateInterludeTween);
        // 外界点击沧龟之力跳转参数0
        CEventManager.Instance.RegisterEvent(EEventType.Event_OpenShenWangUIByOuter, UpdateViewByOuter);
        // 外界点击沧龟之力跳转参数1
        CEventManager.Instance.RegisterEvent<List<int>>(EEventType.Event_ShowShenWangUIByOuter, UpdateViewByOuter);
        // 镜头移动结束注册
        GfxLogicBrige.GfxEventManager.RegisterEvent(GfxEventType.Gfx_OnShenWangDianCameraFinish, OnCameraMoveEnd);
    }

    /// <summary>
    /// Must mirror OnEnable exactly, including the generic type arguments, so that the same
    /// delegates are removed.
    /// </summary>
    public override void OnDisable()
    {
        // 注销鼠标点击可响物体，神王殿主物体点击
        CEventManager.Instance.UnRegisterEvent<int, bool>(EEventType.Event_ShenWangDianMainObjClick, OnMainObjectClick);
        // 注销鼠标点击可响物体，神王殿祭品点击
        CEventManager.Instance.UnRegisterEvent<int, bool>(EEventType.Event_ShenWangDianSubObjClick, OnSubObjectClick);
        // 一级item点击事件
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_ShenWangSecondItemSelectRes, OnLeftSecItemClick);
        // 神王殿跳转滤镜效果
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShenWangInterludeTween, UpdateInterludeTween);
        // 外界点击沧龟之力跳转参数0
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OpenShenWangUIByOuter, UpdateViewByOuter);
        // 外界点击沧龟之力跳转参数1
        CEventManager.Instance.UnRegisterEvent<List<int>>(EEventType.Event_ShowShenWangUIByOuter, UpdateViewByOuter);
        // 镜头移动结束注销
        GfxLogicBrige.GfxEventManager.UnRegisterEvent(GfxEventType.Gfx_OnShenWangDianCameraFinish, OnCameraMoveEnd);
    }
    /// <summary>
    /// 镜头切换回调
    /// </summary>
    private void OnCameraMoveEnd()
    {
        // 跳转棋盘祭品
        if(m_isClickMainBtnMoving)
        {
            // The flags come only from a button-triggered first click. Each set flag schedules its
            // own delayed continuation, so if both are set, both run.
            AddAndProcessCoroutine(EndCameraMoveCor(0));
        }
        // 跳转棋盘祭品小
        if(m_isClickSubBtnMoving)
        {
            AddAndProcessCoroutine(EndCameraMoveCor(1));
        }
    }
	/// <summary>
    /// 镜头结束回调
    /// </summary>
    private IEnumerator EndCameraMoveCor(int index)
    {
        // Half-second pause after the camera stops before the next level is shown.
        yield return new WaitForSeconds(0.5f);
        // 跳转棋盘祭品
       if (index == 0 && m_isClickMainBtnMoving)
        {
			// The flag is rechecked after the wait because a second click or a left-list selection
			// can clear it in the meantime; clearing it here keeps the load from running twice.
			m_isClickMainBtnMoving = false;
            // 加载祭品界面
            m_ShenWangDianManager.LoadPart_Chessboard(m_CurrentSelectSubId, SetGroupObject);
        }
        // 跳转棋盘祭品小
       else if (index == 1 && m_isClickSubBtnMoving)
        {
			// Same steps as the second branch of OnSubObjectClick, using the stored item id.
			m_isClickSubBtnMoving = false;
            // 状态判断
            m_ShowModelType = ShenWangDianCameraShowItemType.OneObject;
            // 相机状态判断
            m_ShenWangDianManager.SetCameraSubDefaultPos(m_CurrentSelectSubOneId, 1);
            // 展示优化
            m_ShenWangDianManager.SetShowSubOneModel(m_CurrentSelectSubOneId);
            // 镜头听止
            m_ShenWangDianManager.ChangeState(ShenWangDianCamera.SWDCameraState.Fixed);
            // 改变概览为细节界面 + 显示属性界面
            ChangeOverviewAndDetailPanel();
        }
    }
    #endregion
    #region 交互
    /// <summary>
    /// 左上角关闭按钮点击
    /// </summary>
    private void Btn_Close_OnClick()
	{
        // 关闭界面
        UIManager.CloseUI(627);
	}
    /// <summary>
    /// 左下角返回按钮点击
    /// 主物体->祭品 => 祭品->棋盘
    /// 祭品小->祭品
    /// </summary>
    private void Btn_Back_OnClick()
	{
        // 由祭品下物体回到祭品展示
        if(m_ShowModelType == ShenWangDianCameraShowItemType.OneObject)
        {
            // 关闭祭品下物体展示
            m_ShenWangDianManager.SetShowSubOneModel(m_CurrentSelectSubOneId, true);
            // 恢复空棋子Id
            m_CurrentSelectSubOneId = -1;
            // 设置祭品下物体回到祭品展示
            SetGroupObject();
            // 屏蔽详情展示界面
            ChangeOverviewAndDetailPanel();
        }
        else if(m_ShowModelType == ShenWangDianCameraShowItemType.SubObject)
        {
			// In the group view, when m_isShowModeling is set, the first back press only resets
			// the camera for the group. Otherwise it clears the group id and returns to the
			// chessboard.
			if(m_isShowModeling)
			{
				// 镜头慢动作
				m_isShowModeling = false;
				// 祭品相机及参数摆放
				m_ShenWangDianManager.SetCameraSubDefaultPos(m_CurrentSelectSubId, 1);
				// 更新展示状态为静止
				m_ShenWangDianManager.ChangeState(ShenWangDianCamera.SWDCameraState.Free);
			}
			else
			{
				// 恢复空棋子Id
				m_CurrentSelectSubId = -1;
				// 由祭品界面回到棋盘整体
				InitShenWangDianModel();
			}
        }
    }
    /// <summary>
    /// 右下角神王殿按钮点击
    /// 主物体=>主物体
    /// 祭品小，祭品=>主物体
    /// </summary>
    private void Btn_Main_OnClick()
	{
        // Returns to the chessboard from any level. The selection is cleared only when a group is
        // selected, and the item model is hidden first, while its id is still known.
        if(m_CurrentSelectSubId >= 0)
        {
            // 关闭祭品下物体展示
            m_ShenWangDianManager.SetShowSubOneModel(m_CurrentSelectSubOneId, true);
            // 恢复空棋子Id
            m_CurrentSelectSubId = -1;
            m_CurrentSelectSubOneId = -1;
        }
        // InitShenWangDianModel loads the chessboard or reuses it; the detail panel's inner panels
        // are closed afterwards.
        InitShenWangDianModel();
        if(m_ShenWangDetailLogic != null)
            m_ShenWangDetailLogic.CloseAllPanel();
    }
    #endregion

    #region 成员初始化
	/// <summary>
	/// 组件初始化
	/// </summary>
	private void InitAttributes()
	{
        // Slots are read by fixed index from the AttributeList on this object: game objects 0
        // container, 1 panel mask, 2 mask object; buttons 0 close, 1 back, 2 main. Reordering that
        // list changes these bindings.
        var attrLst = transform.GetComponent<AttributeList>();
        m_Panel_Container = attrLst.m_lstGameObj[0];
        m_Panel_Mask = attrLst.m_lstGameObj[1];
        m_Obj_Mask = attrLst.m_lstGameObj[2];
        m_Btn_Close = attrLst.m_lstUIButton[0];
        m_Btn_Back = attrLst.m_lstUIButton[1];
        m_Btn_Main = attrLst.m_lstUIButton[2];
        
	}
	/// <summary>
	/// 绑定事件
	/// </summary>
	private void BindEvents()
	{
		// Each button maps to one handler: close the screen, step back one level, or jump to the
		// chessboard.
		m_Btn_Close.onClick.Add(new EventDelegate(Btn_Close_OnClick));
		m_Btn_Back.onClick.Add(new EventDelegate(Btn_Back_OnClick));
		m_Btn_Main.onClick.Add(new EventDelegate(Btn_Main_OnClick));
		
	}
    /// <summary>
    /// 组件释放
    /// </summary>
	private void PartMemberDispose()
	{
		// Only the cached references are dropped here; the objects themselves are not destroyed.
		m_Panel_Container = null;
		m_Panel_Mask = null;
		m_Obj_Mask = null;
		m_Btn_Close = null;
		m_Btn_Back = null;
		m_Btn_Main = null;
		
	}
    #endregion

}

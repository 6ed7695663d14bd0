/*
 * Builds the fashion-show activity panel. It shows a left list with one item per
 * FB_ActivityShowBase row and a preview model rendered into a texture. The right side shows level
 * attributes, combat power, an experience bar and action buttons. Awake must run InitInspector
 * first, because every other method reads the fields it fills from the AttributeList slots. The
 * selected list entry is kept in m_CacheAvatarData, and level, exp and active id are read live
 * from the player data pool. Button clicks send CG_ActivityAvatar_Ask messages, and the handlers
 * registered in OnEnable redraw the panel when the matching Event_After… events fire.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Shark;
using Games.FakeObject;
using Games.GlobeDefine;

/// <summary>
/// 时装秀UI
/// </summary>
public class ActivityAvatarUI : ComponentBase
{
    #region Inspector
    /// <summary>
    /// 左侧Scrollview
    /// </summary>
    private UIScrollView m_LeftScrollView;
    /// <summary>
    /// 左侧Grid
    /// </summary>
    private UIGrid m_LeftGrid;
    /// <summary>
    /// 左侧Grid的Transform缓存
    /// </summary>
    private Transform m_LeftGridTran;
    /// <summary>
    /// 左侧头像Item
    /// </summary>
    private GameObject m_AvatarItemObj;

    /// <summary>
    /// 虚拟形象
    /// </summary>
    private UITexture m_FakeTexture;

    /// <summary>
    /// 当前属性值
    /// </summary>
    private CombatShow m_CombatValue;
    /// <summary>
    /// Current-level labels in the order HpMax, PMAttack, PMDefence, matching the writes in
    /// UpdateAttr.
    /// </summary>
    private UILabel[] m_CurAttrValues;
    /// <summary>
    /// 下一层属性值
    /// </summary>
    public UILabel[] m_NextAddValue;
    /// <summary>
    /// 特效父节点
    /// </summary>
    private GameObject[] m_AttrEffectRoots;
    /// <summary>
    /// 特效Rrefab
    /// </summary>
    private GameObject m_AttrEffect;

    /// <summary>
    /// 经验条节点
    /// </summary>
    private GameObject m_BarRoot;
    /// <summary>
    /// 经验条
    /// </summary>
    private UIProgressBar m_BarItem;
    /// <summary>
    /// 经验条值
    /// </summary>
    private UILabel m_BarLabel;
    /// <summary>
    /// 经验条框
    /// </summary>
    private GameObject m_ThumbRoot;
    /// <summary>
    /// 满级节点
    /// </summary>
    private GameObject m_FullLevel;
    /// <summary>
    /// 等级文字
    /// </summary>
    private UILabel m_LevelLabel;

    /// <summary>
    /// 展示按钮 - 显示
    /// </summary>
    private GameObject m_ShowBtn;
    /// <summary>
    /// 展示按钮 - 升级
    /// </summary>
    private GameObject m_LevelUpBtn;
    /// <summary>
    /// 展示按钮 - 隐藏
    /// </summary>
    private GameObject m_HideBtn;
    /// <summary>
    /// 等级未解锁按钮
    /// </summary>
    private GameObject m_NoOpenBtn;
    /// <summary>
    /// 等级不够升下一级
    /// </summary>
    private GameObject m_NotLevelBtn;

    /// <summary>
    /// 升级特效节点
    /// </summary>
    private GameObject m_LevelUpEffectRoot;
    /// <summary>
    /// 可升级红点
    /// </summary>
    private GameObject m_RedPoint;

    /// <summary>
    /// 升级节点
    /// </summary>
    private GameObject m_LevelPanel;
    /// <summary>
    /// 未解锁节点
    /// </summary>
    private GameObject m_LockPanel;
    /// <summary>
    /// 未解锁属性展示
    /// </summary>
    private UILabel[] m_LockAttrValues;
    /// <summary>
    /// 解锁按钮
    /// </summary>
    private GameObject m_UnLockBtn;
    /// <summary>
    /// 经验不够解锁按钮
    /// </summary>
    private GameObject m_NoLockBtn;
    /// <summary>
    /// 属性条升级特效
    /// </summary>
    private GameObject m_barLevelUpEffectRoot;
    #endregion

    /// <summary>
    /// Created once in InitInspector under this object and passed with the grid to
    /// NGUITools.HideChildren and GetChild whenever the left list is rebuilt.
    /// </summary>
    private GameObject itemRoot01;
    /// <summary>
    /// 当前选中的时装数据
    /// </summary>
    private FB_ActivityShowBase m_CacheAvatarData;
    /// <summary>
    /// 虚拟形象对象
    /// </summary>
    private FakeObject m_FakeObj;
    #region 

    /// <summary>
    /// 时装秀管理器的数据部分
    /// </summary>
    private ActivityAvatarData AvatarData
    {
        // Not cached: each access goes through GameManager to the pool, so level, exp and active
        // id are whatever the pool holds at the moment of the call.
        get { return GameManager.gameManager.PlayerDataPool.ActivityAvatarData; }
    }

    /// <summary>
    /// Inspector赋值
    /// </summary>
    private void InitInspector()
    {
        // Every field is taken from a fixed index in the AttributeList lists, so the prefab's slot
        // order must match these indices exactly or the wrong objects are bound.
        AttributeList _attributeList = transform.GetComponent<AttributeList>();
        List<GameObject> gameObjectList = _attributeList.m_lstGameObj;
        List<UIButton> btnList = _attributeList.m_lstUIButton;

        m_LeftScrollView = gameObjectList[0].GetComponent<UIScrollView>();
        m_LeftGrid = gameObjectList[1].GetComponent<UIGrid>();
        m_LeftGridTran = m_LeftGrid.transform;
        m_AvatarItemObj = gameObjectList[2];
        m_FakeTexture = gameObjectList[3].GetComponent<UITexture>();
        m_CurAttrValues = new UILabel[3];
        m_CurAttrValues[0] = gameObjectList[5].GetComponent<UILabel>();
        m_CurAttrValues[1] = gameObjectList[6].GetComponent<UILabel>();
        m_CurAttrValues[2] = gameObjectList[7].GetComponent<UILabel>();
        // Instantiates the prefab in slot 9 under slot 8 and attaches a CombatShow to it, which
        // UpdateCombatValeue later feeds.
        GameObject combatObj = NGUITools.AddChild(gameObjectList[8], gameObjectList[9], false);
        m_CombatValue = CheckAndAddComp<CombatShow>(combatObj);
        m_LevelUpEffectRoot = gameObjectList[10];
        // The effect prefab goes under the level-up root, and the root is hidden so the effect
        // appears only when AttrUpdateEffect activates it.
        NGUITools.AddChild(m_LevelUpEffectRoot, gameObjectList[30], true);
        if (m_LevelUpEffectRoot.activeSelf)
        {
            m_LevelUpEffectRoot.SetActive(false);
        }
        // Next-level delta labels, in the same HpMax, PMAttack, PMDefence order as
        // m_CurAttrValues.
        m_NextAddValue = new UILabel[3];
        m_NextAddValue[0] = gameObjectList[11].GetComponent<UILabel>();
        m_NextAddValue[1] = gameObjectList[12].GetComponent<UILabel>();
        m_NextAddValue[2] = gameObjectList[13].GetComponent<UILabel>();
        m_AttrEffectRoots = new GameObject[3];
        m_AttrEffectRoots[0] = gameObjectList[14];
        m_AttrEffectRoots[1] = gameObjectList[15];
        m_AttrEffectRoots[2] = gameObjectList[16];
        m_AttrEffect = gameObjectList[17];


        m_BarRoot = gameObjectList[18];
        m_BarItem = gameObjectList[19].GetComponent<UIProgressBar>();
        m_BarLabel = gameObjectList[20].GetComponent<UILabel>();
        m_ThumbRoot = gameObjectList[21];

        // The thumb effect is added and its root hidden; UpdateBar turns it back on only when the
        // bar value is above 0.01.
        NGUITools.AddChild(m_ThumbRoot, gameObjectList[22], true);
        if (m_ThumbRoot.activeSelf)
        {
            m_ThumbRoot.SetActive(false);
        }
        m_FullLevel = gameObjectList[23];
        m_LevelLabel = gameObjectList[24].GetComponent<UILabel>();

        m_ShowBtn = gameObjectList[25];
        m_LevelUpBtn = gameObjectList[26];
        m_HideBtn = gameObjectList[27];
        m_NoOpenBtn = gameObjectList[28];
        m_NotLevelBtn = gameObjectList[29];

        m_RedPoint = gameObjectList[31];

        m_LevelPanel = gameObjectList[32];
        m_LockPanel = gameObjectList[33];
        // Lock-panel labels use a different order from the current-level ones: PMAttack,
        // PMDefence, HpMax.
        m_LockAttrValues = new UILabel[3];
        m_LockAttrValues[0] = gameObjectList[34].GetComponent<UILabel>();
        m_LockAttrValues[1] = gameObjectList[35].GetComponent<UILabel>();
        m_LockAttrValues[2] = gameObjectList[36].GetComponent<UILabel>();
        m_UnLockBtn = gameObjectList[37];
        m_NoLockBtn = gameObjectList[38];
        m_barLevelUpEffectRoot = gameObjectList[40];
        // Both the added bar effect and its root start inactive; AttrUpdateEffect later toggles
        // only the root.
        GameObject barEffect = NGUITools.AddChild(m_barLevelUpEffectRoot, gameObjectList[41], true);
        if (barEffect.activeSelf)
        {
            barEffect.SetActive(false);
        }
        if (m_barLevelUpEffectRoot.activeSelf)
        {
            m_barLevelUpEffectRoot.SetActive(false);
        }

        // The currency title is initialised with UI id 346, the same id CloseUIBtnOnClick passes
        // to UIManager.CloseUI.
        UICommonTitle uIcurrencyShow = CheckAndAddComp<UICommonTitle>(gameObjectList[42]);
        uIcurrencyShow.Init(346, true, false, MONEYTYPE.MONEYTYPE_DIAMOND, MONEYTYPE.MONEYTYPE_BIND_DIAMOND, MONEYTYPE.MONEYTYPE_GOLD, MONEYTYPE.MONEYTYPE_INVALID);

        // Guards against creating a second holder node if InitInspector runs again.
        if (itemRoot01==null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(this.gameObject);
        }

        #region 按钮
        // btnList slots 0 to 3 map to show, level-up, hide and unlock. Each onClick is cleared
        // before adding, so running this again does not stack duplicate handlers.
        UIButton showBtn = btnList[0];
        showBtn.onClick.Clear();
        showBtn.onClick.Add(new EventDelegate(ShowBtnOnClick));
        UIButton levelUpBtn = btnList[1];
        levelUpBtn.onClick.Clear();
        levelUpBtn.onClick.Add(new EventDelegate(LeveUpBtnOnClick));
        UIButton hideBtn = btnList[2];
        hideBtn.onClick.Clear();
        hideBtn.onClick.Add(new EventDelegate(HideBtnOnClick));

        UIButton unLockBtn = btnList[3];
        unLockBtn.onClick.Clear();
        unLockBtn.onClick.Add(new EventDelegate(UnLockBtnOnClick));
        #endregion
    }
    #endregion
    #region 1 、生命周期
    public override void Awake()
    {
        InitInspector();

        // The preview object is created after InitInspector, because OnEnable, which Awake calls
        // next, dereferences m_FakeObj.
        m_FakeObj = new FakeObject();
        var go = GameManager.gameManager.ActiveScene.FakeObjRoot;
        // The UI texture displays the render target of the camera on the scene's fake-object root.
        m_FakeTexture.mainTexture = go.GetComponent<Camera>().targetTexture;
        var mainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
        // A stored active id other than -1 dresses the preview in that avatar, otherwise avatar id
        // 1 is used. The model id comes from MenPai and Sex: MenPai 2 with Sex 1 gives 2*120+11+0
        // = 251, and with Sex 2 it gives 252.
        if (this.AvatarData.CurActiveActivityAvatarId != -1)
        {
            m_FakeObj.initFakeObject((int)mainPlayer.MenPai * 120 + 11 + ((int)mainPlayer.Sex - 1), GameManager.gameManager.ActiveScene.FakeObjTrans, GameDefine_Globe.EFakeObjType.MainPlayer, -1, -1, 
                -1, -1, -1, this.AvatarData.CurActiveActivityAvatarId, this.AvatarData.CurActiveActivityAvatarId, 
                EFakeObjActivityAvatarType.Type_UIShow);
        }
        else
        {
            m_FakeObj.initFakeObject((int)mainPlayer.MenPai * 120 + 11 + ((int)mainPlayer.Sex - 1), GameManager.gameManager.ActiveScene.FakeObjTrans, GameDefine_Globe.EFakeObjType.MainPlayer, -1, -1, 
                -1, -1, -1, 1, 1, EFakeObjActivityAvatarType.Type_UIShow);
        }
        
        // Must follow InitInspector, since it instantiates the effect prefab under each of
        // m_AttrEffectRoots.
        InitEffect();


        // Awake calls OnEnable and Start itself, so event registration and the first fill of list
        // and info happen right after setup.
        this.OnEnable();
        this.Start();
    }

    private void Start()
    {
        // Order matters: the list must exist before FirstOpen walks the grid children, and
        // FirstOpen sets m_CacheAvatarData, which UpdateBtnState in UpdateInfo reads.
        UpdateAvatarList();
       
        FirstOpen();
        UpdateInfo();

    }

    /// <summary>
    /// Mono组件调用
    /// </summary>
    public override void OnEnable()
    {
        // Registers six handlers; each one has a matching UnRegisterEvent in OnDisable, and both
        // lists must be kept in step.
        m_FakeObj.ResetPosition();
        
        CEventManager.Instance.RegisterEvent(EEventType.Event_SetAcvtivityAvatarAllFalse, SetAcvtivityAvatarAllFalse);
        CEventManager.Instance.RegisterEvent<GameObject>(EEventType.Event_ActivityAvatarBtnOnClick, ActivityAvatarBtnOnClick);

        CEventManager.Instance.RegisterEvent(EEventType.Event_AfterAvatarChangeModel, AfterAvatarChangeModel);
        CEventManager.Instance.RegisterEvent(EEventType.Event_AfterAvatarHideModel, AfterAvatarHideModel);
        CEventManager.Instance.RegisterEvent(EEventType.Event_AfterAvatarLevelUp, AfterAvatarLevelUp);
        CEventManager.Instance.RegisterEvent(EEventType.Event_AfterAvatarUnLockNewModel, AfterAvatarUnLockNewModel);
    }

    /// <summary>
    /// Mono组件调用
    /// </summary>
    public override void OnDisable()
    {
        // Disabling hides the preview with false, while OnDestroy passes true.
        m_FakeObj.HideFakeObj(false);
        
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SetAcvtivityAvatarAllFalse, SetAcvtivityAvatarAllFalse);
        CEventManager.Instance.UnRegisterEvent<GameObject>(EEventType.Event_ActivityAvatarBtnOnClick, ActivityAvatarBtnOnClick);

        CEventManager.Instance.UnRegisterEvent(EEventType.Event_AfterAvatarChangeModel, AfterAvatarChangeModel);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_AfterAvatarHideModel, AfterAvatarHideModel);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_AfterAvatarLevelUp, AfterAvatarLevelUp);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_AfterAvatarUnLockNewModel, AfterAvatarUnLockNewModel);
    }

    /// <summary>
    /// Mono组件调用
    /// </summary>
    public override void OnDestroy()
    {
        m_FakeObj.HideFakeObj(true);
    }
    #endregion

    #region 3、左侧列表
    /// <summary>
    /// 更新活动列表
    /// </summary>
    private void UpdateAvatarList()
    {
        // Hides the existing children and then reuses or creates one child per table row through
        // GetChild. Reposition lays the grid out again after the loop.
        NGUITools.HideChildren(m_LeftGrid, itemRoot01);

        var list = FB_ActivityShowBaseProvider.Instance.ListData;
        for (int i = 0; i < list.Count; i++)
        {
            FB_ActivityShowBase ins = list[i];
            GameObject itemGameObj = NGUITools.GetChild(m_LeftGrid.gameObject, itemRoot01, m_AvatarItemObj);
            ActivityAvatarItem item = CheckAndAddComp<ActivityAvatarItem>(itemGameObj);
            item.InitItem(ins);
        }

        m_LeftGrid.Reposition();
    }
    /// <summary>
    /// 将左侧所有item选中去掉
    /// </summary>
    private void SetAcvtivityAvatarAllFalse()
    {
        // Clears the selection on every grid child; it runs when Event_SetAcvtivityAvatarAllFalse
        // is raised.
        for (int i = 0; i < m_LeftGridTran.childCount; i++)
        {
            GameObject childGameObject = m_LeftGridTran.GetChild(i).gameObject;
            ActivityAvatarItem item = ComponentFactory.Inst.GetComponent<ActivityAvatarItem>(childGameObject);
            item.SetSelectFalse();
        }
    }
    /// <summary>
    /// 外部调用
    /// </summary>
    /// <param name="go"></param>
    private void ActivityAvatarBtnOnClick(GameObject go)
    {
        // Children without an ActivityAvatarItem are ignored. Otherwise the item's row becomes the
        // selection, the preview swaps to its id and the buttons are re-evaluated for it.
        ActivityAvatarItem itemUI = ComponentFactory.Inst.GetComponent<ActivityAvatarItem>(go);
        if (itemUI != null)
        {
            m_CacheAvatarData = itemUI.AvatarData;
            int avatarId = m_CacheAvatarData.ID;
            UpdateFakeObjAvatar(avatarId);
            UpdateBtnState();
        }
    }
    /// <summary>
    /// 中心位置的Item
    /// </summary>
    /// <param name="go"></param>
    public void OnCenterSelect(GameObject go)
    {
        // Runs the same steps as ActivityAvatarBtnOnClick for the given object.
        ActivityAvatarItem itemUI = ComponentFactory.Inst.GetComponent<ActivityAvatarItem>(go);
        if (itemUI != null)
        {
            m_CacheAvatarData = itemUI.AvatarData;
            int avatarId = m_CacheAvatarData.ID;
            UpdateFakeObjAvatar(avatarId);
            UpdateBtnState();
        }
    }

    /// <summary>
    /// 首次打开界面
    /// </summary>
    private void FirstOpen()
    {

        // Hides the bar thumb on open; UpdateInfo's UpdateBar decides afterwards whether it shows.
        if (m_ThumbRoot.activeSelf)
        {
            m_ThumbRoot.SetActive(false);
        }


        // With a positive active id, the grid item with that id is selected and the list is
        // scrolled. Indices up to 5 keep the top at offset 0, later ones move to 264; for example,
        // an item at index 7 springs to (0,264,0). If no item matches, m_CacheAvatarData keeps its
        // previous value.
        if (this.AvatarData.CurActiveActivityAvatarId>0)
        {

            for (int i = 0; i < m_LeftGridTran.childCount; i++)
            {
                GameObject childGameObject = m_LeftGridTran.GetChild(i).gameObject;
                ActivityAvatarItem item = ComponentFactory.Inst.GetComponent<ActivityAvatarItem>(childGameObject);
                if (item.AvatarData.ID == this.AvatarData.CurActiveActivityAvatarId)
                {
                    if (i <= 5)
                    {
                        SpringPanel.Begin(m_LeftScrollView.gameObject, new Vector3(0, 0, 0), 20f);
                    }
                    else
                    {
                        SpringPanel.Begin(m_LeftScrollView.gameObject, new Vector3(0, 264, 0), 20f);
                    }
                    item.SetSelectTrue();

                    m_CacheAvatarData = item.AvatarData;
                }
            }
        }
        else
        {
            // With no positive active id, the first grid child is selected, so the list must not
            // be empty.
            SpringPanel.Begin(m_LeftScrollView.gameObject, new Vector3(0, 0, 0), 20f);
            GameObject go = m_LeftGridTran.GetChild(0).gameObject;
            ActivityAvatarItem item = ComponentFactory.Inst.GetComponent<ActivityAvatarItem>(go);
            item.SetSelectTrue();
            m_CacheAvatarData = item.AvatarData;
        }


    }

    #region 事件触发更新
    /// <summary>
    /// Runs after a change of the shown model: shows a tip, refreshes the buttons and moves the
    /// list highlight to the new active id.
    /// </summary>
    private void AfterAvatarChangeModel()
    {
        MessageTipManager.ShowTips(1662047);

        UpdateBtnState();
        SelectCurAvatar();
    }
    /// <summary>
    /// After hiding the shown model, the buttons are refreshed and every list item redraws its own
    /// state.
    /// </summary>
    private void AfterAvatarHideModel()
    {
        MessageTipManager.ShowTips(1662048);

        UpdateBtnState();

        for (int i = 0; i < m_LeftGridTran.childCount; i++)
        {
            GameObject childGameObject = m_LeftGridTran.GetChild(i).gameObject;
            ActivityAvatarItem item = ComponentFactory.Inst.GetComponent<ActivityAvatarItem>(childGameObject);
            item.UpdateItem();
        }
    }
    /// <summary>
    /// Full right-side refresh after a level gain, including the restart of the attribute effects.
    /// The red point is written only when its state differs from CanLevelUp.
    /// </summary>
    private void AfterAvatarLevelUp()
    {
        UpdateCombatValeue();
        UpdateAttr();
        AttrUpdateEffect();
        UpdateBar();
        UpdateBtnState();

        bool isCanLevelUp = this.AvatarData.CanLevelUp();
        if (m_RedPoint.activeSelf != isCanLevelUp)
        {
            m_RedPoint.SetActive(isCanLevelUp);
        }
    }
    /// <summary>
    /// Reuses the level-up refresh first. For the item whose id equals the active id, it shows a
    /// tip with that item's name and calls its click without sound. Every item is then redrawn.
    /// </summary>
    private void AfterAvatarUnLockNewModel()
    {
        AfterAvatarLevelUp();

        for (int i = 0; i < m_LeftGridTran.childCount; i++)
        {
            GameObject childGameObject = m_LeftGridTran.GetChild(i).gameObject;
            ActivityAvatarItem item = ComponentFactory.Inst.GetComponent<ActivityAvatarItem>(childGameObject);
            if (item.AvatarData.ID == this.AvatarData.CurActiveActivityAvatarId)
            {
                MessageTipManager.ShowTips(2003178, item.AvatarData.Name);
                item.ItemBtnOnClickByNoSoundPlay();
            }
            item.UpdateItem();
        }
    }

    /// <summary>
    /// 选中当前选中的Avatar
    /// </summary>
    private void SelectCurAvatar()
    {
        // Deselects each item, then selects only the one whose id equals the active id, so at most
        // ids equal to it stay highlighted.
        for (int i = 0; i < m_LeftGridTran.childCount; i++)
        {
            GameObject childGameObject = m_LeftGridTran.GetChild(i).gameObject;
            ActivityAvatarItem item = ComponentFactory.Inst.GetComponent<ActivityAvatarItem>(childGameObject);
            item.SetSelectFalse();
            if (item.AvatarData.ID == this.AvatarData.CurActiveActivityAvatarId)
            {
                item.SetSelectTrue();
            }
            item.UpdateItem();
        }


    }
    #endregion
    #endregion

    #region 4、右侧属性部分
    /// <summary>
    /// 更换FakeObj的Avatar
    /// </summary>
    /// <param name="nNewId"></param>
    private void UpdateFakeObjAvatar(int nNewId)
    {
            // Passes the previously shown id so the preview can swap from it, then stores the new
            // id as the old one for the next change.
            m_FakeObj.ChangeFakeObjActivityAvator(m_FakeObj.OldActivityAvatarId, nNewId);
            m_FakeObj.OldActivityAvatarId = nNewId;
    }

    /// <summary>
    /// Runs on first open without AttrUpdateEffect, so the attribute effects do not play until a
    /// level-up.
    /// </summary>
    private void UpdateInfo()
    {
        UpdateCombatValeue();
        UpdateAttr();

        UpdateBar();
        UpdateBtnState();
    }

    /// <summary>
    /// 更新战斗力
    /// </summary>
    private void UpdateCombatValeue()
    {
        // Combat power is the sum of the level row's HpMax, PMAttack and PMDefence, each
        // multiplied by the Ratio of FB_AttrPowerBase rows 0, 30 and 31. For example, 1000*0.1 +
        // 50*2 + 20*1.5 = 230. Convert.ToInt64 rounds the float to the nearest integer. A missing
        // level row leaves the shown value unchanged.
        ActivityAvatarData data = GameManager.gameManager.PlayerDataPool.ActivityAvatarData;
        FB_ActivityShowLevel levelDate = FB_ActivityShowLevelProvider.Instance.GetDataById(data.ActivityAvatarLevel);
        if (levelDate != null)
        {
            float powerValueCur = 0f;
            powerValueCur += (float)levelDate.HpMax * FB_AttrPowerBaseProvider.Instance.GetDataById(0).Ratio;
            powerValueCur += (float)levelDate.PMAttack * FB_AttrPowerBaseProvider.Instance.GetDataById(30).Ratio;
            powerValueCur += (float)levelDate.PMDefence * FB_AttrPowerBaseProvider.Instance.GetDataById(31).Ratio;
            m_CombatValue.SetCombat(Convert.ToInt64(powerValueCur));
        } 

    }
    /// <summary>
    /// Level 0 switches to the lock panel with row 0's stats. Any other level shows the level panel
    /// with the current row's stats and the gains to the next row.
    /// </summary>
    private void UpdateAttr()
    {
        //如果等级为0，就更新未解锁状况
        if (this.AvatarData.ActivityAvatarLevel == 0)
        {
            if (m_LevelPanel.activeSelf)
            {
                m_LevelPanel.SetActive(false);
            }
            if (!m_LockPanel.activeSelf)
            {
                m_LockPanel.SetActive(true);
            }



            // Before unlocking, row 0 supplies the stats that unlocking would give.
            FB_ActivityShowLevel LevelData = FB_ActivityShowLevelProvider.Instance.GetDataById(0);
            if (LevelData != null)
            {
                m_LockAttrValues[0].text = LevelData.PMAttack.ToString();
                m_LockAttrValues[1].text = LevelData.PMDefence.ToString();
                m_LockAttrValues[2].text = LevelData.HpMax.ToString();
            }
        }
        else//如果不为0，则更新升级界面
        {
            if (!m_LevelPanel.activeSelf)
            {
                m_LevelPanel.SetActive(true);
            }
            if (m_LockPanel.activeSelf)
            {
                m_LockPanel.SetActive(false);
            }

            // Current values come from the table row whose id equals the player's level.
            FB_ActivityShowLevel LevelData = FB_ActivityShowLevelProvider.Instance.GetDataById(this.AvatarData.ActivityAvatarLevel);  //当前等级数据
            if (LevelData != null)
            {
                m_CurAttrValues[0].text = LevelData.HpMax.ToString();
                m_CurAttrValues[1].text = LevelData.PMAttack.ToString();
                m_CurAttrValues[2].text = LevelData.PMDefence.ToString();
            }




            // Max level is the row count minus one, assuming row ids run 0 to count-1; for
            // example, 11 rows give max level 10.
            int count = FB_ActivityShowLevelProvider.Instance.ListData.Count;
            int maxLevel = count - 1;
            if (this.AvatarData.ActivityAvatarLevel < maxLevel)
            {
                // Each delta is next row minus current row, prefixed with "+"; for example, HpMax
                // 1200 against 1000 gives "+200". MyStrBuilder instances are recycled right after
                // ToString.
                FB_ActivityShowLevel NextLevelData = FB_ActivityShowLevelProvider.Instance.GetDataById(this.AvatarData.ActivityAvatarLevel + 1);
                if (NextLevelData != null)
                {
                    var msb = MyStrBuilder.Get();
                    msb.Append("+"); msb.Append(NextLevelData.HpMax - LevelData.HpMax);
                    string _str = msb.ToString(); msb.Recycle();
                    this.m_NextAddValue[0].text = _str;

                    msb = MyStrBuilder.Get();
                    msb.Append("+"); msb.Append(NextLevelData.PMAttack - LevelData.PMAttack);
                    _str = msb.ToString(); msb.Recycle();
                    m_NextAddValue[1].text = _str;

                    msb = MyStrBuilder.Get();
                    msb.Append("+"); msb.Append(NextLevelData.PMDefence - LevelData.PMDefence);
                    _str = msb.ToString(); msb.Recycle();
                    m_NextAddValue[2].text = _str;
                }
            }
            else   
            {
                // At max level there is no next row, so the delta labels are hidden.
                for (int i = 0; i < m_NextAddValue.Length; i++)
                {
                    if (m_NextAddValue[i].gameObject.activeSelf)
                    {
                        m_NextAddValue[i].gameObject.SetActive(false);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Writes "Lv." followed by the level. Then, using the current level row, it either fills the
    /// exp bar or, at max level, swaps the bar for the full-level node.
    /// </summary>
    private void UpdateBar()
    {
        //更新等级 文本信息
        string _str; var msb = MyStrBuilder.Get();
        msb.Append("Lv."); msb.Append(this.AvatarData.ActivityAvatarLevel);
        _str = msb.ToString(); msb.Recycle();
        m_LevelLabel.text = _str;

        //更新经验条 文本和进度信息
        FB_ActivityShowLevel LevelData = FB_ActivityShowLevelProvider.Instance.GetDataById(this.AvatarData.ActivityAvatarLevel);
        if (LevelData != null)
        {
            int count = FB_ActivityShowLevelProvider.Instance.ListData.Count;
            int maxLevel = count - 1;
            if (this.AvatarData.ActivityAvatarLevel < maxLevel)
            {
                if (!m_BarRoot.activeSelf)
                {
                    m_BarRoot.SetActive(true);
                }
                if (m_FullLevel.activeSelf)
                {
                    m_FullLevel.SetActive(false);
                }

                // The label text is current exp over the row's Exp, with NGUI colour codes around
                // the two parts.
                msb = MyStrBuilder.Get(); msb.Append("[FBFFFF]"); msb.Append(this.AvatarData.ActivityAvatarExp);
                msb.Append("[B8D7FF]"); msb.Append("/"); msb.Append(LevelData.Exp); _str = msb.ToString(); msb.Recycle();
                m_BarLabel.text = _str;

                // Progress is current exp divided by the row's Exp; for example, 30 / 120 gives a
                // bar value of 0.25.
                float process = (float)this.AvatarData.ActivityAvatarExp / (float)LevelData.Exp;
                m_BarItem.value = process;

                // The thumb appears only once the progress is above 0.01, so an empty bar shows no
                // thumb.
                m_ThumbRoot.SetActive(m_BarItem.value > 0.01);
            }
            else
            {
                // At max level the bar is hidden and the full-level node is shown instead.
                if (m_BarRoot.activeSelf)
                {
                    m_BarRoot.SetActive(false);
                }
                if (!m_FullLevel.activeSelf)
                {
                    m_FullLevel.SetActive(true);
                }
            }
        }
    }
    #endregion

    #region 5、待命特效
    /// <summary>
    /// Adds one copy of the attribute effect prefab under each of the three roots; it runs once
    /// from Awake.
    /// </summary>
    public void InitEffect()
    {
        for (int i = 0; i < m_AttrEffectRoots.Length; i++)
        {
            NGUITools.AddChild(m_AttrEffectRoots[i], m_AttrEffect, false);
        }
    }
    /// <summary>
    /// 属性增加特效
    /// </summary>
    public void AttrUpdateEffect()
    {
        // Each root is switched off and then on so its effect restarts even if it was already
        // active. The level-up and bar roots are restarted the same way.
        for (int i = 0; i < m_AttrEffectRoots.Length; i++)
        {
            m_AttrEffectRoots[i].SetActive(false);
            m_AttrEffectRoots[i].SetActive(true);
        }

        if (m_LevelUpEffectRoot.activeSelf)
        {
            m_LevelUpEffectRoot.SetActive(false);
        }
        m_LevelUpEffectRoot.SetActive(true);
        m_barLevelUpEffectRoot.SetActive(false);
        m_barLevelUpEffectRoot.SetActive(true);
    }
    #endregion

    #region 6、按钮相关
    /// <summary>
    /// All seven buttons are hidden first, so exactly the ones chosen below end up visible. At
    /// level 0 the choice is unlock or not-enough-exp, by comparing exp with row 0's Exp. At higher
    /// levels the show/hide or not-open button depends on the selected entry's UnLockLevel, and the
    /// level-up or not-level button on exp against the current row. For example, level 3 with
    /// UnLockLevel 5 shows the not-open button.
    /// </summary>
    private void UpdateBtnState()
    {
        //先全部设置为false
        m_ShowBtn.SetActive(false);
        m_HideBtn.SetActive(false);
        m_NoOpenBtn.SetActive(false);
        m_NotLevelBtn.SetActive(false);
        m_LevelUpBtn.SetActive(false);
        m_UnLockBtn.SetActive(false);
        m_NoLockBtn.SetActive(false);

        if (this.AvatarData.ActivityAvatarLevel == 0)
        {
            FB_ActivityShowLevel LevelData = FB_ActivityShowLevelProvider.Instance.GetDataById(0);
            if (LevelData!=null)
            {
                if (this.AvatarData.ActivityAvatarExp >= LevelData.Exp)
                {
                    m_UnLockBtn.SetActive(true);
                }
                else
                {
                    m_NoLockBtn.SetActive(true);
                }
            }
        }
        else
        {
            if (this.AvatarData.ActivityAvatarLevel >= m_CacheAvatarData.UnLockLevel)     
            {
                if (this.AvatarData.CurActiveActivityAvatarId== m_CacheAvatarData.ID)
                {
                    m_HideBtn.SetActive(true);
                }
                else
                {
                    m_ShowBtn.SetActive(true);
                }
            }
            else
            {
                m_NoOpenBtn.SetActive(true);
            }


            FB_ActivityShowLevel LevelData = FB_ActivityShowLevelProvider.Instance.GetDataById(this.AvatarData.ActivityAvatarLevel);
            if (LevelData != null)
            {
                if (this.AvatarData.ActivityAvatarExp >= LevelData.Exp)
                {
                    m_LevelUpBtn.SetActive(true);
                }
                else
                {
                    m_NotLevelBtn.SetActive(true);
                }
            }
            int count = FB_ActivityShowLevelProvider.Instance.ListData.Count;
            int maxLevel = count-1;
            // At max level the level-up button is forced off after the exp check, while the
            // not-level button can still remain visible.
            if (this.AvatarData.ActivityAvatarLevel == maxLevel)
            {
                m_LevelUpBtn.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 解锁
    /// </summary>
    public void UnLockBtnOnClick()    
    {
        // Plays a sound and sends a request with Type 0 only when CanUnLock is true, the same Type
        // that LeveUpBtnOnClick sends.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);

        if (AvatarData.CanUnLock())
        {
            CG_ActivityAvatar_Ask ask = new CG_ActivityAvatar_Ask();
            ask.Type = 0;
            NetworkSystem.Instance.SendMessage(ask);
        }
    }

    /// <summary>
    /// Hides the preview texture before closing UI 346.
    /// </summary>
    public void CloseUIBtnOnClick()
    {
        m_FakeTexture.gameObject.SetActive(false);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1f);
        UIManager.CloseUI(346);
    }

    /// <summary>
    /// 升级
    /// </summary>
    public void LeveUpBtnOnClick()
    {
        // Plays a sound and sends a request with Type 0 only when CanLevelUp is true.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);

        if (AvatarData.CanLevelUp())
        {
            CG_ActivityAvatar_Ask ask = new CG_ActivityAvatar_Ask();
            ask.Type = 0;
            NetworkSystem.Instance.SendMessage(ask);
        }
    }
    /// <summary>
    /// 展示
    /// </summary>
    public void ShowBtnOnClick()
    {
        // Blocked with a tip while the player's BloodAwakenId is above 0. Otherwise it sends Type
        // 1 with the id of the selected list entry.
        if (Singleton<ObjManager>.Instance.MainPlayer.BloodAwakenId > 0)
        {
            MessageTipManager.ShowTips(1662050);
            return;
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        CG_ActivityAvatar_Ask ask = new CG_ActivityAvatar_Ask();
        ask.Type = 1;
        ask.ModelId = m_CacheAvatarData.ID;
        NetworkSystem.Instance.SendMessage(ask);
    }
    /// <summary>
    /// 隐藏
    /// </summary>
    public void HideBtnOnClick()
    {
        // Blocked with a tip while BloodAwakenId is above 0. Otherwise it sends Type 2 without a
        // model id.
        if (Singleton<ObjManager>.Instance.MainPlayer.BloodAwakenId > 0)
        {
            MessageTipManager.ShowTips(1662051);
            return;
        }

        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        CG_ActivityAvatar_Ask ask = new CG_ActivityAvatar_Ask();
        ask.Type = 2;
        NetworkSystem.Instance.SendMessage(ask);
    }
    #endregion
}

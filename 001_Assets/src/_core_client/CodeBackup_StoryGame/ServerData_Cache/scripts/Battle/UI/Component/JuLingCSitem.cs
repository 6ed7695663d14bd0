/*
 * Drives one floor entry in a floor-select list, called 巨灵 in the code's own comments: it shows
 * the floor's title, background, boss lock icon, model and state effect, and opens the entry UI on
 * click. Awake binds the inspector slots and effect names, then InitItem stores the floor id and
 * the current progress id and calls RefreshCSItem. RefreshCSItem reads the floor's config row,
 * then ShowModel, SetSprBg, SetSprBgName and SetSprState pick a done, current or locked look by
 * comparing floor numbers taken from the two ids. ShowModel sets IsLocked, which SetModelGray
 * reads later when a model-load event arrives.
 */
using System.Text;
using UnityEngine;
using Shark;
using TRANSFORM = UnityEngine.Transform;

public class JuLingCSitem : ComponentBase
{
    // 层id（是具体层
    public int BaseId = -1;
    // 当前执行到的关卡 用于判断显示状态
    private int CurCSBaseId = -1;
    // 模型显示
    private UIModel m_UIModel;

    // 层特效挂点
    private GameObject m_EffectRootAtt, m_EffectRootDef;
    private UILabel m_LabTitle;
    private UISprite[] m_SprBgs;
    private UISprite m_SprDone;
    private string EFFECT_UP_WS_DOING, EFFECT_UP_WS_LOCK;
    private string EffectDoingAtt, EffectDoingDef, EffectDoneAtt, EffectDoneDef, EffectLock;
    // BOSS锁
    private UISprite m_littleBossLockIcon;
    private UISprite m_bigBossLockIcon;
    // 灰层 解锁条件
    private bool IsLocked = false;

    #region 初始化
    /// <summary>
    /// OnEnable is called by hand at the end so the model-load listener is registered once setup is
    /// done.
    /// </summary>
    public override void Awake()
    {
        InitInspector();
        InitVar();
        OnEnable();
    }
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_OnModelLoadDone, SetModelGray);
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OnModelLoadDone, SetModelGray);
    }
    public override void OnDestroy()
    {
        ResetInspector();
        ResetVar();
    }
    // 开始调用
    public void InitItem(int nId, int curCSId)
    {
        // Both ids are stored before the guard, so the click handler still passes them on even
        // when no refresh runs.
        BaseId = nId;
        // 刷新条件
        CurCSBaseId = curCSId;

        // Ids of zero or below mean no floor: the item keeps whatever it showed before.
        if (BaseId <= 0)
        {
            return;
        }
        RefreshCSItem(BaseId, CurCSBaseId);
    }
    private void InitInspector()
    {
        // Slot layout of the attribute list: object 0 is the model, objects 1 and 2 are the attack
        // and defence effect roots, label 0 is the title, sprites 0 to 2 are the backgrounds by
        // tag, sprite 3 is the done mark, and sprites 4 and 5 are the lock icons for the middle
        // and big boss.
        AttributeList mAttr = GetAttrList();
        if (null == mAttr)
        {
            return;
        }
        m_UIModel = CheckAndAddComp<UIModel>(mAttr.m_lstGameObj[0]);

        m_EffectRootAtt = mAttr.m_lstGameObj[1];
        m_EffectRootDef = mAttr.m_lstGameObj[2];

        m_LabTitle = mAttr.m_lstLabel[0];

        m_SprBgs = new UISprite[3];
        for (int i = 0; i < 3; i++)
        {
            m_SprBgs[i] = mAttr.m_lstSprite[i];
        }
        m_SprDone = mAttr.m_lstSprite[3];
        // BOSS层 锁定图标
        m_littleBossLockIcon = mAttr.m_lstSprite[4];
        m_bigBossLockIcon = mAttr.m_lstSprite[5];

        mAttr.m_lstUIButton[0].onClick.Add(new EventDelegate(OnBtnJuLingEnter));
    }

    private void InitVar()
    {
        // Adding this instance's hash code makes the group name unique per item, so removing one
        // item's effects leaves the other items' effects in place.
        EFFECT_UP_WS_DOING = nameof(EFFECT_UP_WS_DOING) + GetHashCode();
        EFFECT_UP_WS_LOCK = nameof(EFFECT_UP_WS_LOCK);

        EffectDoingAtt = "WS_UI_JuLingFuBen_02_men_hong";
        EffectDoingDef = "WS_UI_JuLingFuBen_02_men_lan";
        EffectDoneAtt = "WS_UI_JuLingFuBen_03_suilie_hong";
        EffectDoneDef = "WS_UI_JuLingFuBen_03_suilie_lan";
        EffectLock = "WS_UI_JuLingFuBen_02_men_hui";
    }
    private void ResetInspector()
    {
        m_UIModel = null;
        m_EffectRootAtt = null; m_EffectRootDef = null;
        m_LabTitle = null;
        m_SprBgs = null; m_SprDone = null;
    }
    private void ResetVar()
    {
        // 移除对应特效
        EffectManager.Instance.RemoveByGroupName(EFFECT_UP_WS_DOING);
        EffectManager.Instance.RemoveByGroupName(EFFECT_UP_WS_LOCK);

        EFFECT_UP_WS_DOING = null; EFFECT_UP_WS_LOCK = null;
        EffectDoingAtt = null; EffectDoingDef = null;
        EffectDoneAtt = string.Empty; EffectDoneDef = string.Empty;
        EffectLock = null;
    }
    #endregion
    #region 按钮事件
    // 开始计算 当前位置 开始战斗
    private void OnBtnJuLingEnter()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        // BaseId and CurCSBaseId are passed as extra parameters and come back as vParams[0] and
        // vParams[1] in EventJuLingEnter.
        UIManager.ShowUI(518, EventJuLingEnter, BaseId, CurCSBaseId);
    }
    private void EventJuLingEnter(bool bSync, params object[] vParams)
    {
        // Both parameters are unboxed to int, so the ShowUI call must keep passing two ints in
        // this order.
        CEventManager.Instance.FireEvent(EEventType.Event_InitJuLingChallenge, (int)vParams[0], (int)vParams[1]);
    }
    #endregion

    // 计算当前层 功能
    int GetTowerCengNumById(int jlId)
    {
        // The last three digits give the floor number, e.g. 102005 gives 5.
        if (jlId > 0)
        {
            return jlId % 1000;
        }
        return -1;
    }

    /// <summary>
    /// 刷新层显示：标题、模型、背景和特效
    /// </summary>
    /// <param name="jlId">id.</param>
    /// <param name="curCSId">Current cs identifier.</param>
    private void RefreshCSItem(int jlId, int curCSId)
    {
        FB_JuLingCSbase data = FB_JuLingCSbaseProvider.Instance.GetDataById(jlId);
        if (null == data)
        {
            return;
        }

        m_LabTitle.text = data.CSName;

        #region 模型显示
        ShowModel(jlId, curCSId, data.UIModelId);
        #endregion

        // The tag selects one of the three backgrounds, so BossType must be between -1 and 1 for
        // the index to stay within m_SprBgs.
        int tag = data.BossType + 1;
        SetSprBg(tag);

        // 特效显示
        int jlType = jlId / 100000;
        // 攻 方式1
        if (jlType == 1)
        {
            SetSprBgName(true, tag);

            SetSprState(jlId, curCSId, EffectDoingAtt, m_EffectRootAtt, EffectDoneAtt, EffectLock);

            if (null != m_EffectRootDef && m_EffectRootDef.activeSelf)
            {
                m_EffectRootDef.SetActive(false);
            }
        }
        // 防 方式2
        else if (jlType == 2)
        {
            SetSprBgName(false, tag);

            SetSprState(jlId, curCSId, EffectDoingDef, m_EffectRootDef, EffectDoneDef, EffectLock);
            if (null != m_EffectRootAtt && m_EffectRootAtt.activeSelf)
            {
                m_EffectRootAtt.SetActive(false);
            }
        }
    }
    // 通过ID获取相关信息
    /// <summary>
    /// 模型显示
    /// </summary>
    /// <param name="jlId">巨灵层 id</param>
    /// <param name="curCSId">当前层 identifier</param>
    /// <param name="modelId">模型id</param>
    private void ShowModel(int jlId, int curCSId, int modelId)
    {
        int jlLevel = GetTowerCengNumById(jlId);
        int curCSLevel = curCSId % 1000;
        // IsLocked is kept in a field because the graying runs later, in SetModelGray, when the
        // model-load event fires.
        IsLocked = jlLevel > curCSLevel;// true:表示层级大于当前的层级:未解锁 false:表示已解锁
        // A model is loaded only for the current floor and locked floors. A cleared floor loads
        // none, and SetSprState hides the model object for it.
        if (jlLevel >= curCSLevel)
        {
            FB_CharModel data = FB_CharModelProvider.Instance.GetDataById(modelId);
            if (null != data)
            {
                m_UIModel.gameObject.name = modelId.ToString();
                m_UIModel.ShowUIModel(data.ResPath, modelId, -1);
            }
        }
    }

    /// <summary>
    ///  层特效显示
    /// </summary>
    /// <param name="jlId">巨灵层 id.</param>
    /// <param name="curCSId">Current cs identifier.</param>
    /// <param name="EffDoing">Eff doing.</param>
    /// <param name="EffRoot">Eff root.</param>
    private void SetSprState(int jlId, int curCSId, string EffDoing, GameObject EffRoot, string EffectDone, string EffectLock)
    {
        int jlLevel = GetTowerCengNumById(jlId);
        int curCSLevel = curCSId % 1000;

        // The bool overload sets the done mark, turns on the root for this side and shows or hides
        // the model before any effect is added.
        SetSprState(jlLevel < curCSLevel, jlId / 100000);

        // Exactly one of the three checks below matches. The childCount check stops a repeated
        // refresh from stacking a second effect on a root that already has one.
        if (jlLevel == curCSLevel && null != EffRoot && EffRoot.transform.childCount == 0)
        {
            // Every state uses the per-instance group, so clearing it first leaves only one state
            // effect for this item. With -1 passed as the time, the effect stays until its group
            // is removed.
            EffectManager.Instance.RemoveByGroupName(EFFECT_UP_WS_DOING);
            DoUpEffect(EffRoot, EffDoing, EFFECT_UP_WS_DOING, -1);
        }
        // 已完成
        if (jlLevel < curCSLevel && null != EffRoot && EffRoot.transform.childCount == 0)
        {
            EffectManager.Instance.RemoveByGroupName(EFFECT_UP_WS_DOING);
            DoUpEffect(EffRoot, EffectDone, EFFECT_UP_WS_DOING, -1);
        }
        if (jlLevel > curCSLevel && null != EffRoot && EffRoot.transform.childCount == 0)
        {
            EffectManager.Instance.RemoveByGroupName(EFFECT_UP_WS_DOING);
            DoUpEffect(EffRoot, EffectLock, EFFECT_UP_WS_DOING, -1);
        }
    }

    /// <summary>
    /// 显示相关完成信息
    /// </summary>
    /// <param name="isDone">If set to <c>true</c> is done.</param>
    /// <param name="tpId">Tp identifier.</param>
    private void SetSprState(bool isDone, int tpId)
    {
        // The done mark shows only for cleared floors, and its sprite name follows the side.
        m_SprDone.enabled = isDone;
        if (tpId == 1)
        {
            m_SprDone.spriteName = "attbg_done";
            if (null != m_EffectRootAtt && !m_EffectRootAtt.activeSelf)
            {
                m_EffectRootAtt.SetActive(true);
            }
            if (null != m_EffectRootDef && m_EffectRootDef.activeSelf)
            {
                m_EffectRootDef.SetActive(false);
            }
        }
        else if (tpId == 2)
        {
            m_SprDone.spriteName = "defbg_done";
            if (null != m_EffectRootAtt && m_EffectRootAtt.activeSelf)
            {
                m_EffectRootAtt.SetActive(false);
            }
            if (null != m_EffectRootDef && !m_EffectRootDef.activeSelf)
            {
                m_EffectRootDef.SetActive(true);
            }
        }

        // 显示模型开关
        if (m_UIModel != null && m_UIModel.gameObject != null && m_UIModel.gameObject.activeSelf == isDone)
        {
            m_UIModel.gameObject.SetActive(!isDone);
        }
    }
    // 设置背景
    private void SetSprBgName(bool isAtt, int flag)
    {
        // Only the background that SetSprBg left active is renamed, so SetSprBg has to run before
        // this.
        if (m_SprBgs != null && m_SprBgs[flag].gameObject != null && m_SprBgs[flag].gameObject.activeSelf)
        {
            // 类似背景改变
            StringBuilder sBuilder = MyStrBuilder.Get();
            if (isAtt)
            {
                sBuilder.Append("attbg_");
                // The sprite suffix is one based, e.g. flag 1 on the attack side gives "attbg_2".
                sBuilder.Append(flag + 1);
            }
            else
            {
                sBuilder.Append("defbg_");
                sBuilder.Append(flag + 1);
            }

            string spriteName = sBuilder.ToString();
            MyStrBuilder.Recycle(sBuilder);
            
            m_SprBgs[flag].spriteName = spriteName;

            // Tag 1 is the middle boss and tag 2 the big boss, and each has its own lock icon. Tag
            // 0 has no lock icon.
            if (flag == 1)
            {
                // 中等boss
                m_littleBossLockIcon.spriteName = (isAtt) ? "att_bossLock" : "def_bossLock";
            }
            else if (flag == 2)
            {
                // 大BOSS
                m_bigBossLockIcon.spriteName = (isAtt) ? "att_bossLock" : "def_bossLock";
            }
        }
    }
    // 设置Spr的状态 方便调试  3 种状态
    private void SetSprBg(int flag)
    {
        bool isBack = false;
        for (int i = 0; i < m_SprBgs.Length; i++)
        {
            // Only the background at index flag stays active, and all the others are turned off.
            isBack = (i == flag) ? true : false;
            if (m_SprBgs != null && m_SprBgs[flag] != null && m_SprBgs[i].gameObject != null &&
                m_SprBgs[i].gameObject.activeSelf != isBack)
            {
                m_SprBgs[i].gameObject.SetActive(isBack);
            }
        }
    }
    // 特效设置 基本设置位置
    private void DoUpEffect(GameObject go, string name, string strGroupName, int time = 2000)
    {
        // 底部特效层
        StringBuilder sBuilder = new StringBuilder();
        sBuilder.Remove(0, sBuilder.Length);
        // Effect names are resource paths under the "WSUIeffect/" folder.
        sBuilder.Append("WSUIeffect/").Append(name);
        EffectManager.Instance.CreateEffect(sBuilder.ToString(), go,
            0, strGroupName, time);
    }

    // 设置灰模
    private void SetModelGray()
    {
        TRANSFORM mTSModel = null;
        // The model-load event is global, so this runs whenever any model finishes loading and
        // regrays this item's own model with the current IsLocked value.
        if (m_UIModel != null && m_UIModel.transform != null && m_UIModel.transform.Find("Model") != null)
        {
            mTSModel = m_UIModel.gameObject.transform.Find("Model");
            if (mTSModel.GetChild(0) != null)
            {
                // Skinned meshes are used first, and plain mesh renderers are looked up only when
                // there are no skinned ones. Inactive children are included.
                SkinnedMeshRenderer[] m_sRenderer = mTSModel.GetComponentsInChildren<SkinnedMeshRenderer>(true);
                if (m_sRenderer != null && m_sRenderer.Length != 0)
                {
                    SetGray(m_sRenderer, IsLocked, 1f);
                }
                else
                {
                    MeshRenderer[] m_mRenderer = mTSModel.GetComponentsInChildren<MeshRenderer>(true);
                    if (m_mRenderer != null && m_mRenderer.Length != 0)
                    {
                        SetGray(m_mRenderer, IsLocked, 1f);
                    }
                }
            }
        }
    }

    private void SetGray(SkinnedMeshRenderer[] m_Renderer, bool bGray, float value = 0.0f)
    {
        for (int i = 0; i < m_Renderer.Length; ++i)
        {
            if (m_Renderer[i] != null)
            {
                // 这个方法在有mesh batch 的情况下也可以 但多来几次draw call
                MaterialPropertyBlock material = new MaterialPropertyBlock();
                // The existing block is read first so that other per-renderer properties are kept.
                // Only GrayRange is set, to 1 for gray and 0 for normal.
                m_Renderer[i].GetPropertyBlock(material);
                material.SetFloat(ShaderProp.GrayRange, bGray ? 1 : 0);
                m_Renderer[i].SetPropertyBlock(material);
            }
        }
    }

    /// <summary>
    /// Sets the gray.
    /// </summary>
    /// <param name="m_Renderer">M renderer.</param>
    private void SetGray(MeshRenderer[] m_Renderer, bool bGray, float value = 0.0f)
    {
        for (int i = 0; i < m_Renderer.Length; ++i)
        {
            if (m_Renderer[i] != null)
            {
                // 这个方法在有mesh batch 的情况下也可以 但多来几次draw call
                MaterialPropertyBlock material = new MaterialPropertyBlock();
                // Same as the skinned version: a property block changes each renderer without
                // creating a new material for it.
                m_Renderer[i].GetPropertyBlock(material);
                material.SetFloat(ShaderProp.GrayRange, bGray ? 1 : 0);
                m_Renderer[i].SetPropertyBlock(material);
            }
        }
    }
}

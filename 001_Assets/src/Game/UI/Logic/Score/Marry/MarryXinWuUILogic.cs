/*
 * Drives a panel where the player unlocks the XinWu with a backpack item and then spends cost
 * items on it to gain experience and levels. The panel shows current and next-level attributes, a
 * combat-power total, a step label, flower markers, a preview model and one-shot effects. Awake
 * binds the prefab slots, and OnEnable paints everything from MarryBaseData and the table row for
 * the stored level. Clicks and an auto timer send level-up requests. The
 * Event_UpdateMarryXinWuData handler sets new targets, and Update animates the bar from the nOld*
 * values toward the nNew* values, one level at a time.
 */
using UnityEngine;
using System;
using Games.GlobeDefine;
using Games.Item;
using CSProtocol;
using Shark;
using Games;

public class MarryXinWuUILogic : ComponentBase
{
    /// <summary>
    /// Shows the cost item and its backpack count; CanAddExp refuses while its Item is null, so
    /// UpdateCostItem must have run first.
    /// </summary>
    private UIItemCtrl m_ItemCtrl;
    private GameObject m_AttrRoot;
    private GameObject m_NextAttrRoot;
    private GameObject m_SpecAttrRoot;
    private GameObject m_NextSpecAttrRoot;
    /// <summary>
    /// Holder of the single item-consume effect instance; the effect is replayed by deactivating
    /// and reactivating this holder.
    /// </summary>
    private GameObject m_ItemDelEffectParent;
    private GameObject m_AttrEffectPrefab;
    private GameObject m_ModelEffect;
    private GameObject m_FlowerRoot;
    private GameObject m_BgEffect;
    private UIProgressBar m_ExpBar;
    private UISprite m_ExpSp;
    private GameObject m_ExpEffect;
    private GameObject m_ExpLevelUpEffectParent;
    private GameObject m_ExpBarRoot;
    private GameObject m_LevelRedPoint;
    private GameObject m_UnLockRedPoint;
    private GameObject m_UnLockBtnEffectRoot;
    private GameObject m_UnLockBtnEffectPrefab;
    private GameObject m_LevelUpPanel;
    private GameObject m_MaxSp;

    private UIButton m_LevelUpButton;
    private UIButton m_AutoButton;
    private UIButton m_CancelAutoButton;
    private UIButton m_UnLockBtn;
    private UILabel m_LevelLabel;
    private UILabel m_ExpLabel;
    private UILabel m_StepLabel;
    private UILabel m_LevelUpBtnLabel;
    /// <summary>
    /// Parallel arrays indexed like the table's AttrIDList: entry i comes from child i of
    /// m_AttrRoot and child i of m_NextAttrRoot, so the prefab rows must follow the table's
    /// attribute order.
    /// </summary>
    private UILabel[] m_AttrValue;
    private UILabel[] m_AttrName;
    private UILabel[] m_NextAttrValue;
    private GameObject[] m_AttrEffect;
    /// <summary>
    /// Same layout for special attributes; these only count toward combat power and play level-up
    /// effects when the player has a partner.
    /// </summary>
    private UILabel[] m_SpecAttrValue;
    private UILabel[] m_SpecAttrName;
    private UILabel[] m_NextSpectAttrValue;
    private GameObject[] m_SpecAttrEffect;
    private GrayUISprite[] m_SpecArrow;
    /// <summary>
    /// One gray-able sprite per child of m_FlowerRoot; the first m_CurData.Level of them are lit
    /// and the rest grayed.
    /// </summary>
    private GrayUISprite[] m_FlowerSp;
    private GameObject[] m_FlowerEffect;
    private GameObject m_FlowerEffectPrefab;
    /// <summary>
    /// Reused for every renderer in SetModelGray instead of allocating a block per call.
    /// </summary>
    private MaterialPropertyBlock m_Prop = new MaterialPropertyBlock();

    public Games.FakeObject.FakeObject m_FakeObj;
    private UITexture m_FakeTex;
    private CombatShow m_Combat;
    /// <summary>
    /// Item-show flags for the cost item, derived once from show type 11500 and passed to every
    /// ChangeItem call.
    /// </summary>
    private int m_BitNum;
    /// <summary>
    /// Level, experience and step the panel is currently showing; during the bar animation these
    /// lag behind the stored data.
    /// </summary>
    private int nOldLevel;
    private int nOldExp;
    private int nOldStep;

    /// <summary>
    /// Target level and experience taken from the latest data update; UpdateExpEffect animates
    /// nOldLevel and nOldExp toward these.
    /// </summary>
    private int nNewLevel;
    private int nNewExp;
    /// <summary>
    /// Experience added per second by the bar animation. It is reset to Exp * 5 whenever m_CurData
    /// changes, so one full bar takes about a fifth of a second.
    /// </summary>
    private float Speed = 700f;
  private int nLastExp = -1;
    /// <summary>
    /// Id of the repeating auto-level-up timer; CancelAutoBtnOnClick removes it.
    /// </summary>
    private int nTimeId = -1;
    /// <summary>
    /// While true, Update advances the experience bar animation; set by UpdateXinWuData and cleared
    /// once the target is reached.
    /// </summary>
    private bool IsShowExpEffect;
    /// <summary>
    /// Group name given to every EffectManager effect created here, so HideAllEffect can remove
    /// them all at once.
    /// </summary>
    private string XINWUEffect = "XINWUEffect";
    private bool bAuto;
    /// <summary>
    /// Earliest Time.time at which a quick (auto) update may replay the consume effect again.
    /// </summary>
    private float m_DelEffectTime = -1f;
    /// <summary>
    /// True when the table has no row for the next level; several refresh methods return early in
    /// that case.
    /// </summary>
    private bool m_bMax;
    /// <summary>
    /// Item id sent with the unlock request.
    /// </summary>
    private int m_nUnLockItemId = 103050004;
    #region 属性
    private MarryBaseData vMarryData
    {
        get { return GameManager.gameManager.PlayerDataPool.MarryBaseData; }
    }
    private PlayerData vPlayData
    {
        get { return GameManager.gameManager.PlayerDataPool; }
    }

    /// <summary>
    /// Table row for the level being displayed; during the animation it is advanced level by level
    /// rather than jumping to the stored level.
    /// </summary>
    private Shark.FB_MarryXinWuBase m_CurData;
    #endregion

    #region 初始化
    /// <summary>
    /// Creates a per-frame timer so Update runs. InitAttr must run before InitAttrName because it
    /// builds the label arrays. OnEnable is then invoked directly to do the first paint.
    /// </summary>
    public override void Awake()
    {
        CreateUpdateTimer(UpdateTimerType.FRAME);
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(11500);
        InitAttr();
        InitAttrName();
        OnEnable();
    }

    public override void Update()
    {
        UpdateExpEffect();
    }

    public override void OnEnable()
    {
        UIManager.AddCacheUIInfo(1);
        bAuto = false;
        IsShowExpEffect = false;
        // The level may have changed while the panel was hidden, so the row and Speed are reloaded
        // on every enable.
        m_CurData = FB_MarryXinWuBaseProvider.Instance.GetDataById(vMarryData.XinWuLevel);
        if (m_CurData != null)
        {
            Speed = m_CurData.Exp * 5f;
        }
        // The nOld* and nNew* fields are reset to the stored data here, so any animation
        // interrupted by a disable ends at the stored values.
        InitXinWuData();
        UpdateAttrColor();
        // Registered after the first paint so a reply cannot arrive before the fields hold the
        // stored data.
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_UpdateMarryXinWuData, UpdateXinWuData);
    }

    public override void OnDisable()
    {
        // Stops the auto timer so level-up requests are not sent while the panel is hidden.
        if(bAuto)
        {
            CancelAutoBtnOnClick();
        }
        HideAllEffect();
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_UpdateMarryXinWuData, UpdateXinWuData);
    }

    private void InitAttr()
    {
        // Slot indices are fixed by the prefab's AttributeList; slot 19 is not read here.
        AttributeList ctrlList = GetAttrList();
        m_AttrRoot = ctrlList.m_lstGameObj[0];
        m_NextAttrRoot = ctrlList.m_lstGameObj[1];
        m_SpecAttrRoot = ctrlList.m_lstGameObj[2];
        m_NextSpecAttrRoot = ctrlList.m_lstGameObj[3];
        // The combat display is a fresh instance of slot 5 placed under slot 4, not the prefab
        // object itself.
        GameObject combat = UnityEngine.Object.Instantiate(ctrlList.m_lstGameObj[5], ctrlList.m_lstGameObj[4].transform);
        m_Combat = CheckAndAddComp<CombatShow>(combat);
        m_ItemCtrl = CheckAndAddComp<UIItemCtrl>(ctrlList.m_lstGameObj[6]);
        m_ItemDelEffectParent = ctrlList.m_lstGameObj[7];
        m_ExpBar = ctrlList.m_lstGameObj[8].GetComponent<UIProgressBar>();
        m_ExpSp = ctrlList.m_lstGameObj[8].GetComponent<UISprite>();
        m_ExpEffect = ctrlList.m_lstGameObj[9];
        m_ExpLevelUpEffectParent = ctrlList.m_lstGameObj[10];
        m_ExpBarRoot = ctrlList.m_lstGameObj[11];
        m_LevelRedPoint = ctrlList.m_lstGameObj[12];
        m_UnLockRedPoint = ctrlList.m_lstGameObj[13];
        m_LevelUpPanel = ctrlList.m_lstGameObj[14];
        m_MaxSp = ctrlList.m_lstGameObj[15];
        m_AttrEffectPrefab = ctrlList.m_lstGameObj[16];
        m_ModelEffect = ctrlList.m_lstGameObj[17];
        // The consume effect is instantiated once under its holder, and the holder stays hidden
        // until ShowAddExpEffect replays it.
        GameObject delItemEffect = UnityEngine.Object.Instantiate(ctrlList.m_lstGameObj[18], m_ItemDelEffectParent.transform);
        m_ItemDelEffectParent.SetActive(false);
        m_FlowerRoot = ctrlList.m_lstGameObj[20];
        m_FlowerEffectPrefab = ctrlList.m_lstGameObj[21];
        m_UnLockBtnEffectPrefab = ctrlList.m_lstGameObj[22];
        m_UnLockBtnEffectRoot = ctrlList.m_lstGameObj[23];
        m_BgEffect = ctrlList.m_lstGameObj[24];


        m_LevelLabel = ctrlList.m_lstLabel[0];
        m_ExpLabel = ctrlList.m_lstLabel[1];
        m_StepLabel = ctrlList.m_lstLabel[2];
        m_LevelUpBtnLabel = ctrlList.m_lstLabel[3];

        m_FakeTex = ctrlList.m_lstTexture[0];
        // The preview model is rendered by the scene's fake-object camera into this texture.
        m_FakeTex.mainTexture = GameManager.gameManager.ActiveScene.FakeObjCam.targetTexture;
        m_LevelUpButton = ctrlList.m_lstUIButton[0];
        m_LevelUpButton.onClick.Add(new EventDelegate(LevelUpBtnOnClick));
        m_AutoButton = ctrlList.m_lstUIButton[1];
        m_AutoButton.onClick.Add(new EventDelegate(AutoBtnOnClick));
        m_CancelAutoButton = ctrlList.m_lstUIButton[2];
        m_CancelAutoButton.onClick.Add(new EventDelegate(CancelAutoBtnOnClick));
        m_UnLockBtn = ctrlList.m_lstUIButton[3];
        m_UnLockBtn.onClick.Add(new EventDelegate(UnLockXinWuOnClick));

        // The next-value root must have at least as many children as m_AttrRoot, each with a
        // second child used as the effect holder.
        int nAttrCount = m_AttrRoot.transform.childCount;
        m_AttrValue = new UILabel[nAttrCount];
        m_AttrName = new UILabel[nAttrCount];
        m_NextAttrValue = new UILabel[nAttrCount];
        m_AttrEffect = new GameObject[nAttrCount];

        int nSpectAttrCount = m_SpecAttrRoot.transform.childCount;
        m_SpecAttrValue = new UILabel[nSpectAttrCount];
        m_SpecAttrName = new UILabel[nSpectAttrCount];
        m_NextSpectAttrValue = new UILabel[nSpectAttrCount];
        m_SpecAttrEffect = new GameObject[nSpectAttrCount];
        m_SpecArrow = new GrayUISprite[nSpectAttrCount];

        Transform trsParent = m_FlowerRoot.transform;
        int nChildCount = trsParent.childCount;
        m_FlowerSp = new GrayUISprite[nChildCount];
        m_FlowerEffect = new GameObject[nChildCount];
        for (int i = 0; i < nAttrCount; i++)
        {
            Transform trs = m_AttrRoot.transform.GetChild(i);
            m_AttrName[i] = trs.GetComponent<UILabel>();
            m_AttrValue[i] = trs.GetChild(0).GetComponent<UILabel>();

            trs = m_NextAttrRoot.transform.GetChild(i);
            m_NextAttrValue[i] = trs.GetComponent<UILabel>();
            m_AttrEffect[i] = trs.GetChild(1).gameObject;
        }

        for (int i = 0; i < nSpectAttrCount; i++)
        {
            Transform trs = m_SpecAttrRoot.transform.GetChild(i);
            m_SpecAttrName[i] = trs.GetComponent<UILabel>();
            m_SpecAttrValue[i] = trs.GetChild(0).GetComponent<UILabel>();

            trs = m_NextSpecAttrRoot.transform.GetChild(i);
            m_NextSpectAttrValue[i] = trs.GetComponent<UILabel>();
            m_SpecArrow[i] = trs.GetChild(0).GetComponent<GrayUISprite>();
            m_SpecAttrEffect[i] = trs.GetChild(1).gameObject;
        }

        // Loaded here because the flower graying below needs the current row; it is used without a
        // null check, so a row for the stored level must exist.
        m_CurData = FB_MarryXinWuBaseProvider.Instance.GetDataById(vMarryData.XinWuLevel);

        for (int i = 0; i < nChildCount; i++)
        {
            Transform child = trsParent.GetChild(i);
            m_FlowerSp[i] = child.GetComponent<GrayUISprite>();
            // For example, with m_CurData.Level 3, flowers 0 to 2 stay lit and flower 3 onward is
            // grayed.
            if (i >= m_CurData.Level)
            {
                m_FlowerSp[i].SetGray();
            }
            Transform effectPos = child.GetChild(0);
            if (effectPos != null)
            {
                // Each flower gets its own hidden effect instance, which UpdateModel replays when
                // that flower lights.
                m_FlowerEffect[i] = UnityEngine.Object.Instantiate(m_FlowerEffectPrefab, effectPos);
                m_FlowerEffect[i].SetActive(false);
            }
        }
    }

    private void InitBtn()
    {
        // At max level the buttons are left as they are; UpdateAttr shows the max sprite and hides
        // the level-up panel instead.
        if(m_bMax)
        {
            return;
        }
        if (vMarryData.XinWuStatus)
        {
            if (!m_LevelUpButton.gameObject.activeSelf)
            {
                m_LevelUpButton.gameObject.SetActive(true);
            }
            // While auto is running the cancel button takes the auto button's place, so the auto
            // button is not re-shown.
            if (!bAuto)
            {
                if (!m_AutoButton.gameObject.activeSelf)
                {
                    m_AutoButton.gameObject.SetActive(true);
                }
            }
            if (m_UnLockBtn.gameObject.activeSelf)
            {
                m_UnLockBtn.gameObject.SetActive(false);
            }
        }
        else
        {
            // Locked state: only the unlock button is offered.
            m_AutoButton.gameObject.SetActive(false);
            m_LevelUpButton.gameObject.SetActive(false);
            m_UnLockBtn.gameObject.SetActive(true);
        }
    }

    private void InitAttrName()
    {
        // Names come from the level 1 row only, so every level is expected to use the same
        // attribute ids in the same order.
        Shark.FB_MarryXinWuBase xinWuData = FB_MarryXinWuBaseProvider.Instance.GetDataById(1);
        if (xinWuData == null)
        {
            return;
        }
        for (int nIndex = 0; nIndex < xinWuData.AttrIDListLength; nIndex++)
        {
            // An id of -1 marks an unused slot; its label is left as the prefab set it.
            if(xinWuData.GetAttrIDList(nIndex) != -1)
            {
                m_AttrName[nIndex].text = UIManager.GetAttrNameById(xinWuData.GetAttrIDList(nIndex));
                UITool.AdjustLabelXSpace(m_AttrName[nIndex], "：");
            }
        }

        for (int nSpectIndex = 0; nSpectIndex < xinWuData.SpecAttrIDListLength; nSpectIndex++)
        {
            if (xinWuData.GetSpecAttrIDList(nSpectIndex) != -1)
            {
                m_SpecAttrName[nSpectIndex].text = UIManager.GetAttrNameById(xinWuData.GetSpecAttrIDList(nSpectIndex));
                UITool.AdjustLabelXSpace(m_SpecAttrName[nSpectIndex], "：");
            }
        }
    }

    private void InitXinWuData()
    {
        nOldLevel = vMarryData.XinWuLevel;
        nOldExp = vMarryData.XinWuExp;
        nOldStep = vMarryData.XinWuStep;
        nNewLevel = vMarryData.XinWuLevel;
        nNewExp = vMarryData.XinWuExp;
        UpdateModel(false);
        UpdateAttr(false);
        UpdateCurExp();
        UpdateCostItem();
        InitBtn();
        UpdateRedPoint();
    }

    private void UpdateAddExpXinWuData()
    {
        nOldLevel = vMarryData.XinWuLevel;
        nOldExp = vMarryData.XinWuExp;
        nOldStep = vMarryData.XinWuStep;
        UpdateCurExp();
        UpdateCostItem();
        UpdateRedPoint();
    }

    private void UpdateLevelUpXinWuData(int nLevel)
    {
        m_CurData = FB_MarryXinWuBaseProvider.Instance.GetDataById(nLevel);
        if (m_CurData != null)
        {
            Speed = m_CurData.Exp * 5f;
        }
        ShowLevelUpEffect(nLevel == 1, nOldStep != vMarryData.XinWuStep);
        UpdateAttr(true);
        UpdateModel(true);
        InitBtn();
    }

    private void UpdateAttrColor()
    {
        // A partner is present: special attributes use their normal colors and the arrows are
        // un-grayed. Otherwise they are all drawn gray.
        if(vPlayData.PartnerGuid > 0)
        {
            // Always touches three rows, so the special attribute root needs at least three
            // children.
            for (int nIndex = 0; nIndex < 3; nIndex++)
            {
                UIManager.SetLabelColor(m_SpecAttrName[nIndex], "[E68C8Cff]");
                UIManager.SetLabelColor(m_SpecAttrValue[nIndex], "[F4D3D3ff]");
                UIManager.SetLabelColor(m_NextSpectAttrValue[nIndex], "[5fffb9ff]");
                m_SpecArrow[nIndex].ClearGray();
            }
        }
        else
        {
            for (int nIndex = 0; nIndex < 3; nIndex++)
            {
                UIManager.SetLabelColor(m_SpecAttrName[nIndex], "[4f4f4fff]");
                UIManager.SetLabelColor(m_SpecAttrValue[nIndex], "[4f4f4fff]");
                UIManager.SetLabelColor(m_NextSpectAttrValue[nIndex], "[4f4f4fff]");
                m_SpecArrow[nIndex].SetGray();
            }
        }
    }

    #endregion

    #region 心武数据逻辑处理
    /// <summary>
    /// Handler for Event_UpdateMarryXinWuData; bQuick comes with the event and selects the
    /// throttled consume effect. It only records targets and starts the animation, and the visible
    /// level changes later in UpdateExpEffect.
    /// </summary>
    private void UpdateXinWuData(bool bQuick)
    {
        // A level change from a manual request delays the combat-power refresh by 0.5.
        if (nNewLevel != vMarryData.XinWuLevel && !bQuick)
        {
            GameManager.gameManager.PlayerDataPool.CombatPowerDelayTime = 0.5f;
        }
        // Compared before nNewLevel is overwritten, so this tests the previous target against the
        // newly stored level.
        ShowAddExpEffect(bQuick, nNewLevel != vMarryData.XinWuLevel);
        nNewLevel = vMarryData.XinWuLevel;
        nNewExp = vMarryData.XinWuExp;
        // Reaching a new step stops auto mode, so the player has to restart it by hand.
        if(vMarryData.XinWuStep != nOldStep && bAuto)
        {
            CancelAutoBtnOnClick();
        }
        IsShowExpEffect = true;
    }
    #endregion

    #region UI刷新
    /// <summary>
    /// With bLevel false this is the full setup on enable. With bLevel true it runs after one
    /// animated level-up and only refreshes the step label and flowers.
    /// </summary>
    private void UpdateModel(bool bLevel)
    {
        if(!bLevel)
        {
            if (m_FakeObj == null)
            {
                m_FakeObj = new Games.FakeObject.FakeObject();
            }
            const int nModelId = 100123;
            // The model is rebuilt only when none is loaded or a different id is loaded, so
            // re-enabling the panel keeps the existing model.
            if (null == m_FakeObj.FakeObjectById || m_FakeObj.FakeObjectById.Id != nModelId)
            {
                if(vMarryData.XinWuStatus)
                {
                    m_FakeObj.initFakeObject(nModelId, GameManager.gameManager.ActiveScene.FakeObjTrans,
                    GameDefine_Globe.EFakeObjType.MainPlayer, -1, -1, -1, -1, -1, -1, -1, EFakeObjActivityAvatarType.Type_UIShow);
                }
                else
                {
                    // While locked, the load callback grays the model once it has finished
                    // loading.
                    m_FakeObj.initFakeObject(nModelId, GameManager.gameManager.ActiveScene.FakeObjTrans,
                    GameDefine_Globe.EFakeObjType.MainPlayer, -1, -1, -1, -1, -1, -1, -1, EFakeObjActivityAvatarType.Type_UIShow, LoadFakeObjOver);
                }
                m_BgEffect.SetActive(vMarryData.XinWuStatus);
            }
        }
        // At step 0 the label is hidden and the method returns before the flower sprites are
        // updated.
        if (vMarryData.XinWuStep == 0)
        {
            m_StepLabel.gameObject.SetActive(false);
            return;
        }
        else
        {
            if (!m_StepLabel.gameObject.activeSelf)
            {
                m_StepLabel.gameObject.SetActive(true);
            }
            // The label text is rewritten only on setup or when the step differs from the one
            // shown before the animation.
            if(nOldStep != vMarryData.XinWuStep || !bLevel)
            {
                m_StepLabel.text = Utils.GetStepName(vMarryData.XinWuStep);
            }
        }
        for (int nIndex = 0; nIndex < m_FlowerSp.Length; nIndex++)
        {
            if(nIndex >= m_CurData.Level)
            {
                m_FlowerSp[nIndex].SetGray();
            }
            else
            {
                m_FlowerSp[nIndex].ClearGray();
            }
            
        }
        // Restarts the effect on the flower that just lit. For example, level 3 replays
        // m_FlowerEffect[2]; toggling active off and on restarts it.
        if(bLevel)
        {
            m_FlowerEffect[m_CurData.Level - 1].SetActive(false);
            m_FlowerEffect[m_CurData.Level - 1].SetActive(true);
        }
    }

    /// <summary>
    /// Load-finished callback used only for a locked XinWu, so the fresh model appears gray.
    /// </summary>
    private void LoadFakeObjOver(string modelName, UnityEngine.GameObject resObj, System.Object param1, System.Object param2, System.Object param3 = null)
    {
        SetModelGray(true);
    }

    /// <summary>
    /// Sets both gray shader values to 1 or 0 on every skinned renderer of the model. Child effect
    /// objects are hidden while gray and shown otherwise.
    /// </summary>
    private void SetModelGray(bool bGray)
    {
        if(m_FakeObj.FakeObjModel == null)
        {
            return;
        }
        SkinnedMeshRenderer[] renderers = m_FakeObj.FakeObjModel.GetComponentsInChildren<SkinnedMeshRenderer>(true);
        EffectSettingCollection[] effectSettings = m_FakeObj.FakeObjModel.GetComponentsInChildren<EffectSettingCollection>(true);

        int nGray = bGray ? 1 : 0;
        for (int nIndex = 0; nIndex < renderers.Length; nIndex++)
        {
            // The renderer's current block is fetched first so that other per-renderer overrides
            // survive the two SetFloat calls.
            renderers[nIndex].GetPropertyBlock(m_Prop);
            m_Prop.SetFloat(ShaderProp.GrayRange, (float)nGray);
            m_Prop.SetFloat(ShaderProp.GrayValue, (float)nGray);
            renderers[nIndex].SetPropertyBlock(m_Prop);
        }

        for (int nIndex = 0; nIndex < effectSettings.Length; nIndex++)
        {
            effectSettings[nIndex].gameObject.SetActive(!bGray);
        }
    }

    /// <summary>
    /// Stops the model's configured animation if it is already playing, then plays it again from
    /// the start; used when the XinWu is unlocked.
    /// </summary>
    private void ResetModelAnim()
    {
        if (m_FakeObj.FakeObjModel == null)
        {
            return;
        }

        Shark.FB_Animation animItem = FB_AnimationProvider.Instance.GetDataById(m_FakeObj.AnimaId);
        Animation anim = m_FakeObj.ObjAnim.AnimLogic.Animation;
        if (anim.IsPlaying(animItem.AinmName))
        {
            anim.Stop();
        }
        m_FakeObj.PlayAnim();
    }

    /// <summary>
    /// Fills the attribute and next-delta labels, sets m_bMax and the panel layout, and sums combat
    /// power as value times the attribute's power Ratio.
    /// </summary>
    private void UpdateAttr(bool bLevel)
    {
        float fCombatPower = 0;
        Shark.FB_MarryXinWuBase CurData = m_CurData;
        if(m_CurData == null)
        {
            return;
        }
        bool bMax = false;
        
        // The next level's row decides both the "+" deltas and whether the XinWu is at max level.
        Shark.FB_MarryXinWuBase nextData = FB_MarryXinWuBaseProvider.Instance.GetDataById(vMarryData.XinWuLevel + 1);
        if(nextData == null)
        {
            bMax = true;
            m_NextAttrRoot.SetActive(false);
        }
        m_bMax = bMax;
        m_LevelUpPanel.SetActive(!m_bMax);
        m_MaxSp.SetActive(m_bMax);
        for (int nIndex = 0; nIndex < CurData.AttrIDListLength; nIndex++)
        {
            if (CurData.GetAttrIDList(nIndex) != -1)
            {
                Shark.FB_AttrPowerBase attrPowerBase = FB_AttrPowerBaseProvider.Instance.GetDataById(CurData.GetAttrIDList(nIndex));
                if(vMarryData.XinWuStatus)
                {
                    fCombatPower += CurData.GetAttrValueList(nIndex) * attrPowerBase.Ratio;
                }
                else
                {
                    // While locked, combat power is summed from the next level's values, so the
                    // figure shows what unlocking would give.
                    fCombatPower += nextData.GetAttrValueList(nIndex) * attrPowerBase.Ratio;
                }
                string strValue = UIManager.GetAttrValueTxt(CurData.GetAttrValueList(nIndex), (Shark.EPropertyType)CurData.GetAttrIDList(nIndex));
                UIManager.SetLabel(m_AttrValue[nIndex], strValue);
                if(!bMax)
                {
                    // For example, a current value of 100 and a next value of 130 shows "+30"; a
                    // zero delta hides the label.
                    int nNextValue = nextData.GetAttrValueList(nIndex) - CurData.GetAttrValueList(nIndex);
                    if (nNextValue != 0)
                    {
                        if (!m_NextAttrValue[nIndex].gameObject.activeSelf)
                        {
                            m_NextAttrValue[nIndex].gameObject.SetActive(true);
                        }
                        if (bLevel)
                        {
                            // The first level-up creates the effect under its holder, and later
                            // level-ups replay it by toggling the holder.
                            if (m_AttrEffect[nIndex].transform.childCount == 0)
                            {
                                GameObject.Instantiate(m_AttrEffectPrefab, m_AttrEffect[nIndex].transform);
                            }
                            else
                            {
                                m_AttrEffect[nIndex].gameObject.SetActive(false);
                                m_AttrEffect[nIndex].gameObject.SetActive(true);
                            }
                        }
                        strValue = UIManager.GetAttrValueTxt(nNextValue, (Shark.EPropertyType)CurData.GetAttrIDList(nIndex));
                        UIManager.SetLabel(m_NextAttrValue[nIndex], "+" + strValue);
                    }
                    else
                    {
                        m_NextAttrValue[nIndex].gameObject.SetActive(false);
                    }
                }
                else
                {
                    m_NextAttrValue[nIndex].gameObject.SetActive(false);
                }
            }
        }
        // Special attributes add to combat power and play effects only when the player has a
        // partner; their values are shown either way.
        bool bPartner = vPlayData.PartnerGuid > 0;
        for (int nIndex = 0; nIndex < CurData.SpecAttrIDListLength; nIndex++)
        {
            if (CurData.GetSpecAttrIDList(nIndex) != -1)
            {
                if(bPartner)
                {
                    Shark.FB_AttrPowerBase attrPowerBase = FB_AttrPowerBaseProvider.Instance.GetDataById(CurData.GetSpecAttrIDList(nIndex));
                    fCombatPower += CurData.GetSpectAttrValueList(nIndex) * attrPowerBase.Ratio;
                }

                string strValue = UIManager.GetAttrValueTxt(CurData.GetSpectAttrValueList(nIndex), (Shark.EPropertyType)CurData.GetSpecAttrIDList(nIndex));
                UIManager.SetLabel(m_SpecAttrValue[nIndex], strValue);
                if (!bMax)
                {
                    int nNextValue = nextData.GetSpectAttrValueList(nIndex) - CurData.GetSpectAttrValueList(nIndex);
                    if (nNextValue != 0)
                    {
                        if (!m_NextSpectAttrValue[nIndex].gameObject.activeSelf)
                        {
                            m_NextSpectAttrValue[nIndex].gameObject.SetActive(true);
                        }
                        if (bLevel & bPartner)
                        {
                            if (m_SpecAttrEffect[nIndex].transform.childCount == 0)
                            {
                                GameObject.Instantiate(m_AttrEffectPrefab, m_SpecAttrEffect[nIndex].transform);
                            }
                            else
                            {
                                m_SpecAttrEffect[nIndex].gameObject.SetActive(false);
                                m_SpecAttrEffect[nIndex].gameObject.SetActive(true);
                            }
                        }
                        
                        strValue = UIManager.GetAttrValueTxt(nNextValue, (Shark.EPropertyType)CurData.GetSpecAttrIDList(nIndex));
                        UIManager.SetLabel(m_NextSpectAttrValue[nIndex], "+" + strValue);
                    }
                    else
                    {
                        m_NextSpectAttrValue[nIndex].gameObject.SetActive(false);
                    }
                }
                else

                {
                    m_NextSpectAttrValue[nIndex].gameObject.SetActive(false);
                }  
            }
        }
        // The float sum is truncated toward zero by the cast.
        m_Combat.SetCombat((long)fCombatPower);
        UIManager.SetLabel(m_LevelLabel, "Lv." + CurData.Level);
    }

    /// <summary>
    /// Draws the bar from nOldExp, the animated value, not from the stored experience, so
    /// UpdateExpEffect can call this every frame.
    /// </summary>
    private void UpdateCurExp()
    {
        if(m_bMax)
        {
            return;
        }
        float fPercent;
        if(!vMarryData.XinWuStatus)
        {
            if (m_ExpBarRoot.gameObject.activeSelf)
            {
                m_ExpBarRoot.SetActive(false);
            }
            return;
        }
        if(!m_ExpBarRoot.gameObject.activeSelf)
        {
            m_ExpBarRoot.SetActive(true);
        }
        Shark.FB_MarryXinWuBase curData = m_CurData;
        if(curData == null)
        {
            return;
        }
        int nMaxExp = curData.Exp;
        int nCurExp = nOldExp;
        // The ratio is clamped so a value past the cap still shows a full bar, for example 250 of
        // 200 gives 1.
        fPercent = (float)nCurExp / (float)nMaxExp;
        fPercent = Mathf.Clamp01(fPercent);
        System.Text.StringBuilder builder = MyStrBuilder.Get();
        // NGUI color tags color the current value and the cap differently.
        string str = builder
            .Append("[FBFFFF]")
            .Append(nCurExp.ToString())
            .Append("/")
            .Append("[B8D7FF]")
            .Append(nMaxExp.ToString())
            .ToString();
        MyStrBuilder.Recycle(builder);
        UIManager.SetLabel(m_ExpLabel, str);
        // An empty bar hides both the bar and the glow instead of drawing a zero-length sprite.
        if (fPercent > float.Epsilon)
        {
            m_ExpBar.Set(fPercent, true);
            if (!m_ExpBar.gameObject.activeSelf)
            {
                m_ExpBar.gameObject.SetActive(true);
            }
            if(!m_ExpEffect.activeSelf)
            {
                m_ExpEffect.SetActive(true);
            }
            // The glow sits at the fill edge: with minWidth 20, width 420 and percent 0.5, x = 20
            // + 400 * 0.5 = 220.
            m_ExpEffect.transform.localPosition = new Vector3(m_ExpSp.minWidth + (m_ExpSp.width - m_ExpSp.minWidth) * fPercent, 0, 0);
        }
        else
        {
            if(m_ExpBar.gameObject.activeSelf)
            {
               m_ExpBar.gameObject.SetActive(false);
            }
            if(m_ExpEffect.activeSelf)
            {
                m_ExpEffect.SetActive(false);
            }
            
        }
    }

    /// <summary>
    /// Shows the current level's cost item with its backpack count, reusing the control's existing
    /// CItem where one exists.
    /// </summary>
    private void UpdateCostItem()
    {
        if(m_bMax)
        {
            return;
        }
        Shark.FB_MarryXinWuBase curData = m_CurData;
        if (curData == null)
        {
            return;
        }
        int nCostItemId = curData.PayItemID;
        int nCount = vPlayData.BackPack.GetItemCountByDataId(nCostItemId);
        CItem item = m_ItemCtrl.Item;
        if (item == null)
        {
            item = new CItem();
        }
        // The old item's state is cleared only when the cost item changes between levels.
        if (item.ItemId != nCostItemId)
        {
            item.CleanUp();
        }
        item.ItemId = nCostItemId;
        item.ItemCount = nCount;
        // One cost item is needed per request.
        m_ItemCtrl.SetNeedCount(1);
        m_ItemCtrl.ChangeItem(item, m_BitNum);

        m_ItemCtrl.SetBtnOnClickNoneBtn();
    }

    /// <summary>
    /// A manual update always replays the consume effect. A quick update replays it at most once
    /// every 0.5 s, so updates 0.1 s apart restart it only every fifth time.
    /// </summary>
    private void ShowAddExpEffect(bool bQuick, bool bLevelUp)
    {
        if(!bQuick)
        {
            m_ItemDelEffectParent.SetActive(false);
            m_ItemDelEffectParent.SetActive(true);
        }
        else
        {
            if(m_DelEffectTime < Time.time)
            {
                m_DelEffectTime = Time.time + 0.5f;
                m_ItemDelEffectParent.SetActive(false);
                m_ItemDelEffectParent.SetActive(true);
            }
        }
        // When the level changed, the model effect comes later from ShowLevelUpEffect as the
        // animation crosses each level.
        if(!bLevelUp)
        {
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_qyxw_shengji_02",
                m_ModelEffect, 0, XINWUEffect, 2000);
        }
    }

    /// <summary>
    /// Called once per level the animation crosses. bUnLock is true when the animation reaches
    /// level 1, and bLevelStep when the step differs from the one shown before the animation.
    /// </summary>
    private void ShowLevelUpEffect(bool bUnLock, bool bLevelStep)
    {
        EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_jindutiao_01",
                m_ExpLevelUpEffectParent, 0, XINWUEffect, 3000);
        if (bUnLock)
        {
            // Unlocking removes the gray, restarts the model animation and turns on the background
            // effect before playing the activation effect.
            SetModelGray(false);
            ResetModelAnim();
            m_BgEffect.SetActive(true);
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_qyxw_jihuo_01",
                m_ModelEffect, 0, XINWUEffect, 5000);
        }
        else
        {
            if (bLevelStep)
            {
                EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_qyxw_shengjie_01",
                    m_ModelEffect, 0, XINWUEffect, 3000);
            }
            else
            {
                EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_qyxw_shengji_01",
                    m_ModelEffect, 0, XINWUEffect, 3000);
            }
        }
    }

    /// <summary>
    /// Hides every effect this panel can show, including those created through EffectManager under
    /// the XINWUEffect group.
    /// </summary>
    private void HideAllEffect()
    {
        for (int nIndex = 0; nIndex < m_AttrEffect.Length; nIndex++)
        {
            m_AttrEffect[nIndex].SetActive(false);
        }
        for (int nIndex = 0; nIndex < m_SpecAttrEffect.Length; nIndex++)
        {
            m_SpecAttrEffect[nIndex].SetActive(false);
        }
        m_ItemDelEffectParent.SetActive(false);
        EffectManager.Instance.RemoveByGroupName(XINWUEffect);
        for (int nIndex = 0; nIndex < m_FlowerEffect.Length; nIndex++)
        {
            m_FlowerEffect[nIndex].SetActive(false);
        }
    }

    /// <summary>
    /// Runs each frame while an update is pending and adds Speed * deltaTime, at least 1, to the
    /// shown experience. Crossing the cap while below the target level resets the bar to 0 and
    /// applies one level. The animation stops when no level remains and the target experience is
    /// reached, and then it resyncs from the stored data.
    /// </summary>
    private void UpdateExpEffect()
    {
        if (!IsShowExpEffect)
        {
            return;
        }
        if (m_CurData == null)
        {
            return;
        }
        // For example, with Exp 200, Speed is 1000; at 60 fps, 1000 * 0.0167 rounds to 17, so the
        // bar fills in about 12 frames.
        nOldExp += Mathf.Max(1, Convert.ToInt32(Speed * Time.deltaTime));
        bool bLevel = (nOldLevel < nNewLevel);
        // Read before UpdateLevelUpXinWuData replaces m_CurData, so this frame compares against
        // the cap of the level being left.
        int nMaxExp = m_CurData.Exp;
        if (bLevel && nOldExp >= nMaxExp)
        {
            // Overflow past the cap is dropped. For example, level 3 at 150 of 200 with a target
            // of level 4 at 50 fills to 200, drops to 0 at level 4, then rises to 50.
            nOldExp = 0;
            nOldLevel++;
            UpdateLevelUpXinWuData(nOldLevel);
            // Once the stored level is reached, the rest of this frame animates toward nNewExp
            // instead of another cap.
            if (nOldLevel >= vMarryData.XinWuLevel)
            {
                bLevel = false;
            }
        }
        UpdateCurExp();
        if (bLevel == false && nOldExp >= nNewExp)
        {
            IsShowExpEffect = false;
            // Resyncs nOldExp to the stored value, which corrects any overshoot from the last
            // increment, and refreshes the cost item and red points.
            UpdateAddExpXinWuData();
        }
    }
    #endregion

    #region Btn响应方法
    /// <summary>
    /// Timer callback used by auto mode: sends quick requests without the click sound.
    /// </summary>
    private void LevelUpBtnOnClick(object obj)
    {
        LevelUp(true);
    }

    /// <summary>
    /// Button handler: plays the click sound and sends a normal request.
    /// </summary>
    private void LevelUpBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        LevelUp(false);
    }

    private void LevelUp(bool bQuick)
    {
        // A failed check also ends auto mode, so running out of cost items stops the timer.
        if (!CanAddExp())
        {
            if(bAuto)
            {
                CancelAutoBtnOnClick();
            }
            return;
        }
        Shark.CG_MarryXinWuLevelUp_Ask ask = new Shark.CG_MarryXinWuLevelUp_Ask();
        ask.IsQuick = bQuick;
        Shark.NetworkSystem.Instance.SendMessage(ask);
    }

    /// <summary>
    /// Auto mode needs the XinWu unlocked and at least one cost item. It swaps to the cancel
    /// button, disables manual level-up, and starts a timer that repeats every 0.1 s with no count
    /// limit.
    /// </summary>
    private void AutoBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        if (!vMarryData.XinWuStatus)
        {
            MessageTipManager.ShowTips(2030492);
            return;
        }
        if (!CanAddExp())
        {
            return;
        }
        bAuto = true;
        m_AutoButton.gameObject.SetActive(false);
        m_CancelAutoButton.gameObject.SetActive(true);
        UIManager.SetLabelColor(m_LevelUpBtnLabel, "[2d303cff]");
        m_LevelUpButton.isEnabled = false;
        nTimeId = CreateAndAddTimer(fTime :0f, fInterval:0.1f, nCount : -1, func:LevelUpBtnOnClick);
    }

    /// <summary>
    /// Also called from OnDisable, LevelUp and UpdateXinWuData, so stopping auto for any reason
    /// plays the click sound as well.
    /// </summary>
    public void CancelAutoBtnOnClick()
    {
        bAuto = false;
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        m_AutoButton.gameObject.SetActive(true);
        m_CancelAutoButton.gameObject.SetActive(false);
        UIManager.SetLabelColor(m_LevelUpBtnLabel, "[66362Fff]");
        m_LevelUpButton.isEnabled = true;
        RemoveTimer(nTimeId);
    }

    public void UnLockXinWuOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // The check covers the current level's cost item, not m_nUnLockItemId, which is only sent
        // in the request.
        if (CanUnLockXinWu())
        {
            Shark.CG_ActiveMarryXinWu_Ask ask = new Shark.CG_ActiveMarryXinWu_Ask();
            ask.Itemid = m_nUnLockItemId;
            Shark.NetworkSystem.Instance.SendMessage(ask);
        }
    }

    /// <summary>
    /// Checks that data and the item control are ready and that the backpack holds at least one of
    /// the current level's cost item. The shown tip depends on whether the XinWu is unlocked.
    /// </summary>
    private bool CanAddExp()
    {
        if (vMarryData == null)
        {
            return false;
        }
        if (m_ItemCtrl == null)
        {
            return false;
        }
        if (m_ItemCtrl.Item == null)
        {
            return false;
        }
        // The row is looked up from the stored level here, not from m_CurData, which can lag
        // during the animation.
        Shark.FB_MarryXinWuBase curData = FB_MarryXinWuBaseProvider.Instance.GetDataById(vMarryData.XinWuLevel);
        if (curData == null)
        {
            return false;
        }

        if (vPlayData.BackPack.GetItemCountByDataId(curData.PayItemID) <= 0)
        {
            if(vMarryData.XinWuStatus)
            {
                MessageTipManager.ShowTips(2030437);
            }
            else
            {
                MessageTipManager.ShowTips(2030436);
            }
            return false;
        }
        return true;
    }

    private bool CanUnLockXinWu()
    {
        // Unlocking an XinWu that is already unlocked shows a tip and sends nothing.
        if(vMarryData.XinWuStatus)
        {
            MessageTipManager.ShowTips(2030464);
            return false;
        }

        return CanAddExp();
    }
    #endregion

    #region 红点
    /// <summary>
    /// Shows the level-up red point when unlocked, or the unlock red point when locked, whenever at
    /// least one cost item is held; it does nothing at max level.
    /// </summary>
    private void UpdateRedPoint()
    {
        if(m_bMax)
        {
            return;
        }
        // The row is used without a null check, which holds only because m_bMax was checked above.
        int nPayItemId = FB_MarryXinWuBaseProvider.Instance.GetDataById(vMarryData.XinWuLevel).PayItemID;
        int nCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(nPayItemId);
        if(vMarryData.XinWuStatus)
        {
            m_LevelRedPoint.SetActive(nCount >= 1);
        }
        else
        {
            m_UnLockRedPoint.SetActive(nCount >= 1);
            // The unlock button effect is created only when its root has no children, so this
            // method adds at most one instance and never removes it.
            if(nCount >= 1 && m_UnLockBtnEffectRoot.transform.childCount == 0)
            {
                GameObject.Instantiate(m_UnLockBtnEffectPrefab, m_UnLockBtnEffectRoot.transform);
            }
        }
    }
}
#endregion

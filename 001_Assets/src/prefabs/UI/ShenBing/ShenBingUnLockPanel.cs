/*
 * Drives the panel that unseals a god weapon by spending cost items. InitPanel loads the config
 * for one artifact ID and fills the titles, attributes and progress readout. The unlock button, or
 * a repeating auto timer, sends level-up requests to the server. Replies arrive through
 * Event_UpdateGodEngineryPanel, which sets a new target experience, and Update then animates the
 * bar each frame until it reaches that target or the weapon's level becomes nonzero. State is
 * keyed by the weapon's Order into the player data pool's GodEnginery arrays, and InitPanel must
 * run before any click or event.
 */
using UnityEngine;
using Shark;
using Object = UnityEngine.Object;
using System;
using System.Collections;
using System.Collections.Generic;

public class ShenBingUnLockPanel : ComponentBase
{
    #region 界面属性

    private UISprite m_Name;

    private UILabel m_Desc;

    private UILabel m_Title;

    private UILabel m_SubTitle;

    private UILabel m_ProgressLabel;

    private UILabel[] m_AtrNames;
    private UILabel[] m_AtrValues;
    /// <summary>
    /// Size of the attribute arrays; InitInspector fills exactly slots 0 and 1, so changing this
    /// needs matching inspector entries.
    /// </summary>
    private int AtrCount = 2;
    /// <summary>
    /// Stays -1 until InitPanel sets the artifact ID.
    /// </summary>
    private int nCurID = -1;
    /// <summary>
    /// Id of the auto-unlock timer, kept so CancelAutoUnLock can remove it.
    /// </summary>
    private int nTimeId = -1;
    /// <summary>
    /// Cost quality index sent with level-up requests; -1 means no usable cost item was found.
    /// </summary>
    private int nCurIndex = -1;

    //底部按钮界面部分
    private GameObject m_BtnPanel;
    //神器提升底部显示部分
    private GameObject m_UnLockSp;
    //属性信息
    private GameObject[] m_Atrs;
    private GameObject m_RedPoint;

    private UIButton m_AutoButton;

    private UIButton m_CancelAutoButton;

    //升级按钮点击
    private UIButton m_UnLockButton;

    private ShenBingItensifyLogic m_ShengBingLogic;

    //神器信息
    private FB_GodWeaponBase nCurData;
    //第一级数据
    private FB_GodWeaponLevel nFirstLevelData;
    private FB_ArtifactBase nCurArtifactData;

    private UIProgressBar m_ExpBar;

    private GameObject m_LevelUpEffectParent;

    private GameObject m_JinDuEffectParent;
    /// <summary>
    /// True while Update animates nOldExp toward nNewExp.
    /// </summary>
    private bool IsUpdateExp;
    /// <summary>
    /// Value currently shown on the bar, which moves toward nNewExp during the animation.
    /// </summary>
    private int nOldExp;
    private int nNewExp;
    /// <summary>
    /// Exp of the first-level config, used as the full bar by UpdateExp.
    /// </summary>
    private int maxExp;
    private UISprite m_ExpSp;
    private bool isAuto;
    private ArtifactData ArtifactData { get { return GameManager.gameManager.PlayerDataPool.ArtifactData; } }

    #endregion

    private Dictionary<int, int> CostItemDic = new Dictionary<int, int>();

    private GameObject m_jieFengEffectRoot;

    #region Base Func
    /// <summary>
    /// The arrays must exist before InitInspector writes into them. Awake also registers the event
    /// handler by calling OnEnable and creates a per-frame timer that drives Update.
    /// </summary>
    public override void Awake()
    {
        m_AtrNames = new UILabel[AtrCount];
        m_AtrValues = new UILabel[AtrCount];
        m_Atrs = new GameObject[AtrCount];
        InitInspector();

        OnEnable();

        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int, bool>(EEventType.Event_UpdateGodEngineryPanel, UpdateUnLockPanel);

    }

    /// <summary>
    /// Stops auto mode and any running bar animation before unregistering, so a hidden panel is not
    /// left running a timer or handling events.
    /// </summary>
    public override void OnDisable()
    {
        if (isAuto)
        {
            CancelAutoUnLock();
        }
        IsUpdateExp = false;
        CEventManager.Instance.UnRegisterEvent<int, bool>(EEventType.Event_UpdateGodEngineryPanel, UpdateUnLockPanel);
    }

    public override void OnDestroy()
    {
        // Reuses OnDisable so destruction also cancels auto mode and unregisters the handler.
        OnDisable();
    }

    /// <summary>
    /// 解析组件类型
    /// </summary>
    private void InitInspector()
    {
        // Components are bound by fixed positions in the prefab's attribute lists, so reordering
        // those lists in the prefab breaks these bindings.
        AttributeList Atributelist = GetAttrList();

        m_ExpSp = Atributelist.m_lstSprite[0];
        m_Desc = Atributelist.m_lstLabel[0];

        //神器名字
        m_Title = Atributelist.m_lstLabel[1];
        //神器描述
        m_SubTitle = Atributelist.m_lstLabel[2];

        m_ProgressLabel = Atributelist.m_lstLabel[3];
        //底部显示属性
        m_AtrNames[0] = Atributelist.m_lstLabel[4];
        m_AtrNames[1] = Atributelist.m_lstLabel[5];

        m_AtrValues[0] = Atributelist.m_lstLabel[6];
        m_AtrValues[1] = Atributelist.m_lstLabel[7];

        m_BtnPanel = Atributelist.m_lstGameObj[1];
        m_UnLockSp = Atributelist.m_lstGameObj[2];

        m_Atrs[0] = Atributelist.m_lstGameObj[3];
        m_Atrs[1] = Atributelist.m_lstGameObj[4];

        m_RedPoint = Atributelist.m_lstGameObj[5];

        m_LevelUpEffectParent = Atributelist.m_lstGameObj[7];

        m_JinDuEffectParent = Atributelist.m_lstGameObj[8];

        m_ExpBar = Atributelist.m_lstGameObj[9].GetComponent<UIProgressBar>();

        // Instantiates the effect prefabs under their parents; the level-up effect starts hidden.
        NGUITools.AddChild(m_LevelUpEffectParent, Atributelist.m_lstGameObj[10], false);
        m_LevelUpEffectParent.SetActive(false);

        NGUITools.AddChild(m_JinDuEffectParent, Atributelist.m_lstGameObj[11], false);

        m_jieFengEffectRoot = Atributelist.m_lstGameObj[12];

        //按钮
        m_AutoButton = Atributelist.m_lstUIButton[0];
        m_CancelAutoButton = Atributelist.m_lstUIButton[1];
        m_UnLockButton = Atributelist.m_lstUIButton[2];

        // Each button is wired to its handler once here.
        m_AutoButton.onClick.Add(new EventDelegate(AutoUpdateUnLock));
        m_CancelAutoButton.onClick.Add(new EventDelegate(CancelAutoUnLock));
        m_UnLockButton.onClick.Add(new EventDelegate(OnUnLockBtnOnClick));

    }
    #endregion

    public void InitPanel(int artifactID, ShenBingItensifyLogic logic)
    {
        m_ShengBingLogic = logic;
        nCurID = artifactID;
        nCurData = FB_GodWeaponBaseProvider.Instance.GetDataById(artifactID);
        nCurArtifactData = FB_ArtifactBaseProvider.Instance.GetDataById(artifactID);
        // The first-level config ID is artifactID * 10000, so artifact 3 uses 30000.
        maxExp = FB_GodWeaponLevelProvider.Instance.GetDataById(nCurID * 10000).Exp;
        // The bar starts at the stored exp, so it opens without an animation.
        nOldExp = GameManager.gameManager.PlayerDataPool.GodEngineryExp[nCurData.Order];
        if (nCurData == null || nCurArtifactData == null)
        {
            return;
        }
        nFirstLevelData = FB_GodWeaponLevelProvider.Instance.GetDataById(nCurID * 10000);
        UIManager.SetLabel(m_Title, nCurArtifactData.Title);
        UIManager.SetLabel(m_SubTitle, nCurArtifactData.SubTitle);
        UIManager.SetLabel(m_Desc, StrDictionary.GetClientDictionaryString(nCurArtifactData.DescId));
        //根据状态赋予界面
        InitAtrPanel();
        UpdateUnLockProgress();
        UpdateExp();
        m_RedPoint.SetActive(ArtifactData.ShenBingCanLevelUp(nCurID));
        m_ShengBingLogic.m_ItemDesc.transform.localPosition = Vector3.zero;

        // Takes the quality currently selected in the shared logic as the starting cost index.
        nCurIndex = m_ShengBingLogic.NQuaityID;
    }


    //刷新词条的界面函数
    private void InitAtrPanel()
    {

        // Level 0 (still sealed) shows the level 1 attributes. The config ID is artifact * 10000 +
        // level, so artifact 3 at level 0 reads 30001.
        int nLevel = GameManager.gameManager.PlayerDataPool.GodEngineryLvl[nCurData.Order];
        if (nLevel == 0)
        {
            nLevel = 1;
        }
        FB_GodWeaponLevel cfg = FB_GodWeaponLevelProvider.Instance.GetDataById(nCurID * 10000 + nLevel);
        if (cfg == null)
        {
            LogModule.ErrorLog("FB_GodWeaponLevel Data isNull");
            return;
        }

        for (int i = 0; i < m_AtrNames.Length; ++i)
        {
            int resId = cfg.GetAttrIDList(i);
            // -1 marks an unused attribute slot, which is hidden.
            if (resId == -1)
            {
                m_Atrs[i].SetActive(false);
                continue;
            }

            m_Atrs[i].SetActive(true);

            string atrname = UIManager.GetAttrNameById(resId);

            UIManager.SetLabel(m_AtrNames[i], atrname);
            UITool.AdjustLabelXSpace(m_AtrNames[i], "：");
            string str = UIManager.GetAttrValueStringIncOrDel(cfg.GetAttrValueList(i), (EPropertyType)cfg.GetAttrIDList(i));
            UIManager.SetLabel(m_AtrValues[i], str);
        }
    }

    //更新解封进度
    private void UpdateUnLockProgress(bool bLevelUp = false)
    {

        // Integer percent of the first-level exp, capped at 100; for example, 450 of 600 gives 75.
        int progress = GameManager.gameManager.PlayerDataPool.GodEngineryExp[nCurData.Order] * 100 / nFirstLevelData.Exp;
        if (progress > 100)
        {
            progress = 100;
        }
        UIManager.SetLabel(m_ProgressLabel, string.Format("{0}%", progress.ToString()));

        // A nonzero level means the weapon is already unsealed, so the unlock sprite replaces the
        // buttons and auto mode stops.
        if (GameManager.gameManager.PlayerDataPool.GodEngineryLvl[nCurData.Order] != 0)
        {
            m_BtnPanel.SetActive(false);
            m_UnLockSp.SetActive(true);
            m_ShengBingLogic.m_ItemDesc.SetActive(false);
            CancelAutoUnLock();
        }
        else
        {
            m_BtnPanel.SetActive(true);
            m_UnLockSp.SetActive(false);
            m_ShengBingLogic.m_ItemDesc.SetActive(true);
        }
    }

    /// <summary>
    /// Timer callback form of the click handler; it ignores its argument.
    /// </summary>
    public void OnUnLockBtnOnClick(object obj)
    {
        OnUnLockBtnOnClick();
    }
    public void OnUnLockBtnOnClick()
    {

        if (gameObject == null)
        {
            return;
        }

        // Once the stored exp reaches the full first-level amount, the request is sent at once
        // with the current quality and the item check is skipped.
        if (GameManager.gameManager.PlayerDataPool.GodEngineryExp[nCurData.Order] * 100 / nFirstLevelData.Exp >= 100)
        {
            CG_LevelUpGodEnginery_Ask levelUpdata = new CG_LevelUpGodEnginery_Ask();
            levelUpdata.Index = nCurID;
            levelUpdata.Quality = nCurIndex;
            NetworkSystem.Instance.SendMessage(levelUpdata);
            return;
        }


        if (nCurIndex == -1)
        {
            if (isAuto)
            {
                CancelAutoUnLock();
            }
            MessageTipManager.ShowTips(2108);
            return;
        }

        int nSelectIndex = m_ShengBingLogic.NQuaityID;
        nCurIndex = nSelectIndex;
        // If the selected quality has none in the backpack, the highest other index with stock is
        // chosen. The selection changes but no request is sent on this call, so the next click or
        // timer tick sends it.
        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(nCurData.GetItemIDList(nSelectIndex)) == 0)
        {
            nCurIndex = -1;
            int nCount = -1;
            int nMaxIndex = -1;
            for (int i = nCurData.ItemIDListLength - 1; i >= 0; i--)
            {
                if (i != nSelectIndex)
                {
                    nCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(nCurData.GetItemIDList(i));
                    if (nCount > 0)
                    {
                        nMaxIndex = i;
                        nCurIndex = nMaxIndex;
                        break;
                    }
                }
            }
            // nCount holds the last count checked, so it is positive only when the loop stopped on
            // a hit.
            if (nCount > 0)
            {
                m_ShengBingLogic.ChangeSelectItem(nMaxIndex);
                return;
            }
            else
            {
                MessageTipManager.ShowTips(2108);
                m_ShengBingLogic.UpdateSelectCostItem(false);
                return;
            }
        }
        m_ShengBingLogic.isInit = false;
        CG_LevelUpGodEnginery_Ask levelUp = new CG_LevelUpGodEnginery_Ask();
        levelUp.Index = nCurID;
        levelUp.Quality = nCurIndex;
        NetworkSystem.Instance.SendMessage(levelUp);

    }

    //刷新解封进度和神器属性函数刷新面板信息
    void UpdateUnLockPanel(int index, bool isMark)
    {
        // Handler for Event_UpdateGodEngineryPanel; events for other weapons, matched by Order,
        // are ignored.
        if (nCurData.Order != index)
        {
            return;
        }
        // Sets the animation target; Update then moves nOldExp toward nNewExp.
        IsUpdateExp = true;
        nNewExp = GameManager.gameManager.PlayerDataPool.GodEngineryExp[nCurData.Order];
        m_RedPoint.SetActive(ArtifactData.ShenBingCanLevelUp(nCurID));
        m_ShengBingLogic.UpdateSelectCostItem(true);
        InitAtrPanel();
    }

    #region 神器解封+按钮自动解封
    /// <summary>
    /// Auto mode needs stock of the selected quality. It swaps the buttons, disables manual unlock
    /// and starts the repeating timer through a coroutine.
    /// </summary>
    public void AutoUpdateUnLock()
    {
        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(nCurData.GetItemIDList(m_ShengBingLogic.NQuaityID)) == 0)
        {
            MessageTipManager.ShowTips(2108);
            return;
        }
        isAuto = true;
        m_AutoButton.gameObject.SetActive(false);
        m_CancelAutoButton.gameObject.SetActive(true);
        m_UnLockButton.isEnabled = false;
        m_ShengBingLogic.isInit = false;
        StartCoroutineManager.inst.StartCoroutine(StartAuto());
    }

    public IEnumerator StartAuto()
    {
        // Waits one frame before creating the timer whose callback is the unlock click.
        yield return null;
        nTimeId = CreateAndAddTimer(0, 0.2f, -1, false, OnUnLockBtnOnClick, null);
    }

    public void CancelAutoUnLock()
    {
        isAuto = false;
        m_AutoButton.gameObject.SetActive(true);
        m_CancelAutoButton.gameObject.SetActive(false);
        m_UnLockButton.isEnabled = true;
        RemoveTimer(nTimeId);
    }

    /// <summary>
    /// Returns true when any of the weapon's cost items is in the backpack.
    /// </summary>
    private bool ShowRedPoint()
    {
        int count = 0;
        for (int i = 0; i < nCurData.ItemIDListLength; i++)
        {
            int itemId = nCurData.GetItemIDList(i);
            if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(itemId) > 0)
            {
                count++;
            }
        }
        if (count == 0)
        {
            return false;
        }
        return true;
    }
    #endregion

    #region 进度条动画
    public override void Update()
    {
        if (!IsUpdateExp) return;
        bool bLevelUp = GameManager.gameManager.PlayerDataPool.GodEngineryLvl[nCurData.Order] != 0;

        // Advances at least 1 per frame. NSpeed * deltaTime is rounded by Convert.ToInt32, so 300
        // * 0.016 = 4.8 gives 5.
        nOldExp = nOldExp + Mathf.Max(1, Convert.ToInt32(m_ShengBingLogic.NSpeed * Time.deltaTime));
        // A nonzero level ends the animation, stops auto mode, switches to the level-up panel and
        // plays the unseal effect.
        if (bLevelUp)
        {
            IsUpdateExp = false;
            CancelAutoUnLock();
            CEventManager.Instance.FireEvent(EEventType.Event_ArtifactSwitchLevelUpPanel);
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_jiefeng_01", m_jieFengEffectRoot, 0, "BG_UI_jiefeng", 1600, null, false);
        }
        else if (nOldExp >= nNewExp)
        {
            IsUpdateExp = false;
            nOldExp = nNewExp;
            m_BtnPanel.SetActive(true);
            m_UnLockSp.SetActive(false);
            m_ShengBingLogic.m_ItemDesc.SetActive(true);
        }
        UpdateExp();
    }

    void UpdateExp()
    {
        // Float division feeds the bar and an integer percent feeds the label, both measured
        // against the first-level exp.
        float v = (float)nOldExp / maxExp;
        m_ExpBar.value = v;
        int progress = nOldExp * 100 / maxExp;
        if (progress > 100)
        {
            progress = 100;
        }
        UIManager.SetLabel(m_ProgressLabel, string.Format("{0}%", progress.ToString()));
        // The progress effect shows only while the bar is above zero.
        m_JinDuEffectParent.SetActive(v > float.Epsilon);
        // Places the effect along the sprite at minWidth + (width - minWidth) * v, capped at
        // width; with minWidth 20, width 420 and v 0.5 it sits at 220.
        float d = Mathf.Min(m_ExpSp.minWidth + (m_ExpSp.width - m_ExpSp.minWidth) * v, m_ExpSp.width);
        Vector3 pos = new Vector3(d, 0, 0);
        m_JinDuEffectParent.transform.localPosition = pos;
    }
    #endregion

}

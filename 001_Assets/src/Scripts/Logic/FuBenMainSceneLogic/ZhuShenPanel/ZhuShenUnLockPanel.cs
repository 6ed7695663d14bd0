/*
 * Unlock view for one god weapon. It shows the current level's attributes and the progress toward
 * the Exp of the level-0 row. It sends CG_LevelUpGodEnginery_Ask either on a click or repeatedly
 * from a timer in auto mode. It reads the selected cost index and bar speed from the parent
 * ZhuShenPanelLogic, and it calls back into the parent to switch or refresh the selected slot.
 * When Event_UpdateGodEngineryPanel fires, the new exp becomes a target that Update animates
 * toward each frame. Once the level turns nonzero, Update ends auto mode and fires
 * Event_ArtifactSwitchLevelUpPanel. InitPanel must run before any button or event, because they
 * use nCurData and nFirstLevelData.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Shark;
using Games.Item;
using UnityEngine;

//UI依赖这里 
public class ZhuShenUnLockPanel : ComponentBase
{
    #region const
    //战力属性个数
    private int AtrCount = 4;
    //属性
    private UISprite m_Name;
    //神兵碎片
    private int nCurID = -1;
    //进度
    private UILabel m_ProgressLabel;
    //名字
    private UILabel[] m_AtrNames;
    //属性
    private UILabel[] m_AtrValues;
    //按钮
    private GameObject m_BtnPanel;
    //解锁
    private GameObject m_UnLockSp;
    //属性Label界面
    private GameObject[] m_Atrs;

    //红点
    private GameObject m_RedPoint;

    //按钮组
    private UIButton m_AutoButton;
    private UIButton m_CancelAutoButton;
    private UIButton m_UnLockButton;

    //父节点逻辑
    private ZhuShenPanelLogic m_ZhuShenLogic = null;

    /// <summary>
    /// Id of the auto-mode timer. CancelAutoUnLock removes it.
    /// </summary>
    private int nTimeId = -1;
    /// <summary>
    /// Cost index sent as Quality. It can differ from the parent's NQuaityID after the out-of-stock
    /// search in OnUnLockBtnOnClick.
    /// </summary>
    private int nCurIndex = -1;

    //解锁消耗
    private Dictionary<int, int> CostItemDic = new Dictionary<int, int>();
    #endregion

    #region 界面变量
    private Shark.FB_GodWeaponBase nCurData;
    /// <summary>
    /// Level-0 row, with id nCurID * 10000. Its Exp is the total needed to unlock and the
    /// denominator of every percentage.
    /// </summary>
    private Shark.FB_GodWeaponLevel nFirstLevelData;
    private Shark.FB_ArtifactBase nCurArtifactData;

    #endregion

    #region QKShow
    private UIProgressBar m_ExpBar;
    private GameObject m_LevelUpEffectParent;
    private GameObject m_JinDuEffectParent;
    #endregion
    #region method
    /// <summary>
    /// The arrays are allocated before InitInspector, which writes into them.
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

    ArtifactData ArtifactData { get { return GameManager.gameManager.PlayerDataPool.ArtifactData; } }
    /// <summary>
    /// Event registration is paired with OnDisable. OnDisable also cancels auto mode and stops the
    /// bar animation, so neither continues while the panel is disabled.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int, bool>(EEventType.Event_UpdateGodEngineryPanel, UpdateUnLockPanel);
    }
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
        OnDisable();
    }

    /// <summary>
    /// Label and object indices are not contiguous. Attributes 2 and 3 come from labels 10 to 13
    /// and objects 13 and 14, so changes to the attribute list have to keep these indices.
    /// </summary>
    private void InitInspector()
    {
        AttributeList tmpList = GetAttrList();
        
        m_ExpSp = tmpList.m_lstSprite[0];
        m_ProgressLabel = tmpList.m_lstLabel[3];
        m_AtrNames[0] = tmpList.m_lstLabel[4];
        m_AtrNames[1] = tmpList.m_lstLabel[5];
        m_AtrNames[2] = tmpList.m_lstLabel[10];
        m_AtrNames[3] = tmpList.m_lstLabel[11];
        m_AtrValues[0] = tmpList.m_lstLabel[6];
        m_AtrValues[1] = tmpList.m_lstLabel[7];
        m_AtrValues[2] = tmpList.m_lstLabel[12];
        m_AtrValues[3] = tmpList.m_lstLabel[13];
      
        m_BtnPanel = tmpList.m_lstGameObj[1];
        m_UnLockSp = tmpList.m_lstGameObj[2];
        m_Atrs[0] = tmpList.m_lstGameObj[3];
        m_Atrs[1] = tmpList.m_lstGameObj[4];
        m_Atrs[2] = tmpList.m_lstGameObj[13];
        m_Atrs[3] = tmpList.m_lstGameObj[14];
        m_RedPoint = tmpList.m_lstGameObj[5];
        m_LevelUpEffectParent = tmpList.m_lstGameObj[7];
        m_JinDuEffectParent = tmpList.m_lstGameObj[8];
        m_ExpBar = tmpList.m_lstGameObj[9].GetComponent<UIProgressBar>();
        NGUITools.AddChild(m_LevelUpEffectParent, tmpList.m_lstGameObj[10]);
        m_LevelUpEffectParent.SetActive(false);
        NGUITools.AddChild(m_JinDuEffectParent, tmpList.m_lstGameObj[11]);
        m_jieFengEffectRoot = tmpList.m_lstGameObj[12];
        m_AutoButton = tmpList.m_lstUIButton[0];
        m_CancelAutoButton = tmpList.m_lstUIButton[1];
        m_UnLockButton = tmpList.m_lstUIButton[2];

        m_AutoButton.onClick.Add(new EventDelegate(AutoUpdateUnLock));
        m_CancelAutoButton.onClick.Add(new EventDelegate(CancelAutoUnLock));
        m_UnLockButton.onClick.Add(new EventDelegate(OnUnLockBtnOnClick));
    }

    /// <summary>
    /// Returns early if the base, artifact or level-0 row is missing, which leaves the fields
    /// partly set. nOldExp starts at the player's current exp, so the bar opens at its real
    /// position without animating. nCurIndex copies the parent's selection, so the parent's
    /// InitPanel must already have run InitCostItem.
    /// </summary>
    public void InitPanel(int artifactID , ZhuShenPanelLogic logic)
    {
        m_ZhuShenLogic = logic;
        nCurID = artifactID;
        nCurData = FB_GodWeaponBaseProvider.Instance.GetDataById(artifactID);
        nCurArtifactData = FB_ArtifactBaseProvider.Instance.GetDataById(artifactID);
        nFirstLevelData = FB_GodWeaponLevelProvider.Instance.GetDataById(nCurID * 10000);
        if (nCurData == null || nCurArtifactData==null || nFirstLevelData == null) return;
        maxExp = nFirstLevelData.Exp;
        nOldExp = GameManager.gameManager.PlayerDataPool.GodEngineryExp[nCurData.Order];
        InitAtrPanel();
        UpdateUnLockProgress();
        UpdateExp();
        m_RedPoint.SetActive(ArtifactData.ZhuShenCanLevelUp(nCurID));
        m_ZhuShenLogic.m_ItemDesc.transform.localPosition = Vector3.zero;
        nCurIndex = m_ZhuShenLogic.NQuaityID; 
    }
    /// <summary>
    /// 初始化属性面板
    /// </summary>
    void InitAtrPanel()
    {
        int tmpLevel = GameManager.gameManager.PlayerDataPool.GodEngineryLvl[nCurData.Order];
        // An unlocked weapon at level 0 shows the level 1 row's attributes.
        if (tmpLevel == 0)
        {
            tmpLevel = 1;
        }
        FB_GodWeaponLevel tmpData = FB_GodWeaponLevelProvider.Instance.GetDataById(nCurID * 10000 + tmpLevel);
        if (tmpData == null)
        {
            LogModule.ErrorLog("FB_GodWeaponLevel Data isNull");
            return;
        }
        // Attribute id -1 means the slot is empty, so that row is hidden. With ids 5, 7, -1, -1,
        // only the first two rows show.
        for (int i = 0; i < m_AtrNames.Length; i++)
        {
            int tmpID = tmpData.GetAttrIDList(i);
            //没有则隐藏及返回
            if (tmpID == -1)
            {
                m_Atrs[i].SetActive(false);
                continue;
            }
            m_Atrs[i].SetActive(true);
            //刷名字
            string str = UIManager.GetAttrNameById(tmpID);

            UIManager.SetLabel(m_AtrNames[i], str);
            UITool.AdjustLabelXSpace(m_AtrNames[i], "：");
            //刷数字
            string str2 = UIManager.GetAttrValueStringIncOrDel(tmpData.GetAttrValueList(i), (EPropertyType)tmpData.GetAttrIDList(i));
            UIManager.SetLabel(m_AtrValues[i], str2);

        }
    }

    /// <summary>
    /// Integer percent capped at 100. With an Exp of 1000, exp 350 gives 35% and exp 1200 gives
    /// 100%. Once the level is nonzero, the buttons give way to the unlocked marker, the parent's
    /// item description is hidden and auto mode stops.
    /// </summary>
    void UpdateUnLockProgress(bool bLevelUp = false)
    {
        int tmpProgress = GameManager.gameManager.PlayerDataPool.GodEngineryExp[nCurData.Order] * 100 / nFirstLevelData.Exp;
        if (tmpProgress > 100)
        {
            tmpProgress = 100;
        }
        //刷进度
        UIManager.SetLabel(m_ProgressLabel, string.Format("{0}%", tmpProgress.ToString()));
        if (GameManager.gameManager.PlayerDataPool.GodEngineryLvl[nCurData.Order] != 0)
        {
            m_BtnPanel.SetActive(false);
            m_UnLockSp.SetActive(true);
            m_ZhuShenLogic.m_ItemDesc.SetActive(false);
            CancelAutoUnLock();
        }
        else
        {
            m_BtnPanel.SetActive(true);
            m_UnLockSp.SetActive(false);
            m_ZhuShenLogic.m_ItemDesc.SetActive(true);
        }
    }

    /// <summary>
    /// Overload with an object parameter so the timer can call the handler.
    /// </summary>
    public void OnUnLockBtnOnClick(object obj)
    {
        OnUnLockBtnOnClick();
    }

    /// <summary>
    /// Checks run in order. At full progress the method sends with the remembered nCurIndex and
    /// does not check stock. With no parent selection it shows tip 2108 and stops auto mode. If the
    /// selected item is out of stock, it searches the other slots from the highest index down and
    /// switches the parent to the first stocked slot without sending; the next click or tick sends.
    /// If no slot has stock, it shows the tip, stops auto mode and refreshes the slot without the
    /// effect.
    /// </summary>
    public void OnUnLockBtnOnClick()
    {
        if (this.gameObject == null)
        {
            return;
        }
        // Integer percent is at least 100 when exp reaches Exp. For example, exp 1000 against an
        // Exp of 1000 gives 100.
        if (GameManager.gameManager.PlayerDataPool.GodEngineryExp[nCurData.Order] * 100 / nFirstLevelData.Exp >= 100)
        {
            CG_LevelUpGodEnginery_Ask tmpSendMsg = new CG_LevelUpGodEnginery_Ask();
            tmpSendMsg.Index = nCurID;
            tmpSendMsg.Quality = nCurIndex;
            NetworkSystem.Instance.SendMessage(tmpSendMsg);
            return;
        }
        else if (m_ZhuShenLogic.NQuaityID == -1)
        {
            if (isAuto)
            {
                CancelAutoUnLock();
            }
            MessageTipManager.ShowTips(2108);
            return;
        }

        nCurIndex = m_ZhuShenLogic.NQuaityID;
        //强制判断神兵原料
        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(nCurData.GetItemIDList(nCurIndex)) == 0)
        {

            nCurIndex = -1;
            int itemNumCount = -1;
            int indexTemp = -1;
            //数量不足则顺延
            for (int i = nCurData.ItemIDListLength - 1; i >= 0; i--)
            {
                if (i == m_ZhuShenLogic.NQuaityID)
                {
                    continue;
                }
                itemNumCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(nCurData.GetItemIDList(i));
                if (itemNumCount > 0)
                {
                    indexTemp = i;
                    nCurIndex = indexTemp;
                    break;
                }
            }
            // itemNumCount is above zero only if the loop broke on a stocked slot.
            if (itemNumCount > 0)
            {
                m_ZhuShenLogic.ChangeSelectItem(indexTemp);
                return;
            }
            else
            {
                if (isAuto)
                {
                    CancelAutoUnLock();
                }
                MessageTipManager.ShowTips(2108);
                m_ZhuShenLogic.UpdateSelectCostItem(false);
                return;
            }
        }

        // Clearing isInit lets the next UpdateSelectCostItem replay the slot effect.
        m_ZhuShenLogic.isInit = false;

        CG_LevelUpGodEnginery_Ask sendMsg = new CG_LevelUpGodEnginery_Ask();
        sendMsg.Index = nCurID;
        sendMsg.Quality = nCurIndex;
        NetworkSystem.Instance.SendMessage(sendMsg);
    }

    /// <summary>
    /// 收到解锁成功的回调
    /// </summary>
    void UpdateUnLockPanel(int index, bool isMark)
    {
        if (nCurData.Order != index)
        {
            return;
        }
        //刷新界面
        IsUpdateExp = true;
        nNewExp = GameManager.gameManager.PlayerDataPool.GodEngineryExp[nCurData.Order];
        m_RedPoint.SetActive(ArtifactData.ZhuShenCanLevelUp(nCurID));
        m_ZhuShenLogic.UpdateSelectCostItem();
        InitAtrPanel();
    }

    bool isAuto = false;
    /// <summary>
    /// Refuses to start while the selected item is out of stock. It swaps the auto and cancel
    /// buttons and disables manual unlock until CancelAutoUnLock restores them.
    /// </summary>
    public void AutoUpdateUnLock()
    {
        //强制判断神兵原料
        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(nCurData.GetItemIDList(m_ZhuShenLogic.NQuaityID)) == 0)
        {
            MessageTipManager.ShowTips(2108);
            return;
        }
        isAuto = true;
        m_AutoButton.gameObject.SetActive(false);
        m_CancelAutoButton.gameObject.SetActive(true);
        m_UnLockButton.isEnabled = false;
        m_ZhuShenLogic.isInit = false;
        StartCoroutineManager.inst.StartCoroutine(StartAuto());
    }

    /// <summary>
    /// The first yield delays timer creation by one frame. The timer's id is stored in nTimeId so
    /// that CancelAutoUnLock can remove it.
    /// </summary>
    public IEnumerator StartAuto()
    {
        yield return null;
        nTimeId = CreateAndAddTimer(0, 0.2f, -1, false, OnUnLockBtnOnClick);
        yield break;
    }

    /// <summary>
    /// UpdateUnLockProgress, Update and OnUnLockBtnOnClick also call this when the level changes or
    /// items run out, and those calls can happen outside auto mode.
    /// </summary>
    public void CancelAutoUnLock()
    {
        isAuto = false;
        m_AutoButton.gameObject.SetActive(true);
        m_CancelAutoButton.gameObject.SetActive(false);
        m_UnLockButton.isEnabled = true;
        RemoveTimer(nTimeId);
    }

    private bool ShowRedPoint()
    {
        int tmpCount = 0;
        for (int i = 0; i < nCurData.ItemIDListLength; i++)
        {
            //刷数字
            int itemId = nCurData.GetItemIDList(i);
            int itemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(itemId);
            if (itemCount > 0)
            {
                tmpCount++;
            }
        }
        return tmpCount != 0;
    }

    #endregion

    #region Update

    /// <summary>
    /// nOldExp is the displayed exp, nNewExp is the target, and IsUpdateExp gates the animation.
    /// </summary>
    bool IsUpdateExp = false;
    int nOldExp = 0;
    int nNewExp = 0;

    int maxExp;
    UISprite m_ExpSp;

    private GameObject m_jieFengEffectRoot;
    /// <summary>
    /// Each frame adds at least 1. At speed 200 and a deltaTime of 0.0167, 3.33 rounds to 3 per
    /// frame. A nonzero level ends the animation, stops auto mode, fires the switch event and plays
    /// the unlock effect. Otherwise, reaching the target clamps nOldExp to it and restores the
    /// buttons.
    /// </summary>
    public override void Update()
    {
        if (!IsUpdateExp)
        {
            return;
        }
        bool isMark = GameManager.gameManager.PlayerDataPool.GodEngineryLvl[nCurData.Order] != 0;
        nOldExp += Mathf.Max(1, Convert.ToInt32(m_ZhuShenLogic.NSpeed * Time.deltaTime));
        if (isMark)
        {
            IsUpdateExp = false;
            CancelAutoUnLock();
            CEventManager.Instance.FireEvent(EEventType.Event_ArtifactSwitchLevelUpPanel);
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_jiefeng_01", m_jieFengEffectRoot, 0, "BG_UI_jiefeng", 1600);
        }
        else
        {
            if (nOldExp >= nNewExp)
            {
                IsUpdateExp = false;
                nOldExp = nNewExp;
                m_BtnPanel.SetActive(true);
                m_UnLockSp.SetActive(false);
                m_ZhuShenLogic.m_ItemDesc.SetActive(true);
            }
        }
        UpdateExp();
    }

    /// <summary>
    /// Fraction is nOldExp / maxExp, and the label percent is capped at 100. The progress effect
    /// shows only above zero. Its x is minWidth + (width - minWidth) * fraction, capped at width.
    /// With a minWidth of 10, a width of 210 and fraction 0.5 the result is 110, and fraction 1.2
    /// gives 250, which is capped to 210.
    /// </summary>
    void UpdateExp()
    {
        float tmpValue = (float)nOldExp / maxExp;
        m_ExpBar.value = tmpValue;
        int tmpProgress = nOldExp * 100 / maxExp;
        if (tmpProgress > 100)
        {
            tmpProgress = 100;
        }
        //刷进度
        UIManager.SetLabel(m_ProgressLabel, string.Format("{0}%", tmpProgress.ToString()));
        m_JinDuEffectParent.SetActive(tmpValue > float.Epsilon);

        float tmpWidth = Mathf.Min(m_ExpSp.minWidth + (m_ExpSp.width - m_ExpSp.minWidth) *tmpValue, m_ExpSp.width);
        Vector3 tmpPos = new Vector3(tmpWidth, 0, 0);
        m_JinDuEffectParent.transform.localPosition = tmpPos;
    }

    #endregion
}

/*
 * Shows an artifact's upgrade view: up to four attribute rows with current and next-level values,
 * a passive skill strip with unlock levels, and an experience bar with level and exp text. A
 * level-up click or the auto timer sends a level-up request. The reply arrives as an event handled
 * by UpdateLevelUpPanel, which stores the server's new level and exp and turns on IsUpdateExp.
 * Update then moves the displayed nOldLevel/nOldExp toward nNewLevel/nNewExp frame by frame,
 * refreshing attributes, skills and effects at each level crossed. Level records are fetched by
 * artifact id times 10000 plus level, and a record whose Exp is -1 switches the bar to the
 * maximum-level display.
 */
using System;
using System.Collections;
using System.Text;
using UnityEngine;
using FastBuf;
using Shark;

public class ZhuShenLevelUpPanel : ComponentBase
{
    private ZhuShenPanelLogic m_ZhuShenLogic;
    private UILabel[] m_AtrNames;
    private UILabel[] m_AtrValues;
    private UILabel[] m_NextValues;
    private UILabel m_LevelNum;
    private UILabel m_LevelValue;
    private GameObject[] m_Atrs;
    /// <summary>
    /// Size of every per-attribute array; InitInspector fills exactly slots 0 to 3 from fixed
    /// prefab indices, so a larger value leaves unbound slots.
    /// </summary>
    private int AtrCount = 4;
    private GameObject m_SkillList;
    private Transform m_SkillListTr;
    /// <summary>
    /// Level from the most recent server reply, used by OnLevelUpBtnOnClick to check for the
    /// maximum level before sending; it is -1 until the first reply.
    /// </summary>
    private int m_TmpLevel = -1;

    private UIProgressBar m_ExpBar;
    private GameObject m_MaxSp;
    private GameObject m_CostItemDesc;
    private GameObject m_SkillRoot;
    private GameObject m_LevelUpFontParent;
    private GameObject m_LevelUpEffectParent;
    private GameObject[] m_AtrsEffectParent;
    private GameObject m_JinDuEffectParent;
    private Transform m_JinDuEffectParentTr;
    private GameObject m_RedPoint;
    private GameObject m_BtnPanel;
    private UIButton m_CancelAutoButton;
    private UIButton m_AutoButton;
    private UIButton m_LevelUpButton;
    private UISprite m_ExpSp;

    private float Speed = 200f;

    private int nCurID = -1;
    private FB_GodWeaponLevel m_CurLevelData = null;
    /// <summary>
    /// Set by UpdateLevelUpPanel and cleared once the displayed values reach the target; Update
    /// returns at once while it is false.
    /// </summary>
    private bool IsUpdateExp = false;
    private int lastOldLevel = -1;
    /// <summary>
    /// nOldLevel/nOldExp are the values currently shown and moved by Update; nNewLevel/nNewExp are
    /// the targets taken from the player data pool on each reply.
    /// </summary>
    private int nOldLevel;
    private int nOldExp;
    private int nNewLevel;
    private int nNewExp;
    /// <summary>
    /// Cost item slot for the next request; -1 marks that the last search found no cost item in
    /// stock, so the next call stops auto mode or shows the shortage tip instead of sending.
    /// </summary>
    private int nCurIndex = -1;
    /// <summary>
    /// Id of the timer created in StartAuto, removed in OnClickAutoCancel.
    /// </summary>
    private int nTimeId = -1;
    private FB_GodWeaponBase nCurData;
    private FB_GodWeaponLevel nOldLevelData;
    private FB_ArtifactBase nCurArtifactData;
    private ArtifactData ArtifactData
    {
        get { return GameManager.gameManager.PlayerDataPool.ArtifactData; }
    }

    private string m_Ji;
    private TweenPosition[] m_ArrowTween;
    private bool isAuto;

    #region Mono
    public override void Awake()
    {
        m_AtrNames = new UILabel[AtrCount];
        m_AtrValues = new UILabel[AtrCount];
        m_NextValues = new UILabel[AtrCount];
        m_Atrs = new GameObject[AtrCount];
        m_ArrowTween = new TweenPosition[AtrCount];
        m_AtrsEffectParent = new GameObject[AtrCount];
        // The arrays above must exist first, because InitInspector writes into them by slot.
        InitInspector();
        m_Ji = Utils.Ji;
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int, bool>(EEventType.Event_UpdateGodEngineryPanel, UpdateLevelUpPanel);
    }

    public override void OnDisable()
    {
        // Cancelling auto mode here removes its timer, so no requests go out while the panel is
        // hidden.
        if (isAuto)
        {
            OnClickAutoCancel();
        }
        IsUpdateExp = false;
        SetAllEffectFalse();
        CEventManager.Instance.UnRegisterEvent<int, bool>(EEventType.Event_UpdateGodEngineryPanel, UpdateLevelUpPanel);
    }

    /// <summary>
    /// Effects are removed by the same group names used when ShowLevelUpEffect, InitAtrPanel,
    /// UpdateSkill and UpdateLevelUpPanel created them.
    /// </summary>
    private void SetAllEffectFalse()
    {
        EffectManager.Instance.RemoveByGroupName("artifact_JinDuTiaoLevelUpEffect");
        EffectManager.Instance.RemoveByGroupName("artifact_shuxingtisheng");
        EffectManager.Instance.RemoveByGroupName("BG_FirstEffect");
        m_JinDuEffectParent.SetActive(false);
    }
    #endregion
    #region Init
    private void InitInspector()
    {
        // Bindings rely on fixed indices in the prefab's AttributeList: attribute slots 0-1 use
        // labels 0-5 and slots 2-3 use labels 8-13, so reordering the list breaks the mapping.
        AttributeList lAttrList = GetAttrList();
        m_ExpSp = lAttrList.m_lstSprite[0];
        m_AtrNames[0] = lAttrList.m_lstLabel[0];
        m_AtrNames[1] = lAttrList.m_lstLabel[1];
        m_AtrNames[2] = lAttrList.m_lstLabel[8];
        m_AtrNames[3] = lAttrList.m_lstLabel[9];
        m_AtrValues[0] = lAttrList.m_lstLabel[2];
        m_AtrValues[1] = lAttrList.m_lstLabel[3];
        m_AtrValues[2] = lAttrList.m_lstLabel[10];
        m_AtrValues[3] = lAttrList.m_lstLabel[11];
        m_NextValues[0] = lAttrList.m_lstLabel[4];
        m_NextValues[1] = lAttrList.m_lstLabel[5];
        m_NextValues[2] = lAttrList.m_lstLabel[12];
        m_NextValues[3] = lAttrList.m_lstLabel[13];
        m_LevelNum = lAttrList.m_lstLabel[6];
        m_LevelValue = lAttrList.m_lstLabel[7];
        m_Atrs[0] = lAttrList.m_lstGameObj[1];
        m_Atrs[1] = lAttrList.m_lstGameObj[2];
        m_Atrs[2] = lAttrList.m_lstGameObj[21];
        m_Atrs[3] = lAttrList.m_lstGameObj[22];
        m_SkillList = lAttrList.m_lstGameObj[3];
        m_SkillListTr = m_SkillList.transform;
        m_ExpBar = lAttrList.m_lstGameObj[4].GetComponent<UIProgressBar>();
        m_BtnPanel = lAttrList.m_lstGameObj[5];
        m_LevelUpFontParent = lAttrList.m_lstGameObj[6];
        m_MaxSp = lAttrList.m_lstGameObj[7];
        m_CostItemDesc = lAttrList.m_lstGameObj[8];
        m_SkillRoot = lAttrList.m_lstGameObj[9];
        m_AtrsEffectParent[0] = lAttrList.m_lstGameObj[10];
        m_AtrsEffectParent[1] = lAttrList.m_lstGameObj[11];
        m_AtrsEffectParent[2] = lAttrList.m_lstGameObj[23];
        m_AtrsEffectParent[3] = lAttrList.m_lstGameObj[24];
        m_LevelUpEffectParent = lAttrList.m_lstGameObj[13];
        m_JinDuEffectParent = lAttrList.m_lstGameObj[15];
        m_JinDuEffectParentTr = m_JinDuEffectParent.transform;
        // Instantiates game object 16 under the progress effect parent, which UpdateExp slides
        // along the bar.
        NGUITools.AddChild(m_JinDuEffectParent, lAttrList.m_lstGameObj[16]);
        m_RedPoint = lAttrList.m_lstGameObj[17];
        m_ArrowTween[0] = lAttrList.m_lstGameObj[19].GetComponent<TweenPosition>();
        m_ArrowTween[1] = lAttrList.m_lstGameObj[20].GetComponent<TweenPosition>();
        m_ArrowTween[2] = lAttrList.m_lstGameObj[25].GetComponent<TweenPosition>();
        m_ArrowTween[3] = lAttrList.m_lstGameObj[26].GetComponent<TweenPosition>();
        m_AutoButton = lAttrList.m_lstUIButton[0];
        m_CancelAutoButton = lAttrList.m_lstUIButton[1];
        m_AutoButton.onClick.Add(new EventDelegate(this.OnClickAutoLevel));
        m_CancelAutoButton.onClick.Add(new EventDelegate(OnClickAutoCancel));
        m_LevelUpButton = lAttrList.m_lstUIButton[2];
        m_LevelUpButton.onClick.Add(new EventDelegate(this.OnLevelUpBtnOnClick));
        // Every skill child shares one handler; OnSkillBtnClick tells them apart by the object
        // name that UpdateSkill assigns.
        for (int i = 0; i < m_SkillListTr.childCount; i++)
        {
            UIEventListener.Get(m_SkillListTr.GetChild(i).gameObject).onClick = OnSkillBtnClick;
        }
    }

    /// <summary>
    /// Binds the panel to one artifact; if either config record is missing it returns early and
    /// leaves the panel as it was.
    /// </summary>
    public void InitPanel(int artifactID, ZhuShenPanelLogic logic)
    {
        m_ZhuShenLogic = logic;
        IsUpdateExp = false;
        nCurID = artifactID;
        nCurData = FB_GodWeaponBaseProvider.Instance.GetDataById(artifactID);
        nCurArtifactData = FB_ArtifactBaseProvider.Instance.GetDataById(artifactID);

        if (nCurData == null || nCurArtifactData == null) return;

        // Level and exp arrays are indexed by the artifact's Order, not its id.
        nOldLevel = GameManager.Instance.PlayerDataPool.GodEngineryLvl[nCurData.Order];
        nOldExp = GameManager.Instance.PlayerDataPool.GodEngineryExp[nCurData.Order];
        // Example key: artifact 3 at level 12 reads level record 30012.
        nOldLevelData = FB_GodWeaponLevelProvider.Instance.GetDataById(nCurID * 10000 + nOldLevel);

        if (UpdateSkill() == 0)
        {  //如果技能条为空，则将进度条和消耗条下移
            Vector3 vPosi = new Vector3(0, 98, 0);
            m_CostItemDesc.transform.localPosition = vPosi;
            m_ZhuShenLogic.m_ItemDesc.transform.localPosition = vPosi;
            m_SkillRoot.SetActive(false);
        }
        else
        {
            m_CostItemDesc.transform.localPosition = Vector3.zero;
            m_ZhuShenLogic.m_ItemDesc.transform.localPosition = Vector3.zero;
            m_SkillRoot.SetActive(true);
        }

        InitAtrPanel();
        UpdateExp();
        m_RedPoint.SetActive(ArtifactData.ZhuShenCanLevelUp(nCurID));
        nCurIndex = m_ZhuShenLogic.NQuaityID;
        // Runs after UpdateExp because UpdateExp re-shows the button panel and hides the max
        // marker.
        if (nOldLevelData.Exp == -1)
        {
            InitExpBarInMax();
        }
    }
    /// <summary>
    /// Fills each row from the current level record and the record for the next level; isLevel adds
    /// a highlight effect on every row shown.
    /// </summary>
    private void InitAtrPanel(bool isLevel = false)
    {
        FB_GodWeaponLevel nNextLevelData = FB_GodWeaponLevelProvider.Instance.GetDataById(nCurID * 10000 + nOldLevel + 1);
        for (int i = 0; i < m_AtrNames.Length; i++)
        {
            int avgId = nOldLevelData.GetAttrIDList(i);
            // An attribute id of -1 marks an unused slot, which is hidden.
            if (avgId == -1)
            {
                m_Atrs[i].SetActive(false);
                continue;
            }
            m_Atrs[i].SetActive(true);
            string tmpStr = UIManager.GetAttrNameById(avgId);
            UIManager.SetLabel(m_AtrNames[i], tmpStr);
            UITool.AdjustLabelXSpace(m_AtrNames[i], "\uff1a");

            tmpStr = UIManager.GetAttrValueTxt(nOldLevelData.GetAttrValueList(i), (EPropertyType)nOldLevelData.GetAttrIDList(i));
            UIManager.SetLabel(m_AtrValues[i], tmpStr);
            // With no next-level record, as at the last level, the next-value label is hidden.
            if (nNextLevelData != null)
            {
                tmpStr = UIManager.GetAttrValueTxt(nNextLevelData.GetAttrValueList(i), (EPropertyType)nNextLevelData.GetAttrIDList(i));
                UIManager.SetLabel(m_NextValues[i], tmpStr);
                m_NextValues[i].gameObject.SetActive(true);
            }
            else
                m_NextValues[i].gameObject.SetActive(false);
            if (isLevel)
                EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_shuxingtisheng_01", m_AtrsEffectParent[i], 0, "artifact_shuxingtisheng");
            // PlayForward followed by ResetToBeginning restarts the arrow tween from its start on
            // each refresh.
            m_ArrowTween[i].PlayForward();
            m_ArrowTween[i].ResetToBeginning();
        }
    }

    /// <summary>
    /// Walks the artifact's passive skill list and needs the skill grid to have at least that many
    /// children; entries of -1 are hidden and the return value is the number shown.
    /// </summary>
    private int UpdateSkill(bool IsPlayEffect = false)
    {
        int lNum = 0;
        for (int i = 0; i < nCurData.PassiveSkillIdListLength; i++)
        {
            GameObject skill = m_SkillListTr.GetChild(i).gameObject;
            if (nCurData.GetPassiveSkillIdList(i) == -1)
            {
                skill.SetActive(false);
                continue;
            }
            lNum++;
            skill.SetActive(true);
            // The name carries the skill id so OnSkillBtnClick can parse it back.
            skill.name = nCurData.GetPassiveSkillIdList(i).ToString();
            string color = "";
            Transform lockTr = skill.transform.Find("Lock");
            if (nOldLevel >= nCurData.GetUnlockLevelList(i))
            {
                // The unlock effect plays only when the lock was still showing and the caller asks
                // for it, so each skill plays it on the level where it unlocks.
                if (lockTr.gameObject.activeSelf && IsPlayEffect)
                {
                    PlaySkillEffect(skill);
                }
                lockTr.gameObject.SetActive(false);
                // Unlocked and locked skills get different NGUI colour tags in front of their
                // unlock-level text.
                color = "[FFFFFF]";

            }
            else
            {
                lockTr.gameObject.SetActive(true);
                color = "[FF5D6B]";
            }
            FB_PassiveSkillBase skillBase = FB_PassiveSkillBaseProvider.Instance.GetDataById(nCurData.GetPassiveSkillIdList(i));
            if (skillBase != null)
            {
                UIManager.SetSkillIcon(skill.transform.Find("Icon").GetComponent<UISprite>(), skillBase.Icon);
                skill.transform.Find("Level").GetComponent<UILabel>().text = color + nCurData.GetUnlockLevelList(i).ToString() + m_Ji;
            }
        }
        // Re-lays the grid after children were shown or hidden.
        m_SkillList.GetComponent<UIGrid>().Reposition();
        return lNum;
    }
    #endregion

    public void PlaySkillEffect(GameObject vObj)
    {
        EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_jinengshengji_02", vObj, 0, "BG_FirstEffect", 5000);
    }

    public override void Update()
    {
        if (!IsUpdateExp)
            return;
        bool mark = false;
        // mark stays true while the shown level is below the server level, meaning the bar must
        // fill and roll over before the final exp can be shown.
        mark = nOldLevel < nNewLevel;
        // Example: NSpeed 300 at 0.016 s gives 4.8, which converts to 5; NSpeed 20 gives 0.32,
        // which converts to 0 and is raised to 1.
        nOldExp += Mathf.Max(1, Convert.ToInt32(m_ZhuShenLogic.NSpeed * Time.deltaTime));//每帧最少加1
        int expNeed = nOldLevelData.Exp;
        if (mark && nOldExp >= expNeed)//继续升级
        {
            // Crossing a level resets exp to 0; if no record exists for the new level, the old
            // record stays and only the number changes.
            nOldExp = 0;
            nOldLevel++;
            FB_GodWeaponLevel tmp = FB_GodWeaponLevelProvider.Instance.GetDataById(nCurID * 10000 + nOldLevel);
            if (tmp != null)
            {
                nOldLevelData = tmp;
                StringBuilder lStrBuilder = MyStrBuilder.Get();
                lStrBuilder.Append("Lv.");
                lStrBuilder.Append(nOldLevel);
                string lStr = lStrBuilder.ToString();
                MyStrBuilder.Recycle(lStrBuilder);

                UIManager.SetLabel(m_LevelNum, lStr);
            }
            InitAtrPanel(true);
            UpdateSkill(true);
            ShowLevelUpEffect();//播放升级的特效
            m_ZhuShenLogic.UpdateCombat();
            if (nOldLevel >= nNewLevel)
            {
                mark = false;
            }
            // Outside auto mode, the display jumps straight to the server level after the first
            // crossing, so a multi-level gain from one manual click shows only one rollover.
            if (!isAuto)
            {
                mark = false;
                nOldLevel = nNewLevel;
                tmp = FB_GodWeaponLevelProvider.Instance.GetDataById(nCurID * 10000 + nNewLevel);
                if (tmp != null)
                {
                    nOldLevelData = tmp;
                }
                InitAtrPanel(true);
                UpdateSkill(true);
            }
        }
        UpdateExp();
        // With no rollover pending and exp at or past the target, exp is clamped to nNewExp, the
        // text is rewritten and the animation stops.
        if (!mark && nOldExp >= nNewExp)
        {
            nOldExp = nNewExp;
            IsUpdateExp = false;
            StringBuilder lStrBuilder = MyStrBuilder.Get();
            lStrBuilder.Append("[FBFFFF]");
            lStrBuilder.Append(nOldExp.ToString());
            lStrBuilder.Append("/");
            lStrBuilder.Append("[B8D7FF]");
            lStrBuilder.Append(nOldLevelData.Exp);
            string lStr = lStrBuilder.ToString();
            MyStrBuilder.Recycle(lStrBuilder);

            UIManager.SetLabel(m_LevelValue, lStr);
        }
        // Reaching a record whose Exp is -1 ends the animation with the max display, applied after
        // UpdateExp so it is not overwritten.
        if (!mark && nOldLevelData != null && nOldLevelData.Exp == -1)
        {
            InitExpBarInMax();
            IsUpdateExp = false;
        }
    }
    /// <summary>
    /// Max display: shows the max marker, hides the buttons and exp text, and fills the bar.
    /// </summary>
    private void InitExpBarInMax()
    {
        m_MaxSp.SetActive(true);
        m_BtnPanel.SetActive(false);
        m_ExpBar.value = 1;
        m_LevelValue.gameObject.SetActive(false);
    }

    /// <summary>
    /// Fill is nOldExp over the level's Exp; for example, 30 of 120 gives 0.25.
    /// </summary>
    private void UpdateExp()
    {
        float porNum = (float)nOldExp / nOldLevelData.Exp;
        if (lastOldLevel != nOldExp)
        {
            m_ExpBar.value = porNum;
            StringBuilder lStrBuilder = MyStrBuilder.Get();
            lStrBuilder.Append("Lv.");
            lStrBuilder.Append(nOldLevel);
            string lStr = lStrBuilder.ToString();
            MyStrBuilder.Recycle(lStrBuilder);

            UIManager.SetLabel(m_LevelNum, lStr);

            lStrBuilder = MyStrBuilder.Get();
            lStrBuilder.Append("[FBFFFF]");
            lStrBuilder.Append(nOldExp.ToString());
            lStrBuilder.Append("/");
            lStrBuilder.Append("[B8D7FF]");
            lStrBuilder.Append(nOldLevelData.Exp);
            lStr = lStrBuilder.ToString();
            MyStrBuilder.Recycle(lStrBuilder);

            UIManager.SetLabel(m_LevelValue, lStr);
            // The progress effect is shown only when the fill is above zero.
            m_JinDuEffectParent.SetActive(porNum > float.Epsilon);
        }

        // The effect sits at minWidth plus the fill share of the remaining width, capped at width;
        // with minWidth 10, width 210 and fill 0.25, x is 10 + 200 × 0.25 = 60.
        float x = Mathf.Min(m_ExpSp.minWidth + (m_ExpSp.width - m_ExpSp.minWidth) * porNum, m_ExpSp.width);
        Vector3 v3 = new Vector3(x, 0, 0);
        m_JinDuEffectParentTr.localPosition = v3;
        // These are reset on every call, so any caller that needs the max display must call
        // InitExpBarInMax afterwards.
        UIChecker.SetActive(m_ZhuShenLogic.m_ItemDesc, true);
        UIChecker.SetActive(m_MaxSp, false);
        UIChecker.SetActive(m_BtnPanel, true);
    }
    #region 自动升级
    /// <summary>
    /// Overload taking an object argument; it forwards to the parameterless version.
    /// </summary>
    public void OnLevelUpBtnOnClick(object obj)
    {
        OnLevelUpBtnOnClick();
    }
    /// <summary>
    /// Reached from both the manual button and the auto timer.
    /// </summary>
    public void OnLevelUpBtnOnClick()
    {
        if (gameObject == null) return;
        // -1 is left by an earlier failed item search. Auto mode is stopped; otherwise a manual
        // click shows the shortage tip if the selected item is still absent. Nothing is sent.
        if (nCurIndex == -1)
        {
            if (isAuto) OnClickAutoCancel();
            else
            {
                //滴滴滴!材料不足!
                if (m_ZhuShenLogic.NQuaityID >= 0 && GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(nCurData.GetItemIDList(m_ZhuShenLogic.NQuaityID)) == 0)
                {
                    MessageTipManager.ShowTips(2108);
                }
            }
            return;
        }
        // The selection can change between calls, so it is read again each time.
        nCurIndex = m_ZhuShenLogic.NQuaityID;
        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(nCurData.GetItemIDList(nCurIndex)) == 0)
        {
            //寻找是否有其他符文
            nCurIndex = -1;
            int count = -1;
            int index = -1;
            // Searches from the last slot down, skipping the current one. The first slot with
            // stock becomes the selection, and this call returns without sending, so the request
            // goes out on the next click or tick.
            for (int i = nCurData.ItemIDListLength - 1; i >= 0; i--)
            {
                if (i == m_ZhuShenLogic.NQuaityID) continue;
                count = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(nCurData.GetItemIDList(i));
                if (count > 0)
                {
                    index = i;
                    nCurIndex = index;
                    break;
                }
            }
            if (count > 0)
            {
                m_ZhuShenLogic.UpdateSelectCostItem();
                m_ZhuShenLogic.ChangeSelectItem(index);
                return;
            }
            else
            {
                // With no stock anywhere, nCurIndex stays -1, so the next auto tick goes through
                // the branch above and cancels auto mode.
                if (!isAuto)
                {
                    //滴滴滴!材料不足!
                    MessageTipManager.ShowTips(2108);
                }
                m_ZhuShenLogic.UpdateSelectCostItem();
                return;
            }
        }
        // m_TmpLevel is the level from the last reply; before any reply it is -1, and when no
        // record matches, the currently shown record is used.
        m_CurLevelData = FB_GodWeaponLevelProvider.Instance.GetDataById(nCurID * 10000 + m_TmpLevel);
        if (m_CurLevelData == null)
            m_CurLevelData = nOldLevelData;
        // At the maximum level no request is sent, and auto mode ends.
        if (m_CurLevelData.Exp == -1)
        {
            if (isAuto)
                OnClickAutoCancel();
            InitExpBarInMax();
            return;
        }
        m_ZhuShenLogic.isInit = false;
        // Carries the artifact id and the selected quality slot; the result comes back through
        // Event_UpdateGodEngineryPanel into UpdateLevelUpPanel.
        CG_LevelUpGodEnginery_Ask ask = new CG_LevelUpGodEnginery_Ask();
        ask.Index = nCurID;
        ask.Quality = m_ZhuShenLogic.NQuaityID;
        NetworkSystem.Instance.SendMessage(ask);
    }

    /// <summary>
    /// Handles a reply for one artifact Order and ignores replies for other artifacts.
    /// </summary>
    private void UpdateLevelUpPanel(int index, bool isMark)
    {
        if (nCurData.Order != index) return;
        // Only manual upgrades set the combat power delay to 0.5.
        if (!isAuto)
            GameManager.gameManager.PlayerDataPool.CombatPowerDelayTime = 0.5f;
        nNewLevel = GameManager.gameManager.PlayerDataPool.GodEngineryLvl[nCurData.Order];
        nNewExp = GameManager.gameManager.PlayerDataPool.GodEngineryExp[nCurData.Order];
        m_TmpLevel = nNewLevel;
        if (nOldLevelData == null) return;
        // Starts Update moving the shown values toward the new ones; nothing starts if no level
        // record was loaded.
        IsUpdateExp = true;
        m_ZhuShenLogic.UpdateSelectCostItem(true);
        m_RedPoint.SetActive(ArtifactData.CanShowRedPoint(nCurID, false));
        //只在开始升级时播放一次
        if (nOldLevel >= nNewLevel && nNewExp < nOldLevelData.Exp)
        {
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_dengjitisheng_01_01", m_LevelUpFontParent, 0, "artifact_JinDuTiaoLevelUpEffect");
        }
    }

    /// <summary>
    /// Both effects share a group name so that SetAllEffectFalse can clear them.
    /// </summary>
    private void ShowLevelUpEffect()
    {
        EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_jindutiao_04_POP", m_LevelUpEffectParent, 0, "artifact_JinDuTiaoLevelUpEffect");
        EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_dengjitisheng_01_02", m_LevelUpFontParent, 0, "artifact_JinDuTiaoLevelUpEffect");
    }

    /// <summary>
    /// Auto mode needs the selected cost item in stock; otherwise a tip is shown and nothing
    /// starts.
    /// </summary>
    public void OnClickAutoLevel()
    {
        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(nCurData.GetItemIDList(m_ZhuShenLogic.NQuaityID)) == 0)
        {
            MessageTipManager.ShowTips(2108);
            return;
        }
        isAuto = true;
        m_AutoButton.gameObject.SetActive(false);
        m_CancelAutoButton.gameObject.SetActive(true);
        // The manual button stays disabled until OnClickAutoCancel re-enables it.
        m_LevelUpButton.isEnabled = false;
        m_ZhuShenLogic.isInit = false;
        StartCoroutineManager.inst.StartCoroutine(StartAuto());
    }

    /// <summary>
    /// Waits one frame, then creates the timer that calls OnLevelUpBtnOnClick and keeps its id in
    /// nTimeId.
    /// </summary>
    public IEnumerator StartAuto()
    {
        yield return null;
        nTimeId = CreateAndAddTimer(0, 0.20f, -1, false, OnLevelUpBtnOnClick);
    }

    /// <summary>
    /// Restores the buttons and removes the timer. Reached from the cancel button, OnDisable, and
    /// OnLevelUpBtnOnClick when no item is left or the maximum level is reached.
    /// </summary>
    public void OnClickAutoCancel()
    {
        isAuto = false;
        m_AutoButton.gameObject.SetActive(true);
        m_CancelAutoButton.gameObject.SetActive(false);
        m_LevelUpButton.isEnabled = true;
        RemoveTimer(nTimeId);
    }
    #endregion

    public void OnSkillBtnClick(GameObject go)
    {
        int lId;
        // Children that UpdateSkill never renamed to a skill id fail the parse and are ignored.
        if (!int.TryParse(go.name, out lId))
            return;
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);

        // Converted into the first UIRoot's local space to position the tip.
        var worldPos = UIRoot.list[0].transform.InverseTransformPoint(go.transform.position);

        string levelTips = "";
        // There is no break, so the last matching entry's unlock level wins; an id that is not in
        // the list leaves the level text empty.
        for (int i = 0; i < nCurData.PassiveSkillIdListLength; i++)
        {
            if (nCurData.GetPassiveSkillIdList(i) == lId)
            {
                levelTips = nCurData.GetUnlockLevelList(i).ToString();
            }
        }
        var commentStr = StrDictionary.GetClientDictionaryString(84900, nCurData.Name, levelTips);
        Singleton<TipsManager>.Instance.ShowCommonSkillTips(SkillTipType.PassiveSkill, worldPos, lId, 0, 1, false, commentStr);
    }
}

/*
 * Runs the level-up tab for one ShenBing entry. It binds widgets by index from the attribute list,
 * shows the current level's two attributes with their next-level values and the passive skills,
 * and sends level-up requests to the server. The reply arrives through
 * Event_UpdateGodEngineryPanel: UpdateLevelUpPanel stores the confirmed level and experience and
 * sets IsUpdateExp, and Update then moves the displayed experience toward that target frame by
 * frame, redrawing attributes, skills and effects whenever a level is crossed. InitPanel must run
 * before any click or event, because those read nCurData and m_ShengBingLogic. A level-data Exp of
 * -1 is treated as the top level, which fills the bar and hides the buttons.
 */
using System;
using System.Collections;
using UnityEngine;
using Games;
using Games.Effect;
using Games.GlobeDefine;
using Games.Item;
using Shark;
using WXB;

public class ShenBingLevelUpPanel : ComponentBase
{
    /// <summary>
    /// Number of attribute slots, which sets the size of every per-attribute array allocated in
    /// Awake; InitInspector fills exactly indices 0 and 1.
    /// </summary>
    private int                         AtrCount       = 2;
    private float                       Speed          = 200f;
    private                             ShenBingItensifyLogic m_ShengBingLogic;
    private                             UILabel[]             m_AtrNames;
    private                             UILabel[]             m_AtrValues;
    private                             UILabel[]             m_NextValues;
    private                             UILabel               m_LevelNum;
    private                             UILabel               m_LevelValue;
    private                             GameObject[]          m_Atrs;
    private                             GameObject            m_SkillList;
    private                             Transform             m_SkillListTran;
    private                             UIProgressBar         m_ExpBar;
    private                             GameObject            m_MaxSp;
    private                             GameObject            m_CostItemDesc;
    private                             GameObject            m_SkillRoot;
    private                             GameObject            m_LevelUpFontParent;
    private                             GameObject            m_LevelUpEffectParent;
    private                             GameObject[]          m_AtrsEffectParent;
    private                             GameObject            m_JinDuEffectParent;
    private                             Transform             m_JinDuEffectParentTr;
    private                             GameObject            m_RedPoint;
    private                             GameObject            m_BtnPanel;
    private                             UIButton              m_CancelAutoButton;
    private                             UIButton              m_AutoButton;
    private                             UIButton              m_LevelUpButton;
    private                             UISprite              m_ExpSp;

    private                             FB_GodWeaponLevel m_CurLevelData = null;

    /// <summary>
    /// Set when a server update arrives and cleared once the displayed experience reaches its
    /// target; Update does nothing while it is false.
    /// </summary>
    private bool IsUpdateExp;

    /// <summary>
    /// The old pair is what the bar currently shows and the new pair is what the player data pool
    /// confirms; Update moves the old pair toward the new pair.
    /// </summary>
    private int nCurID       = -1;
    private int nOldLevel    = 0;
    private int nOldExp      = 0;
    /// <summary>
    /// Holds the last experience value UpdateExp drew, not a level, so labels are rewritten only
    /// when the experience changes.
    /// </summary>
    private int lastOldLevel = -1;
    private int nNewLevel    = 0;
    private int nNewExp      = 0;

    private FB_GodWeaponBase nCurData      = null;
    private FB_GodWeaponLevel nOldLevelData = null;

    private FB_ArtifactBase nCurArtifactData = null;

    /// <summary>
    /// Index of the selected cost item; -1 means no usable item was found on the last click.
    /// </summary>
    private int nCurIndex = -1;

    private string                      m_Ji;
    private int                         nDelteExp   = 0;
    /// <summary>
    /// True from a one-key request until its animation ends; it blocks manual clicks and switches
    /// Update to OneKeySpeed.
    /// </summary>
    private bool                        clickOneKey = false;
    /// <summary>
    /// Id of the repeating timer from StartAuto, which OnClickAutoCancel removes.
    /// </summary>
    private int                         nTimeId = -1;

    private TweenPosition[] m_ArrowTween;
    private bool            isAuto  = false;

    private ArtifactData ArtifactData => GameManager.gameManager.PlayerDataPool.ArtifactData;
    /// <summary>
    /// Level from the most recent server update; OnLevelUpBtnOnClick uses it to look up the level
    /// data the next request would start from.
    /// </summary>
    private int m_TmpLevel = -1;

    /// <summary>
    /// The arrays must be allocated before InitInspector fills them. OnEnable is called here so the
    /// panel is already listening for updates, and the frame timer is what drives Update.
    /// </summary>
    public override void Awake()
    {
        m_AtrNames = new UILabel[AtrCount];
        m_AtrValues = new UILabel[AtrCount];
        m_NextValues = new UILabel[AtrCount];
        m_Atrs = new GameObject[AtrCount];
        m_ArrowTween = new TweenPosition[AtrCount];
        m_AtrsEffectParent = new GameObject[AtrCount];
        InitInspector();
        m_Ji = Utils.Ji;
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int, bool>(EEventType.Event_UpdateGodEngineryPanel,
            UpdateLevelUpPanel);
    }

    /// <summary>
    /// Ends auto mode and stops the experience animation, so a half-finished animation does not
    /// resume when the panel is shown again.
    /// </summary>
    public override void OnDisable()
    {
        if (isAuto)
            OnClickAutoCancel();

        IsUpdateExp = false;
        SetAllEffectFalse();

        CEventManager.Instance.UnRegisterEvent<int, bool>(EEventType.Event_UpdateGodEngineryPanel,
            UpdateLevelUpPanel);
    }

    /// <summary>
    /// Removes the effect groups this panel creates by name, so effects spawned under one group are
    /// all cleared together.
    /// </summary>
    private void SetAllEffectFalse()
    {
        EffectManager.Instance.RemoveByGroupName("artifact_JinDuTiaoLevelUpEffect");
        EffectManager.Instance.RemoveByGroupName("artifact_shuxingtisheng");
        EffectManager.Instance.RemoveByGroupName("BG_FirstEffect");

        m_JinDuEffectParent.SetActive(false);
    }

    /// <summary>
    /// Every widget is taken by a fixed index from the attribute list, so reordering that list in
    /// the prefab silently rebinds these fields; indices 12, 14 and 18 are not read here.
    /// </summary>
    private void InitInspector()
    {
        var atrList = GetAttrList();
        m_ExpSp = atrList.m_lstSprite[0];

        m_AtrNames[0] = atrList.m_lstLabel[0];
        m_AtrNames[1] = atrList.m_lstLabel[1];
        m_AtrValues[0] = atrList.m_lstLabel[2];
        m_AtrValues[1] = atrList.m_lstLabel[3];
        m_NextValues[0] = atrList.m_lstLabel[4];
        m_NextValues[1] = atrList.m_lstLabel[5];
        m_LevelNum = atrList.m_lstLabel[6];
        m_LevelValue = atrList.m_lstLabel[7];

        m_Atrs[0] = atrList.m_lstGameObj[1];
        m_Atrs[1] = atrList.m_lstGameObj[2];
        m_SkillList = atrList.m_lstGameObj[3];
        m_SkillListTran = m_SkillList.transform;
        m_ExpBar = atrList.m_lstGameObj[4].GetComponent<UIProgressBar>();

        m_BtnPanel = atrList.m_lstGameObj[5];
        m_LevelUpFontParent = atrList.m_lstGameObj[6];
        m_MaxSp = atrList.m_lstGameObj[7];
        m_CostItemDesc = atrList.m_lstGameObj[8];
        m_SkillRoot = atrList.m_lstGameObj[9];

        m_AtrsEffectParent[0] = atrList.m_lstGameObj[10];
        m_AtrsEffectParent[1] = atrList.m_lstGameObj[11];

        m_LevelUpEffectParent = atrList.m_lstGameObj[13];
        m_JinDuEffectParent = atrList.m_lstGameObj[15];
        m_JinDuEffectParentTr = m_JinDuEffectParent.transform;
        // Puts a copy of object 16 under the progress effect parent; UpdateExp then slides that
        // parent along the bar.
        NGUITools.AddChild(m_JinDuEffectParent, atrList.m_lstGameObj[16], false);
        m_RedPoint = atrList.m_lstGameObj[17];

        m_ArrowTween[0] = atrList.m_lstGameObj[19].GetComponent<TweenPosition>();
        m_ArrowTween[1] = atrList.m_lstGameObj[20].GetComponent<TweenPosition>();

        m_AutoButton = atrList.m_lstUIButton[0];
        m_CancelAutoButton = atrList.m_lstUIButton[1];
        m_AutoButton.onClick.Add(new EventDelegate(OnClickAutoLevel));
        m_CancelAutoButton.onClick.Add(new EventDelegate(OnClickAutoCancel));

        m_LevelUpButton = atrList.m_lstUIButton[2];
        m_LevelUpButton.onClick.Add(new EventDelegate(OnLevelUpBtnOnClick));

        // Every child of the skill list gets the same click handler, which tells the skills apart
        // by the object name UpdateSkill writes.
        for (int i = 0; i < m_SkillListTran.childCount; i++)
            UIEventListener.Get(m_SkillListTran.GetChild(i).gameObject).onClick = OnSkillBtnClick;
    }

    /// <summary>
    /// Loads the base tables for the id and reads the saved level and experience, using
    /// nCurData.Order as the index into the player's arrays.
    /// </summary>
    public void InitPanel(int artifactID, ShenBingItensifyLogic logic)
    {
        m_ShengBingLogic = logic;

        IsUpdateExp = false;
        nCurID = artifactID;
        nCurData = FB_GodWeaponBaseProvider.Instance.GetDataById(artifactID);
        nCurArtifactData = FB_ArtifactBaseProvider.Instance.GetDataById(artifactID);

        nOldLevel = GameManager.Instance.PlayerDataPool.GodEngineryLvl[nCurData.Order];
        nOldExp = GameManager.Instance.PlayerDataPool.GodEngineryExp[nCurData.Order];
        // Level rows are keyed as id times 10000 plus level, so id 3 at level 5 reads row 30005.
        nOldLevelData = FB_GodWeaponLevelProvider.Instance.GetDataById(nCurID * 10000 + nOldLevel);

        if (nCurData == null || nCurArtifactData == null)
        {
            return;
        }

        // With no passive skills the skill block is hidden and both item descriptions move up to y
        // 148 to fill the space.
        if (UpdateSkill() == 0)
        {
            Vector3 vec = new Vector3(0, 148, 0);
            m_CostItemDesc.transform.localPosition = vec;
            m_ShengBingLogic.m_ItemDesc.transform.localPosition = vec;

            m_SkillRoot.SetActive(false);
        }
        else
        {
            m_CostItemDesc.transform.localPosition = Vector3.zero;
            m_ShengBingLogic.m_ItemDesc.transform.localPosition = Vector3.zero;

            m_SkillRoot.SetActive(true);
        }

        InitAtrPanel();
        UpdateExp();

        m_RedPoint.SetActive(ArtifactData.ShenBingCanLevelUp(nCurID));

        nCurIndex = m_ShengBingLogic.NQuaityID;

        // Exp of -1 marks the last level, so the bar is shown as full instead of as a ratio.
        if (nOldLevelData.Exp == -1)
            InitExpBarInMax();
    }

    /// <summary>
    /// Fills both attribute slots from nOldLevelData. The next-level column is hidden when no row
    /// exists for the next level. Passing true also plays the attribute-up effect on each visible
    /// slot.
    /// </summary>
    private void InitAtrPanel(bool isLevel = false)
    {
        var nextLevelData = FB_GodWeaponLevelProvider.Instance.GetDataById(nCurID * 10000 + nOldLevel + 1);

        //设置属性
        for (int i = 0; i < m_AtrNames.Length; i++)
        {
            // An attribute id of -1 means the slot is empty for this level, so the whole row is
            // hidden.
            int attrID = nOldLevelData.GetAttrIDList(i);
            if (attrID == -1)
            {
                m_Atrs[i].SetActive(false);
            }
            else
            {
                m_Atrs[i].SetActive(true);
                //设置属性名称
                var tmpStr = UIManager.GetAttrNameById(attrID);
                UIManager.SetLabel(m_AtrNames[i], tmpStr);
                UITool.AdjustLabelXSpace(m_AtrNames[i], "：");

                //设置属性值
                tmpStr = UIManager.GetAttrValueTxt(
                         Utils.GetTeQuanAttrValue((EPropertyType)nOldLevelData.GetAttrIDList(i),
                         nOldLevelData.GetAttrValueList(i), EPrivilegeTagType.ShenBing),
                    (EPropertyType)nOldLevelData.GetAttrIDList(i));
                UIManager.SetLabel(m_AtrValues[i], tmpStr);

                if (nextLevelData != null)
                {
                    m_NextValues[i].gameObject.SetActive(true);
                    tmpStr = UIManager.GetAttrValueTxt(
                             Utils.GetTeQuanAttrValue((EPropertyType)nextLevelData.GetAttrIDList(i),
                                 nextLevelData.GetAttrValueList(i),
                                 EPrivilegeTagType.ShenBing), (EPropertyType)nextLevelData.GetAttrIDList(i));

                    UIManager.SetLabel(m_NextValues[i], tmpStr);
                }
                else
                {
                    m_NextValues[i].gameObject.SetActive(false);
                }

                if (isLevel)
                {
                    EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_shuxingtisheng_01",
                        m_AtrsEffectParent[i], 0, "artifact_shuxingtisheng");
                }

                // Plays the arrow tween forward and then resets it to its start pose, restarting
                // its motion on each refresh.
                m_ArrowTween[i].PlayForward();
                m_ArrowTween[i].ResetToBeginning();
            }
        }
    }

    /// <summary>
    /// 设置天赋技能
    /// </summary>
    private int UpdateSkill(bool IsPlayEffect = false)
    {
        // Counts the non-empty skill slots and returns that count, which InitPanel uses to hide
        // the skill block. A slot stays locked while nOldLevel is below its unlock level. The
        // unlock effect plays only when IsPlayEffect is true and the lock was visible before this
        // call, so it fires once per newly unlocked skill. It assumes the skill list has at least
        // PassiveSkillIdListLength children.
        int nSkillCount = 0;
        for (int i = 0; i < nCurData.PassiveSkillIdListLength; i++)
        {
            GameObject go = m_SkillListTran.GetChild(i).gameObject;
            if (nCurData.GetPassiveSkillIdList(i) == -1)
            {
                go.SetActive(false);
                continue;
            }

            ++nSkillCount;
            go.SetActive(true);
            // The skill id is stored in the object name so OnSkillBtnClick can parse it back.
            go.name = nCurData.GetPassiveSkillIdList(i).ToString();
            string txt = "";
            Transform tmp = go.transform.Find("Lock");
            if (nOldLevel >= nCurData.GetUnlockLevelList(i))
            {
                if (tmp.gameObject.activeSelf && IsPlayEffect)
                    PlaySkillEffect(go);
                tmp.gameObject.SetActive(false);
                txt = "[FFFFFF]";
            }
            else
            {
                tmp.gameObject.SetActive(true);
                txt = "[FF5D6B]";
            }

            var nGruopID = nCurData.GetPassiveSkillIdList(i);
            var nPassiveSkillBase = FB_PassiveSkillBaseProvider.Instance.GetDataById(nGruopID);
            if (nPassiveSkillBase != null)
            {
                UIManager.SetSkillIcon(go.transform.Find("Icon").GetComponent<UISprite>(), nPassiveSkillBase.Icon);
                go.transform.Find("Level").GetComponent<UILabel>().text = txt +
                                                                          nCurData.GetUnlockLevelList(i).ToString() +
                                                                          m_Ji;
            }
        }

        return nSkillCount;
    }

    public void PlaySkillEffect(GameObject vObj)
    {
        EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_jinengshengji_02",
            vObj, 0, "BG_FirstEffect", 5000);
    }

    /// <summary>
    /// Each frame adds experience to the displayed value. When a level is pending and the threshold
    /// is reached, it jumps the display to the confirmed level, refreshes attributes, skills,
    /// effects and combat power, then stops once the confirmed experience or the top level is
    /// reached.
    /// </summary>
    public override void Update()
    {
        if (!IsUpdateExp)
            return;

        //是否升级了
        bool isLevel = nOldLevel < nNewLevel;

        float nSpeed = clickOneKey ? m_ShengBingLogic.OneKeySpeed : m_ShengBingLogic.NSpeed;

        // Gains at least 1 per frame; for example a speed of 200 over 0.016 seconds gives 3.2,
        // which Convert.ToInt32 rounds to 3.
        nOldExp += Mathf.Max(1, Convert.ToInt32(nSpeed * Time.deltaTime));
        var oldExp = nOldLevelData.Exp;
        if (isLevel && nOldExp >= oldExp) //进阶
        {
            nOldExp = 0;

            // Both branches end at nNewLevel in the same frame: one-key jumps there at once, while
            // the normal path first steps one level and draws it, then sets the confirmed level
            // below.
            if (clickOneKey)
                nOldLevel = nNewLevel;
            else
                nOldLevel++;

            var tmpLevelData = FB_GodWeaponLevelProvider.Instance.GetDataById(nCurID * 10000 + nOldLevel);
            if (tmpLevelData != null)
            {
                nOldLevelData = tmpLevelData;

                var tmpStr = StringUtility.Contact("Lv.", nOldLevel);
                UIManager.SetLabel(m_LevelNum, tmpStr);
            }

            InitAtrPanel(true);
            UpdateSkill(true);

            ShowLevelUpEffect();

            m_ShengBingLogic.UpdateCombat();
            if (nOldLevel >= nNewLevel)
            {
                isLevel = false;
            }

            // In the normal path the intermediate level is drawn and then replaced at once by the
            // confirmed level, so a multi-level gain is not animated level by level.
            if (!clickOneKey)
            {
                isLevel = false;
                nOldLevel = nNewLevel;
                var levelData = FB_GodWeaponLevelProvider.Instance.GetDataById(nCurID * 10000 + nNewLevel);
                if (levelData != null)
                {
                    nOldLevelData = levelData;
                }

                InitAtrPanel(true);
                UpdateSkill(true);
            }
        }

        UpdateExp();

        // Clamps the overshoot from the per-frame step back to the confirmed experience and ends
        // the animation.
        if (!isLevel && nOldExp >= nNewExp)
        {
            nOldExp = nNewExp;
            IsUpdateExp = false;
            clickOneKey = false;
            var tmpStr = StringUtility.Contact("[FBFFFF]", nOldExp.ToString(), "/", "[B8D7FF]", nOldLevelData.Exp);
            UIManager.SetLabel(m_LevelValue, tmpStr);
        }

        // At the top level the bar is frozen full and the animation stops, even if experience was
        // still being added.
        if (!isLevel && nOldLevelData != null && nOldLevelData.Exp == -1)
        {
            InitExpBarInMax();
            IsUpdateExp = false;
            clickOneKey = false;
        }
    }

    private void InitExpBarInMax()
    {
        m_MaxSp.SetActive(true);
        m_BtnPanel.SetActive(false);
        m_ExpBar.value = 1;
        m_LevelValue.gameObject.SetActive(false);
    }

    /// <summary>
    /// Draws the bar as the ratio of displayed experience to the current level's requirement, and
    /// rewrites labels only when the experience differs from the last drawn value.
    /// </summary>
    private void UpdateExp()
    {
        float nSpeed = (float) nOldExp / (float) nOldLevelData.Exp;
        if (lastOldLevel != nOldExp)
        {
            m_ExpBar.value = nSpeed;
            lastOldLevel = nOldExp;

            var tmpStr = StringUtility.Contact("Lv.", nOldLevel);
            UIManager.SetLabel(m_LevelNum, tmpStr);

            tmpStr = StringUtility.Contact("[FBFFFF]", nOldExp, "/", "[B8D7FF]", nOldLevelData.Exp);
            UIManager.SetLabel(m_LevelValue, tmpStr);
            
            UIChecker.SetActive(m_JinDuEffectParent, nSpeed > float.Epsilon);
        }
        // Places the progress effect along the sprite; with minWidth 20, width 420 and ratio 0.5
        // it sits at 220, and it is capped at the full width.
        var tmpPos = Mathf.Min(m_ExpSp.minWidth + (m_ExpSp.width - m_ExpSp.minWidth) * nSpeed, m_ExpSp.width);
        Vector3 pos = new Vector3(tmpPos, 0);
        m_JinDuEffectParentTr.localPosition = pos;

        UIChecker.SetActive(m_ShengBingLogic.m_ItemDesc, true);
        UIChecker.SetActive(m_MaxSp, false);
        UIChecker.SetActive(m_BtnPanel, true);
        UIChecker.SetActive(m_LevelValue.gameObject, true);
    }

    public void OnLevelUpBtnOnClick(object obj)
    {
        OnLevelUpBtnOnClick();
    }

    /// <summary>
    /// Sends one level-up request with the selected cost item. If that item has run out, it
    /// switches the selection to another owned item, searched from the last index downward, and
    /// waits for the next click or timer tick.
    /// </summary>
    public void OnLevelUpBtnOnClick()
    {
        // Unity's overloaded equality makes this true once the object has been destroyed, which
        // matters when the auto timer fires late.
        if (gameObject==null)
        {
            return;
        }
        if (clickOneKey)
            return;

        // A previous click found no owned item, so this one either ends auto mode or shows the
        // out-of-item tip without sending anything.
        if (nCurIndex == -1)
        {
            if (isAuto)
                OnClickAutoCancel();
            else if (m_ShengBingLogic.NQuaityID >= 0)
            {
                var itemID = nCurData.GetItemIDList(m_ShengBingLogic.NQuaityID);
                if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(itemID) == 0)
                    MessageTipManager.ShowTips(2108);
            }
            return;
        }

        nCurIndex = m_ShengBingLogic.NQuaityID;
        var itemId = nCurData.GetItemIDList(nCurIndex);

        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(itemId) == 0)
        {
            nCurIndex = -1;

            int tmpNum = -1;
            int tmpIndex = -1;
            // The search skips the currently selected index because its count was just found to be
            // zero.
            for (int i = nCurData.ItemIDListLength - 1; i >= 0; i--)
            {
                if (i == m_ShengBingLogic.NQuaityID)
                    continue;

                tmpNum = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(nCurData.GetItemIDList(i));
                if (tmpNum > 0)
                {
                    tmpIndex = i;
                    nCurIndex = tmpIndex;
                    break;
                }
            }

            if (tmpNum > 0)
            {
                m_ShengBingLogic.UpdateSelectCostItem(false);
                m_ShengBingLogic.ChangeSelectItem(tmpIndex);
                return;
            }
            else
            {
                if (!isAuto)
                    MessageTipManager.ShowTips(2108);
                m_ShengBingLogic.UpdateSelectCostItem(false);
                return;
            }
        }

        // m_TmpLevel starts at -1, so before the first server update the lookup misses and the
        // current level's data is used.
        m_CurLevelData = FB_GodWeaponLevelProvider.Instance.GetDataById(nCurID * 10000 + m_TmpLevel);
        if (m_CurLevelData == null)
        {
            m_CurLevelData = nOldLevelData;
        }

        // At the top level nothing is sent; auto mode ends and the bar is shown as full.
        if (m_CurLevelData.Exp == -1)
        {
            if (isAuto)
                OnClickAutoCancel();

            InitExpBarInMax();
            return;
        }

        m_ShengBingLogic.isInit = false;
        var proto = new CG_LevelUpGodEnginery_Ask();
        proto.Index = nCurID;
        proto.Quality = m_ShengBingLogic.NQuaityID;
        NetworkSystem.Instance.SendMessage(proto);

        clickOneKey = false;
    }

    /// <summary>
    /// Handles the server's level-up result for this entry only, since the event carries the
    /// entry's order. It stores the confirmed level and experience, starts the animation and
    /// refreshes the cost item and red point.
    /// </summary>
    private void UpdateLevelUpPanel(int index, bool isMark)
    {
        if (nCurData.Order != index)
            return;

        // Outside auto mode the combat power display is delayed by half a second.
        if (!isAuto)
            GameManager.gameManager.PlayerDataPool.CombatPowerDelayTime = 0.5f;

        nNewLevel = GameManager.gameManager.PlayerDataPool.GodEngineryLvl[nCurData.Order];
        nNewExp = GameManager.gameManager.PlayerDataPool.GodEngineryExp[nCurData.Order];

        // nDelteExp totals the experience gained across levels; from level 3 with 40 of 100,
        // reaching level 5 with 20 when level 4 needs 150, it is 60 + 150 + 20 = 230.
        if (nOldLevel == nNewLevel)
        {
            nDelteExp = nNewExp - nOldExp;
        }
        else
        {
            nDelteExp = nOldLevelData.Exp - nOldExp;
            for (int i = nOldLevel + 1; i < nNewLevel; i++)
            {
                var tmpData = FB_GodWeaponLevelProvider.Instance.GetDataById(nCurID * 10000 + i);
                nDelteExp += tmpData.Exp;
            }

            nDelteExp += nNewExp;
        }
        m_TmpLevel = nNewLevel;

        if (nOldLevelData == null)
            return;
        IsUpdateExp = true;

        m_ShengBingLogic.UpdateSelectCostItem(true);
        m_RedPoint.SetActive(ArtifactData.CanShowRedPoint(nCurID, false));

        // When no level was gained and experience stays below the requirement, only the effect on
        // the level font parent is played; level-ups get their effects from Update.
        if (nOldLevel >= nNewLevel && nNewExp < nOldLevelData.Exp)
        {
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_dengjitisheng_01_01",
                m_LevelUpFontParent, 0, "artifact_JinDuTiaoLevelUpEffect");
        }
    }

    private void ShowLevelUpEffect()
    {
        EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_jindutiao_04_POP",
            m_LevelUpEffectParent, 0, "artifact_JinDuTiaoLevelUpEffect");
        EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_dengjitisheng_01_02",
            m_LevelUpFontParent, 0, "artifact_JinDuTiaoLevelUpEffect");
    }

    /// <summary>
    /// Asks the server to level up with the selected item in one operation, with action 1, the id
    /// and the quality index. clickOneKey makes the resulting animation use the one-key speed and
    /// ignore manual clicks until it ends.
    /// </summary>
    public void OnClickAutoLevel()
    {
        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(
                nCurData.GetItemIDList(m_ShengBingLogic.NQuaityID)) == 0)
        {
            MessageTipManager.ShowTips(2108);
            return;
        }

        var proto = new CG_OneKeyOperation_Ask();
        proto.Action = (byte) 1;
        proto.Param1 = nCurID;
        proto.Param2 = m_ShengBingLogic.NQuaityID;
        NetworkSystem.Instance.SendMessage(proto);
        clickOneKey = true;
    }

    /// <summary>
    /// Waits one frame, then starts a timer that calls the click handler every 0.2 seconds until
    /// OnClickAutoCancel removes it by nTimeId.
    /// </summary>
    public IEnumerator StartAuto()
    {
        yield return null;
        nTimeId = CreateAndAddTimer(0f, 0.2f, -1, false, OnLevelUpBtnOnClick);
    }

    /// <summary>
    /// Restores the manual buttons and stops the repeating click timer.
    /// </summary>
    public void OnClickAutoCancel()
    {
        isAuto = false;

        m_AutoButton.gameObject.SetActive(true);
        m_CancelAutoButton.gameObject.SetActive(false);

        m_LevelUpButton.isEnabled = true;

        bool isMax = m_MaxSp.activeSelf;
        RemoveTimer(nTimeId);
    }

    /// <summary>
    /// Reads the skill id back from the clicked object's name and shows the passive skill tip at
    /// the button's position in UIRoot space, with the unlock level put into the tip text.
    /// </summary>
    public void OnSkillBtnClick(GameObject go)
    {
        int id = -1;
        if (!int.TryParse(go.name, out id))
            return;

        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        Vector3 Pos = UIRoot.list[0].transform.InverseTransformPoint(go.transform.position);

        string lv = "";
        // No break is used, so if the same skill appears more than once, the last matching unlock
        // level is shown.
        for (int i = 0; i < nCurData.PassiveSkillIdListLength; i++)
        {
            if (nCurData.GetPassiveSkillIdList(i) == id)
            {
                lv = nCurData.GetUnlockLevelList(i).ToString();
            }
        }

        string tips = StrDictionary.GetClientDictionaryString(84900, nCurData.Name, lv);
        Singleton<TipsManager>.Instance.ShowCommonSkillTips(SkillTipType.PassiveSkill, Pos, id, 0, 1, false, tips);
    }
}

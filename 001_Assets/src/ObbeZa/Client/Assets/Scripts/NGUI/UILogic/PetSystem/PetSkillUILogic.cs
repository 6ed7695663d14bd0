/*
 * Builds and drives the pet skill panel: a scrolling left list of battle skills gathered from
 * every pet mount, and a right panel showing the selected skill's current and next level, the
 * required item and a learn button. Awake binds widgets from fixed AttributeList slots, then
 * OnEnable registers for the level-up and new-skill events and OnShow rebuilds the list. Selection
 * always goes through OnSkillUnitBtnClick, which stores CurSelectId and refreshes highlight, red
 * point, right panel and item slot in that order. Each row is named by its skill id, and that name
 * is parsed back to find the skill; the record for level N of a skill is read from the battle
 * skill table at id + N. Learning only sends a request; the panel refreshes through the registered
 * events.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Text;
using Shark;
using Games.Item;
using Games.Pet;

//////////////////////////////////////////////////////////////////////////
// 宠物技能UI
//////////////////////////////////////////////////////////////////////////
public class PetSkillUILogic : ComponentBase
{
    /// <summary>
    /// Widget references filled by InitBind from fixed AttributeList slots; every refresh method
    /// dereferences them, so InitBind must run before any of them.
    /// </summary>
    private GameObject ActivePanel;
    private GameObject SkillList;
    private UILabel UnLockCount;
    private UIItemCtrl LearnItem;
    private UIButton LearnBtn;
    private UICenterOnChild CenterOnChild;
    private UILabel LearnLabel;
    private UIPanel Panel;
    private UIScrollView m_ScrollView;
    private GameObject UnLockEffectPrefab;
    private GameObject LevelUpEffectPrefab;
    private GameObject MaxLevel;
    private GameObject LevelUp;
    private GameObject LevelUpRedPoint;
    private GameObject LevelUpEffectParent;
    private GameObject DelEffectParent;

    /// <summary>
    /// Row template cloned by NGUITools.GetChild in InitLeftPanel; itemRoot01 is the node created
    /// once in InitBind and passed with the list to HideChildren and GetChild.
    /// </summary>
    private GameObject SkillPrefab;
    private GameObject itemRoot01;

    /// <summary>
    /// Read from the player data pool on every access rather than cached, so each refresh sees the
    /// current skill levels.
    /// </summary>
    private PetData PetData
    {
        get { return GameManager.gameManager.PlayerDataPool.PetData; }
    }

    AttributeList m_attrlist;
    UIGrid m_Grid;
    /// <summary>
    /// Selected skill id, -1 for none; UpdateItem and UpdateRightPanel return early while it is
    /// negative.
    /// </summary>
    int CurSelectId = -1;

   
    /// <summary>
    /// Pool of unlock effect instances, reused across refreshes and grown only when more skills
    /// unlock at once than it holds.
    /// </summary>
    List<GameObject> UnLockEffect = new List<GameObject>();
    /// <summary>
    /// Replaced in Awake and passed to LearnItem.ChangeItem in UpdateItem as the item display
    /// flags.
    /// </summary>
    int m_petItemCtrlBitNum = 1048575;
    
    /// <summary>
    /// Id of the first learnable skill seen by UpdateRedPoint while no target was pending;
    /// JumpCurSkill selects that row too and resets it to -1.
    /// </summary>
    int m_JumpSkillId = -1;

    /// <summary>
    /// InitBind has to come first because OnEnable calls OnShow, which builds rows with the bound
    /// widgets.
    /// </summary>
    public override void Awake()
    {
        InitBind();

        m_petItemCtrlBitNum = Utils.GetBitNumOfItemShowTypeList(1503);
        
        OnEnable();
    }

    public override void OnEnable()
    {
        // Paired with the UnRegisterEvent calls in OnDisable so handlers do not pile up across
        // show/hide cycles.
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_PetSkillLevelUp, OnLevelUp);
        CEventManager.Instance.RegisterEvent(EEventType.Event_GetNewPetSkill, UpdateSkill);

        OnShow();
    }

    /// <summary>
    /// Clears the selection before rebuilding, so UpdateUnLockEffect may fall back to selecting the
    /// first row.
    /// </summary>
    public void OnShow()
    {
        CurSelectId = -1;
        UpdateSkill();
        // 处理跳转
        int uiInfo = UIManager.GetCacheUIInfo();
        // Example: uiInfo 21230 gives type 0 and info 2, so the branch runs and skillId = 1230 - 0
        // = 1230; inside the branch type is always 0, so the subtraction removes nothing.
        int type = uiInfo % 10;
        int info = uiInfo / 10000;
        if (type == 0 && info == 2)
        {
            int skillId = uiInfo % 10000 - type;
            if (skillId > 0)
            {
                CurSelectId = skillId;
                JumpCurSkill(CurSelectId);
            }
        }

    }

    /// <summary>
    /// Turns off every pooled unlock effect and both effect parents so none are still playing the
    /// next time the panel opens.
    /// </summary>
    public void OnHide()
    {
        // 取消激活中的
        for (int i = 0; i < UnLockEffect.Count; ++i)
        {
            UnLockEffect[i].SetActive(false);
        }

        DelEffectParent.SetActive(false);
        LevelUpEffectParent.SetActive(false);

        gameObject.SetActive(false);
    }

    /// <summary>
    /// Scans the rows in list order; a row named nSkillid or m_JumpSkillId is taken, and a later
    /// match overwrites an earlier one, so the last matching row wins.
    /// </summary>
    void JumpCurSkill(int nSkillid)
    {
        GameObject lastSelect = null;
        float limitCount = 0;
        Transform trans = SkillList.transform;
        int nchildCount = trans.childCount;
        for (int i = 0; i < nchildCount; ++i)
        {
            Transform child = trans.GetChild(i);
            int nSkillTempId = -1;
            if (int.TryParse( child.name, out nSkillTempId))
            {
                if (nSkillTempId == nSkillid)
                {
                    lastSelect = child.gameObject;
                }
                else if (nSkillTempId == m_JumpSkillId)
                {
                    lastSelect = child.gameObject;
                    // The pending jump target is consumed once its row is found.
                    m_JumpSkillId = -1;
                }
            }
            
        }
        // 选中当前技能
        if (lastSelect != null)
        {
            this.OnSkillUnitBtnClick(lastSelect);
        }

        if (lastSelect == null)
        {
            return;
        }
        
        //位置计算
        limitCount = -lastSelect.transform.localPosition.y / m_Grid.cellHeight;
        if (limitCount >= 6)
        {
            Vector3 v3 = new Vector3(0, (limitCount - 2) * m_Grid.cellHeight, 0);
            SpringPanel.Begin(m_ScrollView.gameObject, v3, 10);
        }
    }

    /// <summary>
    /// Unregisters the handlers before hiding so no event refreshes a hidden panel.
    /// </summary>
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_PetSkillLevelUp, OnLevelUp);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_GetNewPetSkill, UpdateSkill);

        OnHide();
    }

    public override void OnDestroy()
    {
        OnDisable();
    }

    /// <summary>
    /// Slot indexes are fixed by the AttributeList on this object; slot 8 supplies both the UIPanel
    /// and the UIScrollView.
    /// </summary>
    void InitBind()
    {
        m_attrlist = gameObject.GetComponent<AttributeList>();
        ActivePanel = m_attrlist.m_lstGameObj[0];
        SkillList = m_attrlist.m_lstGameObj[2];
        m_Grid = SkillList.GetComponent<UIGrid>();
        SkillPrefab = m_attrlist.m_lstGameObj[3];
        UnLockCount = m_attrlist.m_lstGameObj[4].GetComponent<UILabel>();
        LearnItem = CheckAndAddComp<UIItemCtrl>(m_attrlist.m_lstGameObj[5], true);
        LearnBtn = m_attrlist.m_lstGameObj[6].GetComponent<UIButton>();
        LearnLabel = m_attrlist.m_lstGameObj[7].GetComponent<UILabel>();
        Panel = m_attrlist.m_lstGameObj[8].GetComponent<UIPanel>();
        m_ScrollView = m_attrlist.m_lstGameObj[8].GetComponent<UIScrollView>();
        UnLockEffectPrefab = m_attrlist.m_lstGameObj[9];
        LevelUpEffectPrefab = m_attrlist.m_lstGameObj[10];
        MaxLevel = m_attrlist.m_lstGameObj[11];
        LevelUp = m_attrlist.m_lstGameObj[12];
        LevelUpRedPoint = m_attrlist.m_lstGameObj[13];
        LevelUpEffectParent = m_attrlist.m_lstGameObj[14];
        DelEffectParent = m_attrlist.m_lstGameObj[16];
        // Adds the slot 15 object under the slot 16 parent, hides it, and moves it onto the item
        // slot, so each later SetActive(true) in OnLevelUp plays it over the item.
        NGUITools.AddChild(DelEffectParent, m_attrlist.m_lstGameObj[15], false);
        DelEffectParent.SetActive(false);
        DelEffectParent.transform.position = LearnItem.transform.position;
        // Created only once, so later InitLeftPanel calls keep pooling rows under the same node.
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }

        LearnBtn.onClick.Add(new EventDelegate(OnLearnSkillBtnClick));
    }

    /// <summary>
    /// 技能点击Event
    /// </summary>
    /// <param name="go"></param>
    public void OnSkillBtnClick(GameObject go)
    {
        GameObject parent = go.transform.parent.gameObject;
        if (parent == null)
        {
            return;
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        this.OnSkillUnitBtnClick(parent);
    }

    /// <summary>
    /// 技能Item点击Event
    /// </summary>
    /// <param name="go"></param>
    public void OnSkillUnitBtnClick(GameObject go)
    {
        int skillId = -1;
        if (!int.TryParse(go.name, out skillId))
        {
            return;
        }

        // CurSelectId is set before UpdateRightPanel and UpdateItem because both read it rather
        // than taking the id as an argument.
        ClearAllBtnSelect();
        SetSelect(go.transform, true);
        CurSelectId = skillId;

        UpdateRedPoint(go.transform, skillId);

        UpdateRightPanel();

        UpdateItem();
    }

    /// <summary>
    /// 升级Btn点击
    /// </summary>
    public void OnLearnSkillBtnClick()
    {
        // 是否可以学习
        if (!PetData.CanLearnSkill(CurSelectId))
        {
            return;
        }

        // 通知服务器
        CG_LearnPetMountSkill_Ask msg = new CG_LearnPetMountSkill_Ask();
        msg.SkillId = CurSelectId;
        NetworkSystem.Instance.SendMessage(msg);
    }

    #region 刷新左侧面板
    /// <summary>
    /// Resets the highlight on every row before SetSelect marks the new one.
    /// </summary>
    void ClearAllBtnSelect()
    {
        Transform trans = SkillList.transform;
        int nChildCount = trans.childCount;
        for ( int i =0; i < nChildCount; ++i)
        {
            SetSelect(trans.GetChild(i), false);
        }
    }

    /// <summary>
    /// Colors depend on both selection and lock state: a selected row uses one color for level and
    /// name, while an unselected locked row gets a separate level color.
    /// </summary>
    void SetSelect(Transform t, bool bActive)
    {
        bool bLock = false;
        int skillId = -1;
        int.TryParse(t.name, out skillId);
        // A negative level means the skill is not yet unlocked.
        int level = PetData.GetPetSkillLevel(skillId);

        if (level < 0)
        {
            bLock = true;
        }

        // 选中
        Transform first = t.Find("Select");
        if (first != null)
        {
            first.gameObject.SetActive(bActive);
        }

        // 技能等级
        first = t.Find("SkillLevel");
        if (first != null)
        {
            UILabel label = first.GetComponent<UILabel>();
            string color = bActive ? "2D303C" : (bLock ? "FF5D6B" : "FBFFFF");
            label.color = Utils.GetColorByString(color);
        }

        // 技能名字
        first = t.Find("Name");
        if (first != null)
        {
            UILabel label = first.GetComponent<UILabel>();
            string color = bActive ? "2D303C" : "B8D7FF";
            label.color = Utils.GetColorByString(color);
        }

        // 按钮
        first = t.Find("Button");
        if (first != null)
        {
            UIButton button = first.GetComponent<UIButton>();
            if (button!=null)
            {
                // The selected row's button is disabled so it cannot be clicked again while
                // selected.
                button.isEnabled = !bActive;
            }
        }
    }

    /// <summary>
    /// HideChildren hides existing rows and GetChild hands them back for reuse, so rebuilding does
    /// not grow the list each time.
    /// </summary>
    void InitLeftPanel()
    {
        int nAllCount = 0;
        NGUITools.HideChildren(SkillList, itemRoot01, 0);
        List<Shark.FB_PetMount> petMontLst = FB_PetMountProvider.Instance.ListData;
        
        for (int i = 0; i < petMontLst.Count; ++i)
        {
            for (int j = 0; j < petMontLst[i].BattleSkillListLength; ++j)
            {
                int skillId = petMontLst[i].GetBattleSkillList(j);
                // Negative ids and ids with no battle skill record are skipped and not counted in
                // the total.
                if (skillId >= 0)
                {
                    Shark.FB_PetBattleSkill data = FB_PetBattleSkillProvider.Instance.GetDataById(skillId);
                    if (data != null)
                    {
                        ++nAllCount;
                        GameObject item = NGUITools.GetChild(SkillList, itemRoot01, SkillPrefab);
                        item.name = data.Id.ToString();
                        ResetSkillUnit(item.transform, data, petMontLst[i]);
                    }
                }
                
            }
            
        }
        
        // Shown as unlocked/total, e.g. 3 unlocked out of 12 listed gives "3/12".
        int nUnLockCount = PetData.GetSkillCount();
        //局部刷新
        string strText = null;
        StringBuilder sb  =MyStrBuilder.Get();
        sb.Append(nUnLockCount);
        sb.Append("/");
        sb.Append(nAllCount);
        string str = sb.ToString();
        MyStrBuilder.Recycle(sb);
        
        if (nUnLockCount < 0 )
        {
            strText = ChatTool.SetTextColor(ColorManager.ItemQualityColor[5], str);
        }
        else
        {
            strText = ChatTool.SetTextColor(ColorManager.UITextColor[0], str);
        }

        UIManager.SetLabel(UnLockCount, strText);

        // The grid is repositioned and the scroll view reset before UpdateUnLockEffect and
        // JumpCurSkill read row positions.
        SkillList.GetComponent<UIGrid>().Reposition();
        m_ScrollView.ResetPosition();
    }

    /// <summary>
    /// Fills one row: level text, icon and name from the level-dependent passive skill, lock
    /// marker, click handler, unlock text and red point.
    /// </summary>
    void ResetSkillUnit(Transform trans, Shark.FB_PetBattleSkill vPetBattleSkill, Shark.FB_PetMount vPetMount)
    {
        if (vPetMount == null)
        {
            return;
        }

        if (vPetBattleSkill == null)
        {
            return;
        }

        bool bLock = false;
        int level = PetData.GetPetSkillLevel(vPetBattleSkill.Id);
        string levelText = string.Empty;
        // Locked skills show dictionary text instead of a level; unlocked ones show "Lv." and the
        // level, including Lv.0.
        if (level < 0)
        {
            bLock = true;
            levelText = StrDictionary.GetClientDictionaryString(2000042);
        }
        else if (level >= 0)
        {
            levelText = "Lv." + level;
        }

        // 技能等级
        Transform first = trans.Find("SkillLevel");
        if (first != null)
        {
            UILabel label = first.GetComponent<UILabel>();
            UIManager.SetLabel(label, levelText);
        }

        // 对应的被动技能
        Shark.FB_PassiveSkillBase vPassiveSkillBase = GetPassiveSkillDataByPetSkillId(vPetBattleSkill.Id);
        
        // 图标
        first = trans.Find("Icon");
        if (first != null)
        {
            GrayUISprite uiSprite = first.GetComponent<GrayUISprite>();
            if (uiSprite != null)
            {
                UIManager.SetSkillIcon(uiSprite, vPassiveSkillBase.Icon);
            }
        }

        // 名字
        first = trans.Find("Name");
        if (first != null)
        {
            UILabel label = first.GetComponent<UILabel>();
            if (label != null)
            {
                UIManager.SetLabel(label, vPassiveSkillBase.Name);
            }
        }

        // 未解锁
        first = trans.Find("Lock");
        if (first != null)
        {
            first.gameObject.SetActive(bLock);
        }

        first = trans.Find("Button");
        if (first != null)
        {
            UIButton button = first.GetComponent<UIButton>();
            if (button!=null)
            {
                // The UIEventListener handler is assigned rather than added, so rebuilding a
                // pooled row does not stack click handlers.
                button.onClick.Clear();
                UIEventListener.Get(button.gameObject).onClick = OnSkillBtnClick;
            }
        }

        // 未解锁
        first = trans.Find("UnLockStep");
        if (first != null)
        {
            UILabel label = first.GetComponent<UILabel>();
            UIManager.SetLabel(label, bLock ?StrDictionary.GetClientDictionaryString(1662345) : StrDictionary.GetClientDictionaryString(1662346));
        }

        // 红点
        UpdateRedPoint(trans, vPetBattleSkill.Id);
    }

    #endregion

    /// <summary>
    /// A level of 0 or below previews the id + 1 record; otherwise the id + level record is used.
    /// Example: id 5000 at level 3 reads record 5003 and returns its PassiveSkillId entry. Returns
    /// null when either lookup finds nothing.
    /// </summary>
    Shark.FB_PassiveSkillBase GetPassiveSkillDataByPetSkillId(int nId)
    {
        Shark.FB_PassiveSkillBase vPassiveSkillBase = null;

        // 当前等级
        int nLevel = PetData.GetPetSkillLevel(nId);
        
        if (nLevel <= 0)
        {
            Shark.FB_PetBattleSkill vPetBattleSkill = FB_PetBattleSkillProvider.Instance.GetDataById(nId + 1);
            if (vPetBattleSkill != null)
            {
                vPassiveSkillBase = FB_PassiveSkillBaseProvider.Instance.GetDataById(vPetBattleSkill.PassiveSkillId);
            }
        }
        else
        {
            Shark.FB_PetBattleSkill vPetBattleSkill = FB_PetBattleSkillProvider.Instance.GetDataById(nId + nLevel);
            if (vPetBattleSkill != null)
            {
                vPassiveSkillBase = FB_PassiveSkillBaseProvider.Instance.GetDataById(vPetBattleSkill.PassiveSkillId);
            }
        }
            
        return vPassiveSkillBase;
    }

    #region SkillAPI
    // 刷新座骑技能
    void UpdateSkill()
    {
        InitLeftPanel();
        UpdateUnLockEffect();
    }
    /// <summary>
    /// Attaches an unlock effect to every row whose id is in PetData.UnLockSkillList, scrolls to
    /// the first such row, or else to the first learnable row, and selects it.
    /// </summary>
    void UpdateUnLockEffect()
    {
        GameObject first = null;

        GameObject fistUnLock = null;
        bool bFirstUnLock = false;
        // 顺便激活解锁
        int count = 0;
        Transform trans = SkillList.transform;
        int nchildCount = trans.childCount;
        
        for (int i = 0; i <nchildCount; ++i)
        {
            Transform child = trans.GetChild(i);
            int nSkillTempId = -1;
            if (int.TryParse(child.name, out nSkillTempId))
            {
                // Only the first learnable row is kept, as a scroll target when nothing was newly
                // unlocked.
                if (fistUnLock == null)
                {
                    if (PetData.CanLearnSkill(nSkillTempId))
                    {
                        fistUnLock = child.gameObject;
                    }
                }

                if (PetData.UnLockSkillList.Contains(nSkillTempId))
                {

                    // 设置位置
                    GameObject effect = null;
                    // Reuses a pooled effect by reparenting it under this row's icon; a new one is
                    // instantiated only when the pool runs out.
                    if (count < UnLockEffect.Count)
                    {
                        effect = UnLockEffect[count];
                        UITool.SetParent(effect.transform, child.Find("Icon"));
                    }
                    else
                    {
                        effect = GameObject.Instantiate(UnLockEffectPrefab, child.Find("Icon"));
                        UnLockEffect.Add(effect);
                    }

                    // 激活时间会影响Panel的边界 必须要优先执行的逻辑
                    effect.SetActive(false);
                    effect.SetActive(true);

                    ++count;

                    if (first == null)
                    {
                        first = child.gameObject;
                        bFirstUnLock = true;
                    }
                }
            }
            
        }

        // Clearing the list makes each unlock effect play only once.
        PetData.UnLockSkillList.Clear();

        // 这里触发的是位置
        if (first == null)
        {
            first = fistUnLock;
        }

        if (first != null)
        {
            // The clip offset and the panel position move by opposite amounts, so the content
            // stays put while the visible window moves to the row; e.g. a row at y -300 gives
            // offsetY -292, clipOffset.y -292 and panel y 292.
            float offsetY = first.transform.localPosition.y + 8f;

            Panel.clipOffset = new Vector2(0, offsetY);
            Vector3 pos = Panel.transform.localPosition;
            pos.y = -offsetY;
            Panel.transform.localPosition = pos;

            // 解锁动效
            if (bFirstUnLock)
            {
                // 隐藏不在显示区域内的特效
                for (int i = 0; i < UnLockEffect.Count; ++i)
                {
                    if (!IsInRange(UnLockEffect[i].transform))
                    {
                        UnLockEffect[i].SetActive(false);
                    }
                }
                PetData.UnLockSkillList.Clear();
                // 播放解锁音效
                GameManager.gameManager.SoundManager.PlaySoundEffect(21008, 1f);

            }
        }

        // Falls back to the first row only when nothing was targeted and nothing is selected, so
        // an existing selection survives a rebuild.
        if (first == null && CurSelectId < 0 && SkillList.transform.childCount > 0)
        {
            first = SkillList.transform.GetChild(0).gameObject;
        }

        if (first != null)
        {
            OnSkillUnitBtnClick(first);
        }
    }

    /// <summary>
    /// Converts the point into panel space, removes the vertical clip offset, and tests it against
    /// a clip region centred on the origin, half the width (z) and half the height (w) each way;
    /// e.g. with w 400, y -150 is inside and y -250 is not. The horizontal clip offset is not
    /// applied.
    /// </summary>
    bool IsInRange(Transform t)
    {
        Vector3 pos = Panel.transform.InverseTransformPoint(t.position);
        pos.y += -Panel.clipOffset.y;
        return (pos.x > -Panel.baseClipRegion.z / 2) && (pos.x < Panel.baseClipRegion.z / 2) &&
            (pos.y > -Panel.baseClipRegion.w / 2) && (pos.y < Panel.baseClipRegion.w / 2);
    }

    // 物品栏
    void UpdateItem()
    {
        if (CurSelectId < 0)
        {
            return;
        }

        int level =PetData.GetPetSkillLevel(CurSelectId);
        if (level < 0)
        {
            level = 0;
        }
        Shark.FB_PetBattleSkill vPetBattleSkill = FB_PetBattleSkillProvider.Instance.GetDataById(CurSelectId + level);
        if (vPetBattleSkill == null)
        {
            return;
        }

        // The existing item object is reused and cleaned, and a new one is made only when the slot
        // has none.
        CItem item = LearnItem.Item;
        if (item == null)
        {
            item = new CItem();
        }
        item.CleanUp();
        item.ItemId = vPetBattleSkill.ItemId;
        // The count owned in the backpack is set against the needed count so the slot can show
        // both.
        int nCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(vPetBattleSkill.ItemId);
        item.ItemCount = nCount;
        LearnItem.SetNeedCount(vPetBattleSkill.ItemCount, true);
        LearnItem.ChangeItem(item, m_petItemCtrlBitNum);
        LearnItem.SetBtnOnClickNoneBtn();
        // 满级判断
        bool bMax = false;
        // The skill is at max level when no record exists for the next level.
        if (FB_PetBattleSkillProvider.Instance.GetDataById(CurSelectId + level + 1) == null)
        {
            bMax = true;
        }

        // 红点
        bool bCanLearn = PetData.CanLearnSkill(CurSelectId);
        LearnBtn.isEnabled = bCanLearn;
        LevelUpRedPoint.SetActive(bCanLearn);

        LevelUp.SetActive(!bMax);
        MaxLevel.SetActive(bMax);
        // The item-slot effect is hidden at max level because no further learning is possible.
        if (bMax)
        {
            DelEffectParent.SetActive(false);
        }
    }

    /// <summary>
    /// Skipped while nothing is selected, so the active panel stays as it was.
    /// </summary>
    void UpdateRightPanel()
    {
        if (CurSelectId < 0)
        {
            return;
        }

        ActivePanel.SetActive(true);
        UpdateRightActivePanel();
    }
    
    void UpdateRightBottomPanel()
    {
        Shark.FB_PetMount vPetMount = PetData.GetPetMountBySkillId(CurSelectId);
        if (vPetMount == null)
        {
            return;
        }
        // The unlock step is green when the owning mount is active and red otherwise, followed by
        // dictionary text.
        string colorText = PetData.IsActiveMount(vPetMount.Id) ? "[5FFFB9]" : "[FF5D6B]";
        UIManager.SetLabel(LearnLabel, colorText + vPetMount.UnlockStep + StrDictionary.GetClientDictionaryString(1662346));
    }

    /// <summary>
    /// Converts the cooldown from milliseconds to seconds, e.g. 1500 becomes 1.5; returns 0 when no
    /// cooldown record exists.
    /// </summary>
    float GetCoolDownTime(int nId)
    {
        float fCDTime = 0;
        Shark.FB_CoolDownTime vCoolDown = FB_CoolDownTimeProvider.Instance.GetDataById(nId);
        if (null != vCoolDown)
        {
            fCDTime = (vCoolDown.CDTime / 1000.0f);
        }
        return fCDTime;
    }

    #region 右边面板
    /// <summary>
    /// Both sub-panels go through the same UpdatePanel; each fills only the named children it
    /// contains.
    /// </summary>
    void UpdateRightActivePanel()
    {
        Transform first = ActivePanel.transform.Find("CurPanel");
        UpdatePanel(first);

        first = ActivePanel.transform.Find("NextPanel");
        UpdatePanel(first);

        UpdateRightBottomPanel();
    }

    /// <summary>
    /// Stops without changes if the passive skill or the owning mount cannot be found, leaving the
    /// previous contents visible.
    /// </summary>
    void UpdatePanel(Transform trans)
    {
        if (trans == null)
        {
            return;
        }

        Shark.FB_PassiveSkillBase vPassiveSkillBase = GetPassiveSkillDataByPetSkillId(CurSelectId);
        if (vPassiveSkillBase == null)
        {
            return;
        }

        Shark.FB_PetMount vPetMount = PetData.GetPetMountBySkillId(CurSelectId);
        if (null == vPetMount)
        {
            return;
        }

        int level = PetData.GetPetSkillLevel(CurSelectId);// 不然-1
        // Clamped so locked skills display as level 0.
        level = Mathf.Max(0, level);

        Transform first = trans.Find("SkillIcon");
        if (first != null)
        {
            GrayUISprite uiSprite = first.GetComponent<GrayUISprite>();
            if (uiSprite != null)
            {
                UIManager.SetSkillIcon(uiSprite, vPassiveSkillBase.Icon);
            }
            else
            {
                // Falls back to a plain UISprite when the icon has no GrayUISprite.
                UIManager.SetSkillIcon(first.GetComponent<UISprite>(), vPassiveSkillBase.Icon);
            }
            
        }

        first = trans.Find("CurLevel");
        if (first != null)
        {
            string strLevel = string.Empty;
            if (level < 0)
            {
                strLevel = strLevel = "";
            }
            else
            {
                strLevel = "Lv." + level;
            }
            
            UILabel label = first.GetComponent<UILabel>();
            UIManager.SetLabel(label, vPassiveSkillBase.Name + " " + strLevel);
        }

        first = trans.Find("NextLevel");
        if (first != null)
        {
            int nNextLevel = level + 1;
            // The next level is capped at the table's max; e.g. max 5 at level 5 still shows Lv.5.
            int maxLevel = GetSkillMaxLevel(CurSelectId);
            if (nNextLevel > maxLevel)
            {
                nNextLevel = maxLevel;
            }
            UILabel label = first.GetComponent<UILabel>();
            UIManager.SetLabel(label, vPassiveSkillBase.Name + " Lv." + nNextLevel);
        }

        first = trans.Find("CurEffectDesc");
        if (first != null)
        {
            string desc = null;
            // At level 0 the passive data is the level-1 preview, so a "not obtained" text is
            // shown instead of its effect.
            if (level > 0)
            {
                desc = UITool.GetPassiveDesc(vPassiveSkillBase);
            }
            else if (level == 0)
            {
                // 未获得
                desc = StrDictionary.GetClientDictionaryString(2469);
            }
            UILabel label = first.GetComponent<UILabel>();
            UIManager.SetLabel(label, ChatTool.SetTextColor("[FBFFFF]", desc));
        }

        first = trans.Find("NextEffectDesc");
        if (first != null)
        {
            string desc = null;

            // 下一阶技能
            var vPetBattleSkill =FB_PetBattleSkillProvider.Instance.GetDataById(CurSelectId + level + 1);
            if (vPetBattleSkill == null)
            {
                // 已满阶
                desc = StrDictionary.GetClientDictionaryString(2470);
            }
            else
            {
                Shark.FB_PassiveSkillBase vConditionPassiveSkillBase = FB_PassiveSkillBaseProvider.Instance.GetDataById(vPetBattleSkill.PassiveSkillId);
                if (null == vConditionPassiveSkillBase)
                {
                    // 未获得
                    desc = StrDictionary.GetClientDictionaryString(2469);
                }
                else
                {
                    desc = UITool.GetPassiveDesc(vConditionPassiveSkillBase);
                }
            }
            
            UILabel label = first.GetComponent<UILabel>();
            UIManager.SetLabel(label, ChatTool.SetTextColor("[FBFFFF]", desc));
        }
    }

    /// <summary>
    /// Probes records id, id + 1 and so on, and returns one less than the first missing offset;
    /// e.g. records id to id + 5 present and id + 6 missing give 5. Returns -1 if record id itself
    /// is missing or all 100 probes exist.
    /// </summary>
    int GetSkillMaxLevel(int nSkillId)
    {
        for (int i = 0; i < 100; ++i)
        {
            var vPetBattleSkill =FB_PetBattleSkillProvider.Instance.GetDataById(nSkillId + i);
            if (vPetBattleSkill == null)
            {
                return i - 1;
            }
        }
        return -1;
    }

    /// <summary>
    /// Events for skills other than the selected one are ignored.
    /// </summary>
    void OnLevelUp(int nSkillId)
    {
        if (CurSelectId != nSkillId)
        {
            return;
        }
        UpdateRedPoint(SkillList.transform, nSkillId);

        // The row is refreshed from the base id record; ResetSkillUnit reads the new level from
        // PetData itself.
        var vPetBattleSkill = FB_PetBattleSkillProvider.Instance.GetDataById(nSkillId);
        if (vPetBattleSkill != null)
        {
            ResetSkillUnit(SkillList.transform.Find(nSkillId.ToString()), vPetBattleSkill, PetData.GetPetMountBySkillId(nSkillId));
        }

        // The level-up effect is instantiated once and then replayed by toggling its parent.
        if (LevelUpEffectParent.transform.childCount <= 0)
        {
            GameObject.Instantiate(LevelUpEffectPrefab, LevelUpEffectParent.transform);
        }
        LevelUpEffectParent.SetActive(false);
        LevelUpEffectParent.SetActive(true);

        DelEffectParent.SetActive(false);
        DelEffectParent.SetActive(true);

        GameManager.gameManager.SoundManager.PlaySoundEffect(21004, 1f);
        // The right panel and item slot are refreshed last, after the row and effects, so they
        // show the new level and cost.
        UpdateRightPanel();
        UpdateItem();
    }
    #endregion
    /// <summary>
    /// Shows the red point when the skill can be learned and records the first such id as a jump
    /// target while none is pending.
    /// </summary>
    void UpdateRedPoint(Transform trans, int nId)
    {
        // 显示红点
        Transform redPointObj = trans.Find("RedPoint");
        if (redPointObj != null)
        {
            bool bShow = PetData.CanLearnSkill(nId);
            redPointObj.gameObject.SetActive(bShow);
            if (bShow && m_JumpSkillId == -1)
            {
                m_JumpSkillId = nId;
            }
        }
    }

    #endregion
}

/*
 * Runs a two-sided panel for passing a war pet's talents from one pet to another. Init fills the
 * left side from the pet whose guid it receives, and the player then picks the other pet from a
 * pop-up list. That choice goes through two steps: LastSelectGuid holds a pending click in the
 * list, and CurSelectId holds the choice confirmed with OK, which SetRightPanel then draws.
 * ChuanChengBtnClick checks the confirmed choice, the left talents and the bound-currency cost
 * before it sends CG_WarPetInherit. Two server events then replay the result: the left icons fade
 * out and the right icons appear, each as a coroutine that waits 0.2 s between slots.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Shark;
using DG.Tweening;
public class ChuanChengPanel : ComponentBase
{
    UILabel m_Name;
    UIGrid m_CurGird;
    Transform m_CurGirdTr;
    GameObject m_SkillPrefab;
    GameObject m_WarPetUnit;

    UILabel m_RightName;
    GameObject m_RightWarPetUnit;
    UIGrid m_RightGird;
    Transform m_RightGirdTr;
    UIButton m_SeletRightWarPetBtn;


    GameObject m_SelectPanel;
    UIGrid m_WarPetGrid;
    Transform m_WarPetGridTr;
    GameObject m_SelectWarPetUnit;


    UILabel m_NeedBinYuanBao;

    /// <summary>
    /// Guid of the pet passed to Init, shown on the left; it is sent as OtherGuid in the inherit
    /// message.
    /// </summary>
    long CurSelectGuid;
    /// <summary>
    /// Talents of the left pet whose IsFixed is false, in list order; ChuanChengBtnClick refuses to
    /// send while this is empty.
    /// </summary>
    List<SMDWarPetTalentData> fixPetTalentDatas;

    /// <summary>
    /// Handles of the running reveal coroutines, kept so a new event can stop the previous
    /// animation before starting another.
    /// </summary>
    Coroutine showLeftResultCoroutine;
    Coroutine showRightResultCoroutine;

    /// <summary>
    /// Reads the pool on each access rather than caching, so queries always use the player data
    /// current at call time.
    /// </summary>
    WarPetData WarPetData
    {
        get { return GameManager.gameManager.PlayerDataPool.WarPetData; }
    }

    public override void Awake()
    {
        // The indexes into the attribute lists must match the order the prefab was set up in; a
        // shifted index binds the wrong object or button.
        AttributeList attrs = GetAttrList();
        m_CurGird = attrs.m_lstGameObj[0].GetComponent<UIGrid>();
        m_CurGirdTr = m_CurGird.transform;

        m_SkillPrefab = attrs.m_lstGameObj[1];
        m_WarPetUnit = attrs.m_lstGameObj[2];
        m_RightWarPetUnit = attrs.m_lstGameObj[3];
        m_RightGird = attrs.m_lstGameObj[4].GetComponent<UIGrid>();
        m_RightGirdTr = m_RightGird.transform;
        m_SelectPanel = attrs.m_lstGameObj[5];
        m_WarPetGrid = attrs.m_lstGameObj[6].GetComponent<UIGrid>();
        m_WarPetGridTr = m_WarPetGrid.transform;
        m_SelectWarPetUnit = attrs.m_lstGameObj[7];

        m_Name = attrs.m_lstLabel[0];
        m_RightName = attrs.m_lstLabel[1];
        m_NeedBinYuanBao = attrs.m_lstLabel[2];

        m_SeletRightWarPetBtn = attrs.m_lstUIButton[0];
        m_SeletRightWarPetBtn.onClick.Add(new EventDelegate(SeletRightWarPetBtnClick));

        // Buttons 1 and 2 both cancel the pop-up list, button 3 confirms it, button 4 closes the
        // whole panel and button 5 starts the inherit.
        attrs.m_lstUIButton[1].onClick.Add(new EventDelegate(CloseSelectPanel));
        attrs.m_lstUIButton[2].onClick.Add(new EventDelegate(CloseSelectPanel));
        attrs.m_lstUIButton[3].onClick.Add(new EventDelegate(SelectOkBtnClick));
        attrs.m_lstUIButton[4].onClick.Add(new EventDelegate(ChuanChengPanelCloseClick));
        attrs.m_lstUIButton[5].onClick.Add(new EventDelegate(ChuanChengBtnClick));
        // Awake ends by calling OnEnable, which registers both result events; OnDisable removes
        // them again.
        OnEnable();
	}

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<long>(EEventType.Event_UpdateLeftWarPetInherit, ShowResultUE_Left);
        CEventManager.Instance.RegisterEvent<long>(EEventType.Event_UpdateRightWarPetInherit, ShowResultUE_Right);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<long>(EEventType.Event_UpdateLeftWarPetInherit, ShowResultUE_Left);
        CEventManager.Instance.UnRegisterEvent<long>(EEventType.Event_UpdateRightWarPetInherit, ShowResultUE_Right);
    }

    /// <summary>
    /// Right side is cleared first, so a panel reopened for another pet shows no stale target
    /// talents or cost.
    /// </summary>
    public void Init(long guid)
    {
        CurSelectGuid = guid;
        ResetRightPanel();
        var syqTianFuList = WarPetData.GetTianFuList(guid);
        fixPetTalentDatas = new List<SMDWarPetTalentData>();
        for (int i = 0; i < syqTianFuList.Count; i++)
        {
            if (!syqTianFuList[i].IsFixed)
            {
                fixPetTalentDatas.Add(syqTianFuList[i]);
            }
        }
        // Always walks eight slots, reusing existing grid children and instantiating from
        // m_SkillPrefab only when the grid has fewer. With 3 talents, slots 0 to 2 show icons and
        // slots 3 to 7 get their icon child hidden.
        int child_idx = 0;
        for (int i = 0; i < 8; i++)
        {
            GameObject unit = null;
            if (child_idx < m_CurGirdTr.childCount)
            {
                unit = m_CurGirdTr.GetChild(child_idx).gameObject;
            }
            else
            {
                unit = GameObject.Instantiate(m_SkillPrefab, m_CurGirdTr);
            }
            if (unit != null)
            {
                unit.SetActive(true);
                if (i < fixPetTalentDatas.Count)
                {
                    // The slot name carries TalentTabId so that TalentSkillClick_Left can parse it
                    // back when the slot is clicked.
                    unit.name = fixPetTalentDatas[i].TalentTabId.ToString();
                    SetUnLockTianFuItem(unit,fixPetTalentDatas[i],true);
                }
                else
                {
                    SetLockTianFuItem(unit);
                }
            }
            child_idx++;
        }
        // Reposition is needed after activating or instantiating children so the grid lays them
        // out again.
        m_CurGird.Reposition();

        var fb_warPetBase = FB_WarPetBaseProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(guid));
        UIManager.SetLabel(m_Name, fb_warPetBase.Name);
        m_WarPetUnit.transform.Find("QualityIcon").GetComponent<UISprite>().spriteName = Utils.GetItemQualityContent(fb_warPetBase.Quality);
        UIManager.SetSprite(m_WarPetUnit.transform.Find("Icon").GetComponent<UISprite>(), fb_warPetBase.ItemIcon);
        // One child of QualityEffect/Common per quality from 4 upward: quality 4 lights child 0
        // and quality 6 lights child 2, while a quality below 4 lights none.
        var t = m_WarPetUnit.transform.Find("QualityEffect/Common");
        if (t != null)
        {
            t.gameObject.SetActive(true);
            for (int i = 0; i < t.childCount; i++)
            {
                t.GetChild(i).gameObject.SetActive(fb_warPetBase.Quality - 4 == i);
            }
        }
    }

    private void ResetRightPanel()
    {
        UIManager.SetLabel(m_RightName, StrDictionary.GetClientDictionaryString(30008063));
        // Empties the quality and icon sprites and hides the quality effect so the slot reads as
        // having no target selected.
        m_RightWarPetUnit.transform.Find("QualityIcon").GetComponent<UISprite>().spriteName = "";
        m_RightWarPetUnit.transform.Find("Icon").GetComponent<UISprite>().spriteName = "";
        m_RightWarPetUnit.transform.Find("QualityEffect").gameObject.SetActive(false);
        m_RightWarPetUnit.transform.Find("AddWarPet/AddIcon").gameObject.GetComponent<UISprite>().spriteName = "1_public_bgPic_30";
        // Hides every right talent slot and removes its click handler, so hidden slots cannot open
        // tips.
        for (int i = 0; i < m_RightGirdTr.childCount; i++)
        {
            var item = m_RightGirdTr.GetChild(i);
            item.gameObject.SetActive(false);
            UIEventListener.Get(item.gameObject).onClick = null;
        }
        // Cost label goes back to "0"; ChuanChengBtnClick later parses this same label to decide
        // how much currency is required.
        UIManager.SetLabel(m_NeedBinYuanBao, "0");
    }

    private void ShowResultUE_Left(long guid)
    {
        // Stops any earlier left animation so two coroutines never step through the same slots at
        // once.
        if (showLeftResultCoroutine != null)
        {
            StartCoroutineManager.inst.StopCor(showLeftResultCoroutine);
        }
        showLeftResultCoroutine = StartCoroutineManager.inst.ProcessFun(DelayShowResult_Left());
    }
    /// <summary>
    /// Relies on Init having made at least eight children in the left grid. Each slot loses its
    /// click handler; slots with a visible icon play a sound and an effect, then hide the icon. The
    /// wait comes after every slot, so the full pass takes about 1.6 s.
    /// </summary>
    private IEnumerator DelayShowResult_Left()
    {
        for (int i = 0; i < 8; i++)
        {
            GameObject item = m_CurGirdTr.GetChild(i).gameObject;
            UIEventListener.Get(item).onClick = null;
            if (item.transform.Find("Icon").gameObject.activeSelf)
            {
                GameManager.Instance.SoundManager.PlaySoundEffect(21004);
                // The effect is only created while the panel is active, so a closed panel still
                // has its icons hidden but gets no effect.
                if (gameObject.activeSelf)
                {
                    EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_ZC_chuancheng_01", item, 0, "tfxx_01",2000);
                }
                item.transform.Find("Icon").gameObject.SetActive(false);
            }
            yield return new WaitForSeconds(0.2f);
        }
    }

    private void ShowResultUE_Right(long guid)
    {
        // Emptying the field means a second inherit press is refused with tip 30008097 until Init
        // reloads the left talents.
        fixPetTalentDatas.Clear();
        if (showRightResultCoroutine != null)
        {
            StartCoroutineManager.inst.StopCor(showRightResultCoroutine);
        }
        showRightResultCoroutine = StartCoroutineManager.inst.ProcessFun(DelayShowResult_Right(guid));
    }
    private IEnumerator DelayShowResult_Right(long guid)
    {
        // Reloads the right pet's talents from WarPetData by the event's guid; the local list is
        // separate from the field of the same name.
        var syqTianFuList = WarPetData.GetTianFuList(guid);
        List<SMDWarPetTalentData> fixPetTalentDatas = new List<SMDWarPetTalentData>();
        for (int i = 0; i < syqTianFuList.Count; i++)
        {
            if (!syqTianFuList[i].IsFixed)
            {
                fixPetTalentDatas.Add(syqTianFuList[i]);
            }
        }
        // Every slot is locked first, then the talents are revealed one by one. This needs at
        // least as many grid children as talents, which SetRightPanel provides by creating eight.
        for (int i = 0; i < m_RightGirdTr.childCount; i++)
        {
            SetLockTianFuItem(m_RightGirdTr.GetChild(i).gameObject);
        }
        for (int i = 0; i < fixPetTalentDatas.Count; i++)
        {
            var item = m_RightGirdTr.GetChild(i).gameObject;
            item.name = fixPetTalentDatas[i].TalentTabId.ToString();
            var sprriteTr = item.transform.GetChild(0);
            sprriteTr.gameObject.SetActive(true);
            var fb_warPetTalent = FB_WarPetTalentProvider.Instance.GetDataById(fixPetTalentDatas[i].TalentTabId);
            UIManager.SetSkillIcon(sprriteTr.GetComponent<UISprite>(), fb_warPetTalent.Icon);
            // Revealed slots get the right-side handler back, which ResetRightPanel had removed.
            UIEventListener.Get(item).onClick = TalentSkillClick_Right;
            if (gameObject.activeSelf)
            {
                EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_ZC_chuancheng_02", item, 0, "tfxx_02", 2000);
            }
            yield return new WaitForSeconds(0.2f);
        }
    }

    /// <summary>
    /// Shows the icon child (child 0) with the talent's icon and picks the click handler by side,
    /// which decides where the tip opens.
    /// </summary>
    private void SetUnLockTianFuItem(GameObject go, SMDWarPetTalentData data,bool isLeft)
    {
        var sprriteTr = go.transform.GetChild(0);
        sprriteTr.gameObject.SetActive(true);
        var fb_warPetTalent = FB_WarPetTalentProvider.Instance.GetDataById(data.TalentTabId);
        UIManager.SetSkillIcon(sprriteTr.GetComponent<UISprite>(), fb_warPetTalent.Icon);
        if (isLeft)
        {
            UIEventListener.Get(go).onClick = TalentSkillClick_Left;
        }
        else
        {
            UIEventListener.Get(go).onClick = TalentSkillClick_Right;
        }
    }

    /// <summary>
    /// 左边手部，点击查看详情
    /// </summary>
    private void TalentSkillClick_Left(GameObject go)
    {
        GameManager.Instance.SoundManager.PlaySoundEffect(22021);
        int id = -1;
        if (int.TryParse(go.name, out id))
        {
            // Converts the slot's world position into the local space of the first UIRoot, then
            // moves the tip 230 units right and 105 down so it opens beside the left grid.
            Vector3 pos = UIRoot.list[0].transform.InverseTransformPoint(go.transform.position);
            pos.x = pos.x + 230f;
            pos.y = pos.y - 105f;
            Singleton<TipsManager>.Instance.ShowWarPetSkillTips(SkillTipType.WarPetRandomSkill, pos, id);
        }
    }
    /// <summary>
    /// 右边手部，点击查看详情
    /// </summary>
    private void TalentSkillClick_Right(GameObject go)
    {
        // Clicks are ignored while the selection pop-up is open. The tip is placed 230 units to
        // the left so it sits beside the right grid.
        if (m_SelectPanel.activeSelf)
        {
            return;
        }
        GameManager.Instance.SoundManager.PlaySoundEffect(22021);
        int id = -1;
        if (int.TryParse(go.name, out id))
        {
            Vector3 pos = UIRoot.list[0].transform.InverseTransformPoint(go.transform.position);
            pos.x = pos.x - 230f;
            pos.y = pos.y - 105f;
            Singleton<TipsManager>.Instance.ShowWarPetSkillTips(SkillTipType.WarPetRandomSkill, pos, id);
        }
    }

    private void SetLockTianFuItem(GameObject go)
    {
        // Locking only hides child 0, the icon; the slot itself stays active and keeps its name
        // and any click handler.
        go.transform.GetChild(0).gameObject.SetActive(false);
    }

    private void SeletRightWarPetBtnClick()
    {
        GameManager.Instance.SoundManager.PlaySoundEffect(22021);
        // Passes 0 as the second argument only to test whether any candidate exists;
        // InitWarPetListPanel fetches the list again with LastSelectGuid.
        var list = WarPetData.GetChuanChengWarPetSeletList(CurSelectGuid, 0);
        if (list.Count <= 0)
        {
            MessageTipManager.ShowTips(30008102);
            return;
        }

        InitWarPetListPanel();
    }

    private void ChuanChengPanelCloseClick()
    {
        // Closing drops both the pending and the confirmed choice.
        CurSelectId = -1;
        LastSelectGuid = -1;
        GameManager.Instance.SoundManager.PlaySoundEffect(22002);
        gameObject.SetActive(false);
    }

    private void CloseSelectPanel()
    {
        GameManager.Instance.SoundManager.PlaySoundEffect(22021);
        // Cancelling sets the pending click back to the last confirmed guid, so reopening the list
        // starts from the confirmed pet.
        LastSelectGuid = CurSelectId;
        m_SelectPanel.SetActive(false);
    }

    private void SelectOkBtnClick()
    {
        GameManager.Instance.SoundManager.PlaySoundEffect(22021);
        // A pending click is required; OK with nothing clicked shows a tip and leaves the pop-up
        // open.
        if (LastSelectGuid == -1)
        {
            MessageTipManager.ShowTips(30008069);
            return;
        }
        CurSelectId = LastSelectGuid;
        m_SelectPanel.SetActive(false);
        SetRightPanel(CurSelectId);
    }

    /// <summary>
    /// Builds the right grid in the same way as Init: eight slots with talent icons, followed by
    /// locked slots. It also sets the right pet's name, icons and quality effect, and writes the
    /// pet's InheritMoney into the cost label.
    /// </summary>
    private void SetRightPanel(long guid)
    {
        var syqTianFuList = WarPetData.GetTianFuList(guid);
        List<SMDWarPetTalentData> fixPetTalentDatas = new List<SMDWarPetTalentData>();
        for (int i = 0; i < syqTianFuList.Count; i++)
        {
            if (!syqTianFuList[i].IsFixed)
            {
                fixPetTalentDatas.Add(syqTianFuList[i]);
            }
        }
        int child_idx = 0;
        for (int i = 0; i < 8; i++)
        {
            GameObject unit = null;
            if (child_idx < m_RightGirdTr.childCount)
            {
                unit = m_RightGirdTr.GetChild(child_idx).gameObject;
            }
            else
            {
                unit = GameObject.Instantiate(m_SkillPrefab, m_RightGirdTr);
            }
            if (unit != null)
            {
                unit.SetActive(true);
                if (i < fixPetTalentDatas.Count)
                {
                    unit.name = fixPetTalentDatas[i].TalentTabId.ToString();
                    SetUnLockTianFuItem(unit, fixPetTalentDatas[i], false);
                }
                else
                {
                    SetLockTianFuItem(unit);
                }
            }
            child_idx++;
        }
        m_RightGird.Reposition();

        var fb_warPetBase = FB_WarPetBaseProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(guid));
        UIManager.SetLabel(m_RightName, fb_warPetBase.Name);
        m_RightWarPetUnit.transform.Find("QualityEffect").gameObject.SetActive(true);
        m_RightWarPetUnit.transform.Find("QualityIcon").GetComponent<UISprite>().spriteName = Utils.GetItemQualityContent(fb_warPetBase.Quality);
        UIManager.SetSprite(m_RightWarPetUnit.transform.Find("Icon").GetComponent<UISprite>(), fb_warPetBase.ItemIcon);
        // Clearing the AddIcon sprite hides the add prompt now that a pet fills the slot.
        m_RightWarPetUnit.transform.Find("AddWarPet/AddIcon").gameObject.GetComponent<UISprite>().spriteName = "";

        UIManager.SetLabel(m_NeedBinYuanBao, fb_warPetBase.InheritMoney.ToString());

        var t = m_RightWarPetUnit.transform.Find("QualityEffect/Common");
        if (t != null)
        {
            t.gameObject.SetActive(true);
            for (int i = 0; i < t.childCount; i++)
            {
                t.GetChild(i).gameObject.SetActive(fb_warPetBase.Quality - 4 == i);
            }
        }
    }

    /// <summary>
    /// 初始化精灵选择列表
    /// </summary>
    private void InitWarPetListPanel()
    {
        // Every list entry is hidden and deselected before the new data arrives, so children
        // beyond the fifteen filled slots stay hidden.
        for (int i = 0; i < m_WarPetGridTr.childCount; i++)
        {
            m_WarPetGridTr.GetChild(i).gameObject.SetActive(false);
        }
        ClearAllWarPetButtonSelect();

        m_UnlockList.Clear();
        m_UnlockList = WarPetData.GetChuanChengWarPetSeletList(CurSelectGuid, LastSelectGuid);

        SetWarPetListOrder(m_UnlockList);

        // Pops up the selection panel with an animation.
        UIAnimationUtil.AddPopUIAnimation(2, m_SelectPanel.gameObject, false); //弹出动画
    }

    /// <summary>
    /// 取消选择所有精灵
    /// </summary>
    private void ClearAllWarPetButtonSelect()
    {
        for (int i = 0; i < m_WarPetGridTr.childCount; i++)
        {
            var trans = m_WarPetGridTr.GetChild(i);
            SetWarPetButtonSelect(trans, false);
        }
    }

    private void SetWarPetButtonSelect(Transform trans, bool bSelect)
    {
        // A selected entry is disabled, so clicking it again does nothing, and its SelectIcon
        // child is shown.
        UIButton button = trans.GetComponent<UIButton>();
        if (button != null)
        {
            button.isEnabled = !bSelect;
        }
        var tmp_trans = trans.Find("SelectIcon");
        if (tmp_trans != null)
        {
            tmp_trans.gameObject.SetActive(bSelect);
        }
    }

    private void SetWarPetListOrder(List<SMDWarPetData> vList)
    {
        // Sorts a copy with CompareUnlockUnit3, leaving the list passed in unchanged;
        // m_CurUnlockList then keeps the sorted order that is shown.
        var playerSortedWarPetDatas = new List<SMDWarPetData>();
        playerSortedWarPetDatas.AddRange(vList);
        if (playerSortedWarPetDatas.Count > 0)
        {
            playerSortedWarPetDatas.Sort((x, y) => WarPetData.CompareUnlockUnit3(x, y));
        }

        m_CurUnlockList.Clear();
        m_CurUnlockList.AddRange(playerSortedWarPetDatas);
        FillWarPetListInfo(playerSortedWarPetDatas);
    }


    /// <summary>
    /// 根据数据排序，放到图集layerout上
    /// </summary>
    private void FillWarPetListInfo(List<SMDWarPetData> vList)
    {
        int child_idx = 0;
        // Always fills fifteen slots, so candidates after the fifteenth are not shown. Slot names
        // carry the pet Guid, and empty slots are named "-1" with all their children hidden.
        for (int i = 0; i < 15; i++)
        {
            GameObject unit = null;
            if (child_idx < m_WarPetGridTr.childCount)
            {
                unit = m_WarPetGridTr.GetChild(child_idx).gameObject;
            }
            if (unit == null)
            {
                // Clones of m_SelectWarPetUnit are created only when the grid has fewer than
                // fifteen children.
                unit = GameObject.Instantiate(m_SelectWarPetUnit, m_WarPetGrid.transform);
            }
            unit.SetActive(true);
            if (i < vList.Count)
            {
                var data = FB_WarPetBaseProvider.Instance.GetDataById(vList[i].TabId);

                // Empty slots can keep this handler from an earlier fill, but their "-1" name is
                // rejected in OnWarPetUnitBtnClick.
                UIEventListener.Get(unit).onClick = OnWarPetUnitBtnClick;
                unit.name = vList[i].Guid.ToString();
                SetWarPetUnit(unit.transform, data);
                var tmp_text = unit.transform.Find("Level").GetComponent<UILabel>();
                // Builds the level text with a pooled builder that goes back to the pool after
                // use, for example "Lv.12" for level 12.
                var strWrap = MyStrBuilder.Get();
                strWrap.Append("Lv.");
                strWrap.Append(WarPetData.GetWarPetLevelByGuid(vList[i].Guid));
                string levelStr = strWrap.ToString();
                MyStrBuilder.Recycle(strWrap);
                UIManager.SetLabel(tmp_text,levelStr);
                tmp_text.gameObject.SetActive(true);
            }
            else
            {
                unit.name = "-1";
                SetItemChildHide(unit);
            }
            child_idx++;
        }
        // Children past the fifteenth are also renamed "-1", so any click on them is rejected.
        for (; child_idx < m_WarPetGridTr.childCount; child_idx++)
        {
            m_WarPetGridTr.GetChild(child_idx).name = "-1";
        }
        m_WarPetGrid.Reposition();
    }

    private void SetItemChildHide(GameObject go)
    {
        for (int i = 0; i < go.transform.childCount; i++)
        {
            go.transform.GetChild(i).gameObject.SetActive(false);
        }
    }

    private void OnWarPetUnitBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        long id = -1;
        // Names that do not parse or are negative mark empty slots and are ignored, so an empty
        // slot never changes the pending choice.
        if (!long.TryParse(go.name,out id))
        {
            return;
        }
        if (id < 0)
        {
            return;
        }
        // Only the pending choice changes here; CurSelectId stays the same until SelectOkBtnClick.
        LastSelectGuid = id;
        ClearAllWarPetButtonSelect();
        SetWarPetButtonSelect(go.transform, true);
    }


    /// <summary>
    /// 设置精灵图集入口状态
    /// </summary>
    private void SetWarPetUnit(Transform trans, FB_WarPetBase vData)
    {
        // A null table entry leaves the slot unchanged.
        if (vData == null)
            return;
        trans.gameObject.SetActive(true);
        var tmp_trans = trans.Find("QualityIcon");
        if (tmp_trans != null)
        {
            tmp_trans.gameObject.SetActive(true);
            UIManager.SetSprite(tmp_trans.GetComponent<UISprite>(), Utils.GetItemQualityContent(vData.Quality));
        }
        tmp_trans = trans.Find("Icon");
        if (tmp_trans != null)
        {
            tmp_trans.gameObject.SetActive(true);
            UIManager.SetSprite(tmp_trans.GetComponent<UISprite>(), vData.ItemIcon);
        }
        // Uses the same quality rule as the main panels: child index equals quality minus 4.
        tmp_trans = trans.Find("QualityEffect/Common");
        if (tmp_trans != null)
        {
            tmp_trans.gameObject.SetActive(true);
            for (int i = 0; i < tmp_trans.childCount; i++)
            {
                tmp_trans.GetChild(i).gameObject.SetActive(vData.Quality - 4 == i);
            }
        }
    }

    /// <summary>
    /// 传承精灵
    /// </summary>
    private void ChuanChengBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
        if (CurSelectId == -1)
        {
            MessageTipManager.ShowTips(30008069);
            return;
        }
        // Guards on the left pet's talent list, which can be emptied by ShowResultUE_Right.
        if (fixPetTalentDatas.Count==0)
        {
            MessageTipManager.ShowTips(30008097);
            return;
        }

        int needYuanBao;
        // Reads the cost back from the label that SetRightPanel wrote. If the text does not parse,
        // nothing is sent and no tip is shown.
        if (int.TryParse(m_NeedBinYuanBao.text,out needYuanBao))
        {
            // When bound currency is short, an OK/Cancel box opens instead of sending, and its OK
            // sends the message through ClickOk.
            if (GameManager.gameManager.PlayerDataPool.Money.GetMoney_BindYuanBao() < needYuanBao)
            {
                var content = StrDictionary.GetClientDictionaryString(1662401);
                MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(30008111), content,ClickOk);
                return;
            }

            var msg = new CG_WarPetInherit();
            msg.OtherGuid = CurSelectGuid;
            msg.OwnGuid = CurSelectId;
            NetworkSystem.Instance.SendMessage(msg);
        }
    }

    /// <summary>
    /// Sends the same message as ChuanChengBtnClick, with the left pet as OtherGuid and the
    /// confirmed right pet as OwnGuid.
    /// </summary>
    private void ClickOk()
    {
        var msg = new CG_WarPetInherit();
        msg.OtherGuid = CurSelectGuid;
        msg.OwnGuid = CurSelectId;
        NetworkSystem.Instance.SendMessage(msg);
    }

    long CurSelectId = -1;//当前选择精灵的guid
    long LastSelectGuid = -1;//记录最近一次点击的收取，默认加载光标会移走

    List<SMDWarPetData> m_CurUnlockList = new List<SMDWarPetData>();//当前界面可以点击的列表
    /// <summary>
    /// Holds the candidate list most recently fetched from WarPetData, before sorting.
    /// </summary>
    List<SMDWarPetData> m_UnlockList = new List<SMDWarPetData>();
}

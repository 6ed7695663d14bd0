/*
 * Drives the armour trial chapter screen. It reads the highest and selected trial ids from
 * ZhanJiaData and derives the chapter type from the selected id, then builds a chapter dropdown, a
 * row of stage points, a reward grid and a requirement panel. The selected chapter type and the
 * selected stage id are the two pieces of shared state. InitInfo redraws points, rewards and
 * scroll position for the type, while InitAttrInfo redraws combat, attack, defence and attempts
 * for the stage and caches RemainCount and m_bNeedTip. Entering passes through EnterBtnOnClick,
 * EnterBtnOnClickFunc1 and EnterBtnOnClickFunc2, and each may stop on a tip or a confirm box
 * before the challenge and scene requests are sent.
 */
using UnityEngine;
using System;
using Shark;
using System.Collections.Generic;

public class ZhanJiaCSMain : ComponentBase
{
    #region 外部components

    private GameObject m_ChapterPanel = null;

    private GameObject m_ChapterItem = null;

    private UIGrid m_ChapterGrid = null;

    /// <summary>
    /// Inspector list; InitInspector binds every widget below from fixed indices of its object,
    /// label, sprite and button lists, so reordering those lists in the prefab rebinds the fields.
    /// </summary>
    private AttributeList m_AttriList = null;

    private UIGrid m_RewardGrid = null;

    /// <summary>
    /// Template cloned into m_RewardGrid when a chapter has more rewards than the grid has
    /// children.
    /// </summary>
    private GameObject m_CommonItem = null;

    /// <summary>
    /// Parent of the stage points; InitInfo renames each child to its stage id and SceneItemOnClick
    /// parses that name back.
    /// </summary>
    private GameObject m_PointGrid = null;

    private UIScrollView m_PointScrollView = null;

    private UIScrollBar m_PointScrollBar = null;

    /// <summary>
    /// Camera position handed to ZhanJiaManager; only x is changed afterwards, following the point
    /// scrollbar.
    /// </summary>
    private Vector3 m_ZhanJiaCameraPos;

    private UILabel m_ChapterLabel = null;

    private UILabel m_ChapterDescLabel = null;

    private UILabel m_CombatPowerLabel = null;

    private UILabel m_AttactLabel = null;

    private UILabel m_DefenceLabel = null;

    private UILabel m_CountLabel = null;

    private UILabel m_CurChapterLabel = null;

    #endregion

    private int m_SelectChapterType = 0;/**选中的章节*/

    private int m_SelectChapterId = 0;/** 选中的关卡 */

    /// <summary>
    /// Result of GetMaxChapterId, used here only to pick the initial selected stage.
    /// </summary>
    private int m_MaxChapterId = 0;

    /// <summary>
    /// Attempts left today for the selected stage, set in InitAttrInfo and clamped at 0; entering
    /// is refused at 0.
    /// </summary>
    private int RemainCount = 0;

    //菜单箭头
    private UISprite m_Arrow = null;

    /** 选中物体 */
    private GameObject m_SelectObj = null;

    /** 选中物体特效 */
    private GameObject m_SelectEffect = null;

    /** 战甲商店 */
    private GameObject m_LSShopBtn = null;

    /// <summary>
    /// True when the player's armour attack or defence is below the stage requirement; it makes
    /// EnterBtnOnClickFunc1 ask for confirmation.
    /// </summary>
    private bool m_bNeedTip = false;

    public override void Awake()
    {
        

        InitInspector();

        m_MaxChapterId = GameManager.gameManager.PlayerDataPool.m_ZhanJiaData.GetMaxChapterId();

        m_SelectChapterId = GameManager.gameManager.PlayerDataPool.m_ZhanJiaData.GetSelectChapterId(m_MaxChapterId);

        // Example: stage 102045 gives (102045 - 100000) / 1000 = 2, and the type must be set
        // before InitInfo uses it.
        m_SelectChapterType = (m_SelectChapterId - 100000) / 1000;

        Init();

        InitInfo();

        InitAttrInfo();

        // Registers the shop button handler and sets the button's initial visibility.
        OnEnable();


    }

    public override void OnEnable()
    {
        // Refreshes the limited shop button whenever Event_RefreshLSShopItemBtn fires; OnDisable
        // removes the handler.
        CEventManager.Instance.RegisterEvent(EEventType.Event_RefreshLSShopItemBtn, SetLSShopItemBtn);

        SetLSShopItemBtn();
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_RefreshLSShopItemBtn, SetLSShopItemBtn);
    }
    public override void OnDestroy()
    {
        // Reuses OnDisable so the event handler is also removed on destroy.
        OnDisable();
    }
    #region private function

    private void InitInspector()
    {
        m_AttriList = GetAttrList();
        m_RewardGrid = m_AttriList.m_lstGameObj[0].GetComponent<UIGrid>();
        m_CommonItem = m_AttriList.m_lstGameObj[1];
        m_PointGrid = m_AttriList.m_lstGameObj[2];
        m_PointScrollView = m_AttriList.m_lstGameObj[6].GetComponent<UIScrollView>();
        m_ChapterGrid = m_AttriList.m_lstGameObj[3].GetComponent<UIGrid>();
        m_ChapterItem = m_AttriList.m_lstGameObj[4];
        m_ChapterPanel = m_AttriList.m_lstGameObj[5];
        m_SelectEffect = m_AttriList.m_lstGameObj[7];
        m_PointScrollBar = m_AttriList.m_lstGameObj[8].GetComponent<UIScrollBar>();
        // Every scrollbar change moves the camera through ScorllBarOnChange, including the value
        // InitInfo writes in code.
        m_PointScrollBar.onChange.Add(new EventDelegate(ScorllBarOnChange));

        // Base camera position; ScorllBarOnChange overwrites only x.
        m_ZhanJiaCameraPos = new Vector3(0, 75.0f, -413.6f);

        m_ChapterLabel = m_AttriList.m_lstLabel[0];
        m_ChapterDescLabel = m_AttriList.m_lstLabel[1];
        m_CombatPowerLabel = m_AttriList.m_lstLabel[2];
        m_AttactLabel = m_AttriList.m_lstLabel[3];
        m_DefenceLabel = m_AttriList.m_lstLabel[4];
        m_CountLabel = m_AttriList.m_lstLabel[5];
        m_CurChapterLabel = m_AttriList.m_lstLabel[6];

        m_Arrow = m_AttriList.m_lstSprite[0];
        m_AttriList.m_lstUIButton[0].onClick.Add(new EventDelegate(EnterBtnOnClick));
        m_AttriList.m_lstUIButton[1].onClick.Add(new EventDelegate(ChapterBtnOnClick));
        m_AttriList.m_lstUIButton[2].onClick.Add(new EventDelegate(ShopBtnOnClick));
        m_LSShopBtn = m_AttriList.m_lstUIButton[3].gameObject;
        m_AttriList.m_lstUIButton[3].onClick.Add(new EventDelegate(LSShopBtnOnClick));
        m_AttriList.m_lstUIButton[4].onClick.Add(new EventDelegate(CloseChapterPanel));
       
    }

    private void Init()
    {
        // One dropdown entry per chapter row, named with the row Id so ChapterItemOnClick can
        // parse the chapter type back.
        List<FB_ShenWangZhanJiaCSChapter> dataList = FB_ShenWangZhanJiaCSChapterProvider.Instance.ListData;

        for (int i = 0;i < dataList.Count;i++)
        {
            GameObject chapterObj = NGUITools.AddChild(m_ChapterGrid.gameObject, m_ChapterItem, false);
            chapterObj.name = dataList[i].Id.ToString();
            chapterObj.SetActive(true);
            chapterObj.GetComponent<UIButton>().onClick.Add(new EventDelegate(ChapterItemOnClick, chapterObj));
            chapterObj.transform.Find("Label").GetComponent<UILabel>().text = dataList[i].ChapterStr;
        }
        // The grid lays out the new entries, then the dropdown starts closed with the arrow
        // unflipped.
        m_ChapterGrid.Reposition();
        m_ChapterPanel.SetActive(false);
        m_Arrow.flip = UIBasicSprite.Flip.Nothing;

        for (int i = 0; i < m_PointGrid.transform.childCount; i++)
        {
            // Point handlers are bound once; InitInfo renames the points per chapter, so the same
            // handlers read the new ids.
            UIEventListener.Get(m_PointGrid.transform.GetChild(i).gameObject).onClick = SceneItemOnClick;
        }
    }

    /// <summary>
    /// Returns without any change when the chapter row is missing or m_SelectChapterId has no base
    /// row.
    /// </summary>
    private void InitInfo()
    {
        FB_ShenWangZhanJiaCSChapter chapter = FB_ShenWangZhanJiaCSChapterProvider.Instance.GetDataById(m_SelectChapterType);
        if (chapter == null)
        {
            return;
        }

        int chapterId = m_SelectChapterId;
       
        if (FB_ShenWangZhanJiaCsBaseProvider.Instance.GetDataById(chapterId) == null)
        {
            return;
        }


        m_ChapterLabel.text = $"{chapter.ChapterStr}·{chapter.ChapterName}";
        m_ChapterDescLabel.text = chapter.ChapterType;
        m_CurChapterLabel.text = chapter.ChapterStr;


        // All slots are hidden first so slots left over from a chapter with more rewards stay
        // hidden.
        for (int i = 0; i < m_RewardGrid.transform.childCount; i++)
        {
            m_RewardGrid.transform.GetChild(i).gameObject.SetActive(false);

        }
       
  
        for (int i = 0; i < chapter.ItemListListLength; i++)
        {
            FB_ShenWangZhanJiaEquip data = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(chapter.GetItemListList(i));
            // A reward with no equipment row is skipped, leaving slot i hidden.
            if (data == null)
            {
                continue;
            }

            GameObject rewardObj = null;

            // Existing slots are reused by index; only missing ones are cloned from m_CommonItem.
            if (i < m_RewardGrid.transform.childCount)
            {
                rewardObj = m_RewardGrid.transform.GetChild(i).gameObject;
            }
            else
            {
                rewardObj = NGUITools.AddChild(m_RewardGrid.gameObject, m_CommonItem, false);
            }

            rewardObj.SetActive(true);

            SMDShenWangEquip item = new SMDShenWangEquip();
            item.TabId = chapter.GetItemListList(i);
            item.Component = data.Component;

            // The reward copy is display-only: its buttons, equipped mark and combat value are
            // turned off.
            ZhanJiaItemCtrl ctrl = CheckAndAddComp<ZhanJiaItemCtrl>(rewardObj, true, null);
            ctrl.IsShowBtn(false);
            ctrl.IsEquiped(false);
            ctrl.IsShowCombat(false);
            ctrl.SetItem(item);
			ctrl.SetNoneBtnOnClick();
        }
        // Progress value compared with each stage id to tell reached stages from stages not yet
        // reached.
        int maxChapterId = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MissionMDId_ShenWang12_1);
        // Used when no point matches the selected stage; it clamps to scroll value 0 below.
        int arrowPos = -475;
        for (int i = 0; i < m_PointGrid.transform.childCount; i++)
        {
            Transform child = m_PointGrid.transform.GetChild(i);

            // Stage ids continue across chapters: for type 2, i = 0 gives 100000 + 2000 + 40 + 1 =
            // 102041, and the label shows 102041 % 1000 = 41.
            int posChapterId = 100000 + m_SelectChapterType * 1000 + (m_SelectChapterType - 1) * 40 + i + 1;


            if (posChapterId == m_SelectChapterId)
            {
                arrowPos = (int)child.localPosition.x;
                SelectScenePoint(child.gameObject);
            }

            child.name = posChapterId.ToString();

            UILabel label = child.Find("Sprite/Label").GetComponent<UILabel>();

            if (posChapterId == m_SelectChapterId)
            {
                child.transform.Find("Select").gameObject.SetActive(true);
            }
            else
            {
                child.transform.Find("Select").gameObject.SetActive(false);
            }

            label.text = StrDictionary.GetClientDictionaryString(1160067, posChapterId % 1000);

            // A false lock state shows the lock (state 1). Otherwise the stage gets state 2 if the
            // progress value has reached this id, or state 0 if not; both of those hide the lock.
            if (!GameManager.gameManager.PlayerDataPool.ZhanJiaData.GetChapterLockState(posChapterId))
            {
                SetScenePoint(child, 1);
            }
            else if (maxChapterId >= posChapterId)
            {
                SetScenePoint(child, 2);
            }
            else
            {
                SetScenePoint(child, 0);
            }
        }
       
        m_PointScrollView.ResetPosition();
        m_RewardGrid.Reposition();

        // Turns the selected point's x into scroll progress: x = 1611 gives -(1611 - 47) = -1564,
        // within [-3128, 0], so the value is 1564 / 3128 = 0.5.
        int arrowOffset = -(arrowPos - 47);
        //滑动位置
        if (arrowOffset < -3128)
        {
            arrowOffset = -3128;
        }
        else if (arrowOffset > 0)
        {
            arrowOffset = 0;
        }

        // Attaches the scrollbar to the view if it is not already set, before the value is
        // written.
        if (m_PointScrollView.horizontalScrollBar == null)
        {
            m_PointScrollView.horizontalScrollBar = m_PointScrollBar;
        }

        float Value = Math.Abs(arrowOffset) / 3128f;
        m_PointScrollBar.value = Value;
    }
     
    /// <summary>
    /// The lock shows only for state 1; states 0 and 2 hide it, and any other value changes
    /// nothing.
    /// </summary>
    private void SetScenePoint(Transform go,int nState)
    {
        //未开启
        if (nState==0)
        {
            go.Find("Lock").gameObject.SetActive(false);
        }
        //未解锁
        else if(nState==1)
        {
            go.Find("Lock").gameObject.SetActive(true);
        }

        //已开启
        else if (nState==2)
        {
            go.Find("Lock").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Hides the previous point's Select child and shows this one's. The effect is created under
    /// Select only the first time, when it has no children.
    /// </summary>
    private void SelectScenePoint(GameObject go)
    {
        if (go == null)
        {
            return;
        }

        if (m_SelectObj != null)
        {
            m_SelectObj.transform.Find("Select").gameObject.SetActive(false);
        }
        m_SelectObj = go;

        GameObject select = m_SelectObj.transform.Find("Select").gameObject;
        if (select != null && select.transform.childCount == 0)
        {

            NGUITools.AddChild(select, m_SelectEffect, false);

        }
        select.gameObject.SetActive(true);
    }

    /** 重置单元格位置 */
    private void ResetUnit(ZhanJiaItemCtrl ctrl, SMDShenWangEquip nItem)
    {
        if (nItem == null)
        {
            return;
        }

        FB_ShenWangZhanJiaEquip data = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(nItem.TabId);
        if (data!=null)
        {
            UISprite sprite = ctrl.transform.Find("QualityIcon").GetComponent<UISprite>();
            sprite.spriteName = "quality_" + data.Quality;
        }
    }

    /// <summary>
    /// Fills the requirement panel for m_SelectChapterId, drawing met values in [B8D7FF] and unmet
    /// ones in [FF5D6B]. Attack and defence also show the shortfall: 500 needed with 420 owned
    /// shows 500(-80). A missing base row keeps every earlier value, and a missing limit row keeps
    /// the old RemainCount.
    /// </summary>
    private void InitAttrInfo()
    {
        FB_ShenWangZhanJiaCsBase chapter = FB_ShenWangZhanJiaCsBaseProvider.Instance.GetDataById(m_SelectChapterId);
        if (chapter == null)
        {
            return;
        }

        //战力
        if (GameManager.gameManager.PlayerDataPool.AttrData.CombatValue >= chapter.CombatPowerNum)
        {
            m_CombatPowerLabel.text = string.Format("[B8D7FF]{0}[-]", chapter.CombatPowerNum);
        }
        else
        {
            m_CombatPowerLabel.text = string.Format("[FF5D6B]{0}[-]", chapter.CombatPowerNum);
        }

        // Reset before the checks so a stage with no shortfall clears a tip left from the previous
        // stage.
        m_bNeedTip = false;

        //攻击
        int nMdAttr = chapter.ZhanJiaAttack - GameManager.gameManager.PlayerDataPool.AttrData.m_ShenWangZhanJiaAttack;
        if (nMdAttr > 0)
        {
            m_AttactLabel.text = string.Format("[FF5D6B]{0}(-{1})[-]", chapter.ZhanJiaAttack, nMdAttr);
            m_bNeedTip = true;
        }
        else
        {
            m_AttactLabel.text = string.Format("[B8D7FF]{0}[-]", chapter.ZhanJiaAttack);
        }

        //防御
        nMdAttr = chapter.ZhanJiaDefence - GameManager.gameManager.PlayerDataPool.AttrData.m_ShenWangZhanJiaDefence;
        if (nMdAttr > 0)
        {
            m_DefenceLabel.text = string.Format("[FF5D6B]{0}(-{1})[-]", chapter.ZhanJiaDefence, nMdAttr);
            m_bNeedTip = true;
        }
        else
        {
            m_DefenceLabel.text = string.Format("[B8D7FF]{0}[-]", chapter.ZhanJiaDefence);
        }

        //挑战次数
        FB_CopySceneLimit limit = FB_CopySceneLimitProvider.Instance.GetDataById(chapter.CopySceneId);
        if (limit == null)
        {
            return;
        }

        // The value packs a refresh stamp and a count as stamp * 100 + count, so 1234503 means
        // stamp 12345 and 3 used. If the stamp is not the current day's, the used count is taken
        // as 0.
        int nMdCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)limit.MDId);
        int nCurTime = TimeCheckHelp.CheckRefreshTime(nMdCount / 100, ERefreshType.Day);
        int nCurCount = ((nMdCount / 100) == nCurTime) ? nMdCount % 100 : 0;
        int nNeedCount = limit.AttendTimes;
        RemainCount = nNeedCount - nCurCount;
        if (RemainCount < 0)
        {
            RemainCount = 0;
        }

        // Text turns red when nothing is left; string 185005 receives the coloured used count and
        // the daily limit.
        string sColor = RemainCount <= 0 ? "[FF5D6B]" : "[5fffb9]";
        m_CountLabel.text = StrDictionary.GetClientDictionaryString(185005, sColor + nCurCount, nNeedCount);
    }

    /// <summary>
    /// Hides the button once ShenWang18 progress is positive or the season id is above 1, and shows
    /// it otherwise.
    /// </summary>
    private void SetLSShopItemBtn()
    {
        //战甲流光商店没激活
        if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MissionMDId_ShenWang18) > 0 ||
            GameManager.gameManager.PlayerDataPool.ZhanJiaData.CurrSeasonId > 1)
        {
            m_LSShopBtn.SetActive(false);
        }
        else
        {
            m_LSShopBtn.SetActive(true);
        }
    }

    #endregion
    #region event function

    private void ScorllBarOnChange()
    {
        // Scroll value 0..1 maps camera x to 0..70; y and z keep the base position.
        m_ZhanJiaCameraPos.x = m_PointScrollBar.value * 70;
        GameManager.gameManager.ZhanJiaManager.SetCameraPosition(m_ZhanJiaCameraPos);
    }

    /// <summary>
    /// Final step: the running scene must allow copy scenes and not be type 2 or scene 101, the
    /// player must meet MinLvl and attempts must remain. Then it sends the non-free challenge
    /// request, followed by the go-to-copy-scene request.
    /// </summary>
    private void EnterBtnOnClickFunc2()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1);

        FB_SceneClass sc = FB_SceneClassProvider.Instance.GetDataById(GameManager.gameManager.RunningScene);
        if (sc == null)
        {
            return;
        }
        if (!sc.CanEnterCopyScene)
        {
            MessageTipManager.ShowTips(2003188);
            return;
        }
        if (sc.Type == 2)
        {
            MessageTipManager.ShowTips(24021);
            return;
        }

        if (sc.SceneID == 101)
        {
            MessageTipManager.ShowTips(24021);
            return;
        }
        else
        {
            FB_ShenWangZhanJiaCsBase dataById = FB_ShenWangZhanJiaCsBaseProvider.Instance.GetDataById(m_SelectChapterId);
            if (dataById == null)
            {
                return;
            }
            FB_CopySceneLimit dataByLIdx = FB_CopySceneLimitProvider.Instance.GetDataById(dataById.CopySceneId);
            if (dataByLIdx == null)
            {
                return;
            }
            if (dataByLIdx.MinLvl > GameManager.gameManager.PlayerDataPool.AttrData.Level)
            {
                MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(8548, ""));
                return;
            }

            if (RemainCount > 0)
            {
                CG_RequestZhanJiaChallenge msg = new CG_RequestZhanJiaChallenge();
                msg.ChallengeId = m_SelectChapterId;
                msg.IsFreeChallenge = false;
                NetworkSystem.Instance.SendMessage(msg);

                CG_RequestGoToCopyScene msgGoto = new CG_RequestGoToCopyScene();
                msgGoto.CopySceneId = dataByLIdx.Id;
                NetworkSystem.Instance.SendMessage(msgGoto);
                // Records the entered stage in ZhanJiaData and clears ShowNextBtn for the new run.
                GameManager.gameManager.PlayerDataPool.ZhanJiaData.CurCSChapterId = m_SelectChapterId;
                GameManager.gameManager.PlayerDataPool.ZhanJiaData.ShowNextBtn = false;
            }
            else
            {
                MessageTipManager.ShowTips(1160054);
            }

        }


    }

    /// <summary>
    /// First step: rejects a selected stage whose type differs from the chapter shown, as happens
    /// after a dropdown change until a point is clicked. When attempts remain and the stage lies
    /// below the progress value, a confirm box runs EnterBtnOnClickFunc1 on OK.
    /// </summary>
    private void EnterBtnOnClick()
    {
        if (m_SelectChapterType != ((m_SelectChapterId - 100000) / 1000))
        {
            MessageTipManager.ShowTips(2030913);
            return;
        }
        if (RemainCount > 0)
        {

            if (m_SelectChapterId < GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MissionMDId_ShenWang12_1))
            {
                MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(1160056), StrDictionary.GetClientDictionaryString(1160058), EnterBtnOnClickFunc1, null, NGUIText.Alignment.Left, -1, -1, null);
            }
            else
            {
                EnterBtnOnClickFunc1();
            }
            
        }
        else
        {
            MessageTipManager.ShowTips(1160054);
        }

    }

    /// <summary>
    /// Second step: asks for confirmation when attack or defence is short, otherwise goes straight
    /// to EnterBtnOnClickFunc2.
    /// </summary>
    private void EnterBtnOnClickFunc1()
    {
        if (m_bNeedTip)
        {
            MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(1160073), StrDictionary.GetClientDictionaryString(1160058), EnterBtnOnClickFunc2, null, NGUIText.Alignment.Left, -1, -1, null);
        }
        else
        {
            EnterBtnOnClickFunc2();
        }
    }
    private void ChapterBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1);

        // Toggles the dropdown and flips the arrow to match its open state.
        if (m_ChapterPanel.activeSelf)
        {
            m_ChapterPanel.SetActive(false);
            m_Arrow.flip = UIBasicSprite.Flip.Nothing;
        }
        else
        {
            m_ChapterPanel.SetActive(true);
            m_Arrow.flip = UIBasicSprite.Flip.Vertically;
        }
    }

    private void ChapterItemOnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1);

        int index = 0;
        if (!int.TryParse(go.name, out index))
        {
            return;
        }

        // First stage of the clicked chapter: chapter 3 gives 100000 + 3000 + 80 + 1 = 103081. If
        // that stage is locked, the whole chapter is refused.
        int id = 100000 + index * 1000 + (index-1)*40 + 1;
        if (!GameManager.gameManager.PlayerDataPool.ZhanJiaData.GetChapterLockState(id))
        {
            MessageTipManager.ShowTips(1160055);
            return;
        }

        CloseChapterPanel();

        if (m_SelectChapterType == index)
        {
            return;
        }
        // Only the type changes; m_SelectChapterId stays, so InitAttrInfo still describes the old
        // stage and no point is highlighted unless it lies in this chapter.
        m_SelectChapterType = index;

        InitInfo();
        InitAttrInfo();
    }

    private void SceneItemOnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1);
        int index = 0;
        if (!int.TryParse(go.name, out index))
        {
            return;
        }
        // Clicking the point that is already selected does nothing.
        if (m_SelectChapterId == index)
        {
            return;
        }
        if (!GameManager.gameManager.PlayerDataPool.ZhanJiaData.GetChapterLockState(index))
        {
            MessageTipManager.ShowTips(1160057);
            return;
        }

        //切换战甲试炼时产生的场景ID

        m_SelectChapterId = index;

        SelectScenePoint(go);

        // Only the requirement panel is redrawn, since points and rewards depend on the chapter,
        // not the stage.
        InitAttrInfo();
    }

    private void ShopBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1);
        // Opens UI 572 and, once it is open, tells it which shop to show through Event_SetShopId.
        UIManager.ShowUI(572, new UILoadTask.OnOpenUIDelegate((bool bSync, object[] vParam) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_SetShopId, 400, 1160008, -1, -1);
        }));
    }

    private void CloseChapterPanel()
    {
        if(m_ChapterPanel.activeSelf)
        {
            m_ChapterPanel.SetActive(false);
            m_Arrow.flip = UIBasicSprite.Flip.Nothing;
        }
    }

    private void LSShopBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1);
        // Opens UI 595 only while ShenWang18 progress is 0 or less, the condition under which
        // SetLSShopItemBtn shows the button.
        if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MissionMDId_ShenWang18) <= 0)
        {
            UIManager.ShowUI(595);
        }
    }
    #endregion
}

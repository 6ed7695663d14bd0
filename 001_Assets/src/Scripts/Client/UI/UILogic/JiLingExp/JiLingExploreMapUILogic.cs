/*
 * Drives an exploration map screen with nine map slots filled from config rows 1 to 9, a reward
 * box that shows pending treasure rewards and whether today's box was claimed, a popup listing
 * those rewards, and a tips window placed beside the clicked map. Awake binds inspector references
 * by fixed list positions, builds the panel and registers four event handlers, and those events
 * (reward granted, scene changed, reward list updated, tips closed) then drive partial refreshes.
 * The claim button only sends a network request and closes the popup. The box opens when the
 * reward event arrives, and that handler also clears the local pending list. m_lastSelectMap links
 * map clicks to the tips-closed event, so a map can be reopened only after its tips close.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Shark;

public class JiLingExploreMapUILogic : ComponentBase
{
    /// <summary>
    /// Slot index i is bound to config row i + 1 in InitPanel and ChangeTreasureScene, and
    /// InitInspector fills the slots from game-object list entries 2 through 10.
    /// </summary>
    private GameObject[] m_MapArry = new GameObject[9];
    private GameObject m_rewardBoxNormal;       // 奖箱正常
    private GameObject m_rewardBoxOpen;         // 奖箱打开
    private GameObject m_itemPrefab;            // 物品预制体
    private GameObject m_rewardShowPanel;       // 奖励面板
    private Transform m_rewardShowRoot;         // 奖励根节点
    private UIGrid m_rewardShowGrid;            // 奖励Grid
    private GameObject m_boxEffectRoot;         // 奖箱特效根节点
    private TweenRotation m_boxTween;           // 动画
    private UILabel m_tipsDesc;                 // 提示文本
    private UILabel m_rewardBoxDesc;            // 奖箱描述
    // 显示
    private int m_BitNum = 0;
    /// <summary>
    /// Passed to ChangeItem for reward popup entries, while m_BitNum is used for the item on each
    /// map slot; both are computed once in Awake before InitPanel needs them.
    /// </summary>
    private int m_BitNum1 = 0;

    // 奖励界面显示中
    private bool m_isShowingRewardList = false;

    /// <summary>
    /// Map currently highlighted, or null when none; OnMapClick compares against it to ignore
    /// repeat clicks and OnMapTipsClose clears it.
    /// </summary>
    private GameObject m_lastSelectMap;

    /// <summary>
    /// Everything is bound by fixed positions, so the prefab's lists must keep this order: objects
    /// 0 and 1 are the closed and open box, 2 to 10 the map slots, 11 the item prefab, 12 the
    /// popup, 13 the grid root and 14 the box effect; a shorter list throws an index exception.
    /// </summary>
    private void InitInspector()
    {
        AttributeList attrList = GetAttrList();
        List<GameObject> listGo = attrList.m_lstGameObj;
        m_rewardBoxNormal = listGo[0];
        m_boxTween = m_rewardBoxNormal.GetComponent<TweenRotation>();
        m_rewardBoxOpen = listGo[1];

        m_MapArry[0] = listGo[2];
        m_MapArry[1] = listGo[3];
        m_MapArry[2] = listGo[4];
        m_MapArry[3] = listGo[5];
        m_MapArry[4] = listGo[6];
        m_MapArry[5] = listGo[7];
        m_MapArry[6] = listGo[8];
        m_MapArry[7] = listGo[9];
        m_MapArry[8] = listGo[10];

        m_itemPrefab = listGo[11];

        m_rewardShowPanel = listGo[12];
        m_rewardShowRoot = listGo[13].transform;
        m_rewardShowGrid = m_rewardShowRoot.GetComponent<UIGrid>();

        m_boxEffectRoot = listGo[14];

        List<UILabel> lstLabel = attrList.m_lstLabel;
        m_tipsDesc = lstLabel[0];
        m_rewardBoxDesc = lstLabel[1];

        List<UIButton> lstBtn = attrList.m_lstUIButton;
        // Buttons 0 and 3 both open the reward popup, button 1 claims and button 2 closes the
        // popup.
        lstBtn[0].onClick.Add(new EventDelegate(OnGetRewardBtnClick));
        lstBtn[1].onClick.Add(new EventDelegate(OnLingQuBtnClick));
        lstBtn[2].onClick.Add(new EventDelegate(OnRewardShowPanelCloseBtnClick));
        lstBtn[3].onClick.Add(new EventDelegate(OnGetRewardBtnClick));
    }

    /// <summary>
    /// The order matters: the item-show values come first because InitPanel uses m_BitNum, and
    /// InitInspector must run before InitPanel because InitPanel needs the bound references;
    /// OnEnable is called directly to register the event handlers.
    /// </summary>
    public override void Awake()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(15001);
        m_BitNum1 = Utils.GetBitNumOfItemShowTypeList(6703);

        InitInspector();
        InitPanel();
        OnEnable();

        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_JiLingGetReward, GetReward);
        CEventManager.Instance.RegisterEvent(EEventType.Event_JiLingChangeTreasureScene, ChangeTreasureScene);
        CEventManager.Instance.RegisterEvent(EEventType.Event_JiLingUpdateRewardList, UpdateRewardList);
        CEventManager.Instance.RegisterEvent(EEventType.Event_JiLingOnMapTipsClose, OnMapTipsClose);
    }

    /// <summary>
    /// Removes exactly the four handlers OnEnable adds; the two lists must stay paired.
    /// </summary>
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_JiLingGetReward, GetReward);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_JiLingChangeTreasureScene, ChangeTreasureScene);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_JiLingUpdateRewardList, UpdateRewardList);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_JiLingOnMapTipsClose, OnMapTipsClose);
    }

    /// <summary>
    /// For each slot, a missing config row hides it; otherwise the slot is reset to unselected,
    /// shows its first item, gets its stage marker set from the player's current or next treasure
    /// scene, and receives the click handler.
    /// </summary>
    private void InitPanel()
    {
        UpdateRewardList();
        for (int i = 0; i < m_MapArry.Length; i++)
        {
            Shark.FB_JiLingMapBase data = FB_JiLingMapBaseProvider.Instance.GetDataById(i + 1);
            if (data != null)
            {
                Transform normal = m_MapArry[i].transform.Find("Bg/Normal");
                if (normal != null)
                {
                    normal.gameObject.SetActive(true);
                }
                Transform select = m_MapArry[i].transform.Find("Bg/Select");
                if (select != null)
                {
                    select.gameObject.SetActive(false);
                }

                Transform item = m_MapArry[i].transform.Find("ItemRoot/SquareItemBig");
                if (item != null)
                {
                    UIItemCtrl ctrl = CheckAndAddComp<UIItemCtrl>(item.gameObject);
                    Games.Item.CItem itemData = new Games.Item.CItem();
                    // Only index 0 of the row's item lists is shown on the slot, even when the row
                    // holds more items.
                    itemData.ItemId = data.GetItemIdList(0);
                    itemData.ItemCount = data.GetItemNumList(0);
                    ctrl.ChangeItem(itemData, m_BitNum);
                    ctrl.SetBtnOnClickNoneBtnAndNoneGetPath();
                }

                Transform stage = m_MapArry[i].transform.Find("Stage");
                if (stage != null)
                {
                    // The current scene is tested before the next one, so if both ids match the
                    // same row, the current-scene text is shown.
                    if (GameManager.gameManager.PlayerDataPool.JiLingData.CurTreasureSceneId == data.ID)
                    {
                        Transform desc = stage.Find("Desc");
                        if ((desc != null))
                        {
                            desc.GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(30050043);
                        }
                        stage.gameObject.SetActive(true);
                    }
                    else if (GameManager.gameManager.PlayerDataPool.JiLingData.NextTreasureSceneId == data.ID)
                    {
                        Transform desc = stage.Find("Desc");
                        if ((desc != null))
                        {
                            desc.GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(30050042);
                        }
                        stage.gameObject.SetActive(true);
                    }
                    else
                    {
                        stage.gameObject.SetActive(false);
                    }
                }

                // Assigning onClick replaces any earlier handler on that object instead of adding
                // another.
                UIEventListener.Get(m_MapArry[i]).onClick = OnMapClick;
                m_MapArry[i].SetActive(true);
            }
            else
            {
                m_MapArry[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Repeats only the stage-marker part of InitPanel; slot visibility, selection and items stay
    /// as they are, and slots whose config row is missing are skipped, not hidden.
    /// </summary>
    private void ChangeTreasureScene()
    {
        for (int i = 0; i < m_MapArry.Length; i++)
        {
            Shark.FB_JiLingMapBase data = FB_JiLingMapBaseProvider.Instance.GetDataById(i + 1);
            if (data != null)
            {
                Transform stage = m_MapArry[i].transform.Find("Stage");
                if (stage != null)
                {
                    if (GameManager.gameManager.PlayerDataPool.JiLingData.CurTreasureSceneId == data.ID)
                    {
                        Transform desc = stage.Find("Desc");
                        if ((desc != null))
                        {
                            desc.GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(30050043);
                        }
                        stage.gameObject.SetActive(true);
                    }
                    else if (GameManager.gameManager.PlayerDataPool.JiLingData.NextTreasureSceneId == data.ID)
                    {
                        Transform desc = stage.Find("Desc");
                        if ((desc != null))
                        {
                            desc.GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(30050042);
                        }
                        stage.gameObject.SetActive(true);
                    }
                    else
                    {
                        stage.gameObject.SetActive(false);
                    }
                }
            }
        }
    }

    // 更新奖箱
    private void UpdateRewardList()
    {
        // 有未领取的奖励
        if (GameManager.gameManager.PlayerDataPool.JiLingData.TreasureRewardList.Count > 0)
        {
            // With pending rewards the box stays closed, and the effect and rotation tween are
            // switched on; the checks only skip calls when the state already matches.
            SetBoxState(false);
            if (!m_boxEffectRoot.activeSelf)
            {
                m_boxEffectRoot.SetActive(true);
            }
            if (!m_boxTween.enabled)
            {
                m_boxTween.enabled = true;
            }
        }
        else
        {
            // 没有未领取的奖励
            if (IsAlreadyGetReward())
            {
                // Claimed today with nothing pending: the box opens, and the effect and tween are
                // left in whatever state they already have.
                SetBoxState(true);
            }
            else
            {
                // Nothing pending and not claimed today: the box is closed and still.
                SetBoxState(false);
                if (m_boxEffectRoot.activeSelf)
                {
                    m_boxEffectRoot.SetActive(false);
                }
                if (m_boxTween.enabled)
                {
                    m_boxTween.enabled = false;
                }
            }
        }
    }

    // 今天是否已领取箱子
    private bool IsAlreadyGetReward()
    {
        // Multiplying by 10000 turns a millisecond count into DateTime ticks of 100 ns each, so
        // both values are read as milliseconds counted from DateTime's year-one origin.
        DateTime serverNowTime = new System.DateTime(ServerTimeHelper.CurServerTime * 10000);

        DateTime lastRewardTime = new System.DateTime(GameManager.gameManager.PlayerDataPool.JiLingData.LastRewardTime * 10000);

        DateTime boxTime;
        // Hour * 100 + Minute packs the time as HHMM, so below 500 means before 05:00; at 03:30
        // the value 330 gives yesterday 05:00 as the box start, and at 12:00 the value 1200 gives
        // today 05:00.
        if (serverNowTime.Hour * 100 + serverNowTime.Minute < 500)
        {
            boxTime = new DateTime(serverNowTime.Year, serverNowTime.Month, serverNowTime.Day, 5, 0, 0).AddDays(-1);
        }
        else
        {
            boxTime = new DateTime(serverNowTime.Year, serverNowTime.Month, serverNowTime.Day, 5, 0, 0);
        }

        // 上次领取的箱子时间 在 箱子时间的时间之后 说明已领取
        if (lastRewardTime >= boxTime)
        {
            // With now at 12:00, a last claim at 06:00 today counts as claimed, while one at 23:00
            // yesterday does not, because it falls before today's 05:00 start.
            return true;
        }

        return false;
    }

    /// <summary>
    /// Clearing the local list means a later UpdateRewardList sees nothing pending and falls back
    /// to the daily check; the fired event lets red-point indicators refresh.
    /// </summary>
    private void GetReward()
    {
        // 只改UI显示，网络事件在这里不处理
        GameManager.gameManager.PlayerDataPool.JiLingData.TreasureRewardList.Clear();
        SetBoxState(true);
        CEventManager.Instance.FireEvent(EEventType.Event_JiLingRedPoint);
    }

    // 设置奖箱状态
    private void SetBoxState(bool isOpen)
    {
        // Exactly one of the two box objects is active at a time.
        m_rewardBoxNormal.SetActive(!isOpen);
        m_rewardBoxOpen.SetActive(isOpen);
        if (isOpen)
        {
            // The bracketed hex prefix is an NGUI color tag, and the label is shifted a few units
            // so the two texts line up.
            m_rewardBoxDesc.text = "[FF5D6B]" + StrDictionary.GetClientDictionaryString(30050005);
            m_rewardBoxDesc.transform.localPosition = new Vector3(-526, -324, 0);
        }
        else
        {
            m_rewardBoxDesc.text = "[5FFFB9]" + StrDictionary.GetClientDictionaryString(30050004);
            m_rewardBoxDesc.transform.localPosition = new Vector3(-520, -324, 0);
        }
    }

    // 设置探险图选中状态
    private void SetMapState(GameObject go, bool isSelect)
    {
        // Null when nothing is selected, such as on the first click or after the tips closed.
        if (go == null)
        {
            return;
        }
        Transform normal = go.transform.Find("Bg/Normal");
        if (normal != null)
        {
            normal.gameObject.SetActive(!isSelect);
        }
        Transform select = go.transform.Find("Bg/Select");
        if (select != null)
        {
            select.gameObject.SetActive(isSelect);
        }
    }

    /// <summary>
    /// Resetting the selection to null lets the same map be clicked again to reopen its tips.
    /// </summary>
    private void OnMapTipsClose()
    {
        SetMapState(m_lastSelectMap, false);
        m_lastSelectMap = null;
    }

    // 点击探险图
    private void OnMapClick(GameObject go)
    {
        // 关掉上一个Tip
        if (m_lastSelectMap == go)
        {
            // A second click on the selected map does nothing while its tips are open;
            // OnMapTipsClose must clear the selection first.
            return;
        }
        SetMapState(m_lastSelectMap, false);
        m_lastSelectMap = go;
        SetMapState(go, true);

        // The map object's name must parse as an integer, or Int32.Parse throws.
        GameManager.gameManager.PlayerDataPool.JiLingCurSelectMapTip = System.Int32.Parse(go.name);
        // 已打开则关闭
        if (UIManager.GetUIByUIInfo((int)EGameUIConfig.JiLingExploreMapTips) != null)
        {
            // Any open tips window is closed before the new one is requested.
            UIManager.CloseUI((int)EGameUIConfig.JiLingExploreMapTips);
        }

        //计算位置
        bool isRight = true;
        // The click point is moved into the first UIRoot's space; a map right of centre puts the
        // tips 50 units to its left with isRight false, so x = 200 becomes 150, and a map on the
        // left gets +50, with y always raised by 48.
        Vector3 showUIPos = UIRoot.list[0].transform.InverseTransformPoint(go.transform.position);
        if (showUIPos.x > 0f)
        {
            showUIPos.x -= 50f;
            isRight = false;
        }
        else
        {
            showUIPos.x += 50f;
        }
        showUIPos.y += 48f;

        // The pooled list travels through ShowUI as param[0] and is recycled in OnShowMapTips.
        List<object> insertData = MyListPool<object>.Get();
        insertData.Add(showUIPos);
        insertData.Add(isRight);
        UIManager.ShowUI((int)EGameUIConfig.JiLingExploreMapTips, OnShowMapTips, insertData);
    }

    // 处理提示框显示的位置
    private void OnShowMapTips(bool bSuccess, params object[] param)
    {
        // On failure the list is handed back to the pool and nothing is positioned.
        if (!bSuccess)
        {
            MyListPool<object>.Recycle(param[0] as List<object>);
            return;
        }
        GameObject showUI = UIManager.GetUIByUIInfo((int)EGameUIConfig.JiLingExploreMapTips);
        if (showUI != null)
        {
            // The component is created if missing; ChangePos reads position and side in the order
            // they were added to the list.
            JiLingMapTips comp = ComponentFactory.Inst.CheckAndCreateComponent<JiLingMapTips>(showUI, true);
            if (comp != null)
            {
                List<object> insertData = param[0] as List<object>;
                comp.ChangePos((Vector3)insertData[0], (bool)insertData[1]);
                MyListPool<object>.Recycle(insertData);
            }
        }
    }

    /// <summary>
    /// With nothing pending, one of three tips is shown in priority order: already claimed today, a
    /// treasure scene id above zero, or neither.
    /// </summary>
    private void OnGetRewardBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(Shark.ESoundEffectType.UI_Button_System_Click);
        if (GameManager.gameManager.PlayerDataPool.JiLingData.TreasureRewardList.Count <= 0)
        {
            // 没奖励了 已领取过
            if (IsAlreadyGetReward())
            {
                MessageTipManager.ShowTips(30050046);
                return;
            }

            // 有更新的地图未开放
            if (GameManager.gameManager.PlayerDataPool.JiLingData.CurTreasureSceneId > 0)
            {
                MessageTipManager.ShowTips(30050063);
                return;
            }

            // 所有地图都没开放
            MessageTipManager.ShowTips(30050062);
            return;

        }

        // Stops the popup from being rebuilt while it is open; OnRewardShowPanelCloseBtnClick
        // clears the flag.
        if (m_isShowingRewardList)
        {
            return;
        }

        m_isShowingRewardList = true;

        UIAnimationUtil.AddPopUIAnimation(1, m_rewardShowPanel);

        // Flattens every item with positive id and count from every pending map row, skipping rows
        // without config and not merging duplicates; two pending maps with three valid items each
        // give six entries.
        List<JiLingMapRewardData> treasureList = new List<JiLingMapRewardData>();
        int count = GameManager.gameManager.PlayerDataPool.JiLingData.TreasureRewardList.Count;
        for (int j = 0; j < count; j++)
        {
            Shark.FB_JiLingMapBase data = FB_JiLingMapBaseProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.JiLingData.TreasureRewardList[j]);
            if (data != null)
            {
                for (int i = 0; i < data.ItemIdListLength; i++)
                {
                    if (data.GetItemIdList(i) > 0 && data.GetItemNumList(i) > 0)
                    {
                        JiLingMapRewardData itemdata = new JiLingMapRewardData(data.GetItemIdList(i), data.GetItemNumList(i));
                        treasureList.Add(itemdata);
                    }
                }
            }
        }

        // Existing children are reused in order and only the shortfall is instantiated; six
        // entries with four children reuse four and create two.
        for (int i = 0; i < treasureList.Count; i++)
        {
            GameObject go = null;
            if (i < m_rewardShowRoot.childCount)
            {
                go = m_rewardShowRoot.GetChild(i).gameObject;
                go.SetActive(true);
            }
            else
            {
                go = GameObject.Instantiate(m_itemPrefab, m_rewardShowRoot);
            }
            UIItemCtrl ctrl = CheckAndAddComp<UIItemCtrl>(go);
            Games.Item.CItem itemData = new Games.Item.CItem();
            itemData.ItemId = treasureList[i].Id;
            itemData.ItemCount = treasureList[i].Num;
            ctrl.ChangeItem(itemData, m_BitNum1);
            ctrl.SetBtnOnClickNoneBtnAndNoneGetPath();
        }

        // Surplus children are hidden, not destroyed; eight children with six entries hide
        // children 6 and 7 for later reuse.
        for (int i = treasureList.Count; i < m_rewardShowRoot.childCount; i++)
        {
            m_rewardShowRoot.GetChild(i).gameObject.SetActive(false);
        }

        // Lays the grid out again after children were shown, created or hidden.
        m_rewardShowGrid.Reposition();
    }

    // 领取点击
    private void OnLingQuBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(Shark.ESoundEffectType.UI_Button_System_Click);
        // The popup closes without waiting for a reply; the box changes only when the reward event
        // arrives.
        Shark.CG_JiLingGetTreasureReward req = new Shark.CG_JiLingGetTreasureReward();
        Shark.NetworkSystem.Instance.SendMessage(req);
        OnRewardShowPanelCloseBtnClick();
    }

    // 关闭点击
    private void OnRewardShowPanelCloseBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(Shark.ESoundEffectType.UI_Button_PopOut_Close);

        // The flag is reset straight away while the close animation still runs; the panel is
        // deactivated in OnCloseRewardShowPanel.
        UIAnimationUtil.CommonCloseUI(m_rewardShowPanel, OnCloseRewardShowPanel, null, false, null);

        m_isShowingRewardList = false;
    }

    /// <summary>
    /// Callback run when the close animation finishes.
    /// </summary>
    private void OnCloseRewardShowPanel()
    {
        m_rewardShowPanel.SetActive(false);

    }
}

/// <summary>
/// Holds one reward entry's item id and count; the -1 defaults are always replaced by the
/// constructor.
/// </summary>
public class JiLingMapRewardData
{
    public int Id = -1;
    public int Num = -1;

    public JiLingMapRewardData(int id, int num)
    {
        Id = id;
        Num = num;
    }
}

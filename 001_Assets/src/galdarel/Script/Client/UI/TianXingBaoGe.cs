/*
 * Drives a timed prize-draw panel: it shows a featured prize and a grid of other prizes from the
 * current FB_SYHTianXingBaoGe row, a countdown to the server-configured end time, a score bar out
 * of 600, a list of other players' records, and a fragment-purchase dialog. Each draw is a
 * CG_JianBao_Ask sent to the server, and the answer comes back through Event_JianBao into
 * JianBaoRet, which plays effects and, in auto mode, schedules the next request. Awake binds every
 * widget by its index in the attribute list before OnEnable can use them. OnEnable loads vTab, and
 * every later method that reads vTab expects it to be set.
 */
using Games.Item;
using NGUI_Test;
using Shark;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Games.Mission;
using UnityEngine;

public class TianXingBaoGe : ComponentBase
{
    private UIScrollView m_ScrollView;
    private UIGrid m_Grid;
    private UILabel m_TimeLabel;
    private UIItemCtrl m_HighItemCtrl;
    private UIProgressBar m_Exp;
    private UILabel m_ExpLabel;
    private UIButton m_Button_1;
    private GameObject m_Button_2;
    private GameObject m_AutoBtn_2;
    private UIButton m_AutoBtn;
    private GameObject m_ItemObj;
    private UILabel m_DescLabel;
    private GameObject m_RecordLabel;
    private UIScrollView m_RecordScrollView;
    private UIGrid m_RecordGrid;
    private UILabel m_ButtonLabel;
    private GameObject m_Effect;
    /// <summary>
    /// Eleven fly-effect objects (attribute indices 16 to 26) used for the featured prize;
    /// ItemFly2List holds the eleven at 27 to 37 used for ordinary prizes.
    /// </summary>
    private List<GameObject> ItemFly1List;
    private List<GameObject> ItemFly2List;
    private UILabel m_ButtonLabel_2;
    private UIButton m_SuiPianBtn;
    private GameObject m_SuiPianPanel;
    private GameObject m_ItemObj2;
    private UILabel m_Cost;
    private UIButton m_OkBtn;
    private UIButton m_CancalBtn;
    private GameObject m_SuiPianRedPoint;
    private UILabel m_SuiPianBtnCost;
    private UILabel m_Desc;
    private GameObject itemRoot02;
    private GameObject itemRoot01;

    /// <summary>
    /// Binds fields by fixed position in the attribute list, so the list must hold at least 52
    /// objects in this layout. Index 39 serves twice: its UIButton is m_AutoBtn and its click also
    /// fires OnClickJianBao.
    /// </summary>
    private void InitAttr()
    {
        List<GameObject> vGameObjList = GetAttrList().m_lstGameObj;
        m_ScrollView = vGameObjList[0].GetComponent<UIScrollView>();
        m_Grid = vGameObjList[1].GetComponent<UIGrid>();
        m_TimeLabel = vGameObjList[2].GetComponent<UILabel>();
        m_HighItemCtrl = CheckAndAddComp<UIItemCtrl>(vGameObjList[3]);
        m_Exp = vGameObjList[4].GetComponent<UIProgressBar>();
        m_ExpLabel = vGameObjList[5].GetComponent<UILabel>();

        m_Button_1 = vGameObjList[6].GetComponent<UIButton>();
        m_Button_2 = vGameObjList[7];
        m_AutoBtn_2 = vGameObjList[8];
        m_AutoBtn = vGameObjList[39].GetComponent<UIButton>();
        m_ItemObj = vGameObjList[9];
        m_DescLabel = vGameObjList[10].GetComponent<UILabel>();
        m_RecordLabel = vGameObjList[11];
        m_RecordScrollView = vGameObjList[12].GetComponent<UIScrollView>();
        m_RecordGrid = vGameObjList[13].GetComponent<UIGrid>();

        m_ButtonLabel = vGameObjList[14].GetComponent<UILabel>();
        m_Effect = vGameObjList[15];

        ItemFly1List = new List<GameObject>();
        for (int i = 16; i < 27; i++)
        {
            CheckAndAddComp<ItemFlyEffectLogic>(vGameObjList[i]);
            ItemFly1List.Add(vGameObjList[i]);
        }

        ItemFly2List = new List<GameObject>();
        for (int i = 27; i < 38; i++)
        {
            CheckAndAddComp<ItemFlyEffectLogic>(vGameObjList[i]);
            ItemFly2List.Add(vGameObjList[i]);
        }

        m_ButtonLabel_2 = vGameObjList[38].GetComponent<UILabel>();

        m_SuiPianBtn = vGameObjList[44].GetComponent<UIButton>();
        m_SuiPianPanel = vGameObjList[45];
        m_ItemObj2 = vGameObjList[46];
        m_Cost = vGameObjList[47].GetComponent<UILabel>();
        m_OkBtn = vGameObjList[48].GetComponent<UIButton>();
        m_CancalBtn = vGameObjList[49].GetComponent<UIButton>();
        m_SuiPianRedPoint = vGameObjList[50];
        m_Desc = vGameObjList[51].GetComponent<UILabel>();
        // The fragment button's cost label is found by child name, so renaming the "Label2" child
        // breaks this lookup.
        m_SuiPianBtnCost = m_SuiPianBtn.transform.Find("Label2").GetComponent<UILabel>();
        m_SuiPianBtn.onClick.Add(new EventDelegate(SuiPianBtnOnClick));
        m_OkBtn.onClick.Add(new EventDelegate(OKBtnOnClick));
        m_CancalBtn.onClick.Add(new EventDelegate(CancelBtnOnClick));

        // UIEventListener's onClick is assigned rather than added, so these handlers replace any
        // earlier listener on the same objects.
        UIEventListener.Get(m_Button_1.gameObject).onClick = OnClickAutoJianBao;
        UIEventListener.Get(m_Button_2).onClick = OnClickCanelAutoJianBao;
        UIEventListener.Get(vGameObjList[39]).onClick = OnClickJianBao;

        m_AutoJianBaoAddEffect = vGameObjList[40];
        m_AutoJianBaoAddEffect.SetActive(false);

        m_JianBaoBarEffect = vGameObjList[41];

        m_ClearEffect = vGameObjList[42];
        m_ClearEffect.SetActive(false);

        m_HighItemEffect = vGameObjList[43];
        m_HighItemEffect.SetActive(false);

    }

    /// <summary>
    /// The bit number is read before InitAttr and OnEnable, because InitItemList and
    /// InitSuiPianZhiGou pass it to every UIItemCtrl.
    /// </summary>
    public override void Awake()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(2201);
        InitAttr();

        // The two empty nodes act as holding roots that NGUITools.HideChildren and GetChild use
        // when recycling the record labels and the prize grid cells.
        if (itemRoot01 == null)
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);


        if (itemRoot02 == null)
            itemRoot02 = UIManager.CreateEmptyNode(gameObject);

        // Events are registered here and released only in OnDestroy, so JianBaoRet and
        // UpdateRecord still receive events while the panel is disabled.
        HandleOnEnable();
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    private void HandleOnEnable()
    {
        CEventManager.Instance.RegisterEvent<int, int, bool>(EEventType.Event_JianBao, JianBaoRet);
        CEventManager.Instance.RegisterEvent<List<SMDTianXingBaoGeRecord>>(EEventType.Event_UpdateTianXingBaoGeRecord, UpdateRecord);
    }

    /// <summary>
    /// Rebuilds the panel state each time the panel is shown. If no table row matches the mission
    /// data value, it returns before sending the open request or filling any widget.
    /// </summary>
    public override void OnEnable()
    {
        if (m_AutoJianBaoAddEffect != null && m_AutoJianBaoAddEffect.activeSelf)
            m_AutoJianBaoAddEffect.SetActive(false);

        if (m_ClearEffect != null && m_ClearEffect.activeSelf)
            m_ClearEffect.SetActive(false);

        if (m_HighItemEffect != null && m_HighItemEffect.activeSelf)
            m_HighItemEffect.SetActive(false);

        vTab = FB_SYHTianXingBaoGeProvider.Instance.GetDataById(
            GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)((int)EMissionDataId.MD_TIANXINGBAOGE_RESET_CUR_ID)));

        if (vTab == null)
            return;

        // Asks the server for the panel data; the record list is expected to arrive later through
        // Event_UpdateTianXingBaoGeRecord.
        CG_OpenTianXingBaoGe_Ask msg = new CG_OpenTianXingBaoGe_Ask();
        NetworkSystem.Instance.SendMessage(msg);

        InitItemList();

        UpdateSuiPianBtn();

        InitSuiPianZhiGou();

        nOldExp = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)((int)EMissionDataId.MD_TIAN_XING_BAO_GE_TOTAL_SCORE));

        m_DescLabel.text = StrDictionary.GetClientDictionaryString(150002);

        m_ButtonLabel.text = (FB_ClientConfigProvider.Instance.GetDataById((int)FB_ClientConfig.ClientConfigID.CONFIG_TAO_BAO_PRICE).Param).ToString();
        m_ButtonLabel_2.text = (FB_ClientConfigProvider.Instance.GetDataById((int)FB_ClientConfig.ClientConfigID.CONFIG_TAO_BAO_PRICE).Param).ToString();

        // Each run enqueues all 22 fly objects again on top of whatever the queues already hold.
        for (int i = 0; i < ItemFly1List.Count; i++)
        {
            m_AvailableItemFly1List.Enqueue(ItemFly1List[i]);
        }

        for (int i = 0; i < ItemFly2List.Count; i++)
        {
            m_AvailableItemFly2List.Enqueue(ItemFly2List[i]);
        }
        UpdateMoneyInfo();

        // Server time in milliseconds becomes DateTime ticks: one millisecond is 10000 ticks.
        TimeSpan span = GameManager.gameManager.ServerCfg.TianXingBaoGeEndTime - new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);

        // Only the Seconds component of the span is tested, so the buttons are enabled when that
        // component is zero or more.
        m_AutoBtn.isEnabled = span.Seconds >= 0 ? true : false;
        m_Button_1.isEnabled = span.Seconds >= 0 ? true : false;
    }

    public override void OnDisable()
    {
        // Leaving the panel always ends auto mode and removes any running effect in the
        // EFFECT_NINGJU group.
        OnClickCanelAutoJianBao(null);
        EffectManager.Instance.RemoveByGroupName(EFFECT_NINGJU);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        CEventManager.Instance.UnRegisterEvent<int, int, bool>(EEventType.Event_JianBao, JianBaoRet);
        CEventManager.Instance.UnRegisterEvent<List<SMDTianXingBaoGeRecord>>(EEventType.Event_UpdateTianXingBaoGeRecord, UpdateRecord);
    }

    /// <summary>
    /// Seconds component last shown, so the label is rebuilt at most once per change; -1 is also
    /// the value that shows the ended text, and the start value of -1 means nothing is drawn until
    /// the component differs.
    /// </summary>
    private int m_lastSecond = -1;
    public override void Update()
    {
        UpdateTime();
    }

    /// <summary>
    /// Called every frame through Update. The text uses the two largest non-zero units: 1 day 3
    /// hours gives "1" Utils.Day "3" Utils.Hour, and 0 days 2 hours 15 minutes gives "2" Utils.Hour
    /// "15" Utils.Minute.
    /// </summary>
    public void UpdateTime()
    {
        TimeSpan span = GameManager.gameManager.ServerCfg.TianXingBaoGeEndTime - new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
        // Values below -1 are skipped, so after the ended text is set, later negative components
        // do not rewrite the label.
        if (m_lastSecond != span.Seconds && span.Seconds > -2)
        {
            StringBuilder sb = MyStrBuilder.Get();
            // A component of exactly -1 is treated as the end: auto mode is cancelled if its
            // indicator is showing, and both draw buttons are disabled.
            if (span.Seconds == -1)
            {
                sb.Append(StrDictionary.GetClientDictionaryString(34615));
                if (m_AutoBtn_2.activeSelf)
                    OnClickCanelAutoJianBao(null);
                m_AutoBtn.isEnabled = false;
                m_Button_1.isEnabled = false;
            }
            else if (span.Days != 0)
            {
                sb.Append(span.Days);
                sb.Append(Utils.Day);
                sb.Append(span.Hours);
                sb.Append(Utils.Hour);
            }
            else if (span.Hours != 0)
            {
                sb.Append(span.Hours);
                sb.Append(Utils.Hour);
                sb.Append(span.Minutes);
                sb.Append(Utils.Minute);
            }
            else
            {
                sb.Append(span.Minutes);
                sb.Append(Utils.Minute);
            }

            string timeText = sb.ToString();
            MyStrBuilder.Recycle(sb);
            m_TimeLabel.text = timeText;

            m_lastSecond = span.Seconds;
        }
    }

    // 鉴宝返回
    public void JianBaoRet(int nItemId, int nItemCount, bool IsOk)
    {
        if (IsOk)
        {
            // A result matching both the id and count of row entry 0 is the featured prize. That
            // stops auto mode, asks the server to reopen the panel, and plays the featured
            // effects.
            if (nItemId == vTab.GetItemIdList(0) && nItemCount == vTab.GetItemNumList(0))
            {
                CG_OpenTianXingBaoGe_Ask msg = new CG_OpenTianXingBaoGe_Ask();
                NetworkSystem.Instance.SendMessage(msg);
                OnClickCanelAutoJianBao(null);
                CreateTianXingBaoGe1Effect(nItemId);
                PlayClearEffect();
                PlayHighItemEffect();
            }
            else
            {
                // In auto mode each ordinary result chains the next request after 0.1 seconds
                // through Wait, so the loop continues until the featured prize, a failed result,
                // cancel, disable or the end of the timer.
                if (IsAutoJianBao)
                {
                    AddAndProcessCoroutine(Wait());
                    PlayAutoClickEffect();
                }
                else
                {
                    PlayClickEffect();
                }
                CreateTianXingBaoGe2Effect(nItemId);
            }
        }
        else
        {
            // Any failed draw ends auto mode.
            OnClickCanelAutoJianBao(null);
        }

        UpdateMoneyInfo();
        UpdateSuiPianBtn();
    }

    /// <summary>
    /// Both button labels hold the same price text; the first is shown when gold covers the price
    /// and the second otherwise.
    /// </summary>
    private void UpdateMoneyInfo()
    {
        if (GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType((int)ItemSecondType.GOLD) >= FB_ClientConfigProvider.Instance.GetDataById((int)FB_ClientConfig.ClientConfigID.CONFIG_TAO_BAO_PRICE).Param)
        {
            m_ButtonLabel.gameObject.SetActive(true);
            m_ButtonLabel_2.gameObject.SetActive(false);
        }
        else
        {
            m_ButtonLabel.gameObject.SetActive(false);
            m_ButtonLabel_2.gameObject.SetActive(true);
        }

        // Score is scaled to a 0 to 1 fill against a cap of 600: a score of 150 gives 0.25 and the
        // label "150/600". The bar effect shows only for a non-zero score.
        float s = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)((int)EMissionDataId.MD_TIAN_XING_BAO_GE_TOTAL_SCORE)) / 600f;
        m_JianBaoBarEffect.SetActive(s != 0);
        m_Exp.value = s;
        m_ExpLabel.text = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)((int)EMissionDataId.MD_TIAN_XING_BAO_GE_TOTAL_SCORE)) + "/600";
    }

    /// <summary>
    /// Small delay before the next auto request, started from JianBaoRet.
    /// </summary>
    private IEnumerator Wait()
    {
        yield return new WaitForSeconds(0.1f);
        OnClickJianBao(null);
    }

    /// <summary>
    /// Takes a free object from the featured-prize pool and returns it after 1.7 seconds through
    /// FlyClear_1. Dequeue on an empty Queue throws InvalidOperationException, so the pool must
    /// hold a free object.
    /// </summary>
    public void CreateTianXingBaoGe1Effect(int nItemId)
    {
        CItem item = new CItem();
        item.ItemId = nItemId;
        GameObject flyObj = m_AvailableItemFly1List.Dequeue();
        CheckAndAddComp<ItemFlyEffectLogic>(flyObj).InitFlyEffect(item, true);

        m_enum = FlyClear_1(flyObj);
        AddAndProcessCoroutine(m_enum);
    }

    /// <summary>
    /// Same as the featured version, but uses the ordinary pool and returns the object after 1.0
    /// second.
    /// </summary>
    public void CreateTianXingBaoGe2Effect(int nItemId)
    {
        CItem item = new CItem();
        item.ItemId = nItemId;
        GameObject flyObj = m_AvailableItemFly2List.Dequeue();
        CheckAndAddComp<ItemFlyEffectLogic>(flyObj).InitFlyEffect(item, true);

        // m_enum keeps only the most recently started fly coroutine.
        m_enum = FlyClear_2(flyObj);
        AddAndProcessCoroutine(m_enum);
    }

    /// <summary>
    /// Hides the object and makes it available for the next fly effect.
    /// </summary>
    public void RecycleItemFly1(GameObject vObj)
    {
        vObj.SetActive(false);
        m_AvailableItemFly1List.Enqueue(vObj);
    }

    public void RecycleItemFly2(GameObject vObj)
    {
        vObj.SetActive(false);
        m_AvailableItemFly2List.Enqueue(vObj);
    }

    IEnumerator FlyClear_1(GameObject m_go)
    {
        yield return new WaitForSeconds(1.7f);
        RecycleItemFly1(m_go);
    }

    IEnumerator FlyClear_2(GameObject m_go)
    {
        yield return new WaitForSeconds(1.0f);
        RecycleItemFly2(m_go);
    }

    /// <summary>
    /// Rebuilds one label per record, but every line names the same item, entry 0 of vTab, with
    /// only the player name changing. If that item has no config entry, it returns before touching
    /// the existing rows.
    /// </summary>
    public void UpdateRecord(List<SMDTianXingBaoGeRecord> vList)
    {
        FB_CommonItem vItem = FB_CommonItemProvider.Instance.GetDataById(vTab.GetItemIdList(0));
        if (vItem == null)
        {
            return;
        }

        NGUITools.HideChildren(m_RecordGrid, itemRoot01);
        int nLineCount = 0;
        for (int i = 0; i < vList.Count; ++i)
        {
            GameObject recordObj = NGUITools.GetChild(m_RecordGrid.gameObject, itemRoot01, m_RecordLabel);
            UILabel label = recordObj.GetComponent<UILabel>();
            label.gameObject.SetActive(true);

            StringBuilder sb = MyStrBuilder.Get();
            // Builds NGUI markup: the quality colour, an underlined url whose value is the item
            // id, then the item name. OnLabelClick reads that url back. The space after "url="
            // stays part of the url text.
            sb.Append(ColorManager.ItemQualityColor[vItem.Quality]);
            sb.Append("[[u][url= ");
            sb.Append(vItem.Id);
            sb.Append("]");
            sb.Append(vItem.Name);
            sb.Append("[/url][/u]][-]");

            string vItemName = sb.ToString();
            MyStrBuilder.Recycle(sb);
            label.text = StrDictionary.GetClientDictionaryString(150001, vList[i].PlayerName, vItemName);

            // Each line counts as 28 units, so five records give 140, passed as the vertical drag
            // amount after the reset.
            nLineCount += 28;

            UIEventListener.Get(recordObj).Clear();
            UIEventListener.Get(recordObj).onClick = OnLabelClick;
        }
        m_RecordGrid.Reposition();
        m_RecordScrollView.ResetPosition();
        m_RecordScrollView.SetDragAmount(0, nLineCount, false);
    }

    /// <summary>
    /// Parses the url under the last touch point as an item id. A failed parse leaves 0, and zero
    /// or negative ids show nothing.
    /// </summary>
    private void OnLabelClick(GameObject go)
    {
        Vector3 lastWorldPos = UICamera.lastWorldPosition;
        string url = go.GetComponent<UILabel>().GetUrlAtPosition(lastWorldPos);

        int nItemId = -1;
        Int32.TryParse(url, out nItemId);

        if (nItemId <= 0)
            return;

        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);
        CItem vItem = new CItem();
        vItem.ItemId = nItemId;
        vItem.ItemGuid = -1;

        // Position is taken in the first UIRoot's local space. A label right of centre is shifted
        // left by half its width and the tip opens to the left: a 200-wide label moves 100 units.
        // Otherwise it shifts right, and the y value is raised by half the height.
        Vector3 vPos = UIRoot.list[0].transform.InverseTransformPoint(go.transform.position);
        bool isRight = true;
        if (vPos.x > 0)
        {
            vPos.x -= go.GetComponent<UIWidget>().width / 2;
            isRight = false;
        }
        else
            vPos.x += go.GetComponent<UIWidget>().width / 2;

        vPos.y += go.GetComponent<UIWidget>().height / 2;
        TipsManager.Instance.ShowCommonItemTips(vItem, isRight, vPos, false, false, -1, null);
    }

    /// <summary>
    /// Computed once in Awake and passed to every UIItemCtrl that shows a prize.
    /// </summary>
    private int m_BitNum;
    /// <summary>
    /// Entry 0 of the row is the featured prize, shown in its own control at depth 4. Entries from
    /// 1 upward fill the grid, and negative ids are skipped without taking a cell.
    /// </summary>
    public void InitItemList()
    {
        CItem vMainItem = new CItem();
        vMainItem.ItemId = vTab.GetItemIdList(0);
        vMainItem.ItemCount = vTab.GetItemNumList(0);
        m_HighItemCtrl.ChangeItem(vMainItem, m_BitNum);
        m_HighItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
        UIWidget widget = m_HighItemCtrl.transform.GetComponent<UIWidget>();
        if (widget != null)
            widget.depth = 4;

        NGUITools.HideChildren(m_Grid, itemRoot02);
        for (int i = 1; i < vTab.ItemIdListLength; i++)
        {
            if (vTab.GetItemIdList(i) >= 0)
            {
                CItem vItem = new CItem();
                vItem.ItemId = vTab.GetItemIdList(i);
                vItem.ItemCount = vTab.GetItemNumList(i);

                GameObject vNewObj = NGUITools.GetChild(m_Grid.gameObject, itemRoot02, m_ItemObj);
                UIItemCtrl itemCtrl = CheckAndAddComp<UIItemCtrl>(vNewObj);
                itemCtrl.gameObject.SetActive(true);
                itemCtrl.ChangeItem(vItem, m_BitNum);
                itemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
            }
        }
        m_Grid.Reposition();
    }

    // 碎片直购
    private void InitSuiPianZhiGou()
    {
        // Config entry 2201 supplies the number shown as the cost on the button, in the dialog
        // cost label and in the dialog text.
        m_SuiPianBtnCost.text = FB_ClientConfigProvider.Instance.GetDataById(2201).Param.ToString();

        CItem vMainItem = new CItem();
        vMainItem.ItemId = vTab.GetItemIdList(0);
        vMainItem.ItemCount = vTab.GetItemNumList(0);

        UIItemCtrl itemCtrl = CheckAndAddComp<UIItemCtrl>(m_ItemObj2.gameObject);
        itemCtrl.ChangeItem(vMainItem, m_BitNum);
        itemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();

        FB_CommonItem vItem = FB_CommonItemProvider.Instance.GetDataById(vTab.GetItemIdList(0));
        // When the featured item has no config, the button cost and item control are already set
        // but m_Cost and m_Desc keep their earlier text.
        if (vItem == null)
        {
            return;
        }
        m_Cost.text = FB_ClientConfigProvider.Instance.GetDataById(2201).Param.ToString();
        m_Desc.text = StrDictionary.GetClientDictionaryString(150005, FB_ClientConfigProvider.Instance.GetDataById(2201).Param.ToString(), vItem.Name, vTab.GetItemNumList(0));
    }

    /// <summary>
    /// Shows the fragment button only after the mission flag is set, refreshes its red point, then
    /// fires two events so other red-point indicators can recheck.
    /// </summary>
    private void UpdateSuiPianBtn()
    {
        bool vHasTianXing = GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.FLAG_HAVE_GOT_TIANXING);
        m_SuiPianBtn.gameObject.SetActive(vHasTianXing);

        SetBtnRedPoint();

        CEventManager.Instance.FireEvent(EEventType.Event_XianYuRedPoint);

        CEventManager.Instance.FireEvent(EEventType.Event_CheckTimeLimitActRetPoint);
    }

    /// <summary>
    /// Also used as the reset path from OnDisable, timer expiry and failed or featured results. The
    /// button sound plays in those cases too.
    /// </summary>
    public void OnClickCanelAutoJianBao(GameObject obj)
    {
        PlayPublicBtnSound();
        IsAutoJianBao = false;
        m_Button_2.SetActive(false);
        m_AutoBtn_2.SetActive(false);
        m_Button_1.gameObject.SetActive(true);
        m_AutoBtn.isEnabled = true;
    }

    /// <summary>
    /// Auto mode starts only when the confirm box's OK button calls OnClickOk.
    /// </summary>
    public void OnClickAutoJianBao(GameObject obj)
    {
        PlayPublicBtnSound();

        MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(150003), null, OnClickOk, null);
    }

    private void PlayPublicBtnSound()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1.0f);
    }

    /// <summary>
    /// Switches the buttons to auto mode first. If the speed-check flag is set, it shows the alert
    /// and reverts through the cancel path instead of sending a request.
    /// </summary>
    private void OnClickOk(System.Object param)
    {
        IsAutoJianBao = true;
        m_Button_2.SetActive(true);
        m_AutoBtn_2.SetActive(true);
        m_Button_1.gameObject.SetActive(false);
        m_AutoBtn.isEnabled = false;

        if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.MD_CURRENT_SPEED_CHECK_ERROR))
        {
            UIManager.ShowUI(UIInfo.TongGongSpeedErrorAlert);
            OnClickCanelAutoJianBao(null);
            return;
        }

        OnClickJianBao(null);

        UpdateSuiPianBtn();
    }

    /// <summary>
    /// Sends a draw request with RequestType left at its default; OKBtnOnClick sets the Fragment
    /// type instead. The result arrives later through JianBaoRet.
    /// </summary>
    public void OnClickJianBao(GameObject obj)
    {
        PlayPublicBtnSound();
        CG_JianBao_Ask msg = new CG_JianBao_Ask();
        NetworkSystem.Instance.SendMessage(msg);

        UpdateSuiPianBtn();
    }

    /// <summary>
    /// Opening the dialog sets the shared reward flag, which SetBtnRedPoint reads to hide the red
    /// point.
    /// </summary>
    private void SuiPianBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);
        m_SuiPianPanel.SetActive(true);
        GameManager.gameManager.PlayerDataPool.bTianXingBaoGeReward = true;

        SetBtnRedPoint();
    }

    private void OKBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);
        CG_JianBao_Ask msg = new CG_JianBao_Ask();
        msg.RequestType = (int)EJianBaoRequestMsg.Fragment;
        NetworkSystem.Instance.SendMessage(msg);

        m_SuiPianPanel.SetActive(false);

        UpdateSuiPianBtn();
    }

    private void CancelBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);
        m_SuiPianPanel.SetActive(false);

        UpdateSuiPianBtn();
    }

    /// <summary>
    /// Pools of fly objects free for use, filled in OnEnable and refilled by the Recycle methods
    /// after each flight.
    /// </summary>
    private Queue<GameObject> m_AvailableItemFly1List = new Queue<GameObject>();
    private Queue<GameObject> m_AvailableItemFly2List = new Queue<GameObject>();
    /// <summary>
    /// Used both as the effect asset name under "WSUIeffect/" and as the group name that OnDisable
    /// removes.
    /// </summary>
    private string EFFECT_NINGJU = "WS_UI_TXBG_ningju_01";

    private void PlayClickEffect()
    {
        StringBuilder sb = new StringBuilder();
        sb.Remove(0, sb.Length);
        sb.Append("WSUIeffect/").Append(EFFECT_NINGJU);
        EffectManager.Instance.CreateEffect(sb.ToString(), m_Effect, 0, EFFECT_NINGJU, 2000);
    }

    /// <summary>
    /// Turning the object off and on again restarts its effect even when it is already active;
    /// PlayClearEffect and PlayHighItemEffect do the same.
    /// </summary>
    private void PlayAutoClickEffect()
    {
        m_AutoJianBaoAddEffect.SetActive(false);
        m_AutoJianBaoAddEffect.SetActive(true);
    }

    private void PlayClearEffect()
    {
        m_ClearEffect.SetActive(false);
        m_ClearEffect.SetActive(true);
    }

    private void PlayHighItemEffect()
    {
        m_HighItemEffect.SetActive(false);
        m_HighItemEffect.SetActive(true);
    }

    private int m_CostMoney = -1;
    /// <summary>
    /// The red point shows only when the fragment button is available and the dialog has not yet
    /// been opened, as recorded in the player data flag.
    /// </summary>
    private void SetBtnRedPoint()
    {
        bool vHasTianXing = GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.FLAG_HAVE_GOT_TIANXING);
        m_SuiPianRedPoint.SetActive(vHasTianXing && !GameManager.gameManager.PlayerDataPool.bTianXingBaoGeReward);
    }


    /// <summary>
    /// True while the auto draw loop is running; JianBaoRet checks it to decide whether to chain
    /// the next request.
    /// </summary>
    private bool IsAutoJianBao = false;
    /// <summary>
    /// Current prize table row, set in OnEnable; index 0 is the featured prize.
    /// </summary>
    private FB_SYHTianXingBaoGe vTab;
    private int nOldExp;

    private IEnumerator m_enum;

    private GameObject m_AutoJianBaoAddEffect;
    private GameObject m_JianBaoBarEffect;
    private GameObject m_ClearEffect;
    private GameObject m_HighItemEffect;
}

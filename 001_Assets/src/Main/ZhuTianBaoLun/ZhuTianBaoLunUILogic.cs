/*
 * Drives a lucky-draw panel with two spinning wheels, one for bound currency amounts and one for
 * multipliers, plus a lucky-point bar, a server-wide notice list and a personal record list. Awake
 * wires scene objects and buttons, builds both wheels from config rows split by Type, then
 * registers events and asks the server for panel data. The draw button sends a draw request, and
 * the buy-success event either spins both wheels toward the newest personal notice or refreshes
 * the lists. When the item wheel's tween finishes, RandomEnd stores the stop slots, clears
 * isMoving and plays end effects. Update refreshes the countdown every frame.
 */
using Games.Item;
using Games.UI;
using Shark;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class ZhuTianBaoLunUILogic : ComponentBase
{
    /// <summary>
    /// Lucky points needed to fill the bar; the slider shows points divided by this, e.g. 7 points
    /// gives 0.7, and reaching it lights the can-use-lucky effect.
    /// </summary>
    private const int m_maxLuckyNum = 10;
    /// <summary>
    /// Item id shown on every money-wheel slot and used in record links; each slot's count comes
    /// from its own config row.
    /// </summary>
    private const int bindYuanBaoId = 107000058;

    /// <summary>
    /// 1-based slot where each wheel last stopped; RandomStart starts the next spin from here and
    /// RandomEnd updates it, so slot 1 means a start at 0 degrees.
    /// </summary>
    private int m_moneyStopIndex = 1;
    private int m_mulStopIndex = 1;

    private List<BaoLunDrawNotice> m_curPlayerNotices
    {
        get { return GameManager.gameManager.PlayerDataPool.ZhuTianBaoLunPersonNotice; }
    }
    /// <summary>
    /// Filled in InitPanel from config: Type 1 rows go to the money wheel, any other Type to the
    /// multiplier wheel; list order must match the wheels' child order.
    /// </summary>
    private List<FB_ActZhuTianBaoLun> bindYuanBaoList = new List<FB_ActZhuTianBaoLun>();
    private List<FB_ActZhuTianBaoLun> muloList = new List<FB_ActZhuTianBaoLun>();

    private GameObject m_recordDrawaSelect;
    private GameObject m_playerInfoTable;
    private UIGrid m_playerInfoGrid;
    private UIScrollView m_playerInfoScrollView;
    private GameObject m_noticItem;
    private UISlider m_slider;
    private GameObject m_recordPanel;
    private UIGrid m_recordPanelGrid;
    private GameObject m_dropNoticItem;
    private GameObject m_canDrawEffectRoot;
    private GameObject m_canUseLuckyEffectRoot;
    private GameObject m_useLuckyEffectRoot;
    private GameObject m_lianChouEndEffectRoot;
    private GameObject m_drawingEffectRoot;
    private GameObject m_noMessagePanel;
    private GameObject m_stopBtn;
    private GameObject m_noRecordMessage;
    private GameObject m_TreasureRecord;
    private GameObject m_CutSprite;
    private GameObject m_jinDuTiaoEffectRoot;

    private UILabel m_leftDrawCountLabel;
    private UILabel m_sliderValueLabel;
    private UILabel m_timeValueLabel;
    private UILabel m_moneyNumLabel;
    private UILabel m_drawCountLabel;
    private UILabel m_drawNeedMoneyNumLabel;
    private UILabel m_maxCountLabel;

    /// <summary>
    /// Toggled by the draw-all button; selects draw type 2 instead of 1, and the all-draw end
    /// effect instead of a single slot highlight.
    /// </summary>
    bool isSelectAll = false;
    bool m_isShowingRecordPanel = false;

    /// <summary>
    /// Pool roots handed to NGUITools.GetChild and HideChildren so notice and record rows are
    /// reused instead of rebuilt on each refresh.
    /// </summary>
    GameObject itemRoot01;
    GameObject itemRoot02;

    /// <summary>
    /// NGUI color tags used to build record text; ColorEnd closes the last opened color.
    /// </summary>
    private const string Green = "[5FFFB9FF]";
    private const string ColorEnd = "[-]";
    private const string Gray = "[FBFFFFFF]";
    private const string ItemColor = "[B8D7FFFF]";

    Transform m_rewardTrans;
    Transform m_rewardTrans2;

    TweenRotation m_itemTr;
    TweenRotation m_mulTr;
    /// <summary>
    /// True while a spin runs; set by the draw button when draws remain and cleared only in
    /// RandomEnd. It blocks new draws and turns the close button into a skip.
    /// </summary>
    bool isMoving = false;

    /// <summary>
    /// Lucky points seen at the last non-draw refresh; if this equals the max, the next spin end
    /// plays the use-lucky effect.
    /// </summary>
    int m_lastLuckyNum = 0;

    GameObject tip_normal;
    GameObject tip_max;

    /// <summary>
    /// Reads scene references by fixed index from the attribute list, so reordering that list in
    /// the prefab breaks these lookups. It also wires the eight buttons and makes the item wheel's
    /// tween finish call RandomEnd.
    /// </summary>
    private void InitInspector()
    {
        AttributeList attrList = GetAttrList();
        List<GameObject> objList = attrList.m_lstGameObj;
        m_rewardTrans = objList[0].transform;
        m_itemTr = m_rewardTrans.GetComponent<TweenRotation>();
        m_rewardTrans2 = objList[1].transform;
        m_mulTr = m_rewardTrans2.GetComponent<TweenRotation>();
        m_jinDuTiaoEffectRoot = objList[2];
        tip_normal = objList[3];
        tip_max = objList[4];

        m_recordDrawaSelect = objList[8];
        m_playerInfoTable = objList[9];
        m_playerInfoGrid = m_playerInfoTable.GetComponent<UIGrid>();
        m_noticItem = objList[10];
        m_slider = objList[12].GetComponent<UISlider>();
        m_recordPanel = objList[13];
        m_recordPanelGrid = objList[14].GetComponent<UIGrid>();
        m_dropNoticItem = objList[15];
        m_canDrawEffectRoot = objList[16];
        m_canUseLuckyEffectRoot = objList[17];
        m_useLuckyEffectRoot = objList[18];
        m_lianChouEndEffectRoot = objList[19];
        m_noMessagePanel = objList[20];
        m_drawingEffectRoot = objList[21];
        m_stopBtn = objList[22];
        m_noRecordMessage = objList[23];
        m_playerInfoScrollView = objList[24].GetComponent<UIScrollView>();
        m_TreasureRecord = objList[25];
        m_CutSprite = objList[26];
        List<UILabel> labelList = attrList.m_lstLabel;
        m_leftDrawCountLabel = labelList[0];
        m_sliderValueLabel = labelList[1];
        m_timeValueLabel = labelList[2];
        m_moneyNumLabel = labelList[3];
        m_drawCountLabel = labelList[4];
        m_drawNeedMoneyNumLabel = labelList[5];
        m_maxCountLabel = labelList[6];

        List<UIButton> btnList = attrList.m_lstUIButton;
        btnList[0].onClick.Add(new EventDelegate(OnClickDrawBtn));
        btnList[1].onClick.Add(new EventDelegate(OnClickCloseBtn));
        btnList[2].onClick.Add(new EventDelegate(OnClickHelpBtn));
        btnList[3].onClick.Add(new EventDelegate(OnClickRecordBtn));
        btnList[4].onClick.Add(new EventDelegate(OnClickRecordPanelCloseBtn));
        btnList[5].onClick.Add(new EventDelegate(OnClickPayBtn));
        btnList[6].onClick.Add(new EventDelegate(OnClickDrawAllBtn));
        btnList[7].onClick.Add(new EventDelegate(RandomStop));

        // Only the item wheel reports completion; RandomStart gives both wheels the same duration
        // so they stop together.
        m_itemTr.SetOnFinished(RandomEnd);
    }

    private int m_BitNum;
    public override void Awake()
    {
        // Computed before InitPanel, which passes it to every money-wheel item.
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(6703);

        // Must run before InitPanel, which reads the wheel transforms and labels assigned here.
        InitInspector();

        // The pool roots must exist before any list refresh uses them.
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }

        if (itemRoot02 == null)
        {
            itemRoot02 = UIManager.CreateEmptyNode(gameObject);
        }

        InitPanel();

        // Called directly so events are registered and the data request is sent as the panel is
        // built.
        OnEnable();

        // The frame timer drives Update and therefore the countdown on every frame.
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    /// <summary>
    /// Each enable sends a fresh data request; the handlers registered here refresh the panel when
    /// their events fire.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_ZhuTianBaoLunUpdateMoneyAndDrawCount, UpdateMoneyAndDrawCount);
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_ZhuTianBaoLunUpdatePanelAfterBuy, OnBuySuccess);

        CG_GetBaoLunData vMessage = new CG_GetBaoLunData();
        NetworkSystem.Instance.SendMessage(vMessage);
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ZhuTianBaoLunUpdateMoneyAndDrawCount, UpdateMoneyAndDrawCount);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_ZhuTianBaoLunUpdatePanelAfterBuy, OnBuySuccess);
    }
    public override void OnDestroy()
    {

    }

    /// <summary>
    /// Seconds part of the last remaining time drawn; -1 forces the first draw.
    /// </summary>
    private int nTime1 = -1;

    public override void Update()
    {
        CountDown();
    }

    public void CountDown()
    {
        DateTime endTime = GameManager.gameManager.ServerCfg.ZhuTianBaoLunEndTime;
        // Server milliseconds are converted to ticks so the value compares directly with the
        // configured end time.
        DateTime curTime = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
        if (curTime < endTime)
        {
            TimeSpan time = endTime - curTime;
            // The text is rebuilt only when the seconds part changes, about once a second, even
            // though the text shows minutes at most.
            if (nTime1 != time.Seconds)
            {
                nTime1 = time.Seconds;
                StringBuilder timeSbf = MyStrBuilder.Get();
                // Shows the two largest units: 1 day 5 h 30 m gives days and hours, 2 h 15 m gives
                // hours and minutes, and 40 m 10 s gives only minutes.
                if (time.Days != 0)
                {
                    timeSbf.Append(time.Days); timeSbf.Append(Utils.Day);
                    timeSbf.Append(time.Hours); timeSbf.Append(Utils.Hour);
                }
                else if (time.Hours != 0)
                {
                    timeSbf.Append(time.Hours); timeSbf.Append(Utils.Hour);
                    timeSbf.Append(time.Minutes); timeSbf.Append(Utils.Minute);
                }
                else
                {
                    timeSbf.Append(time.Minutes); timeSbf.Append(Utils.Minute);
                }
                string timeStr = timeSbf.ToString();
                MyStrBuilder.Recycle(timeSbf);
                m_timeValueLabel.text = timeStr;
            }
        }
        else
        {
            // At or past the end time the label gets a fixed dictionary string, which is set again
            // on every frame.
            m_timeValueLabel.text = StrDictionary.GetClientDictionaryString(1671001);
        }
    }

    /// <summary>
    /// Fills both wheels once from config. Money-wheel child i shows bindYuanBaoList[i].RewardNum
    /// of the bound item, and multiplier child i shows muloList[i].RewardNum, so each list needs a
    /// row for every matching child.
    /// </summary>
    void InitPanel()
    {

        UpdateMoneyAndDrawCount();

        bindYuanBaoList.Clear();
        muloList.Clear();
        List<FB_ActZhuTianBaoLun> lst = FB_ActZhuTianBaoLunProvider.Instance.ListData;

        for (int i = 0; i < lst.Count; i++)
        {
            if (lst[i].Type == 1)
            {
                bindYuanBaoList.Add(lst[i]);
            }
            else
            {
                muloList.Add(lst[i]);
            }
        }

        for (int i = 0; i < m_rewardTrans.childCount; i++)
        {
            Transform trans = m_rewardTrans.GetChild(i).Find("SquareItemBig");
            if (trans != null)
            {
                UIItemCtrl itemCtrl = CheckAndAddComp<UIItemCtrl>(trans.gameObject);
                CItem item = new CItem();
                item.ItemId = bindYuanBaoId;
                item.ItemCount = bindYuanBaoList[i].RewardNum;
                itemCtrl.ChangeItem(item, m_BitNum);
                // Wheel items are for display only.
                itemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
            }
        }

        for (int i = 0; i < m_rewardTrans2.childCount; i++)
        {
            Transform trans = m_rewardTrans2.GetChild(i).Find("Desc");
            if (trans != null)
            {
                trans.gameObject.GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(30040006, muloList[i].RewardNum);
            }
        }

        // Param of config 16102 is the total draw cap, which UpdateMoneyAndDrawCount also compares
        // against.
        m_maxCountLabel.text = FB_ClientConfigProvider.Instance.GetDataById(16102).Param.ToString();
    }

    /// <summary>
    /// Refreshes currency and draw counts from the player data pool. When total draws reach the
    /// cap, the max tip replaces the normal tip and the money-needed label is hidden.
    /// </summary>
    private void UpdateMoneyAndDrawCount()
    {
        FB_ClientConfig cfg = FB_ClientConfigProvider.Instance.GetDataById(16102);
        if(cfg != null)
        {
            bool isLimitDrawCount = cfg.Param <= GameManager.gameManager.PlayerDataPool.ZhuTianBaoTotalDrawNum;
            UIChecker.SetActive(tip_max, isLimitDrawCount);
            UIChecker.SetActive(tip_normal, !isLimitDrawCount);
            if(null != m_drawNeedMoneyNumLabel)
            {
                UIChecker.SetActive(m_drawNeedMoneyNumLabel.gameObject, !isLimitDrawCount);
            }
        }

        m_moneyNumLabel.text = GameManager.gameManager.PlayerDataPool.ZhuTianBaoLunMoneyNum.ToString();
        m_drawCountLabel.text = GameManager.gameManager.PlayerDataPool.ZhuTianBaoLunDrawUseNum.ToString();
        m_leftDrawCountLabel.text = GameManager.gameManager.PlayerDataPool.ZhuTianBaoLunDrawUseNum.ToString();
        // Moves the count label 10 units left per extra digit: 1 digit sits at x=1, 2 digits at
        // -9, and 3 or more at -19.
        if (GameManager.gameManager.PlayerDataPool.ZhuTianBaoLunDrawUseNum < 10)
        {
            m_leftDrawCountLabel.transform.localPosition = new Vector3(1, -28, 0);
        }
        else if (GameManager.gameManager.PlayerDataPool.ZhuTianBaoLunDrawUseNum >= 10 && GameManager.gameManager.PlayerDataPool.ZhuTianBaoLunDrawUseNum < 100)
        {
            m_leftDrawCountLabel.transform.localPosition = new Vector3(-9, -28, 0);
        }
        else
        {
            m_leftDrawCountLabel.transform.localPosition = new Vector3(-19, -28, 0);
        }

        // Money still needed to reach the next block of 300, from 1 to 300: 250 gives 50, and 600
        // gives 300.
        m_drawNeedMoneyNumLabel.text = (300 - GameManager.gameManager.PlayerDataPool.ZhuTianBaoLunMoneyNum % 300).ToString();
    }
    /// <summary>
    /// A draw result starts the spin. Otherwise the lucky bar and notices refresh, and the draw and
    /// lucky effects follow current counts. In both cases the personal record list is rebuilt
    /// afterwards.
    /// </summary>
    private void OnBuySuccess(bool isFromDraw)
    {
        UpdateMoneyAndDrawCount();
        if (isFromDraw)
        {
            RandomStart();
        }
        else
        {
            UpdateLuckyNumAndDrawInfo();

            m_lastLuckyNum = GameManager.gameManager.PlayerDataPool.ZhuTianBaoLunLuckyNum;
            m_canDrawEffectRoot.SetActive(GameManager.gameManager.PlayerDataPool.ZhuTianBaoLunDrawUseNum > 0);
            m_canUseLuckyEffectRoot.SetActive(GameManager.gameManager.PlayerDataPool.ZhuTianBaoLunLuckyNum >= m_maxLuckyNum);
        }

        // Hides all pooled rows, then walks the notices backwards so the newest one, last in the
        // list, is placed first.
        NGUITools.HideChildren(m_recordPanelGrid.gameObject, itemRoot02, 0);
        for (int i = m_curPlayerNotices.Count - 1; i >= 0; i--)
        {
            GameObject recordObj = NGUITools.GetChild(m_recordPanelGrid.gameObject, itemRoot02, m_TreasureRecord);
            TreasureWarehouseRecord item = CheckAndAddComp<TreasureWarehouseRecord>(recordObj);
            string acquire = StrDictionary.GetClientDictionaryString(30040005);
            FB_CommonItem cfg = FB_CommonItemProvider.Instance.GetDataById(bindYuanBaoId);

            StringBuilder sb = MyStrBuilder.Get();
            sb.Append(Gray);
            // Notice times are milliseconds from DateTime's origin, converted by LongToData.
            sb.Append(LongToData(m_curPlayerNotices[i].NoticeTime).ToString("MM-dd HH:mm:ss "));
            sb.Append(ColorEnd);
            sb.Append("\n");
            sb.Append(Green);
            sb.Append(GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.RoleName);
            sb.Append(ColorEnd);
            sb.Append(Gray);
            sb.Append(acquire);
            sb.Append(ColorEnd);
            // Without the item config the line ends after the acquire text, with no link or
            // multiplier.
            if (cfg != null)
            {
                // RecordOnClick parses the link id 2_<item id> to open item tips; the visible text
                // reads [amount name]*multiplier.
                sb.Append("[url=2_");
                sb.Append(bindYuanBaoId);
                sb.Append("]");
                sb.Append(Utils.GetFellowNameColor(cfg.Quality));
                sb.Append("[");
                sb.Append(m_curPlayerNotices[i].MoneyNum);
                sb.Append(cfg.Name);
                sb.Append("]");
                sb.Append(ColorEnd);
                sb.Append("[/url]");
                sb.Append(Green);
                sb.Append("*");
                sb.Append(StrDictionary.GetClientDictionaryString(30040006, m_curPlayerNotices[i].MulNum));
                sb.Append(ColorEnd);
            }
            string detail = sb.ToString();
            MyStrBuilder.Recycle(sb);

            item.Init(detail);

            UIEventListener.Get(recordObj).onClick = RecordOnClick;

            Transform cutLineTrans = recordObj.transform.Find("CutSprite");
            if (cutLineTrans != null)
            {
                // i is 0 for the oldest notice, which is placed last, so only that row has no cut
                // line.
                cutLineTrans.gameObject.SetActive(i != 0);
            }
        }

        // Sizes each row's collider to its label so a click anywhere on it reaches RecordOnClick:
        // a 550x40 label gets center (275,-20) and size (550,64), with 24 units of extra height.
        for (int i = 0; i < m_recordPanelGrid.GetChildList().Count; i++)
        {
            UILabel lab = m_recordPanelGrid.GetChildList()[i].GetComponent<UILabel>();
            if (lab == null)
            {
                continue;
            }
            lab.multiLine = lab.multiLine;
            BoxCollider boxCollider = lab.gameObject.GetComponent<BoxCollider>();
            if (boxCollider == null)
            {
                boxCollider = lab.gameObject.AddComponent<BoxCollider>();
            }
            Vector3 center = new Vector3(275f, -lab.localSize.y / 2f);
            Vector3 vector = lab.localSize + new Vector2(0, 24);
            boxCollider.center = center;
            boxCollider.size = vector;
        }

        m_recordPanelGrid.Reposition();

        // The empty-state panel shows only when the player has no notices.
        if (m_curPlayerNotices.Count == 0)
        {
            m_noMessagePanel.SetActive(true);
        }
        else
        {
            m_noMessagePanel.SetActive(false);
        }
    }

    /// <summary>
    /// Sets the lucky bar and its n/10 text and shows the bar effect only when the value is above
    /// 0. It then rebuilds the server-wide notice list from pooled rows; if that list is null or
    /// empty it shows the no-record message and stops.
    /// </summary>
    private void UpdateLuckyNumAndDrawInfo()
    {
        m_slider.value = (float)GameManager.gameManager.PlayerDataPool.ZhuTianBaoLunLuckyNum / m_maxLuckyNum;

        StringBuilder sb = MyStrBuilder.Get();
        sb.Append(GameManager.gameManager.PlayerDataPool.ZhuTianBaoLunLuckyNum);
        sb.Append("/");
        sb.Append(m_maxLuckyNum);
        string val = sb.ToString();
        MyStrBuilder.Recycle(sb);
        m_sliderValueLabel.text = val;

        if (m_slider.value > 0)
        {
            if (!m_jinDuTiaoEffectRoot.activeSelf)
            {
                m_jinDuTiaoEffectRoot.SetActive(true);
            }
        }
        else
        {
            if (m_jinDuTiaoEffectRoot.activeSelf)
            {
                m_jinDuTiaoEffectRoot.SetActive(false);
            }
        }

        NGUITools.HideChildren(m_playerInfoTable, itemRoot01, 0);
        List<BaoLunDrawNotice> lst = GameManager.gameManager.PlayerDataPool.ZhuTianBaoLunAllNotice;

        if (lst == null || (lst != null && lst.Count == 0))
        {
            m_noRecordMessage.SetActive(true);
            return;
        }
        m_noRecordMessage.SetActive(false);

        for (int i = 0; i < lst.Count; i++)
        {
            GameObject itemObj = NGUITools.GetChild(m_playerInfoTable, itemRoot01, m_noticItem);
            ZhuTianBaoLunDrawNoticeItem item = CheckAndAddComp<ZhuTianBaoLunDrawNoticeItem>(itemObj);
            item.InitNotice(lst[i]);
        }

        // Lays out the rebuilt rows and returns the scroll view to its start position.
        m_playerInfoGrid.Reposition();
        m_playerInfoScrollView.ResetPosition();
    }

    /// <summary>
    /// Ignored while a spin runs. With draws left, the spin is marked as started before the server
    /// reply; with none, a recharge box shows the money still needed. The request then goes out
    /// with type 2 for draw-all and 1 otherwise.
    /// </summary>
    private void OnClickDrawBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22012);
        if (isMoving)
        {
            return;
        }
        if (GameManager.gameManager.PlayerDataPool.ZhuTianBaoLunDrawUseNum > 0)
        {
            isMoving = true;
        }
        else
        {
            //提示充值
            string strPrompt = StrDictionary.GetClientDictionaryString(30040009, 300 - GameManager.gameManager.PlayerDataPool.ZhuTianBaoLunMoneyNum % 300);
            string promptTitle = StrDictionary.GetClientDictionaryString(49008);
            string cost = StrDictionary.GetClientDictionaryString(30040010);

            MessageBoxLogic.OpenOKBox(strPrompt, promptTitle, OnBoxOkBtnClick, NGUIText.Alignment.Center, cost);
        }

        CG_BaoLunLuckyDraw vMessage = new CG_BaoLunLuckyDraw();
        vMessage.nDrawType = isSelectAll ? 2 : 1;
        NetworkSystem.Instance.SendMessage(vMessage);
    }

    /// <summary>
    /// Opens UI 309 and adds cache info 1 once it loads, or fires the open-recharge event if that
    /// UI already exists; OnClickPayBtn does the same.
    /// </summary>
    private void OnBoxOkBtnClick()
    {
        if (UIManager.GetUIByUIInfo(309) == null)
        {
            UIManager.ShowUI(309, (bool bSync, object[] vParam) => { UIManager.AddCacheUIInfo(1); });
        }
        else
        {
            CEventManager.Instance.FireEvent<GameObject>(EEventType.Event_OpenRechargeUI, null);
        }
    }

    /// <summary>
    /// During a spin, a zero duration makes both tweens finish at once, so RandomEnd runs and the
    /// panel stays open; only a click while idle closes it.
    /// </summary>
    private void OnClickCloseBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
        if (isMoving)
        {
            m_itemTr.duration = 0;
            m_mulTr.duration = 0;
            return;
        }
        UIManager.CloseUI(610);
    }

    private void OnClickHelpBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        string helpStr = StrDictionary.GetClientDictionaryString(30040007);
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(30040008), helpStr);
    }

    private void OnClickRecordBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // The flag stops the pop animation from replaying while the panel is open; the close
        // button clears it.
        if (m_isShowingRecordPanel)
        {
            return;
        }
        m_isShowingRecordPanel = true;
        UIAnimationUtil.AddPopUIAnimation(1, m_recordPanel);
    }

    private void OnClickRecordPanelCloseBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
        UIAnimationUtil.CommonCloseUI(m_recordPanel, OnCloseRecordPanel);
        m_isShowingRecordPanel = false;
    }

    private void OnCloseRecordPanel()
    {
        m_recordPanel.SetActive(false);
    }

    private void OnClickPayBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        if (UIManager.GetUIByUIInfo(309) == null)
        {
            UIManager.ShowUI(309, (bool bSync, object[] vParam) => { UIManager.AddCacheUIInfo(1); });
        }
        else
        {
            CEventManager.Instance.FireEvent<GameObject>(EEventType.Event_OpenRechargeUI, null);
        }
    }

    private void OnClickDrawAllBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        isSelectAll = !isSelectAll;
        m_recordDrawaSelect.gameObject.SetActive(isSelectAll);
    }

    /// <summary>
    /// Adds the milliseconds to a year-1 origin already marked Local, so ToLocalTime leaves the
    /// value unchanged; e.g. 1000 gives 00:00:01 on 1 January of year 1.
    /// </summary>
    DateTime LongToData(long lTimes)
    {
        DateTime start = new DateTime(1, 1, 1, 0, 0, 0, DateTimeKind.Local);
        return start.AddMilliseconds(lTimes).ToLocalTime();
    }

    /// <summary>
    /// Finds the link under the last click, and only links with prefix 2 open tips; the item id
    /// after the underscore must be numeric. The tip's x comes from the link position when it is
    /// found in the label, and its y always comes from the label's own position in UI root space.
    /// </summary>
    void RecordOnClick(GameObject vObj)
    {
        Vector3 vPos = UICamera.lastWorldPosition;
        string strValue = vObj.GetComponent<UILabel>().GetUrlAtPosition(vPos);
        if (!string.IsNullOrEmpty(strValue))
        {
            string[] objParam = strValue.Split('_');
            if (objParam.Length >= 2)
            {
                if (int.Parse(objParam[0]) == 2)
                {
                    int nItemId = int.Parse(objParam[1]);
                    CItem cItem = new CItem();
                    cItem.ItemId = nItemId;
                    Vector3 vLocalPos = Vector3.zero;
                    string strColor = Utils.GetFellowNameColor(cItem.GetCommonItemTab.Quality);
                    StringBuilder sb = MyStrBuilder.Get();
                    sb.Append("[url=2_");
                    sb.Append(nItemId);
                    sb.Append("]");
                    sb.Append(strColor);
                    sb.Append("[");
                    sb.Append(cItem.GetCommonItemTab.Name);
                    sb.Append("]");
                    sb.Append(ColorEnd);
                    sb.Append("[/url]");
                    string strChatMsg = sb.ToString();
                    MyStrBuilder.Recycle(sb);
                    if (ChatTool.GetUrlPositionInLabel(vObj.GetComponent<UILabel>(), strChatMsg, out vLocalPos))
                    {
                        vLocalPos = UIRoot.list[0].transform.InverseTransformPoint(vObj.GetComponent<UILabel>().cachedTransform.TransformPoint(vLocalPos));
                    }

                    GameManager.gameManager.PlayerDataPool.ItemCtrl = null;

                    GameManager.gameManager.SoundManager.PlaySoundEffect(22003);

                    vLocalPos.y = UIRoot.list[0].transform.InverseTransformPoint(vObj.GetComponent<UILabel>().transform.position).y;

                    Singleton<TipsManager>.Instance.ShowCommonItemTips(cItem, true, vLocalPos, false, false);
                }
            }
        }
    }

    /// <summary>
    /// Spins both wheels toward the 1-based slots whose config values match the newest notice's
    /// amount and multiplier; a value not found leaves index 0. The money wheel turns negative in
    /// 45-degree steps, e.g. from slot 1 at 0 to slot 3 at -720-6*45 = -990, two turns plus 270.
    /// The multiplier wheel turns positive in 60-degree steps, e.g. from slot 1 at 0 to slot 2 at
    /// 720+(360-300) = 780.
    /// </summary>
    void RandomStart()
    {
        m_stopBtn.SetActive(true);

        int idx = 0;
        for (int i = 0; i < bindYuanBaoList.Count; i++)
        {
            if (bindYuanBaoList[i].RewardNum == m_curPlayerNotices[m_curPlayerNotices.Count - 1].MoneyNum)
            {
                idx = i + 1;
                break;
            }
        }

        m_itemTr.from.z = -((9 - m_moneyStopIndex) * 45) % 360;
        m_itemTr.to.z = -720 - (9 - idx) * 45;
        m_itemTr.duration = 2.1f;
        m_itemTr.ResetToBeginning();
        m_itemTr.PlayForward();

        int idx2 = 0;
        for (int i = 0; i < muloList.Count; i++)
        {
            if (muloList[i].RewardNum == m_curPlayerNotices[m_curPlayerNotices.Count - 1].MulNum)
            {
                idx2 = i + 1;
                break;
            }
        }

        m_mulTr.from.z = ((7 - m_mulStopIndex) * 60) % 360;
        m_mulTr.to.z = 720 + (360 - (7 - idx2) * 60);
        m_mulTr.duration = 2.1f;
        m_mulTr.ResetToBeginning();
        m_mulTr.PlayForward();

        // Turning an effect off and on again restarts it even if it was already showing.
        m_drawingEffectRoot.SetActive(false);
        m_canDrawEffectRoot.SetActive(false);
        m_drawingEffectRoot.SetActive(true);
    }

    /// <summary>
    /// Runs when the item wheel's tween finishes. It records the matched slots as the next start
    /// points, clears isMoving, and refreshes effects and lists through OnEnd. It then plays either
    /// the draw-all effect or the matching slot's effect.
    /// </summary>
    void RandomEnd()
    {
        m_stopBtn.SetActive(false);

        for (int i = 0; i < bindYuanBaoList.Count; i++)
        {
            if (bindYuanBaoList[i].RewardNum == m_curPlayerNotices[m_curPlayerNotices.Count - 1].MoneyNum)
            {
                m_moneyStopIndex = i + 1;
                break;
            }
        }

        for (int i = 0; i < muloList.Count; i++)
        {
            if (muloList[i].RewardNum == m_curPlayerNotices[m_curPlayerNotices.Count - 1].MulNum)
            {
                m_mulStopIndex = i + 1;
                break;
            }
        }

        isMoving = false;
        OnEnd();
        if (isSelectAll)
        {
            m_lianChouEndEffectRoot.SetActive(false);
            m_lianChouEndEffectRoot.SetActive(true);
        }
        else
        {
            // Highlights every money slot whose count equals the drawn amount and restarts its
            // effect.
            for (int i = 0; i < m_rewardTrans.childCount; i++)
            {
                Transform trans = m_rewardTrans.GetChild(i).Find("SquareItemBig");
                if (trans != null)
                {
                    UIItemCtrl itemCtrl = CheckAndAddComp<UIItemCtrl>(trans.gameObject);
                    if (itemCtrl.Item.ItemCount == m_curPlayerNotices[m_curPlayerNotices.Count - 1].MoneyNum)
                    {
                        m_rewardTrans.GetChild(i).Find("Effect").gameObject.SetActive(false);
                        m_rewardTrans.GetChild(i).Find("Effect").gameObject.SetActive(true);
                    }
                }
            }
        }
        // Shows the pending currency gain once, then zeroes it so a later spin does not show it
        // again.
        if (GameManager.gameManager.PlayerDataPool.ZhuTianBaoLunShowMoneyCount > 0)
        {
            MessageTipManager.ShowMoneyTips(Utils.GetMoneyName(MONEYTYPE.LEAGUE_COIN),
                      Utils.GetMoneyIcon(MONEYTYPE.LEAGUE_COIN), 7, GameManager.gameManager.PlayerDataPool.ZhuTianBaoLunShowMoneyCount);
            GameManager.gameManager.PlayerDataPool.ZhuTianBaoLunShowMoneyCount = 0;
        }
    }

    /// <summary>
    /// Skips the spin the same way as the close button, and also hides the stop button and drawing
    /// effect at once.
    /// </summary>
    void RandomStop()
    {
        if (isMoving)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
            m_itemTr.duration = 0f;
            m_mulTr.duration = 0f;
            m_stopBtn.SetActive(false);
            m_drawingEffectRoot.SetActive(false);
        }
    }

    /// <summary>
    /// Sets the can-draw and can-use-lucky effects to match current counts, changing them only when
    /// their state differs. If the last recorded lucky points were full, it plays the use-lucky
    /// effect once. It then refreshes the lucky bar and notices.
    /// </summary>
    void OnEnd()
    {
        if (GameManager.gameManager.PlayerDataPool.ZhuTianBaoLunDrawUseNum > 0)
        {
            if (!m_canDrawEffectRoot.activeSelf)
            {
                m_canDrawEffectRoot.SetActive(true);
            }
        }
        else
        {
            if (m_canDrawEffectRoot.activeSelf)
            {
                m_canDrawEffectRoot.SetActive(false);
            }
        }

        if (GameManager.gameManager.PlayerDataPool.ZhuTianBaoLunLuckyNum >= m_maxLuckyNum)
        {
            if (!m_canUseLuckyEffectRoot.activeSelf)
            {
                m_canUseLuckyEffectRoot.SetActive(true);
            }
        }
        else
        {
            if (m_canUseLuckyEffectRoot.activeSelf)
            {
                m_canUseLuckyEffectRoot.SetActive(false);
            }
        }

        if (m_lastLuckyNum == m_maxLuckyNum)
        {
            m_useLuckyEffectRoot.SetActive(false);
            m_useLuckyEffectRoot.SetActive(true);
            m_lastLuckyNum = GameManager.gameManager.PlayerDataPool.ZhuTianBaoLunLuckyNum;
        }

        UpdateLuckyNumAndDrawInfo();
    }
}

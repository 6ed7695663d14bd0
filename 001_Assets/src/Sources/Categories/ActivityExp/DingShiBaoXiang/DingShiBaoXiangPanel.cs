/*
 * Runs a panel with two timed reward boxes: a night box that can be claimed from 19:00 to 21:59
 * and a Monday box that can be claimed all Monday. Awake binds the widgets, fills both reward rows
 * from the FB_TimingBox table, creates the effects and starts a repeating timer. SetBoxState turns
 * server time into a claimable flag for each box, and UpdateState combines that flag with the
 * claimed flags stored in PlayerDataPool to choose which buttons, effects and text are shown. The
 * state is refreshed on each timer tick, whenever Event_UpdateDingShiBaoXiang fires, and after a
 * claim click fails its own time check. Claim buttons send CG_TimingBox, tagged with the BoxType
 * value.
 */
using System;
using Games.Item;
using UnityEngine;
using Shark;

public class DingShiBaoXiangPanel : ComponentBase
{
    private GameObject m_nightItemListRoot;
    private GameObject m_mondayItemListRoot;
    private GameObject m_nightAredayGetBtn;
    private GameObject m_mondayAredayGetBtn;
    private GameObject m_nightBtnEffectRoot;
    private GameObject m_mondayBtnEffectRoot;
    private GameObject m_nightBoxEffectRoot;
    private GameObject m_mondayBoxEffectRoot;
    private GameObject m_residentNightBoxEffectRoot;
    private GameObject m_residentMondayBoxEffectRoot;

    private UILabel m_nightTimeDesc;
    private UILabel m_mondayTimeDesc;
    private UIButton m_nightLingQuBtn;
    private UIButton m_nightCanNotGetBtn;
    private UIButton m_mondayLingQuBtn;
    private UIButton m_mondayCanNotGetBtn;

    /// <summary>
    /// Starts at -1 and then holds the ID returned by CreateAndAddTimer, so StopCheck removes that
    /// same timer.
    /// </summary>
    private int m_TimerID = -1;
    /// <summary>
    /// Every effect this panel creates is put in this group, so OnDestroy can remove them all with
    /// one call.
    /// </summary>
    private string m_effectGroupName = "DingShiBaoXiangEffectGroup";
    /// <summary>
    /// Read once in Awake and passed to each UIItemCtrl.ChangeItem in Start.
    /// </summary>
    private int m_BitNum;

    /// <summary>
    /// Reads and writes PlayerDataPool rather than a field, so the claimed state outlives this
    /// panel and is shared with other code that uses the pool.
    /// </summary>
    private bool m_isNightAredayGet
    {
        get { return GameManager.gameManager.PlayerDataPool.IsAreadyGetNightBox; }
        set { GameManager.gameManager.PlayerDataPool.IsAreadyGetNightBox = value; }
    }

    private bool m_isMondayAredayGet
    {
        get { return GameManager.gameManager.PlayerDataPool.IsAreadyGetMondayBox; }
        set { GameManager.gameManager.PlayerDataPool.IsAreadyGetMondayBox = value; }
    }

    /// <summary>
    /// The values double as FB_TimingBox row IDs in Start and as the CG_TimingBox TagId sent to the
    /// server.
    /// </summary>
    public enum BoxType
    {
        NightBox = 1,
        MondayBox = 2,
    }

    public override void Awake()
    {
        // Must run before Start, which passes m_BitNum to every item control.
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(8002);

        // Binds all widget fields, so it has to come before Start and UpdateMinuteExecute, which
        // use them.
        SetAttrbute();

        HandlerOnEnable();
        Start();
        OnEnable();
        // Refreshes the state right away instead of waiting for the first timer tick.
        UpdateMinuteExecute(null);
    }

    /// <summary>
    /// Index order in the attribute lists is fixed by the prefab; each index maps to one field
    /// below.
    /// </summary>
    void SetAttrbute()
    {
        var attr = GetAttrList();
        var objs = attr.m_lstGameObj;

        m_nightItemListRoot = objs[0];
        m_mondayItemListRoot = objs[1];
        m_nightAredayGetBtn = objs[2];
        m_mondayAredayGetBtn = objs[3];
        m_nightBtnEffectRoot = objs[4];
        m_mondayBtnEffectRoot = objs[5];
        m_nightBoxEffectRoot = objs[6];
        m_mondayBoxEffectRoot = objs[7];
        m_residentNightBoxEffectRoot = objs[8];
        m_residentMondayBoxEffectRoot = objs[9];

        m_nightTimeDesc = attr.m_lstLabel[0];
        m_mondayTimeDesc = attr.m_lstLabel[1];

        var btns = attr.m_lstUIButton;
        m_nightLingQuBtn = btns[0];
        m_nightCanNotGetBtn = btns[1];
        m_mondayLingQuBtn = btns[2];
        m_mondayCanNotGetBtn = btns[3];

        m_nightLingQuBtn.onClick.Add(new EventDelegate(OnClcikNightCanGetBtn));
        m_mondayLingQuBtn.onClick.Add(new EventDelegate(OnClcikMondayCanGetBtn));
        // Both "can't claim" buttons share one handler, which only plays a sound and shows a tip.
        m_nightCanNotGetBtn.onClick.Add(new EventDelegate(OnClickCanNotGetBtn));
        m_mondayCanNotGetBtn.onClick.Add(new EventDelegate(OnClickCanNotGetBtn));
    }

    void HandlerOnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateDingShiBaoXiang, UpdateBoxState);
    }

    public override void OnEnable()
    {
        StartCheck();
    }

    public override void OnDisable()
    {
        StopCheck();
    }

    /// <summary>
    /// Calls OnDisable so the timer is removed even if the framework does not disable the panel
    /// first.
    /// </summary>
    public override void OnDestroy()
    {
        base.OnDestroy();
        OnDisable();
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateDingShiBaoXiang, UpdateBoxState);
        EffectManager.Instance.RemoveByGroupName(m_effectGroupName);
    }

    void Start()
    {
        Shark.FB_TimingBox giftInfoOfDay = FB_TimingBoxProvider.Instance.GetDataById(1);
        // One reward slot per child, with child i showing bonus i of table row 1; the row must
        // therefore list at least as many bonuses as there are children.
        for (int i = 0; i < m_nightItemListRoot.transform.childCount; i++)
        {
            UIItemCtrl itemCtrl = this.CheckAndAddComp<UIItemCtrl>(m_nightItemListRoot.transform.GetChild(i).gameObject);
            CItem cItem = new CItem();
            cItem.ItemId = giftInfoOfDay.GetBonusIDList(i);
            cItem.ItemCount = giftInfoOfDay.GetBonusNumList(i);
            itemCtrl.ChangeItem(cItem, m_BitNum);
            itemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
        }

        var giftInfoMonday = FB_TimingBoxProvider.Instance.GetDataById(2);
        for (int i = 0; i < m_mondayItemListRoot.transform.childCount; i++)
        {
            UIItemCtrl itemCtrl = this.CheckAndAddComp<UIItemCtrl>(m_mondayItemListRoot.transform.GetChild(i).gameObject);
            CItem cItem = new CItem();
            cItem.ItemId = giftInfoMonday.GetBonusIDList(i); ;
            cItem.ItemCount = giftInfoMonday.GetBonusNumList(i);
            itemCtrl.ChangeItem(cItem, m_BitNum);
            itemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
        }

        SetBoxState();

        EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_anniutishi_01",
            m_nightBtnEffectRoot, 0, m_effectGroupName);
        EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_anniutishi_01",
            m_mondayBtnEffectRoot, 0, m_effectGroupName);

        EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_DS_yejian_01",
            m_nightBoxEffectRoot, 0, m_effectGroupName);
        EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_DS_zhouyi_01",
            m_mondayBoxEffectRoot, 0, m_effectGroupName);

        EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_DS_yejian_02",
            m_residentNightBoxEffectRoot, 0, m_effectGroupName);
        EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_DS_zhouyi_02",
            m_residentMondayBoxEffectRoot, 0, m_effectGroupName);
    }

    void StartCheck()
    {
        // Each repeat calls UpdateMinuteExecute, which re-runs SetBoxState.
        m_TimerID = CreateAndAddTimer(0, 60, -1, false, UpdateMinuteExecute, null);
    }

    void StopCheck()
    {
        RemoveTimer(m_TimerID);
    }

    void UpdateMinuteExecute(object o)
    {
        SetBoxState();
        CEventManager.Instance.FireEvent(EEventType.EventCheckFuLiRedPoint);
    }

    void UpdateBoxState()
    {
        SetBoxState();
        CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint_RightNow);
    }

    void SetBoxState()
    {
        // Multiplying by 10000 reads CurServerTime as milliseconds, since one millisecond is 10000
        // DateTime ticks.
        DateTime curTime = new DateTime(ServerTimeHelper.CurServerTime * 10000L);

        //领取开放条件： 每天 19:00 - 21:59    
        int hour = Convert.ToInt32(curTime.Hour);
        // The hour range is half-open: at 21:59 the hour is 21 and the box opens, but at 22:00 the
        // hour is 22 and it closes.
        UpdateState((int)BoxType.NightBox, (hour >= 19 && hour < 22));

        int dayOfWeek = ((int)curTime.DayOfWeek);

        // DayOfWeek counts Sunday as 0; here it becomes 7, so the week runs from Monday = 1 to
        // Sunday = 7, and only 1 opens the Monday box.
        if (dayOfWeek < 1)
        {
            dayOfWeek = 7;
        }

        UpdateState((int)BoxType.MondayBox, (dayOfWeek == 1));
    }

    /// <summary>
    /// A claimed box hides its claim button and box effect and shows the claimed marker, whatever
    /// canGet says. An unclaimed box shows either the claim button or the "can't claim" button,
    /// depending on canGet.
    /// </summary>
    void UpdateState(int boxOrder, bool canGet)
    {

        switch ((BoxType)boxOrder)
        {
            case BoxType.NightBox:
                if (m_isNightAredayGet)
                {
                    m_nightBoxEffectRoot.SetActive(false);
                    m_nightLingQuBtn.gameObject.SetActive(false);
                    m_nightAredayGetBtn.gameObject.SetActive(true);
                    m_nightCanNotGetBtn.gameObject.SetActive(false);
                    m_nightTimeDesc.text = StrDictionary.GetClientDictionaryString(12005001);
                }
                else
                {
                    m_nightBoxEffectRoot.SetActive(canGet);
                    m_nightLingQuBtn.gameObject.SetActive(canGet);
                    m_nightAredayGetBtn.gameObject.SetActive(false);
                    m_nightCanNotGetBtn.gameObject.SetActive(!canGet);
                    // 12005003 is shown only while the box can be claimed; otherwise the box's own
                    // text key is used, the same key as in the claimed state.
                    m_nightTimeDesc.text = StrDictionary.GetClientDictionaryString(canGet ? 12005003 : 12005001);
                }
                break;
            case BoxType.MondayBox:
                if (m_isMondayAredayGet)
                {
                    m_mondayBoxEffectRoot.SetActive(false);
                    m_mondayLingQuBtn.gameObject.SetActive(false);
                    m_mondayAredayGetBtn.gameObject.SetActive(true);
                    m_mondayCanNotGetBtn.gameObject.SetActive(false);
                    m_mondayTimeDesc.text = StrDictionary.GetClientDictionaryString(12005002);
                }
                else
                {
                    m_mondayBoxEffectRoot.SetActive(canGet);
                    m_mondayLingQuBtn.gameObject.SetActive(canGet);
                    m_mondayAredayGetBtn.gameObject.SetActive(false);
                    m_mondayCanNotGetBtn.gameObject.SetActive(!canGet);
                    m_mondayTimeDesc.text = StrDictionary.GetClientDictionaryString(canGet ? 12005003 : 12005002);
                }
                break;
        }
    }

    void OnClcikNightCanGetBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        DateTime curTime = new DateTime(ServerTimeHelper.CurServerTime * 10000L);

        //领取开放条件： 每天 19:00 - 21:59    
        int hour = Convert.ToInt32(curTime.Hour);

        // The time is checked again at click time, because the buttons refresh only on a timer
        // tick or an event and could still show "claimable" after 22:00.
        if (!(hour >= 19 && hour < 22))
        {
            MessageTipManager.ShowTips(12005005/*当前不是领取时间段*/);
            UpdateState((int)BoxType.NightBox, false);
            return;
        }

        // The claimed flag is not changed here; the panel changes only when
        // Event_UpdateDingShiBaoXiang fires or the timer ticks.
        CG_TimingBox cs = new CG_TimingBox();
        cs.TagId = (int)BoxType.NightBox;
        NetworkSystem.Instance.SendMessage(cs);
    }

    void OnClcikMondayCanGetBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        DateTime curTime = new DateTime(ServerTimeHelper.CurServerTime * 10000L);

        int dayOfWeek = ((int)curTime.DayOfWeek);

        if (dayOfWeek<1)
        {
            dayOfWeek = 7;
        }

        // Same click-time check as the night box: any day but Monday shows the tip and forces the
        // unclaimable state.
        if (dayOfWeek != 1)
        {
            MessageTipManager.ShowTips(12005005/*当前不是领取时间段*/);
            UpdateState((int)BoxType.MondayBox, false);
            return;
        }

        CG_TimingBox cs = new CG_TimingBox();
        cs.TagId = (int)BoxType.MondayBox;
        NetworkSystem.Instance.SendMessage(cs);
    }

    void OnClickCanNotGetBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        MessageTipManager.ShowTips(12005005/*当前不是领取时间段*/);
    }
}

/*
 * Runs a lucky-roll wheel panel with a low tab and a high tab. It binds its widgets from the
 * attribute list, checks stone counts, sends roll requests to the server, and animates the results
 * that come back through events. A single-roll result stores the entry and spins m_RollSlow to the
 * slot it landed on; that tween's finish callback, ClearSlowRoll, fires an item fly effect and
 * highlights the slot. A ten-roll result sets bShow and plays m_RollTen, and when that finishes a
 * separate show-ten UI opens. While bShow is set, most buttons end the ten roll first instead of
 * doing their own job. Update also keeps the activity countdown current, and the free-reward panel
 * reads daily mission data.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Text;
using ILRuntime.Runtime;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.CLR.TypeSystem;
using ILRuntime.CLR.Method;
using UnityEngine.EventSystems;
using DG.Tweening;
using Games;
using Common.Utils;
using Common.EventManager;
using System;
using Games.GlobeDefine;
using Games.Item;
using Games.Dungeon;
using Games.Item.Task;
using Share;
using Shark;

public partial class LuckyRollLogic : ComponentBase
{

    private UIItemCtrl[] m_FireWorks = null;
    private GameObject m_HighRollPanel = null;
    private GameObject m_LowRollPanel = null;

    private UIItemCtrl FreeCoin = null;
    private GameObject m_NoLingQu; private GameObject m_LingQu = null;
    private GameObject m_LingQuEffect = null;

    private GameObject m_FreePanel = null;
    private GameObject m_RollPanel = null;

    private GameObject m_HighBtn = null; private GameObject m_HighHuiBtn = null;
    private GameObject m_LowBtn = null; private GameObject m_LowHuiBtn = null;
    private GameObject m_HighRed = null; private GameObject m_HighRed2 = null;
    private GameObject m_LowRed = null; private GameObject m_LowRed2 = null;
    private GameObject m_FreeRed = null;

    private GameObject m_RollEff = null;
    private GameObject m_SingleRollEff = null;
    private TweenRotation m_RollQuick = null;
    private TweenRotation m_RollSlow = null;
    private TweenRotation m_RollTen = null;
    private GameObject[] m_EffRoll  = null;
    private GameObject m_ShopRedPoint = null;
    private UILabel m_Dic = null;
    private UILabel m_TimeLable = null; private UILabel m_MoneyNum = null;
    private UILabel m_HighTenNum = null; private UILabel m_HighOneNum = null;
    private UILabel m_LowOneNum = null; private UILabel m_LowTenNum = null;
    private GameObject m_changzhuEffect;
    private UILabel m_MonetNum = null;

    /// <summary>
    /// Entries from the latest ten-roll result, copied in InitTenRoll and read by UpdateShowPanel
    /// and ClearSlowRoll.
    /// </summary>
    private List<Shark.LuckyRollItem> m_TenRoll = null;
    /// <summary>
    /// Entry from the latest single-roll result; its RollId picks the slot the slow spin stops on
    /// and the slot that gets the highlight.
    /// </summary>
    private Shark.LuckyRollItem m_OneRoll = null;
    /// <summary>
    /// When above zero, it is the index into m_TenRoll of the next chained slow spin: CountDown
    /// restarts the spin while this is positive, and OnRollFinish keeps the buttons greyed.
    /// StopRollAndClear resets it to 0.
    /// </summary>
    int nCount = 0;
    /// <summary>
    /// Slot the wheel is treated as resting on; GetCurIndex measures the spin distance from here.
    /// The code shown only ever sets it to 0.
    /// </summary>
    int NowIndex = 0;
    int FireWorkItemId = 0;
    /// <summary>
    /// True from the moment a ten-roll result arrives until OnFinishTenRoll handles it; clicks
    /// check it to end the ten roll first.
    /// </summary>
    public bool bShow = false;
    /// <summary>
    /// Item show-type bits passed to every UIItemCtrl.ChangeItem call on this panel.
    /// </summary>
    private int m_BitNum;
    /// <summary>
    /// 界面删除函数，界面被删除时候会调用*
    /// </summary> 
	public override void OnDestroy()
    {
        // Stops the spins and removes slot effects first, then unregisters the event handlers so
        // no late event reaches destroyed widgets.
        StopRollAndClear();
        OnDisable();
    }

    /// <summary>
    /// Steps run in order: widgets are bound, then red points and labels are filled, then the
    /// starting tab is chosen, then the countdown timer is created.
    /// </summary>
    public override void Awake()
    {

        // Computed before InitFreeAct and SetRollItemInfo, which pass it to ChangeItem.
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(ItemTypeData.LuckyRoll_Show_ItemBitNum);
        //初始化控件
        InitInspector();

        CheckItemRedPoint();

        CheckFreeRedPoint();

        m_LowRollPanel.SetActive(true);
        m_HighRollPanel.SetActive(false);
        //初始化信息
        UpdateShopInfo();

        m_FreePanel.SetActive(false);
        InitFreeAct();

        SetRollItemInfo(ELuckyRollType.EZhaoHuan);

        // Called directly so the effects and event handlers are in place as soon as the panel is
        // built.
        OnEnable();

        // A cached UI value of 100 or more opens the high tab; for example, 150 / 100 = 1 selects
        // high, and 99 / 100 = 0 selects low.
        if (UIManager.GetCacheUIInfo() / 100 > 0)
        {
            OnClickHighBtn();
        }
        else
        {

            OnClickLowBtn();
        }


        //倒计时
        CreateUpdateTimer(UpdateTimerType.OneThousand);
    }
    /// <summary>
    /// 界面显示函数，界面被激活显示时候调用*
    /// </summary> 
	public override void OnEnable()
    {
        // Removes the effect group first, so enabling the panel again replaces the two roll
        // effects instead of adding a second copy of each.
        EffectManager.Instance.RemoveByGroupName("BG_UI_qiyuan_01");
        EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_XYXP_03", m_RollEff, (int)0, "BG_UI_qiyuan_01");
        EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_XYXP_DC_01", m_SingleRollEff, (int)0, "BG_UI_qiyuan_01");

        // Refreshes the counts at once, because any change made while the panel was hidden sent no
        // event to it.
        InitNum();

        // Event_ActivityAllPeopleUpdate gets two handlers here, and both must be removed in
        // OnDisable with the same delegates.
        CEventManager.Instance.RegisterEvent(EEventType.Event_ActivityAllPeopleUpdate, InitNum);
        CEventManager.Instance.RegisterEvent<List<LuckyRollItem>>(EEventType.Event_StartOneRoll, InitStart);
        CEventManager.Instance.RegisterEvent<List<LuckyRollItem>>(EEventType.Event_StartTenRoll, InitTenRoll);
        //刷新商店红点
        CEventManager.Instance.RegisterEvent(EEventType.Event_ActivityAllPeopleUpdate, UpdateShopInfo);


    }
    /// <summary>
    /// 界面隐藏函数，界面被隐藏不显示时候调用*
    /// </summary> 
	public override void OnDisable()
    {
        // Mirrors the four registrations in OnEnable; any handler added there must also be removed
        // here.
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ActivityAllPeopleUpdate, InitNum);
        CEventManager.Instance.UnRegisterEvent<List<LuckyRollItem>>(EEventType.Event_StartOneRoll, InitStart);
        CEventManager.Instance.UnRegisterEvent<List<LuckyRollItem>>(EEventType.Event_StartTenRoll, InitTenRoll);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ActivityAllPeopleUpdate, UpdateShopInfo);

    }
    //初始化组件
    private void InitInspector()
    {
        // Clears the ten-roll flag and makes empty result holders, so handlers that run before any
        // roll see valid objects.
        bShow = false;
        m_TenRoll = new List<LuckyRollItem>();
        m_OneRoll = new LuckyRollItem();

        AttributeList AttrList = GetAttrList();
        List<GameObject> ObjList = AttrList.m_lstGameObj;

        // The first RollItemNum entries of the object list are the wheel's slot item controls, in
        // slot order.
        m_FireWorks = new UIItemCtrl[(int)ELuckyRollItemNum.RollItemNum];
        m_EffRoll = new GameObject[(int)ELuckyRollItemNum.RollItemNum];
        for (int i = 0; i < (int)ELuckyRollItemNum.RollItemNum; i++)
        {
            m_FireWorks[i] = CheckAndAddComp<UIItemCtrl>(ObjList[i]);
        }
        m_HighRollPanel = ObjList[(int)EFireWorkObjType.HighRollPanel];
        m_LowRollPanel = ObjList[(int)EFireWorkObjType.LowRollPanel];
       
        FreeCoin = CheckAndAddComp<UIItemCtrl>(ObjList[(int)EFireWorkObjType.FreeItem]);
        m_LingQu = ObjList[(int)EFireWorkObjType.LingQu];
        m_LingQuEffect = ObjList[(int)EFireWorkObjType.LingQuEffect];
        m_NoLingQu = ObjList[(int)EFireWorkObjType.NoLingQu];

        m_FreePanel = ObjList[(int)EFireWorkObjType.FreePanel];

        m_RollPanel = ObjList[(int)EFireWorkObjType.RollObj];
        m_HighBtn = ObjList[(int)EFireWorkObjType.HighBtn]; m_HighHuiBtn = ObjList[(int)EFireWorkObjType.HighHuiBtn];
        m_LowBtn = ObjList[(int)EFireWorkObjType.LowBtn]; m_LowHuiBtn = ObjList[(int)EFireWorkObjType.LowHuiBtn];

        m_HighRed = ObjList[(int)EFireWorkObjType.HighRed]; m_LowRed = ObjList[(int)EFireWorkObjType.LowRed]; m_FreeRed = ObjList[(int)EFireWorkObjType.FreeRed]; 
        m_HighRed2 = ObjList[(int)EFireWorkObjType.HighRed2]; m_LowRed2 = ObjList[(int)EFireWorkObjType.LowRed2]; 
        m_RollEff = ObjList[(int)EFireWorkObjType.RollEff];
        m_SingleRollEff = ObjList[(int)EFireWorkObjType.SingleRollEff];
        // Exactly eight effect slots are filled here, while StopRollAndClear and ClearSlowRoll
        // read every slot up to RollItemNum, so the two counts must agree.
        m_EffRoll[0] = ObjList[(int)EFireWorkObjType.EffRoll0];
        m_EffRoll[1] = ObjList[(int)EFireWorkObjType.EffRoll1];
        m_EffRoll[2] = ObjList[(int)EFireWorkObjType.EffRoll2];
        m_EffRoll[3] = ObjList[(int)EFireWorkObjType.EffRoll3];
        m_EffRoll[4] = ObjList[(int)EFireWorkObjType.EffRoll4];
        m_EffRoll[5] = ObjList[(int)EFireWorkObjType.EffRoll5];
        m_EffRoll[6] = ObjList[(int)EFireWorkObjType.EffRoll6];
        m_EffRoll[7] = ObjList[(int)EFireWorkObjType.EffRoll7];
        m_ShopRedPoint = ObjList[(int)EFireWorkObjType.RedPoint];

        m_changzhuEffect = ObjList[(int)EFireWorkObjType.ChangZhuEffect];

 
        // The roll object must carry TweenRotation components with tweenGroup 1, 2 and 3; if one
        // is missing, the SetOnFinished calls below dereference null.
        TweenRotation[] TweenRota = m_RollPanel.GetComponents<TweenRotation>();
        for (int i = 0; i < TweenRota.Length; i++)
        {
            if (TweenRota[i].tweenGroup == 1)
            {
                m_RollQuick = TweenRota[i];
            }
            else if (TweenRota[i].tweenGroup == 2)
            {
                m_RollSlow = TweenRota[i];
            }
            else if (TweenRota[i].tweenGroup == 3)
            {
                m_RollTen = TweenRota[i];
            }
        }
        // Chains the spins: the quick spin hands off to InitOnFinish, which starts the slow spin;
        // the slow spin ends in ClearSlowRoll; the ten spin ends in OnFinishTenRoll.
        m_RollQuick.SetOnFinished(InitOnFinish);
        m_RollSlow.SetOnFinished(ClearSlowRoll);
        m_RollTen.SetOnFinished(OnFinishTenRoll);
        List<UILabel> LabelList = AttrList.m_lstLabel;
        m_TimeLable = LabelList[(int)EFireWorkLableType.Time];m_MoneyNum = LabelList[(int)EFireWorkLableType.Money];
        m_HighTenNum = LabelList[(int)EFireWorkLableType.HighTen]; m_HighOneNum = LabelList[(int)EFireWorkLableType.HighOne];
        m_LowOneNum = LabelList[(int)EFireWorkLableType.LowOne]; m_LowTenNum = LabelList[(int)EFireWorkLableType.LowTen];
        m_Dic = LabelList[(int)EFireWorkLableType.Dic];
        m_MonetNum = LabelList[(int)EFireWorkLableType.MonetNum];
        List<UIButton> BtnList = AttrList.m_lstUIButton;
        BtnList[(int)EFireWorkButtonType.HighBtn].onClick.Add(new EventDelegate(OnClickHighBtn));
        BtnList[(int)EFireWorkButtonType.HighOne].onClick.Add(new EventDelegate(OnClickHighOne));
        BtnList[(int)EFireWorkButtonType.HighTen].onClick.Add(new EventDelegate(OnClickHighTen));
        BtnList[(int)EFireWorkButtonType.LowBtn].onClick.Add(new EventDelegate(OnClickLowBtn));
        BtnList[(int)EFireWorkButtonType.LowOne].onClick.Add(new EventDelegate(OnClickLowOne));
        BtnList[(int)EFireWorkButtonType.LowTen].onClick.Add(new EventDelegate(OnClickLowTen));
        BtnList[(int)EFireWorkButtonType.FreePanel].onClick.Add(new EventDelegate(OnOpenFreePanel));
        BtnList[(int)EFireWorkButtonType.CloseFreePanel].onClick.Add(new EventDelegate(OnCloseFreePanel));
        BtnList[(int)EFireWorkButtonType.FreeCoin].onClick.Add(new EventDelegate(OnClickFreeCoin));
        BtnList[(int)EFireWorkButtonType.Help].onClick.Add(new EventDelegate(OnClickHelp));
        // Both mask buttons share one handler, so a click on either mask skips the current
        // animation.
        BtnList[(int)EFireWorkButtonType.MaskRoll].onClick.Add(new EventDelegate(OnClickMask));
        BtnList[(int)EFireWorkButtonType.MaskAll].onClick.Add(new EventDelegate(OnClickMask));
    }

    /// <summary>
    /// Skips the running animation. During a ten roll it shows the results and resets the wheel.
    /// Otherwise it snaps the wheel to the landed slot and shows the single reward at once.
    /// </summary>
    public void OnClickMask()
    {
        if (bShow)
        {
            OnFinishTenRoll();
            StopRollAndClear();
        }
        else
        {
            m_RollSlow.enabled = false;
            int CurIndex = GetCurIndex(m_OneRoll.RollId);
            // Uses the same angle the slow spin would end on, minus its two full laps: for
            // example, RollId 3 with NowIndex 0 gives CurIndex 3 and -135 degrees.
            m_RollSlow.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, -CurIndex * 45));
            ClearSlowRoll();
        }
    }

    /// <summary>
    /// During a ten roll, a click only finishes that roll; the help box opens on the next click.
    /// </summary>
    public void OnClickHelp()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)ESoundEffectDict.LuckyRoll_CommonClick,1f);

        if (bShow)
        {
            OnFinishTenRoll();
        }
        else {
            StopRollAndClear();
            // The dictionary text holds the two characters backslash-n, which are turned into real
            // line breaks before display.
            HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(139010).Replace("\\n","\n"), StrDictionary.GetClientDictionaryString(139009), NGUIText.Alignment.Left);
        }
    }

 
    /// <summary>
    /// Handles Event_StartTenRoll. It greys both roll buttons, stores the results, and replays the
    /// ten-roll tween from its start; OnFinishTenRoll runs when the tween ends.
    /// </summary>
    public void InitTenRoll(List<LuckyRollItem> nRoll) {
        m_HighBtn.SetActive(false); m_HighHuiBtn.SetActive(true);
        m_LowBtn.SetActive(false); m_LowHuiBtn.SetActive(true);

        m_TenRoll.Clear();
        m_TenRoll.AddRange(nRoll);
        // Set before the tween starts, so any click during the animation goes to OnFinishTenRoll
        // instead of its normal action.
        bShow = true;
        m_RollEff.SetActive(true);
        m_RollTen.enabled = true;

        m_RollTen.ResetToBeginning();
        m_RollTen.PlayForward();
    }
 

    /// <summary>
    /// Update is called every frame, if the MonoBehaviour is enabled.
    /// </summary>
    public override void Update()
    {
        // Runs the chained-spin check and the countdown label on every update.
        CountDown();
    }

    /// <summary>
    /// Can be called both by the ten-roll tween's finish and by clicks. The bShow check means the
    /// show-ten UI opens only once per ten roll, whichever caller comes first.
    /// </summary>
    public void OnFinishTenRoll() {
        
        if (bShow) {
            m_RollEff.SetActive(false);
            // Cleared before ShowUI, so a call made again from the callback or from another click
            // cannot open the UI a second time.
            bShow = false;
            NowIndex = 0;
            
            UIManager.ShowUI(UIInfo.LuckyRollShowTen, UpdateShowPanel);
             
        }
        // Always runs, so the buttons and red points are restored even when no ten roll was
        // active.
        OnRollFinish();
    }

    /// <summary>
    /// Callback for the show-ten UI. It fills that UI with the ten-roll items and a per-roll amount
    /// taken from the stone config of the active tab.
    /// </summary>
    private void UpdateShowPanel(bool bSuccess, object[] param) {
        var ZhaoHuanShiConfig = FB_ClientConfigProvider.Instance.GetDataById(3400);
        var GuiChaoZhaoHuanShiConfig = FB_ClientConfigProvider.Instance.GetDataById(3401);
        // If either config row is missing it returns early, before the buttons are re-enabled
        // here; OnRollFinish is the other place that restores them.
        if (ZhaoHuanShiConfig == null || GuiChaoZhaoHuanShiConfig == null)
        {
            return;
        }
        m_HighBtn.SetActive(true); m_HighHuiBtn.SetActive(false);
        m_LowBtn.SetActive(true); m_LowHuiBtn.SetActive(false);

        List<CItem> ItemList = new List<CItem>();
        ItemList.Clear();
        List<int> CountList = new List<int>();
        for (int i = 0; i < m_TenRoll.Count; i++)
        {
            CItem newItem = new CItem();
            newItem.ItemId = m_TenRoll[i].ItemId;
            ItemList.Add(newItem);
            // Every count is sent as 0, one per item, so the two lists stay the same length.
            CountList.Add(0);
        }

        if (m_HighRollPanel.activeSelf)
        {
            int ConfigItemId = GuiChaoZhaoHuanShiConfig.Param;
            var ConfigItem = FB_CommonItemProvider.Instance.GetDataById(ConfigItemId);
            if (ConfigItem != null)
            {
                // The value sent is the config item's UseParam times 10, and the final flag is
                // true for the high tab; for example, a UseParam of 5 sends 50.
                CEventManager.Instance.FireEvent(EEventType.Event_InitLuckyRollShowPanel, ItemList, CountList, ConfigItem.UseParam * 10, 0, true);

            }
        }
        else if (m_LowRollPanel.activeSelf)
        {
            int ConfigItemId = ZhaoHuanShiConfig.Param;
            var ConfigItem = FB_CommonItemProvider.Instance.GetDataById(ConfigItemId);
            if (ConfigItem != null)
            {

                CEventManager.Instance.FireEvent(EEventType.Event_InitLuckyRollShowPanel, ItemList, CountList, ConfigItem.UseParam * 10, 0, false);
            }
        }
    }
    /// <summary>
    /// Handles Event_StartOneRoll. It needs a non-empty list and uses only its first entry. The
    /// null check on m_HighBtn skips events that arrive before the widgets are bound.
    /// </summary>
    public void InitStart(List<LuckyRollItem> nRoll) {
        if (m_HighBtn == null)
        {
            return;
        }
        m_OneRoll = nRoll[0];
        m_HighBtn.SetActive(false); m_HighHuiBtn.SetActive(true);
        m_LowBtn.SetActive(false); m_LowHuiBtn.SetActive(true);
        // Starts the slow spin at once; the quick-spin tween is not used for single rolls.
        InitOnFinish();

        m_SingleRollEff.SetActive(true);
       
    }

    /// <summary>
    /// Returns how many slots the wheel moves forward from NowIndex to NextInde, wrapping past the
    /// last slot. For example, from 2 to 5 gives 3, and from NowIndex n to a lower NextInde m gives
    /// RollItemNum - n + m.
    /// </summary>
    public int GetCurIndex(int NextInde)
    {
        if (NowIndex > NextInde)
        {
            return (int)ELuckyRollItemNum.RollItemNum - NowIndex + NextInde;
        }
        else if (NowIndex == NextInde)
        {
            // Same start and target slot returns 8, which at 45 degrees per slot is one full
            // 360-degree lap, so the wheel still visibly turns.
            return 8;

        }
        else
        {
            return NextInde - NowIndex;

        }
    }
   

    /// <summary>
    /// Starts the slow spin that lands on the slot from m_OneRoll.RollId; its finish callback is
    /// ClearSlowRoll.
    /// </summary>
    public void InitOnFinish()
    {
        if (m_HighBtn == null)
        {
            return;
        }
        m_HighBtn.SetActive(false); m_HighHuiBtn.SetActive(true);
        m_LowBtn.SetActive(false); m_LowHuiBtn.SetActive(true);

        int CurIndex = GetCurIndex(m_OneRoll.RollId);
        m_RollSlow.style = UITweener.Style.Once;
        m_RollSlow.from = new Vector3(0f, 0,0);
        // Turns two full clockwise laps plus 45 degrees per slot: for example, CurIndex 3 gives
        // -720 - 135 = -855 degrees, and CurIndex 8 gives -1080 degrees.
        m_RollSlow.to = new Vector3(0f, 0, -720 - CurIndex * 45);
        m_RollSlow.enabled = true;
        // Resetting is needed because the same tween instance is reused for every spin and would
        // otherwise start where the last spin ended.
        m_RollSlow.ResetToBeginning();
        m_RollSlow.PlayForward();
    }
    /// <summary>
    /// Resets the wheel to its idle state. It removes every slot highlight, disables all three
    /// tweens, zeroes the chain counter, puts the rotation back to identity, then restores the
    /// buttons through OnRollFinish.
    /// </summary>
    public void StopRollAndClear() {
        for (int i = 0; i < (int)ELuckyRollItemNum.RollItemNum; i++)
        {
            ComponentTools.DestroyChildrenComponents(m_EffRoll[i].transform, this);
        }
        m_RollSlow.enabled = false; m_RollQuick.enabled = false; m_RollTen.enabled = false;
        nCount = 0;
        m_RollPanel.transform.localRotation = new Quaternion(0, 0, 0, 1);
        NowIndex = 0;
        OnRollFinish();
    }

    /// <summary>
    /// Shared end step of every roll path; the buttons come back only when no chained spin is
    /// pending.
    /// </summary>
    public void OnRollFinish() {
        CheckItemRedPoint();
        if (nCount <= 0) {
            m_HighBtn.SetActive(true); m_HighHuiBtn.SetActive(false);
            m_LowBtn.SetActive(true); m_LowHuiBtn.SetActive(false);
        }
        m_SingleRollEff.SetActive(false);
    }

    /// <summary>
    /// Finish callback of the slow spin. It picks the landed entry, fires the fly effect for its
    /// item, then moves the slot highlight to that entry's slot.
    /// </summary>
    public void ClearSlowRoll()
    {
        int EffIndex = -1;
        // A positive counter reads the chained ten-roll entry at that index; otherwise the
        // single-roll result is used. The bounds check leaves EffIndex at -1 when the index is
        // past the list.
        if (nCount > 0)
        {
            if (m_TenRoll != null && nCount < m_TenRoll.Count)
            {
                CItem newData = new CItem();
                newData.ItemId = m_TenRoll[nCount].ItemId;
                EffIndex = m_TenRoll[nCount].RollId;
                CEventManager.Instance.FireEvent(EEventType.Event_CreateItemFlyEffect, newData);
            }
        }
        else
        {
            if (m_OneRoll != null)
            {
                CItem newData = new CItem();
                newData.ItemId = m_OneRoll.ItemId;
                EffIndex = m_OneRoll.RollId;
                CEventManager.Instance.FireEvent(EEventType.Event_CreateItemFlyEffect, newData);
            }

        }

        for (int i = 0; i < (int)ELuckyRollItemNum.RollItemNum; i++)
        {
            ComponentTools.DestroyChildrenComponents(m_EffRoll[i].transform, this);
        }
        // If EffIndex is -1 or outside the slot range, no highlight is created, but the old
        // highlights are still cleared.
        if (EffIndex >= 0 && EffIndex < (int)ELuckyRollItemNum.RollItemNum)
        {
            switch (EffIndex)
            {
                // Odd slots get one highlight effect and even slots get the other; for example,
                // slot 3 gets XYXP_02 and slot 4 gets XYXP_01.
                case 1:
                case 3:
                case 5:
                case 7:
                    EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_XYXP_02", m_EffRoll[EffIndex], (int)0, "BG_UI_qiyuan_01");
                    break;
                default:
                    EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_XYXP_01", m_EffRoll[EffIndex], (int)0, "BG_UI_qiyuan_01");
                    break;
            }
        }


        m_RollSlow.enabled = false;

        OnRollFinish();
    }

    /// <summary>
    /// Opens the free-reward panel with fresh state. During a ten roll it only finishes that roll,
    /// and the panel needs a further click.
    /// </summary>
    public void OnOpenFreePanel() {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)ESoundEffectDict.LuckyRoll_CommonClick, 1f);
        if (bShow)
        {
            OnFinishTenRoll();
        }
        else
        {
            StopRollAndClear();
            m_FreePanel.SetActive(true);
            InitFreeAct();
        }


    }
    public void OnCloseFreePanel() {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)ESoundEffectDict.LuckyRoll_CommonClick, 1f);
        // Plays the shared close animation before ClosePanel hides the object, so the panel is not
        // hidden at once.
        UIAnimationUtil.CommonCloseUI(m_FreePanel,ClosePanel);
    }

    private void ClosePanel()
    {
        m_FreePanel.SetActive(false);
    }

    /// <summary>
    /// Asks the server to claim the free reward and hides the panel without waiting for a reply;
    /// the red point and counts change when update events arrive.
    /// </summary>
    public void OnClickFreeCoin() {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)ESoundEffectDict.LuckyRoll_CommonClick, 1f);
        CG_TimeLimitActivity_Ask CmdTimeLimitActAsk = new CG_TimeLimitActivity_Ask();
        CmdTimeLimitActAsk.TimeLimitActivityId = (int)ETimeLimitActType.ERoll_TimeLimitAct;
        CmdTimeLimitActAsk.ReqType = (int)ETimeLimitActOp.ETimeLimitActOp_ClearYuanLi;
        m_FreePanel.SetActive(false);
        NetworkSystem.Instance.SendMessage(CmdTimeLimitActAsk);
    }

    /// <summary>
    /// 倒计时
    /// </summary>
    public void CountDown()
    {
        // Restarts the slow spin whenever a chained spin is pending and the last spin has ended,
        // so chained entries play one after another across updates.
        if (nCount > 0 && !m_RollSlow.enabled)
        {
            InitOnFinish();
        }

        DateTime dtEndTime = GameManager.gameManager.ServerCfg.LuckyRollEndTime;
        //服务器时间
        DateTime dtCurTime = new DateTime((long)(ServerTimeHelper.CurServerTime * 10000));
        if (dtCurTime < dtEndTime)
        {
            TimeSpan span = dtEndTime - dtCurTime;

            // Checks the seconds part only, so the label is rebuilt at most once per second even
            // though it shows no seconds.
            if (nTime1 != span.Seconds)
            {
                nTime1 = span.Seconds;
                StringBuilder strBuild = MyStrBuilder.Get();
                // The format depends on size: with days it shows days and hours, with hours it
                // shows hours and minutes, and otherwise minutes alone. For example, 1 day 3 hours
                // 20 minutes shows as 1 day 3 hours.
                if (span.Days != 0)
                {
                    strBuild.Append(span.Days);
                    strBuild.Append(Utils.Day);
                    strBuild.Append(span.Hours);
                    strBuild.Append(Utils.Hour);
                }
                else if (span.Hours != 0)
                {
                    strBuild.Append(span.Hours);
                    strBuild.Append(Utils.Hour);
                    strBuild.Append(span.Minutes);
                    strBuild.Append(Utils.Minute);
                }
                else
                {
                    strBuild.Append(span.Minutes);
                    strBuild.Append(Utils.Minute);
                }
                string strLable = strBuild.ToString();
                MyStrBuilder.Recycle(strBuild);

                m_TimeLable.text = strLable;
            }
        }
        else
        {
            // Once the end time has passed, the fixed dictionary text replaces the countdown on
            // every update.
            m_TimeLable.text = StrDictionary.GetClientDictionaryString(1671001);

        }

    }

    /// <summary>
    /// Shows the free-reward red point only when the reward is not yet claimed and today's stored
    /// progress is at least 150.
    /// </summary>
    public void CheckFreeRedPoint()
    {

        // The mission value packs a day stamp times 1000 plus a count. It counts only when the
        // stamp matches the current daily refresh value: for example, stamp 123 with value 123045
        // gives 45, and a stale stamp gives 0.
        int nTime = TimeCheckHelp.CheckRefreshTime(0, ERefreshType.Daily);
        int nNow = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMission_Type_DailyBoxRetain);
        //跨天处理
        if (nNow / 1000 == nTime)
        {
            nNow = nNow % 1000;
        }
        else
        {
            nNow = 0;
        }

        if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMission_Type_LuckyRoll_YuanLiGet) == 1 || nNow < 150)
        {
            m_FreeRed.SetActive(false);
            return;

        }
        else
        {
            m_FreeRed.SetActive(true);
        }
    }

    //修改免费界面
    public void InitFreeAct() {
        
        // Sets the free panel's claim widgets from the same daily value as CheckFreeRedPoint.
        // Claimed shows the not-claimable object; otherwise the claim object shows, with its glow
        // only at 150 or more.
        m_Dic.text = StrDictionary.GetClientDictionaryString((int)ESaysTypeEnum.LuckyRoll_Free);
        int nTime = TimeCheckHelp.CheckRefreshTime(0, ERefreshType.Daily);
        int nNow = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMission_Type_DailyBoxRetain);
        //跨天处理
        if (nNow / 1000 == nTime)
        {
            nNow = nNow % 1000;
        }
        else
        {
            nNow = 0;
        }
        if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMission_Type_LuckyRoll_YuanLiGet) == 1)
        {
            m_LingQu.SetActive(false);
            m_NoLingQu.SetActive(true);
            m_LingQuEffect.SetActive(false);
        }
        else
        {
            if (nNow < 150)
            {
                m_LingQu.SetActive(true);
                m_NoLingQu.SetActive(false);
                m_LingQuEffect.SetActive(false);
            }
            else
            {
                m_LingQu.SetActive(true);
                m_NoLingQu.SetActive(false);
                m_LingQuEffect.SetActive(true);
            }

        }



        var ConfigDataItem = FB_ClientConfigProvider.Instance.GetDataById((int)EClientConfigType.ResonanceStone);
        var ConfigDataCount = FB_ClientConfigProvider.Instance.GetDataById((int)EClientConfigType.ResonanceStoneNum);
        // Missing config rows leave the reward icon as it was, but the claim widgets above are
        // already updated.
        if (ConfigDataCount == null || ConfigDataItem == null)
        {
            return;
        }
        CItem NewItem = new CItem();
        NewItem.ItemId = ConfigDataItem.Param;
        NewItem.ItemCount = ConfigDataCount.Param;

        // The reward icon is display-only: the following call removes its button and item-source
        // behaviour.
        FreeCoin.ChangeItem(NewItem, m_BitNum);
        FreeCoin.SetBtnOnClickNoneBtnAndNoneGetPath();
    }

    /// <summary>
    /// The activity counts as open from the start time included up to the end time excluded, both
    /// compared with server time.
    /// </summary>
    public bool IsOpenActivityFireWorks() {
        ServerConfig ServerCfg = GameManager.gameManager.ServerCfg;
        DateTime dtEndTime = ServerCfg.LuckyRollEndTime;
        //服务器时间
        DateTime dtCurTime = new DateTime((long)(ServerTimeHelper.CurServerTime * 10000));

        if (dtCurTime >=ServerCfg.LuckyRollStartTime && dtCurTime < dtEndTime )
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 刷新数字
    /// </summary>
    public void InitNum()
    {
        // Handlers can fire before InitInspector binds the labels; a null label means the panel is
        // not ready, so it returns.
        if (m_LowOneNum == null) {
            return;
        }
        var ConfigDataItem = FB_ClientConfigProvider.Instance.GetDataById(3400);
        var ConfigDataItem2 = FB_ClientConfigProvider.Instance.GetDataById(3401);
        if (ConfigDataItem == null || ConfigDataItem2 == null) {
            return;
        }
        CheckFreeRedPoint();

        UpdateShopInfo();

        m_MoneyNum.text = (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMission_Type_LuckyRoll_Retain)).ToString();

        // This local nCount only holds the low-stone count and does not change the chain counter
        // field.
        int nCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(ConfigDataItem.Param);
        m_LowTenNum.color = Utils.GetColorByString("1C2832", false);
        m_LowOneNum.color = Utils.GetColorByString("1C2832", false);
        // The low ten-roll needs 8 stones and the single roll needs 1; a count below either turns
        // that label red. For example, 5 stones shows "5/8" in red and "5/1" in the normal color.
        if (nCount < 8) {
            m_LowTenNum.color = Utils.GetColorByString("FF3E3E", false);
        }
        if (nCount < 1)
        {
            m_LowOneNum.color = Utils.GetColorByString("FF3E3E", false);
        }
        m_LowTenNum.text = nCount + "/" + 8;
        m_LowOneNum.text = nCount + "/" + 1;

        // Config 3401 holds the high-tab stone item, checked with the same thresholds of 8 and 1.
        int nCount2 = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(ConfigDataItem2.Param);
        m_HighOneNum.color = Utils.GetColorByString("1C2832", false);
        m_HighTenNum.color = Utils.GetColorByString("1C2832", false);
        if (nCount2 < 8)
        {
            m_HighTenNum.color = Utils.GetColorByString("FF3E3E", false);
        }
        if (nCount2 < 1)
        {
            m_HighOneNum.color = Utils.GetColorByString("FF3E3E", false);
        }
        m_HighTenNum.text = nCount2 + "/" + 8;
        m_HighOneNum.text = nCount2 + "/" + 1;

        //更新主界面图标
        
        CEventManager.Instance.FireEvent(EEventType.Event_XianYuRedPoint);

        CEventManager.Instance.FireEvent(EEventType.Event_CheckTimeLimitActRetPoint);
        //更新上面刷新次数
        CheckItemRedPoint();
    }

    public void UpdateShopInfo()
    {
     
            // Shows the player's current YuanBao balance in the money label.
            m_MonetNum.text = GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao().ToString();
                      
    }

    /// <summary>
    /// During a ten roll it only finishes that roll. Otherwise it shows the high tab, resets the
    /// wheel, and loads the high-tab slot items. The null check covers clicks made before the
    /// widgets are bound.
    /// </summary>
    public void OnClickHighBtn() {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)ESoundEffectDict.LuckyRoll_CommonClick, 1f);
        if (m_HighRollPanel == null) {
            return;
        }
        if (bShow)
        {
            OnFinishTenRoll();
        }
        else {
            m_HighRollPanel.SetActive(true);
            m_LowRollPanel.SetActive(false);
            StopRollAndClear();
            SetRollItemInfo(ELuckyRollType.EGUIChao);

        }
    }
    /// <summary>
    /// Same flow as OnClickHighBtn for the low tab, but with no null check on the panel.
    /// </summary>
    public void OnClickLowBtn() {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)ESoundEffectDict.LuckyRoll_CommonClick, 1f);
        if (bShow)
        {
            OnFinishTenRoll();
        }
        else {
            m_HighRollPanel.SetActive(false);
            m_LowRollPanel.SetActive(true);
            StopRollAndClear();
            SetRollItemInfo(ELuckyRollType.EZhaoHuan);
        }
    }

    /// <summary>
    /// Fills the wheel's slot controls from the player's stored roll list for the given tab.
    /// Entries whose RollId is out of range are skipped, and any other roll type leaves every slot
    /// unchanged.
    /// </summary>
    public void SetRollItemInfo(ELuckyRollType vType)
    {
        ServerConfig ServerCfg = GameManager.gameManager.ServerCfg;
        List<LuckyRollItem> ListItem = new List<LuckyRollItem>();
        if (vType == ELuckyRollType.EGUIChao)
        {
            ListItem = GameManager.gameManager.PlayerDataPool.HighLuckyRollInfo;
        }
        else if (vType == ELuckyRollType.EZhaoHuan)
        {
            ListItem = GameManager.gameManager.PlayerDataPool.LowLuckyRollInfo;
        }

        for (int i = 0; i < ListItem.Count; i++)
        {
            if (ListItem[i].RollId >= 0 && ListItem[i].RollId < (int)ELuckyRollItemNum.RollItemNum)
            {
                CItem Item = new CItem();
                Item.ItemId = ListItem[i].ItemId;
                m_FireWorks[ListItem[i].RollId].ChangeItem(Item, m_BitNum);
                m_FireWorks[ListItem[i].RollId].SetBtnOnClickNoneBtnAndNoneGetPath();
            }
        }
    }

    /// <summary>
    /// Requires at least 8 high stones before sending; with fewer it shows tip 139000 and sends
    /// nothing.
    /// </summary>
    public void OnClickHighTen()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)ESoundEffectDict.LuckyRoll_CommonClick, 1f);
        var ZhaoHuanShiConfig = FB_ClientConfigProvider.Instance.GetDataById(3400);
        var GuiChaoZhaoHuanShiConfig = FB_ClientConfigProvider.Instance.GetDataById(3401);

        if (ZhaoHuanShiConfig == null || GuiChaoZhaoHuanShiConfig == null) {
            return;
        }

        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(GuiChaoZhaoHuanShiConfig.Param) < 8)
        {
            MessageTipManager.ShowTips(139000);
            return;
        }
        CG_TimeLimitActivity_Ask CmdTimeLimitActAsk = new CG_TimeLimitActivity_Ask();
        CmdTimeLimitActAsk.TimeLimitActivityId = (int)ETimeLimitActType.ERoll_TimeLimitAct;
        CmdTimeLimitActAsk.ReqType = (int)ETimeLimitActOp.ETimeLimitActOp_ReqOneRoll;
        // Sends the same request type as OnClickHighOne; only SelectIndex 2 instead of 1 tells the
        // two apart.
        CmdTimeLimitActAsk.SelectIndex = 2;
        NetworkSystem.Instance.SendMessage(CmdTimeLimitActAsk);
         
    }

    public void OnClickHighOne()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)ESoundEffectDict.LuckyRoll_CommonClick, 1f);
        var ZhaoHuanShiConfig = FB_ClientConfigProvider.Instance.GetDataById(3400);
        var GuiChaoZhaoHuanShiConfig = FB_ClientConfigProvider.Instance.GetDataById(3401);

        if (ZhaoHuanShiConfig == null || GuiChaoZhaoHuanShiConfig == null)
        {
            return;
        }

        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(GuiChaoZhaoHuanShiConfig.Param) < 1)
        {
            MessageTipManager.ShowTips(139000);
            return;
        }
        CG_TimeLimitActivity_Ask CmdTimeLimitActAsk = new CG_TimeLimitActivity_Ask();
        CmdTimeLimitActAsk.TimeLimitActivityId = (int)ETimeLimitActType.ERoll_TimeLimitAct;
        CmdTimeLimitActAsk.ReqType = (int)ETimeLimitActOp.ETimeLimitActOp_ReqOneRoll;
        CmdTimeLimitActAsk.SelectIndex = 1;
        NetworkSystem.Instance.SendMessage(CmdTimeLimitActAsk);

    }

    /// <summary>
    /// Waits half a second before showing the effect, so clicking a low-tab roll button turns it
    /// off and then back on.
    /// </summary>
    private IEnumerator DelayPlayChangzhuEffect()
    {
    yield return new WaitForSeconds(0.5f);
        m_changzhuEffect.SetActive(true);
    }
    public void OnClickLowOne()
    {
        m_changzhuEffect.SetActive(false);
        AddAndProcessCoroutine(DelayPlayChangzhuEffect());

      

        GameManager.gameManager.SoundManager.PlaySoundEffect((int)ESoundEffectDict.LuckyRoll_CommonClick, 1f);

        var ZhaoHuanShiConfigTip = FB_ClientConfigProvider.Instance.GetDataById((int)EClientConfigType.LuckyRoll1CostTip);
        var ZhaoHuanShiConfig = FB_ClientConfigProvider.Instance.GetDataById(3400);
        var GuiChaoZhaoHuanShiConfig = FB_ClientConfigProvider.Instance.GetDataById(3401);

        if (ZhaoHuanShiConfig == null || GuiChaoZhaoHuanShiConfig == null || ZhaoHuanShiConfigTip == null )
        {
            return;
        }

        // With no low stones it asks the player to confirm the cost from config first. The confirm
        // button calls OnClickConfigLowOne; otherwise the request is sent at once.
        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(ZhaoHuanShiConfig.Param) < 1)
        {
            
            MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString((int)ETipType.Tip_Lucky_RollOne, new object[] { ZhaoHuanShiConfigTip.Param, 1 }), null, OnClickConfigLowOne, null, null, null, NGUIText.Alignment.Left, -1, -1, StrDictionary.GetClientDictionaryString(1990001), StrDictionary.GetClientDictionaryString(1990002));
           
            return;
        }
        OnClickConfigLowOne();
    }

    /// <summary>
    /// Sends the low-tab single-roll request; it is reached either directly or from the confirm
    /// box.
    /// </summary>
    public void OnClickConfigLowOne(object param = null) {
        CG_TimeLimitActivity_Ask CmdTimeLimitActAsk = new CG_TimeLimitActivity_Ask();
        CmdTimeLimitActAsk.TimeLimitActivityId = (int)ETimeLimitActType.ERoll_TimeLimitAct;
        CmdTimeLimitActAsk.ReqType = (int)ETimeLimitActOp.ETimeLimitActOp_ReqLowOneRoll;
        CmdTimeLimitActAsk.SelectIndex = 1;
        NetworkSystem.Instance.SendMessage(CmdTimeLimitActAsk);
    }

    /// <summary>
    /// Same low-tab request as OnClickConfigLowOne but with SelectIndex 2, which is used by the
    /// ten-roll button.
    /// </summary>
    public void OnClickConfigLowTen(object param = null)
    {
        CG_TimeLimitActivity_Ask CmdTimeLimitActAsk = new CG_TimeLimitActivity_Ask();
        CmdTimeLimitActAsk.TimeLimitActivityId = (int)ETimeLimitActType.ERoll_TimeLimitAct;
        CmdTimeLimitActAsk.ReqType = (int)ETimeLimitActOp.ETimeLimitActOp_ReqLowOneRoll;
        CmdTimeLimitActAsk.SelectIndex = 2;
        NetworkSystem.Instance.SendMessage(CmdTimeLimitActAsk);
    }

    public void OnClickLowTen()
    {
        m_changzhuEffect.SetActive(false);
        AddAndProcessCoroutine(DelayPlayChangzhuEffect());
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)ESoundEffectDict.LuckyRoll_CommonClick, 1f);
        var ZhaoHuanShiConfigTip = FB_ClientConfigProvider.Instance.GetDataById((int)EClientConfigType.LuckyRoll1CostTip);
        var ZhaoHuanShiConfig = FB_ClientConfigProvider.Instance.GetDataById(3400);
        var GuiChaoZhaoHuanShiConfig = FB_ClientConfigProvider.Instance.GetDataById(3401);

        if (ZhaoHuanShiConfig == null || GuiChaoZhaoHuanShiConfig == null || ZhaoHuanShiConfigTip == null)
        {
            return;
        }
        int CurZhaoHuanShiTen = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(ZhaoHuanShiConfig.Param);
        // The confirm text uses the shortfall: with 5 stones the shortfall is 3, so it shows a
        // cost of 3 times the config price and a count of 3.
        if (CurZhaoHuanShiTen < 8)
        {
          
            MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString((int)ETipType.Tip_Lucky_RollOne, new object[] { ZhaoHuanShiConfigTip.Param * (8 - CurZhaoHuanShiTen), 8 - CurZhaoHuanShiTen }), null, OnClickConfigLowTen, null, null, null, NGUIText.Alignment.Left, -1, -1, StrDictionary.GetClientDictionaryString(1990001), StrDictionary.GetClientDictionaryString(1990002));
     
            return;
        }
        OnClickConfigLowTen();
    }
    /// <summary>
    /// Copies every award row from the provider's dictionary into a new list, in the dictionary's
    /// enumeration order.
    /// </summary>
    private List<FB_SYHXianYuShengHuiAward> GetAwardList()
    {
        var RetList = new System.Collections.Generic.List<FB_SYHXianYuShengHuiAward>();
        Dictionary<int, FB_SYHXianYuShengHuiAward>.Enumerator ActData = FB_SYHXianYuShengHuiAwardProvider.Instance.GetData().GetEnumerator();
        while (ActData.MoveNext())
        {
            FB_SYHXianYuShengHuiAward Info = ActData.Current.Value;
            RetList.Add(Info);
        }
        return RetList;
    }
    /// <summary>
    /// 检查道具红点
    /// </summary>
    private void CheckItemRedPoint()
    {
        // Turns on both red points of a tab when its stone count reaches 8, the amount a ten roll
        // costs; config 3400 is the low tab and 3401 the high tab.
        var ZhaoHuanShiConfig = FB_ClientConfigProvider.Instance.GetDataById(3400);
        var GuiChaoZhaoHuanShiConfig = FB_ClientConfigProvider.Instance.GetDataById(3401);

        if (ZhaoHuanShiConfig == null || GuiChaoZhaoHuanShiConfig == null)
        {
            return;
        }

        int CurZhaoHuanShi = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(ZhaoHuanShiConfig.Param);
        int CurGuiChaoZhaoHuanShi = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(GuiChaoZhaoHuanShiConfig.Param);
        if (CurZhaoHuanShi >= 8)
        {
            m_LowRed.SetActive(true);
            m_LowRed2.SetActive(true);
        }
        else
        {
            m_LowRed.SetActive(false);
            m_LowRed2.SetActive(false);
        }
        if (CurGuiChaoZhaoHuanShi >= 8)
        {
            m_HighRed.SetActive(true);
            m_HighRed2.SetActive(true);
        }
        else
        {
            m_HighRed.SetActive(false);
            m_HighRed2.SetActive(false);
        }
    }


    /// <summary>
    /// Blocks closing once while a ten roll is showing: it finishes that roll and returns false, so
    /// the next close request goes through.
    /// </summary>
    public bool CanClosePanel() {

        if (bShow)
        {
            OnFinishTenRoll();
            return false;
        }
        return true;
    }
}

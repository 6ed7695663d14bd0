/*
 * Drives two reward screens from game tables and player state. FuLiDaTingPanel lists the entries
 * in FuLiDaTingData with unclaimed ones first, in either a BindYuanBao mode or a free mode, and
 * keeps the chosen mode in the shared data pool. Each FuLiDaTingUnit row shows the claim state,
 * the cost and reward cells built from FuLiDaTingReward, and its claim button sends
 * CG_RequestFuLiDaTingReward. The panel rebuilds whenever Event_ReceiveFuLiDaTingReward fires.
 * GanEnHuiKuiLogic finds the current direct-purchase gift in the server config, shows its model,
 * skills, items, price and a countdown, and hands the purchase to Utils.Pay. In every class, Awake
 * fills fields by position from an AttributeList before anything else uses them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Shark;
using Games.Item;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 福利大厅界面
/// </summary>
public class FuLiDaTingPanel : ComponentBase
{
    /// <summary>
    /// Grid that holds one FuLiDaTingUnit per entry; SetContent repositions it after every rebuild.
    /// </summary>
    UIGrid m_Grid;
    GameObject m_FuLiDaTingUnitPrefab;
    /// <summary>
    /// Roots of the two mode toggles. Each must contain a child named "Check" whose active state
    /// marks the selected mode and gates the click handlers.
    /// </summary>
    GameObject m_BindYuanBaoGo;
    GameObject m_FreeGo;
    /// <summary>
    /// Empty node created once in InitInspector and passed with the grid to NGUITools.HideChildren
    /// and GetChild when units are hidden and obtained.
    /// </summary>
    GameObject itemRoot01;
    
    /// <summary>
    /// Read through the global player data pool on each access, so the entry list and LastSelect
    /// are shared with other users of that pool and outlive this panel.
    /// </summary>
    FuLiDaTingData FuLiDaTingData
    {
        get { return GameManager.gameManager.PlayerDataPool.FuLiDaTing; }
    }

    /// <summary>
    /// 是否点击了绑定元宝领取
    /// </summary>
    bool b_IsBindYuanBaoTake;
    // Use this for initialization
    public override void Awake()
    {
        // Must run first, because the Check lookups below and the click handlers dereference the
        // fields it assigns.
        this.InitInspector();

        // 做资源检查容错（MX-ID:301266）
        this.m_BindYuanBaoGo.transform.Find("Check").gameObject.SetActive(false);
        // Both checks start hidden so that whichever handler Start calls passes its "not already
        // checked" guard and actually builds the list; a check left active in the prefab would
        // leave the grid empty.
        this.m_FreeGo.transform.Find("Check").gameObject.SetActive(false);

        // OnEnable and Start are called here directly, in that order, so the reward event is
        // registered before the first list is built.
        this.OnEnable();
        this.Start();
    }
    void InitInspector()
    {
        // Fields are taken by position, so the inspector lists must keep this order: grid, unit
        // prefab, bound-mode root, free-mode root, title root; the buttons are bound mode, then
        // free mode.
        AttributeList attr = this.transform.GetComponent<AttributeList>();

        List<GameObject> lstGo = attr.m_lstGameObj;
        List<UIButton> lstBtn = attr.m_lstUIButton;

        m_Grid = lstGo[0].GetComponent<UIGrid>();
        m_FuLiDaTingUnitPrefab = lstGo[1];
        m_BindYuanBaoGo = lstGo[2];
        m_FreeGo = lstGo[3];
        // The title component is added if missing and set up with the three currency types it
        // shows.
        CheckAndAddComp<UICommonTitle>(lstGo[4])
            .Init(387, true, false, MONEYTYPE.MONEYTYPE_YUANBAO, MONEYTYPE.MONEYTYPE_BINDYUANBAO, MONEYTYPE.MONEYTYPE_EXP);

        if(itemRoot01 == null){
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        lstBtn[0].onClick.Add(new EventDelegate(OnClickBindYuanBaoTake));
        lstBtn[1].onClick.Add(new EventDelegate(OnClickFreeTake));
    }

    /// <summary>
    /// Any LastSelect value other than BindYuanBao falls through to the free mode, so free is also
    /// the default.
    /// </summary>
    void Start()
    {
        // 按上次的选择初始化
        if (FuLiDaTingData.LastSelect == FuLiDaTingData.LastSelectType.BindYuanBao)
        {
            OnClickBindYuanBaoTake();
        }
        else
        {
            OnClickFreeTake();
        }
    }
    public override void OnEnable()
    {
        // Rebuilds the list whenever the reward event fires; it is paired with OnDisable so a
        // disabled panel stops reacting.
        CEventManager.Instance.RegisterEvent(EEventType.Event_ReceiveFuLiDaTingReward, SetContent);
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ReceiveFuLiDaTingReward, SetContent);
    }

    /// <summary>
    /// Rebuilds every row from FuLiDataList in two passes over the same list and gives each row the
    /// current mode. For example, entries A, B and C with mission flags false, true and false come
    /// out as A, C, B, and the relative order inside each group is kept.
    /// </summary>
    void SetContent()
    {
        int count = FuLiDaTingData.FuLiDataList.Count;
        List<FB_FuLiDaTing> infos = FuLiDaTingData.FuLiDataList;

        // Hides the units from the previous build before new ones are fetched, so switching modes
        // does not stack rows.
        NGUITools.HideChildren(m_Grid, itemRoot01, 0);

        // 未领取的排序靠前，已领取的排序靠后
        for (int i = 0; i < count; ++i)
        {
            FB_FuLiDaTing info = infos[i];
            // A set mission flag for the entry's MFId means it has been claimed; the second loop
            // uses the same test inverted.
            if (!GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((EMissionFlagId)info.MFId))
            {
                GameObject unitGo = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, m_FuLiDaTingUnitPrefab);
                CheckAndAddComp<FuLiDaTingUnit>(unitGo).SetContent(info, b_IsBindYuanBaoTake);
            }
        }

        for (int i = 0; i < count; ++i)
        {
            FB_FuLiDaTing info = infos[i];
            if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((EMissionFlagId)info.MFId))
            {
                GameObject unitGo = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, m_FuLiDaTingUnitPrefab);
                CheckAndAddComp<FuLiDaTingUnit>(unitGo).SetContent(info, b_IsBindYuanBaoTake);
            }
        }
        // Lays out the units shown by the two passes above.
        m_Grid.Reposition();
    }

    /// <summary>
    /// Switches to BindYuanBao mode. The sound always plays, but if this mode is already checked
    /// nothing else happens, so repeated clicks do not rebuild the list.
    /// </summary>
    public void OnClickBindYuanBaoTake()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);

        if (!m_BindYuanBaoGo.transform.Find("Check").gameObject.activeSelf)
        {
            m_BindYuanBaoGo.transform.Find("Check").gameObject.SetActive(true);
            m_FreeGo.transform.Find("Check").gameObject.SetActive(false);
            // The flag must be set before SetContent, which passes it to every unit; LastSelect is
            // saved only after the rebuild.
            b_IsBindYuanBaoTake = true;
            SetContent();

            FuLiDaTingData.LastSelect = FuLiDaTingData.LastSelectType.BindYuanBao;
        }
    }

    /// <summary>
    /// Mirror of OnClickBindYuanBaoTake for the free mode, with the same already-checked guard.
    /// </summary>
    public void OnClickFreeTake()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);

        if (!m_FreeGo.transform.Find("Check").gameObject.activeSelf)
        {
            m_BindYuanBaoGo.transform.Find("Check").gameObject.SetActive(false);
            m_FreeGo.transform.Find("Check").gameObject.SetActive(true);
            b_IsBindYuanBaoTake = false;
            SetContent();

            FuLiDaTingData.LastSelect = FuLiDaTingData.LastSelectType.Free;
        }
    }

}

/// <summary>
/// 福利大厅界面 - 物品组件
/// </summary>
public class FuLiDaTingReward : ComponentBase
{
    UIItemCtrl ItemCtrl;
    UILabel ItemCount;

    // Use this for initialization
    public override void Awake()
    {
        this.InitInspector();
    }
    /// <summary>
    /// lstGo[0] gets a UIItemCtrl, added if missing, for the icon; lstLabel[0] shows the count.
    /// </summary>
    void InitInspector()
    {
        AttributeList attr = this.transform.GetComponent<AttributeList>();

        List<GameObject> lstGo = attr.m_lstGameObj;
        List<UILabel> lstLabel = attr.m_lstLabel;

        ItemCtrl = CheckAndAddComp<UIItemCtrl>(lstGo[0]);
        ItemCount = lstLabel[0];
    }

    /// <summary>
    /// 显示福利奖励物品
    /// </summary>
    public void Init_FindRewardItem(int nItemId, long nItemCount = 1, bool IsDanWei = false)
    {
        // Only the id is set on a fresh CItem, so the icon shows the item type while the count
        // goes to the separate label.
        CItem Item = new CItem();
        Item.ItemId = nItemId;
        ItemCtrl.ChangeItem(Item, Utils.GetBitNumOfItemShowTypeList(7601));
        // Large counts are shortened by integer division plus a dictionary suffix. For example,
        // 250000000 becomes 2 with the first suffix and 35000 becomes 3 with the second, while
        // exactly 100000000 fails this test and shows 10000 with the second. Remainders are
        // dropped, not rounded.
        if (nItemCount > 100000000)
        {
            nItemCount /= 100000000;
            ItemCount.text = nItemCount.ToString() + StrDictionary.GetClientDictionaryString(1663023);
        }
        else
        if (nItemCount > 10000)
        {
            nItemCount /= 10000;
            ItemCount.text = nItemCount.ToString() + StrDictionary.GetClientDictionaryString(1663024);
        }
        else
        {
            // For counts up to 10000, IsDanWei appends a space and a unit suffix; the item rewards
            // pass true, while experience and currency leave it false.
            if (IsDanWei)
            {
                // The pooled builder is turned into a string before Recycle gives it back, so the
                // text no longer depends on the builder.
                StringBuilder ItemCountString = MyStrBuilder.Get();
                ItemCountString.Append(nItemCount);
                ItemCountString.Append(" ");
                ItemCountString.Append(StrDictionary.GetClientDictionaryString(1663025));

                string result = ItemCountString.ToString();

                MyStrBuilder.Recycle(ItemCountString);
                ItemCount.text = result;


            }
            else
            {
                ItemCount.text = nItemCount.ToString();
            }
        }

        ItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
    }
}

/// <summary>
/// 福利大厅界面 - 子项（单个福利）
/// </summary>
public class FuLiDaTingUnit : ComponentBase
{
    UIGrid m_Grid;
    GameObject m_TakeBtnGo;
    GameObject m_MoneyGo;
    GameObject m_AlreadyGo;
    GameObject m_ItemPrefab;

    UILabel m_ActivityName;
    UILabel m_ActivityCount;
    UILabel m_MoneyCount;

    /// <summary>
    /// Entry id sent in the claim request; it also becomes the GameObject name.
    /// </summary>
    int CurId;
    int m_MoneyType;
    /// <summary>
    /// Cost compared against the sum of both currencies, in SetContent for the label color and in
    /// OnTakeBtnClick before sending.
    /// </summary>
    int m_MoneyCost;

    /// <summary>
    /// 绑元领取标记
    /// </summary>
    bool b_IsBind;
    /// <summary>
    /// 是否已经领取
    /// </summary>
    bool b_IsTake;

    /// <summary>
    /// Created in Awake before InitInspector and used with HideChildren when the row is refilled.
    /// </summary>
    GameObject itemRoot01;
    // Use this for initialization
    public override void Awake()
    {
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(this.gameObject);
        }

        this.InitInspector();
        OnEnable();
    }
    void InitInspector()
    {
        // Positional lookups: the objects are grid, claim button, cost root, claimed marker and
        // reward prefab; the labels are name, activity points and cost.
        AttributeList attr = this.transform.GetComponent<AttributeList>();

        List<GameObject> lstGo = attr.m_lstGameObj;
        List<UILabel> lstLabel = attr.m_lstLabel;
        List<UISprite> lstSprite = attr.m_lstSprite;
        List<UITexture> lstTexture = attr.m_lstTexture;
        List<UIButton> lstBtn = attr.m_lstUIButton;

        m_Grid = lstGo[0].GetComponent<UIGrid>();
        m_TakeBtnGo = lstGo[1];
        m_MoneyGo = lstGo[2];
        m_AlreadyGo = lstGo[3];
        m_ItemPrefab = lstGo[4];

        m_ActivityName = lstLabel[0];
        m_ActivityCount = lstLabel[1];
        m_MoneyCount = lstLabel[2];

        lstBtn[0].onClick.Add(new EventDelegate(OnTakeBtnClick));
    }

    /// <summary>
    /// Fills one row for an entry in the given mode, then adds reward cells in this order:
    /// experience, listed items, extra currency. The claim state comes from the mission flag, the
    /// same test the panel uses to sort.
    /// </summary>
    public void SetContent(FB_FuLiDaTing vFuLi, bool bIsBind)
    {
        NGUITools.HideChildren(m_Grid, itemRoot01, 0);

        CurId = vFuLi.Id;
        gameObject.name = CurId.ToString();
        b_IsBind = bIsBind;

        m_MoneyType = vFuLi.MoneyType;
        m_MoneyCost = vFuLi.MoneyCost;

        m_ActivityName.text = vFuLi.Name;

        // The activity line appears only when ActivityId resolves to a row, whose TotalPoint is
        // formatted into the label.
        FB_ActivityBase data = FB_ActivityBaseProvider.Instance.GetDataById(vFuLi.ActivityId);

        if (data != null)
        {
            m_ActivityCount.text = StrDictionary.GetClientDictionaryString(1663026, data.TotalPoint);
            m_ActivityCount.gameObject.SetActive(true);
        }
        else
        {
            m_ActivityCount.gameObject.SetActive(false);
        }
        b_IsTake = GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((EMissionFlagId)(vFuLi.MFId));
        if (b_IsTake)
        {
            m_TakeBtnGo.SetActive(false);
            m_MoneyGo.SetActive(false);
            m_AlreadyGo.SetActive(true);
        }
        else
        {
            m_TakeBtnGo.SetActive(true);
            m_MoneyGo.SetActive(true);
            m_AlreadyGo.SetActive(false);
            // Overrides the line above: the cost block is visible only in bound mode, so free mode
            // shows just the claim button.
            m_MoneyGo.SetActive(bIsBind);
            m_MoneyCount.text = vFuLi.MoneyCost.ToString();
            long money1 = GameManager.gameManager.PlayerDataPool.Money.GetMoney_BindYuanBao();
            long money2 = GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao();
            // Bound and unbound balances are added before comparing. For example, 30 + 50 = 80
            // against a cost of 100 picks the first color, and a total of 120 picks the second.
            // The same sum is checked again on click.
            if (money1 + money2 < m_MoneyCost)
            {
                m_MoneyCount.color = Utils.GetColorByString("FF5D6B");
            }
            else
            {
                m_MoneyCount.color = Utils.GetColorByString("5FFFB9");
            }
        }

        #region 奖励 - 经验
        // Experience is looked up in the bonus table by the player's current level, in column
        // ExpIndex. An index of 0 or below skips the cell, and a missing row or an index past
        // ParamListLength shows 0.
        if (vFuLi.ExpIndex > 0)
        {
            long expCount = 0;

            int level = GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.Level;
            FB_ActivityBonus expInfo = FB_ActivityBonusProvider.Instance.GetDataById(level);
            if (expInfo != null)
            {
                if (vFuLi.ExpIndex < expInfo.ParamListLength)
                {
                    // 指定读取等级经验表的经验列
                    expCount = expInfo.GetParamList(vFuLi.ExpIndex);
                }
            }
            //绑元元宝处理
            if (bIsBind)
            {
                // Convert.ToInt64 rounds to the nearest value (ties to even), while the ExpRate
                // step below truncates. For example, a base of 1000 with a rate of 1.5 gives 1500,
                // and an ExpRate of 1.25 then gives 1875.
                expCount = Convert.ToInt64(expCount * vFuLi.YBAddExpRate);
            }
            // 经验受经验倍率加成影响
            if (vFuLi.CanUseAddExpRate && GameManager.Instance.PlayerDataPool.ExpRate > 1)
            {
                // ExpRate is applied only when it is above 1, so a lower rate never reduces the
                // shown experience.
                expCount = (long)(expCount * GameManager.gameManager.PlayerDataPool.ExpRate);
            }

            // Reward cells are appended as new grid children with AddChild, in the order they are
            // created here.
            GameObject itemGo = NGUITools.AddChild(m_Grid.gameObject, m_ItemPrefab, false);
            FuLiDaTingReward ctrl = CheckAndAddComp<FuLiDaTingReward>(itemGo);
            if (ctrl != null)
            {
                // Shown without the unit suffix, so counts above 10000 are shortened as in
                // FuLiDaTingReward.
                ctrl.Init_FindRewardItem(160000022, expCount);
            }
        }
        #endregion

        #region 绑/非绑的物品连起来显示
        // Item ids and counts are parallel lists, read from the bound or the normal columns
        // depending on the mode.
        List<int> rewardItemIdList = bIsBind
            ? hotfix.FB.FBTools.GetListInt(vFuLi.GetYBItemIdList, vFuLi.YBItemIdListLength)
            : hotfix.FB.FBTools.GetListInt(vFuLi.GetNormalItemIdList, vFuLi.NormalItemIdListLength);
        List<int> rewardItemCountList = bIsBind
            ? hotfix.FB.FBTools.GetListInt(vFuLi.GetYBItemCountList, vFuLi.YBItemCountListLength)
            : hotfix.FB.FBTools.GetListInt(vFuLi.GetNormalItemCountList, vFuLi.NormalItemCountListLength);
        for (int i = 0; i < rewardItemIdList.Count; ++i)
        {
            // Pairing stops at the shorter list, so an id without a matching count is never shown.
            if (i >= rewardItemCountList.Count)
            {
                break;
            }
            // Negative ids are skipped; zero passes this test.
            if (rewardItemIdList[i] >= 0)
            {
                GameObject itemGo = NGUITools.AddChild(m_Grid.gameObject, m_ItemPrefab, false);
                FuLiDaTingReward ctrl = CheckAndAddComp<FuLiDaTingReward>(itemGo);
                if (ctrl != null)
                {
                    ctrl.Init_FindRewardItem(rewardItemIdList[i], rewardItemCountList[i],true);
                }
            }
        }

        #endregion

        #region 绑/非绑的额外货币奖励
        // The extra currency cell is gated by moneyType alone; moneyShow is passed as the item id
        // for the icon and moneyCost as its amount.
        var moneyType = bIsBind ? vFuLi.YBMoneyType : vFuLi.NormalMoneyType;
        var moneyCost = bIsBind ? vFuLi.YBMoneyCost : vFuLi.NormalMoneyCost;
        var moneyShow = bIsBind ? vFuLi.YBMoneyShow : vFuLi.NormalMoneyShow;

        if (moneyType > 0)
        {
            GameObject itemGo = NGUITools.AddChild(m_Grid.gameObject, m_ItemPrefab, false);
            FuLiDaTingReward ctrl = CheckAndAddComp<FuLiDaTingReward>(itemGo);
            if (ctrl != null)
            {
                ctrl.Init_FindRewardItem(moneyShow, moneyCost);
            }
        }
        #endregion

        m_Grid.Reposition();
    }

    /// <summary>
    /// The click sound plays before any check. A claimed row does nothing. In bound mode a short
    /// combined balance shows a tip and stops, while free mode sends without a balance check. The
    /// request carries CurId and the mode captured in the last SetContent.
    /// </summary>
    public void OnTakeBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        if (b_IsTake)
        {
            return;
        }
        else
        {
            if (b_IsBind)
            {
                long money1 = GameManager.gameManager.PlayerDataPool.Money.GetMoney_BindYuanBao();
                long money2 = GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao();
                if (money1 + money2 < m_MoneyCost)
                {
                    MessageTipManager.ShowTips(93118);
                    return;
                }
            }
            CG_RequestFuLiDaTingReward _FuLiDaTingReward = new CG_RequestFuLiDaTingReward();
            _FuLiDaTingReward.Id = CurId;
            _FuLiDaTingReward.isUseBindYuanBao = b_IsBind;
            NetworkSystem.Instance.SendMessage(_FuLiDaTingReward);
        }
    }
}

/// <summary>
/// 感恩回馈（原：为爱转身）
/// </summary>
public class GanEnHuiKuiLogic : ComponentBase
{

    /// <summary>
    /// Five fixed reward slots filled from lstGameObj[2] to lstGameObj[6] in Awake; Init shows or
    /// hides them by item id.
    /// </summary>
    public GameObject[] m_Items = new GameObject[5];
    public UIScrollView m_ScrollView;
    public UIGrid m_Grid;

    UILabel m_Desc;
    UILabel m_Price;
    UILabel m_OldPrice;
    UILabel m_LeftTime;
    UILabel m_CombatPower;
    GameObject m_HasBuyObj;

    UITexture FakeTexture;
    Games.FakeObject.FakeObject FakeObj;

    UISprite m_MainSkillIcon;
    /// <summary>
    /// Four minor-skill icons and the ids parsed for them; an id left at 0 makes OnClickSkill
    /// ignore the click.
    /// </summary>
    UISprite[] m_MinorSkillIcon = new UISprite[4];
    int[] m_MinorSkillId = new int[4];

    public UIButton m_BtnClose;
    public UIButton m_BtnBuy;

    //package data
    Shark.FB_IapGift2 m_IapGift;
    /// <summary>
    /// Reward row and price row, both looked up in Init by the gift's first RMB id.
    /// </summary>
    Shark.FB_IapGiftReward2 m_IapGiftReward;
    Shark.FB_RMB m_RMB;
    /// <summary>
    /// Seconds component last drawn by UpdateTime; starting at -1 forces the first draw unless the
    /// first difference also has -1 seconds.
    /// </summary>
    int m_lastSecond = -1;
    int m_MainSkillId;

    /// <summary>
    /// End of the matched activity window, set in Init; both the countdown and OnClickBuy measure
    /// against it.
    /// </summary>
    DateTime m_EndTime;

    public override void Awake()
    {
        // Layout by position: objects are 0 scroll view, 1 grid, 2 to 6 reward slots (each needs a
        // UIDragScrollView) and 7 bought marker; labels 0 to 4 are description, price, old price,
        // time left and power; sprites are 0 for the main skill and 1 to 4 for the minor skills.
        AttributeList attr = GetAttrList();
        m_ScrollView = attr.m_lstGameObj[0].GetComponent<UIScrollView>();
        m_Grid = attr.m_lstGameObj[1].GetComponent<UIGrid>();
        for (int i = 2; i < 7; i++)
        {
            m_Items[i - 2] = attr.m_lstGameObj[i];
            m_Items[i - 2].GetComponent<UIDragScrollView>().scrollView = m_ScrollView;
        }
        m_HasBuyObj = attr.m_lstGameObj[7];

        m_Desc = attr.m_lstLabel[0];
        m_Price = attr.m_lstLabel[1];
        m_OldPrice = attr.m_lstLabel[2];
        m_LeftTime = attr.m_lstLabel[3];
        m_CombatPower = attr.m_lstLabel[4];

        FakeTexture = attr.m_lstTexture[0];
        // The UI texture shows the render target of the scene's fake-object camera, where the
        // model built in Init is drawn.
        FakeTexture.mainTexture = GameManager.gameManager.ActiveScene.FakeObjCam.targetTexture;

        m_MainSkillIcon = attr.m_lstSprite[0];
        m_MinorSkillIcon[0] = attr.m_lstSprite[1];
        m_MinorSkillIcon[1] = attr.m_lstSprite[2];
        m_MinorSkillIcon[2] = attr.m_lstSprite[3];
        m_MinorSkillIcon[3] = attr.m_lstSprite[4];

        m_BtnClose = attr.m_lstUIButton[0];
        m_BtnBuy = attr.m_lstUIButton[1];

        m_BtnClose.onClick.Add(new EventDelegate(OnClickClose));
        m_BtnBuy.onClick.Add(new EventDelegate(OnClickBuy));

        // The main and minor icons share one handler, which tells them apart by GameObject.
        UIEventListener.Get(m_MainSkillIcon.gameObject).onClick = new UIEventListener.VoidDelegate(OnClickSkill);
        for(int i = 0; i < 4; ++i)
        {
            UIEventListener.Get(m_MinorSkillIcon[i].gameObject).onClick = new UIEventListener.VoidDelegate(OnClickSkill);
        }

        // Registers the purchase event and runs Init before the per-frame timer is created, so the
        // first Update sees the end time Init found.
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateRechargeFirstBuyFlag, OnEvent_BuyOver);

        Init();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        // The fake model is released before the event is unregistered.
        if (FakeObj != null)
        {
            FakeObj.Destroy();
            FakeObj = null;
        }

        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateRechargeFirstBuyFlag, OnEvent_BuyOver);
    }

    public override void Update()
    {
        UpdateTime();
    }

    #region BusinessInfo
    /// <summary>
    /// Redraws only when the seconds component changes, so the label updates about once a second
    /// while Update runs each frame. Server time is multiplied by 10000 to turn milliseconds into
    /// DateTime ticks. The first branch whose unit is positive picks the format; for example, 0
    /// days, 2 hours, 5 minutes and 9 seconds uses the hour format.
    /// </summary>
    public void UpdateTime()
    {
        ServerConfig config = GameManager.gameManager.ServerCfg;
        TimeSpan cha = m_EndTime - new DateTime(ServerTimeHelper.CurServerTime * 10000);
        if (m_lastSecond != cha.Seconds)
        {
            if (cha.Days > 0)
            {
                string day = cha.Days.ToString() + Utils.Day + cha.Hours.ToString() + Utils.Hour + cha.Minutes.ToString() + Utils.Minute + cha.Seconds.ToString() + Utils.Second;
                m_LeftTime.text = StrDictionary.GetClientDictionaryString(40002005, day);
            }
            else if (cha.Hours > 0)
            {
                string hour = cha.Hours.ToString() + Utils.Hour + cha.Minutes.ToString() + Utils.Minute + cha.Seconds.ToString() + Utils.Second;
                m_LeftTime.text = StrDictionary.GetClientDictionaryString(40002005, hour);
            }
            else if (cha.Minutes > 0)
            {
                string min = cha.Minutes.ToString() + Utils.Minute + cha.Seconds.ToString() + Utils.Second;
                m_LeftTime.text = StrDictionary.GetClientDictionaryString(40002005, min);
            }
            else if (cha.Seconds >= 0)
            {
                string sec = cha.Seconds.ToString() + Utils.Second;
                m_LeftTime.text = StrDictionary.GetClientDictionaryString(40002005, sec);
            }
            else
            {
                m_LeftTime.text = StrDictionary.GetClientDictionaryString(139013);
                m_BtnBuy.enabled = false;
            }

            m_lastSecond = cha.Seconds;
        }
    }

    /// <summary>
    /// Finds the first server direct-purchase activity of kind 26 whose window contains the current
    /// server time and that has a gift row of type 26 with the same IapId. Activity start and end
    /// values are used directly as ticks, unlike server time. Without a match it logs and returns
    /// with nothing filled in.
    /// </summary>
    void Init()
    {
        ServerConfig config = GameManager.gameManager.ServerCfg;
        DateTime curTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        for (int i = 0; i < config.DirectPurchaseActivities.Count; i++)
        {
            if (config.DirectPurchaseActivities[i].Kind == 26)
            {
                foreach (KeyValuePair<int, Shark.FB_IapGift2> KV in Shark.FB_IapGift2Provider.Instance.GetData())
                {
                    Shark.FB_IapGift2 iapGift = KV.Value;
                    DateTime startTime = new DateTime(config.DirectPurchaseActivities[i].StartTime);
                    DateTime endTime = new DateTime(config.DirectPurchaseActivities[i].EndTime);
                    if (curTime >= startTime && curTime < endTime && iapGift != null && iapGift.Type == 26 && iapGift.IapId == config.DirectPurchaseActivities[i].ActivityId)
                    {
                        m_IapGift = iapGift;
                        m_EndTime = endTime;
                        break;
                    }
                }
                // Stop at the first activity that produced a gift.
                if (m_IapGift != null)
                {
                    break;
                }
            }
        }
        if (m_IapGift == null)
        {
            LogModule.ErrorLog("m_IapGift Is Null");
            return;
        }

        // Both rows are keyed by the gift's first RMB id.
        m_RMB = FB_RMBProvider.Instance.GetDataById(m_IapGift.GetRmbIdList(0));
        m_IapGiftReward = FB_IapGiftReward2Provider.Instance.GetDataById(m_IapGift.GetRmbIdList(0));

        m_Desc.text = StrDictionary.GetClientDictionaryString(m_IapGiftReward.Infor);

        m_Price.text = m_RMB.Price.ToString();
        m_OldPrice.text = StrDictionary.GetClientDictionaryString(30001009, m_RMB.Price / 10);

        FakeObj = new Games.FakeObject.FakeObject();
        FakeObj.initFakeObject(m_IapGiftReward.ShowModel, GameManager.gameManager.ActiveScene.FakeObjTrans, Games.GlobeDefine.GameDefine_Globe.EFakeObjType.MainPlayer, -1, -1, -1, -1, -1, -1, -1, Games.GlobeDefine.EFakeObjActivityAvatarType.Type_UIShow);
        FakeObj.PlayLeisureAnim();
        // A purchase already at its limit swaps the buy button and old price for the bought
        // marker.
        if (IsBought())
        {
            m_BtnBuy.gameObject.SetActive(false);
            m_OldPrice.gameObject.SetActive(false);
            m_HasBuyObj.gameObject.SetActive(true);
        }
        else
        {
            m_BtnBuy.gameObject.SetActive(true);
            m_HasBuyObj.gameObject.SetActive(false);
        }

        // Replaces the raw Price text set earlier with Price / 100 formatted through the
        // dictionary; for example, a Price of 600 shows 6, and the old price line shows Price /
        // 10, which is 60.
        m_Price.text = StrDictionary.GetClientDictionaryString(40002004, m_RMB.Price / 100);

        // The main skill id must parse as an integer. If no skill row matches, the rest of Init
        // (minor skills, items and power) is skipped.
        m_MainSkillId = int.Parse(m_IapGiftReward.ShowPassiveSkillMain);
        Shark.FB_PassiveSkillBase m_MainSkill = Shark.FB_PassiveSkillBaseProvider.Instance.GetDataById(m_MainSkillId);
        if (m_MainSkill == null)
        {
            return;
        }
        UIManager.SetSkillIcon(m_MainSkillIcon, m_MainSkill.Icon);
        // Minor skills are separated by '|'. Entries that are not integers or have no skill row
        // are skipped and leave their icon unchanged.
        string[] MinorSkillStr = m_IapGiftReward.ShowPassiveSkillMinor.Split('|');
        for (int i = 0; i < 4; i++)
        {
            if (!int.TryParse(MinorSkillStr[i], out _))
            {
                continue;
            }
            m_MinorSkillId[i] = int.Parse(MinorSkillStr[i]);
            Shark.FB_PassiveSkillBase m_MinorSkill = Shark.FB_PassiveSkillBaseProvider.Instance.GetDataById(m_MinorSkillId[i]);
            if (m_MinorSkill == null)
            {
                continue;
            }
            UIManager.SetSkillIcon(m_MinorSkillIcon[i], m_MinorSkill.Icon);
        }

        // Reward slot i shows item i when its id is positive and is hidden otherwise; the count is
        // cast to int.
        for (int i = 0; i < m_IapGiftReward.ItemIdListLength; i++)
        {
            if (m_IapGiftReward.GetItemIdList(i) > 0)
            {
                m_Items[i].SetActive(true);
                CItem item = new CItem();
                item.ItemId = m_IapGiftReward.GetItemIdList(i);
                item.ItemCount = (int)m_IapGiftReward.GetItemCountList(i);
                UIItemCtrl itemCtrl = CheckAndAddComp<UIItemCtrl>(m_Items[i]);
                itemCtrl.ChangeItem(item, Utils.GetBitNumOfItemShowTypeList(17003));
                itemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
                itemCtrl.SetItemQuality();
            }
            else
            {
                m_Items[i].SetActive(false);
            }
        }
        m_CombatPower.text = m_IapGift.Power.ToString();
    }
    #endregion

    #region EventHandle
    /// <summary>
    /// Reacts to a purchase update for this gift's RMB id, or to -1 for any id. It disables the buy
    /// button and hides the old price but does not show the bought marker.
    /// </summary>
    void OnEvent_BuyOver(int id)
    {
        if (id != -1 && id != m_RMB.ID)
        {
            return;
        }
        m_BtnBuy.isEnabled = false;
        m_OldPrice.gameObject.SetActive(false);
    }

    /// <summary>
    /// Reads the purchase-limit value stored in mission data under m_RMB.MDId; a negative MDId, or
    /// a None or unknown refresh type, counts as not bought. For Day, Week and Month the value
    /// packs a stamp and a count: 123405 gives 1234 as the stamp compared with CheckRefreshTime's
    /// result (called with 123) and 5 as the count compared with LimitValue. Timer compares the
    /// whole value with LimitValue.
    /// </summary>
    bool IsBought()
    {
        bool Bought = false;
        int Count = -1;
        int Time = -1;
        int LimitValue = 0;
        switch ((EIapLimitTimeType)m_IapGiftReward.RefreshType)
        {
            case EIapLimitTimeType.None:
                {
                    break;
                }
            case EIapLimitTimeType.Day:
                {
                    if (m_RMB.MDId < 0)
                    {
                        Bought = false;
                    }
                    else
                    {
                        LimitValue = m_IapGiftReward.LimitValue;
                        Count = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_RMB.MDId);
                        Time = TimeCheckHelp.CheckRefreshTime(Count / 1000, ERefreshType.ERT_DAY);

                        if (Count / 100 == Time && Count % 100 >= LimitValue)
                        {
                            Bought = true;
                        }
                    }
                    break;
                }
            case EIapLimitTimeType.Week:
                {
                    if (m_RMB.MDId < 0)
                    {
                        Bought = false;
                    }
                    else
                    {
                        LimitValue = m_IapGiftReward.LimitValue;
                        Count = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_RMB.MDId);
                        Time = TimeCheckHelp.CheckRefreshTime(Count / 1000, ERefreshType.ERT_WEEK);

                        if (Count / 100 == Time && Count % 100 >= LimitValue)
                        {
                            Bought = true;
                        }
                    }
                    break;
                }
            case EIapLimitTimeType.Month:
                {
                    if (m_RMB.MDId < 0)
                    {
                        Bought = false;
                    }
                    else
                    {
                        LimitValue = m_IapGiftReward.LimitValue;
                        Count = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_RMB.MDId);
                        Time = TimeCheckHelp.CheckRefreshTime(Count / 1000, ERefreshType.ERT_MONTH);

                        if (Count / 100 == Time && Count % 100 >= LimitValue)
                        {
                            Bought = true;
                        }
                    }
                    break;
                }
            case EIapLimitTimeType.Timer:
                {
                    if (m_RMB.MDId < 0)
                    {
                        Bought = false;
                    }
                    else
                    {
                        LimitValue = m_IapGiftReward.LimitValue;
                        Count = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_RMB.MDId);

                        if (Count >= LimitValue)
                        {
                            Bought = true;
                        }
                    }
                    break;
                }
            default:
                {
                    break;
                }
        }
        return Bought;
    }
    #endregion

    #region NormalClick
    void OnClickClose()
    {
        UIManager.CloseUI(EUIID.UI_GanEnHuiKui);
    }
    /// <summary>
    /// Refuses once the window has ended, using the same clock as UpdateTime. The last argument is
    /// "1" when ShopId is positive and otherwise Price / 10 as text (600 gives "60"); the amount
    /// passed is Price / 100.
    /// </summary>
    void OnClickBuy()
    {
        ServerConfig config = GameManager.gameManager.ServerCfg;
        TimeSpan cha = m_EndTime - new DateTime(ServerTimeHelper.CurServerTime * 10000);
        if (cha.TotalSeconds <= 0)
        {
            MessageTipManager.ShowTips(139013);
            return;
        }
        PlayerData player = GameManager.gameManager.PlayerDataPool;
        LoginData loginData = GameManager.gameManager.LoginInfo;
        int ShopId = m_RMB.ShopId > 0 ? 1 : m_RMB.Price / 10;
        Utils.Pay(m_RMB.Name,
            m_RMB.ID,
            1,
            m_RMB.Price / 100,
            m_RMB.Name,
            player.Money.GetMoney_YuanBao(),
            ObjManager.Instance.MainPlayer.GUID.ToString(),
            player.MainPlayerBaseAttr.Level,
            player.MainPlayerBaseAttr.RoleName,
            loginData.AccData.m_nServerId.ToString(),
            loginData.AccData.m_strServerName,
            player.VipLvl.ToString(),
            m_RMB.PlatformProductId,
            m_RMB.ShopId,
            ShopId.ToString());
    }

    /// <summary>
    /// Finds the skill id for the clicked icon; id 0 means no match or a minor slot that was never
    /// filled, and then no tip is shown.
    /// </summary>
    void OnClickSkill(GameObject go)
    {
        int id = 0;
        if (go == m_MainSkillIcon.gameObject)
        {
            id = m_MainSkillId;
        }
        else
        {
            for (int i = 0; i < 4; ++i)
            {
                if (go == m_MinorSkillIcon[i].gameObject)
                {
                    id = m_MinorSkillId[i];
                    break;
                }
            }
        }
        if(id == 0)
        {
            return;
        }
        // The icon position is converted into the first UIRoot's local space to place the tip.
        Vector3 ItemPosition = UIRoot.list[0].transform.InverseTransformPoint(go.transform.position);
        TipsManager.Instance.ShowCommonSkillTips(SkillTipType.PassiveSkill, ItemPosition, id);
    }

    #endregion

}

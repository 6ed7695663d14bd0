/*
 * Drives a two-mode VIP window: a tier-selection panel (tiers 4, 2 and 1, each with a price,
 * perks, a daily gift and a paid "enjoy" gift) when the player's VIP level is below 1, or exactly
 * 1 with a mission flag set, and otherwise a details panel listing every VIP level. Awake binds
 * widgets by index from the attribute list, wires click handlers and effects, then calls
 * InitVipPanel to choose the mode. Every selection writes selectVipLv, and for tiers also
 * vShopItem, before the gift refresh methods run, because those methods and the purchase and claim
 * handlers read both fields. Events registered in OnEnable re-run the setup or the gift refreshes.
 * The static jumpTargetVipLv lets other code ask for a level to be preselected; it is read once
 * and reset to -1.
 */
using System;
using System.Text;
using UnityEngine;
using System.Collections.Generic;
using Shark;


public class VipUILogic : ComponentBase
{

    /// <summary>
    /// Awake reassigns every public widget reference in this block from the attribute list, so any
    /// value set before Awake is replaced.
    /// </summary>
    public GameObject m_VipPanel1;  //VIP尊享界面
    public GameObject m_VipPanel2;  //VIP信息界面
    public GameObject m_Vip1Left;   //VIP尊享界面左侧菜单
    public UISprite m_VipPanel1_TopIcon;
    public UILabel m_VipTitle;      //VIP类型标题
    public GameObject m_VipTitleIcon;
    public GameObject m_VipAttrRoot;
    public UITable m_VipPanel1Grid;
    public UIScrollView m_VipPanel1ScrollView;
    public UIProgressBar m_ExpBar;
    public GameObject m_ExpEffect;
    public UILabel m_ExpLabel;
    public UISprite mVipLvl;          //Vip等级
    public GameObject m_VipItemObj;
    public UIGrid m_ItemGrid;
    public UIScrollView m_ItemScroll;
    public UILabel m_VipPanel2Title;
    public GameObject m_VipPanel2TitleIcon;
    public UITable m_Panel2Grid;
    public UIScrollView m_Panel2ScrollView;
    public GameObject m_VipPane2AttrRoot;
    public UILabel m_TimeLabel;
    public GameObject m_ActiveBtn;

    private UILabel vipLevel_dayGift;
    private GameObject dayGiftWorthObj;
    private UILabel dayGiftWorthLabel;
    private GameObject dayGiftWorthObj2;
    private UILabel dayGiftWorthLabel2;
    private GameObject dayGiftListPanel;
    private GameObject dayGiftListMask;
    private UIScrollView dayGiftSV;
    private UIGrid dayGiftList;
    private GameObject dayGiftItem;
    private GameObject dayGiftHasGot;
    private GameObject dayGiftGetBtn;

    private UILabel vipLevel_enjoyGift;
    private UILabel enjoyGiftOriCost;
    private UILabel enjoyGiftRealCost;
    private UIGrid enjoyGiftList;
    private GameObject enjoyGiftItem;
    private GameObject enjoyGiftCost;
    private GameObject enjoyGiftGetBtn;
    private GameObject enjoyGiftHasGot;
    private UISprite giftBg;

    private GameObject dayGiftBtn;
    private UILabel xufeiDes;
    private GameObject xufeiBtn;
    private GameObject dayGiftBtnEffect;

    /// <summary>
    /// Each effect path is passed to CreateEffect twice, as the resource to load and as the name of
    /// the created effect.
    /// </summary>
    private string effectName_1 = "WSUIeffect/WS_UI_anniutishi_01";
    private string effectName_2 = "WSUIeffect/WS_UI_vip_saoguang_01";
    private string effectName_3 = "WSUIeffect/WS_UI_jindutiao_lv_01";

    private UILabel zhiZhunCostLabel;
    private UILabel baiJinCostLabel;
    private UILabel huangJinCostLabel;

    /// <summary>
    /// The level whose perks and gifts are currently shown. It is -1 until a tier button or a
    /// details-list entry sets it.
    /// </summary>
    private int selectVipLv = -1;

    /// <summary>
    /// Shop rows for the three purchasable tiers. InitLeftVipPanel1 shows their PayGold, and each
    /// tier handler stores its row in vShopItem for KaiTongBtnOnClick.
    /// </summary>
    private const int Vip4ShopId = 1000019;   //钻石vip特权
    private const int Vip2ShopId = 1000018;
    private const int Vip1ShopId = 1000017;   //平民vip特权

    private GameObject topDisplay1;
    private GameObject topDisplay2;

    //时间
    private int timerID2 = -1;

    /// <summary>
    /// Static, so it is shared by every instance. It holds a requested level and is reset to -1
    /// once InitVipPanel or InitVipPanel2 has used it.
    /// </summary>
    public static int jumpTargetVipLv = -1;

    private Vector3 vip1LeftInitPos = Vector3.zero;

    /// <summary>
    /// Highlight object for the tier chosen last. It is hidden before the next tier's highlight is
    /// shown, so only one stays visible.
    /// </summary>
    GameObject curSelect;

    /// <summary>
    /// Shop row of the selected tier. Only the three tier handlers assign it, and KaiTongBtnOnClick
    /// reads its GoldType and PayGold.
    /// </summary>
    FB_ShopItem vShopItem;
    long onlineTime;


    /// <summary>
    /// Bit numbers for the item show types, computed once in Awake and passed to
    /// UIItemCtrl.ChangeItem when gift icons are built.
    /// </summary>
    private int m_BitNumVip;
    private int m_BitNumEnjoy;
    private int m_BitNumDaily;

    //VIP1特权奖励动画
    private UISpriteAnimation m_vipPanel1EffectAnimation;
    private UISprite m_vipPanel1EffectSprite;
    //VIP2特权奖励动画
    private UISpriteAnimation m_vipPanel2EffectAnimation;
    private UISprite m_vipPanel2EffectSprite;
    //称号动画特效
    private string m_vipPanel1EffectName = "";
    /// <summary>
    /// Last title effect applied to each panel. InitVipPabel1 and VipItemBtnOnClick reset the atlas
    /// and animation prefix only when the effect name changes.
    /// </summary>
    private string m_vipPanel2EffectName = "";
    //切换VIP会刷新VIP详情
    private bool m_isUpdateVip2Panel = false;

    /// <summary>
    /// Row templates, the first "Attr_0" child under each attribute root. NGUITools.GetChild clones
    /// or reuses them when the perk tables are filled.
    /// </summary>
    private GameObject m_Panel1Obj;
    private GameObject m_Panel2Obj;

    //游戏对象池根节点
    private GameObject itemRoot01;
    /// <summary>
    /// itemRoot02 pools the rows of the tier-panel table and itemRoot01 pools those of the
    /// details-panel table.
    /// </summary>
    private GameObject itemRoot02;

    /// <summary>
    /// The steps run in a required order: pool roots first, then widget binding, handlers and
    /// effects, and only then InitVipPanel, which needs every widget. Listeners are registered at
    /// the end by calling OnEnable directly.
    /// </summary>
    public override void Awake()
    {
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        if (itemRoot02 == null)
        {
            itemRoot02 = UIManager.CreateEmptyNode(gameObject);
        }
        this.m_BitNumVip = Utils.GetBitNumOfItemShowTypeList((int)EItemShowType.EItemShowType_VipGift);
        this.m_BitNumEnjoy = Utils.GetBitNumOfItemShowTypeList((int)EItemShowType.EItemShowType_VipEnjoyGift);
        this.m_BitNumDaily = Utils.GetBitNumOfItemShowTypeList((int)EItemShowType.EItemShowType_VipDailyGift);
        // Each index into m_lstGameObj is fixed by the prefab's attribute list. Reordering that
        // list in the prefab silently binds the wrong objects.
        AttributeList lis = this.GetAttrList();
        List<GameObject> go = lis.m_lstGameObj;
        m_VipPanel1 = go[0];
        m_VipPanel2 = go[1];
        m_Vip1Left = go[5];
        m_VipPanel1_TopIcon = go[6].GetComponent<UISprite>();
        m_VipTitle = go[10].GetComponent<UILabel>();
        m_VipTitleIcon = go[11];
        m_VipAttrRoot = go[12];
        m_VipPanel1Grid = go[13].GetComponent<UITable>();
        m_VipPanel1ScrollView = go[14].GetComponent<UIScrollView>();
        m_ExpBar = go[15].GetComponent<UIProgressBar>();
        m_ExpLabel = go[16].GetComponent<UILabel>();
        mVipLvl = go[17].GetComponent<UISprite>();
        m_VipItemObj = go[18];
        m_ItemGrid = go[19].GetComponent<UIGrid>();
        m_ItemScroll = go[20].GetComponent<UIScrollView>();
        m_VipPanel2Title = go[21].GetComponent<UILabel>();
        m_VipPanel2TitleIcon = go[22];
        m_Panel2Grid = go[23].GetComponent<UITable>();
        m_Panel2ScrollView = go[24].GetComponent<UIScrollView>();
        m_VipPane2AttrRoot = go[25];
        m_TimeLabel = go[29].GetComponent<UILabel>();
        m_ActiveBtn = go[30];
        vipLevel_dayGift = go[2].GetComponent<UILabel>();
        dayGiftWorthObj = go[4];
        dayGiftWorthLabel = go[3].GetComponent<UILabel>();
        dayGiftWorthObj2 = go[34];
        dayGiftWorthLabel2 = go[35].GetComponent<UILabel>();
        dayGiftListPanel = go[40];
        dayGiftListMask = go[45];
        dayGiftSV = go[37].GetComponent<UIScrollView>();
        dayGiftList = go[38].GetComponent<UIGrid>();
        dayGiftHasGot = go[39];
        dayGiftGetBtn = go[7];
        vipLevel_enjoyGift = go[8].GetComponent<UILabel>();

        enjoyGiftCost = go[41];
        enjoyGiftOriCost = go[9].GetComponent<UILabel>();
        enjoyGiftRealCost = go[26].GetComponent<UILabel>();
        enjoyGiftList = go[27].GetComponent<UIGrid>();
        enjoyGiftItem = go[31];
        enjoyGiftGetBtn = go[32];
        enjoyGiftHasGot = go[33];
        giftBg = go[42].GetComponent<UISprite>();
        dayGiftItem = go[43];
        dayGiftBtn = go[36];
        xufeiDes = go[46].GetComponent<UILabel>();
        xufeiBtn = go[47];

        vip1LeftInitPos = m_Vip1Left.transform.localPosition;
        dayGiftBtnEffect = go[51];
        topDisplay1 = go[58];
        topDisplay2 = go[59];
        zhiZhunCostLabel = go[64].GetComponent<UILabel>();
        baiJinCostLabel = go[65].GetComponent<UILabel>();
        huangJinCostLabel = go[66].GetComponent<UILabel>();

        m_vipPanel1EffectSprite = lis.m_lstGameObj[74].GetComponent<UISprite>();
        m_vipPanel1EffectAnimation = lis.m_lstGameObj[74].GetComponent<UISpriteAnimation>();

        m_vipPanel2EffectSprite = lis.m_lstGameObj[75].GetComponent<UISprite>();
        m_vipPanel2EffectAnimation = lis.m_lstGameObj[75].GetComponent<UISpriteAnimation>();
        m_ExpEffect = lis.m_lstGameObj[44];

        // The null-conditional gives null when no "Attr_0" child exists.
        m_Panel1Obj = m_VipAttrRoot.transform.Find("Attr_0")?.gameObject;
        m_Panel2Obj = m_VipPane2AttrRoot.transform.Find("Attr_0")?.gameObject;

        // Objects 52, 53 and 54 are the three tier buttons, for levels 4, 2 and 1.
        UIEventListener.Get(go[52]).onClick = ZhiZhunBtnOnClick;
        UIEventListener.Get(go[53]).onClick = BaiJinBtnOnClick;
        UIEventListener.Get(go[54]).onClick = HuangJinBtnOnClick;

        UIEventListener.Get(m_ActiveBtn).onClick = KaiTongBtnOnClick;
        UIEventListener.Get(xufeiBtn).onClick = XuFeiBtnOnClick;

        UIEventListener.Get(dayGiftGetBtn).onClick = GetDayGift;
        UIEventListener.Get(enjoyGiftGetBtn).onClick = GetEnjoyGift;
        UIEventListener.Get(dayGiftListMask).onClick = CloseDayGift;
        UIEventListener.Get(dayGiftBtn).onClick = OpenDayGift;

        // The button-hint effect goes on the buy button and on both gift claim buttons.
        EffectManager.Instance.CreateEffect(effectName_1, m_ActiveBtn, 0, effectName_1, -1, null, false);
        EffectManager.Instance.CreateEffect(effectName_1, dayGiftGetBtn, 0, effectName_1, -1, null, false);
        EffectManager.Instance.CreateEffect(effectName_1, enjoyGiftGetBtn, 0, effectName_1, -1, null, false);
        EffectManager.Instance.CreateEffect(6007, dayGiftBtnEffect);
        EffectManager.Instance.CreateEffect(6011, dayGiftBtn);
        EffectManager.Instance.CreateEffect(effectName_2, go[52], 0, effectName_2, -1, null, false);
        EffectManager.Instance.CreateEffect(effectName_3, m_ExpEffect, 0, effectName_3, -1, null, false);
        InitVipPanel();
        this.OnEnable();
    }

    public override void OnEnable()
    {
        // All three events lead back into refresh methods of this class, so the panel reflects VIP
        // or gift changes while it is enabled.
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateVipUIPanel, InitVipPanel);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateEnjoyGiftInfo, UpdateEnjoyGiftInfo);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateDailyGiftInfo, UpdateDailyGiftInfo);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateVipUIPanel, InitVipPanel);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateEnjoyGiftInfo, UpdateEnjoyGiftInfo);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateDailyGiftInfo, UpdateDailyGiftInfo);
    }

    public override void OnDestroy()
    {
        // Unregisters the events, then stops the countdown timer. timerID2 is -1 here if no timer
        // is running.
        OnDisable();
        TimerManager.Inst.RemoveTimer(timerID2);
    }

    /// <summary>
    /// 初始化VIP界面
    /// default :当前vip等级对应界面ID(第一次打开)
    /// 
    /// 界面1： 选择VIP界面（切换显示）
    /// 界面2： VIP信息界面
    /// </summary>
    void InitVipPanel()
    {
        // With no request pending, the player's own level is preselected.
        if (jumpTargetVipLv < 0)
        {
            jumpTargetVipLv = GameManager.gameManager.PlayerDataPool.VipLvl;
        }
        bool isOpenJiJin = GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.EMissionFlagId_OpenJiJiJin);
        // Tier panel when the level is below 1, or exactly 1 with the fund mission flag set; the
        // details panel in every other case.
        if (GameManager.gameManager.PlayerDataPool.VipLvl < 1 ||
            (isOpenJiJin && GameManager.gameManager.PlayerDataPool.VipLvl == 1))
        {
            // Requests above 4 are clamped to 4. For example, 7 becomes 4 and preselects the
            // ZhiZhun tier.
            jumpTargetVipLv = jumpTargetVipLv > 4 ? 4 : jumpTargetVipLv;
            m_VipPanel1.SetActive(true);
            m_VipPanel2.SetActive(false);
            InitLeftVipPanel1();
            UpdateRedPoint_Panel1();
            // The cases map a request to a tier handler: 0 and 4 go to the level-4 tier, 1 to
            // level 1 and 2 to level 2. A request of 3 matches no case, so no tier is selected.
            // Passing null suppresses the click sound.
            switch (jumpTargetVipLv)
            {
                case 0: ZhiZhunBtnOnClick(null); break;
                case 1: HuangJinBtnOnClick(null); break;
                case 2: BaiJinBtnOnClick(null); break;
                case 4: ZhiZhunBtnOnClick(null); break;
            }
            jumpTargetVipLv = -1;
        }
        else
        {
            m_VipPanel1.SetActive(false);
            m_VipPanel2.SetActive(true);
            // The request is left pending here because InitVipPanel2 reads and resets it itself.
            InitVipPanel2();
            UpdateRedPoint_Panel2();
        }
    }

    /// <summary>
    /// Fills the three tier price labels from the PayGold of their shop rows.
    /// </summary>
    public void InitLeftVipPanel1()
    {
        FB_ShopItem shopItem;
        shopItem = FB_ShopItemProvider.Instance.GetDataById(Vip4ShopId);
        zhiZhunCostLabel.text = shopItem.PayGold.ToString();
        shopItem = FB_ShopItemProvider.Instance.GetDataById(Vip2ShopId);
        baiJinCostLabel.text = shopItem.PayGold.ToString();
        shopItem = FB_ShopItemProvider.Instance.GetDataById(Vip1ShopId);
        huangJinCostLabel.text = shopItem.PayGold.ToString();
    }

    /// <summary>
    /// Handler for the level-4 tier, also called from code with a null object (no sound then).
    /// selectVipLv must be set before the two gift refreshes because both look up their data by it.
    /// </summary>
    public void ZhiZhunBtnOnClick(GameObject vObj)
    {
        if (vObj != null)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect((int)EClientSoundId.EClientSoundId_ClickBtn3);
        }

        if (curSelect)
        {
            curSelect.SetActive(false);
        }
        curSelect = m_Vip1Left.transform.Find("UIGrid/ZhiZhunVip/Select").gameObject;
        curSelect.SetActive(true);

        m_VipPanel1_TopIcon.spriteName = "vip4des";
        FB_VIPPower vData = FB_VIPPowerProvider.Instance.GetDataById(4);
        InitVipPabel1(vData);
        vShopItem = FB_ShopItemProvider.Instance.GetDataById(Vip4ShopId);
        selectVipLv = 4;
        UpdateDayGiftInfo();
        UpdateEnjoyGiftInfo();
        // The time and exp header appears only if the player already holds exactly this tier. The
        // renew button stays hidden in this panel.
        ShowVipLeftTime(GameManager.gameManager.PlayerDataPool.VipLvl == selectVipLv, false);
        // The buy button shows only for tiers above the player's level.
        m_ActiveBtn.SetActive(GameManager.gameManager.PlayerDataPool.VipLvl < selectVipLv);
    }

    /// <summary>
    /// Same flow as ZhiZhunBtnOnClick, for level 2 and Vip2ShopId.
    /// </summary>
    public void BaiJinBtnOnClick(GameObject vObj)
    {
        if (vObj != null)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect((int)EClientSoundId.EClientSoundId_ClickBtn3);
        }

        if (curSelect)
        {
            curSelect.SetActive(false);
        }
        curSelect = m_Vip1Left.transform.Find("UIGrid/BaiJinVip/Select").gameObject;
        curSelect.SetActive(true);

        m_VipPanel1_TopIcon.spriteName = "vip2des";
        FB_VIPPower vData = FB_VIPPowerProvider.Instance.GetDataById(2);
        InitVipPabel1(vData);
        vShopItem = FB_ShopItemProvider.Instance.GetDataById(Vip2ShopId);
        selectVipLv = 2;
        UpdateDayGiftInfo();
        UpdateEnjoyGiftInfo();
        ShowVipLeftTime(GameManager.gameManager.PlayerDataPool.VipLvl == selectVipLv, false);
        m_ActiveBtn.SetActive(GameManager.gameManager.PlayerDataPool.VipLvl < selectVipLv);
    }

    /// <summary>
    /// Same flow as ZhiZhunBtnOnClick, for level 1 and Vip1ShopId.
    /// </summary>
    public void HuangJinBtnOnClick(GameObject vObj)
    {
        if (vObj != null)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect((int)EClientSoundId.EClientSoundId_ClickBtn3);
        }

        if (curSelect)
        {
            curSelect.SetActive(false);
        }
        curSelect = m_Vip1Left.transform.Find("UIGrid/HuangJinVip/Select").gameObject;
        curSelect.SetActive(true);

        m_VipPanel1_TopIcon.spriteName = "vip1des";
        FB_VIPPower vData = FB_VIPPowerProvider.Instance.GetDataById(1);
        InitVipPabel1(vData);
        vShopItem = FB_ShopItemProvider.Instance.GetDataById(Vip1ShopId);
        selectVipLv = 1;
        UpdateDayGiftInfo();
        UpdateEnjoyGiftInfo();
        ShowVipLeftTime(GameManager.gameManager.PlayerDataPool.VipLvl == selectVipLv, false);
        m_ActiveBtn.SetActive(GameManager.gameManager.PlayerDataPool.VipLvl < selectVipLv);
    }

    /// <summary>
    /// Fills the tier panel's perk table. The title uses NoStartStrID, and one row is built for
    /// each string id in the range (NoStartStrID, NoEndStrID]. For example, St 100 and En 103 give
    /// rows for ids 101, 102 and 103.
    /// </summary>
    private void InitVipPabel1(FB_VIPPower vData)
    {
        int St = vData.NoStartStrID;
        int En = vData.NoEndStrID;
        m_VipTitle.text = StrDictionary.GetClientDictionaryString(St);
        FB_TitleBase titleBase = FB_TitleBaseProvider.Instance.GetDataById(vData.TitleId);
        if (titleBase != null && !string.IsNullOrEmpty(titleBase.EffectName))
        {
            if (m_vipPanel1EffectName != titleBase.EffectName)
            {
                UIManager.SetTitleAtlas(m_vipPanel1EffectSprite, titleBase.AtlasId);
                m_vipPanel1EffectAnimation.namePrefix = titleBase.EffectName;
                m_vipPanel1EffectName = titleBase.EffectName;
            }
        }
        // Hides the previous rows into the pool so that GetChild can reuse them instead of adding
        // more.
        NGUITools.HideChildren(m_VipPanel1Grid, itemRoot02);
        for (int i = St + 1; i <= En; i++)
        {
            GameObject go = NGUITools.GetChild(m_VipPanel1Grid.gameObject, itemRoot02, m_Panel1Obj);
            if (i != -1)
            {
                string str = StrDictionary.GetClientDictionaryString(i);
                // A '|' splits a string into left and right columns, and only the first two parts
                // are used. A string without '|' fills the left label and blanks the right one,
                // clearing text left by a reused row.
                if (str.Contains("|"))
                {
                    string[] ss = str.Split('|');
                    go.transform.Find("Label_0").GetComponent<UILabel>().text = ss[0];
                    go.transform.Find("Label_1").GetComponent<UILabel>().text = ss[1];
                }
                else
                {
                    go.transform.Find("Label_0").GetComponent<UILabel>().text = str;
                    go.transform.Find("Label_1").GetComponent<UILabel>().text = string.Empty;
                }
            }
        }
        // Reposition lays out the new rows, and ResetPosition then scrolls back to the start
        // against the new bounds.
        m_VipPanel1Grid.Reposition();
        m_VipPanel1ScrollView.ResetPosition();
    }

    /// <summary>
    /// Only the menu entry of the tier the player holds (4, 2 or 1) gets a red point. For any other
    /// level, nothing is changed and no event is fired. With foreState true, the point is forced
    /// off, and that flag is passed on in Event_RefreshVIPRedPoint.
    /// </summary>
    private void UpdateRedPoint_Panel1(bool foreState = false)
    {
        int curGMWVipLev = GameManager.gameManager.PlayerDataPool.VipLvl;
        string str = "";
        switch (curGMWVipLev)
        {
            case 4: str = "UIGrid/ZhiZhunVip/RedPoint"; break;
            case 2: str = "UIGrid/BaiJinVip/RedPoint"; break;
            case 1: str = "UIGrid/HuangJinVip/RedPoint"; break;
        }
        if (!string.IsNullOrEmpty(str))
        {
            bool show = GameManager.gameManager.UpAndRedPointManager.CheckVipGiftRedPoint();
            m_Vip1Left.transform.Find(str).gameObject.SetActive(show && !foreState); 
            CEventManager.Instance.FireEvent(EEventType.Event_RefreshVIPRedPoint, foreState);
        }
    }

    public void KaiTongBtnOnClick(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)EClientSoundId.EClientSoundId_ClickBtn3);
        // The client checks only the balance of the shop row's currency type against PayGold. If
        // it is enough, the buy request for selectVipLv goes to the server; otherwise the cash tip
        // window opens.
        if (GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(vShopItem.GoldType) >= vShopItem.PayGold)
        {
            CG_BuyVipCard vInfo = new CG_BuyVipCard();
            vInfo.VipCardLvl = selectVipLv;
            NetworkSystem.Instance.SendMessage(vInfo);
        }
        else
        {
            UIManager.ShowUI(UIInfo.CashTip);
        }
    }

    public void ChongZhiBtnOnClick(GameObject vObj)
    {
        CEventManager.Instance.FireEvent<GameObject>(EEventType.Event_OpenRechargeUI, null);
    }

    /// <summary>
    /// Renewal does not buy anything directly. It asks the server to show the second-level password
    /// window of the VIP renewal type.
    /// </summary>
    public void XuFeiBtnOnClick(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)EClientSoundId.EClientSoundId_ClickBtn3);
        CG_Level2PwdShow vInfo = new CG_Level2PwdShow();
        vInfo.type = (int)EPwdWindType.PwdWindType_XF_VIP;
        NetworkSystem.Instance.SendMessage(vInfo);
    }

    /// <summary>
    /// True until InitVipPanel2 has run once. The first run honors the jump request and the
    /// scroll-ahead; later runs keep the level already in selectVipLv.
    /// </summary>
    private bool firstOpenPanel2 = true;

    /// <summary>
    /// 默认当前VIP等级
    /// </summary>
    private void InitVipPanel2()
    {
        // Shows the exp and time header with the renew button, then rebuilds the level list before
        // an entry is picked from it.
        ShowVipLeftTime(true, true);
        UpdateVipItemList();
        GameObject vomItem;
        if (firstOpenPanel2)
        {
            if (jumpTargetVipLv < 0)
            {
                jumpTargetVipLv = GameManager.gameManager.PlayerDataPool.VipLvl;
            }
            // For requests above level 6, the list is sprung 450 units upward so the target entry
            // is in view.
            if (jumpTargetVipLv > 6)
            {
                Vector3 pos = Vector3.up * 450;
                SpringPanel.Begin(m_ItemScroll.gameObject, pos, 1000f);
            }
            firstOpenPanel2 = false;
        }
        else
        {
            jumpTargetVipLv = selectVipLv;
        }
        // Child n-1 is taken as level n, so a target of 3 picks child index 2. The child is
        // renamed to the level because VipItemBtnOnClick reads the level from the name.
        vomItem = m_ItemGrid.transform.GetChild(jumpTargetVipLv - 1).gameObject;
        vomItem.name = jumpTargetVipLv.ToString();
        jumpTargetVipLv = -1;
        m_isUpdateVip2Panel = true;
        VipItemBtnOnClick(vomItem);
    }

    /// <summary>
    /// Rebuilds the details-panel level list, one entry per VIP power row. Each entry is named by
    /// the row ID, which the click handler parses back into the level.
    /// </summary>
    private void UpdateVipItemList()
    {
        List<FB_VIPPower> list = FB_VIPPowerProvider.Instance.ListData;
        NGUITools.DestroyChildren(m_ItemGrid.transform);
        for (int i = 0; i < list.Count; i++)
        {
            GameObject go = NGUITools.AddChild(m_ItemGrid.gameObject, m_VipItemObj, false);
            go.name = list[i].ID.ToString();
            go.transform.Find("Label").GetComponent<UILabel>().text = "VIP " + list[i].ID;
            UIEventListener.Get(go).onClick = VipItemBtnOnClick;
        }
        m_ItemGrid.Reposition();
    }

    //更新VIP按钮气泡
    private void UpdateRedPoint_Panel2(bool isForceDisable = false)
    {
        List<Transform> mList = m_ItemGrid.GetChildList();
        for (int i = 0; i < mList.Count; i++)
        {
            Transform go = mList[i];
            if (go.name == GameManager.Instance.PlayerDataPool.VipLvl.ToString())
            {
                //只更新当前玩家VIP等级
                if (isForceDisable)
                {
                    go.Find("RedPoint").gameObject.SetActive(false);
                }
                else
                {
                    bool show = GameManager.gameManager.UpAndRedPointManager.CheckVipGiftRedPoint();
                    go.Find("RedPoint").gameObject.SetActive(show);
                }
            }
            else
            {
                go.Find("RedPoint").gameObject.SetActive(false);
            }

        }
        CEventManager.Instance.FireEvent(EEventType.Event_RefreshVIPRedPoint, isForceDisable);
    }

    /// <summary>
    /// Selects a level in the details panel: it moves the Active highlight, fills the title and
    /// perk table from StartStrID/EndStrID, and refreshes both gift areas for that level.
    /// </summary>
    private void VipItemBtnOnClick(GameObject vGo)
    {
        if (m_isUpdateVip2Panel)
        {
            m_isUpdateVip2Panel = false;
        }
        else
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect((int)EClientSoundId.EClientSoundId_ClickBtn3);
        }
        // Clears every highlight first so that only the clicked entry stays active.
        for (int i = 0; i < m_ItemGrid.GetChildList().Count; i++)
        {
            m_ItemGrid.GetChild(i).Find("Active").gameObject.SetActive(false);
        }
        int index = 0;
        // The level comes from the entry's name, as set in UpdateVipItemList or InitVipPanel2.
        int.TryParse(vGo.name, out index);
        selectVipLv = index;
        m_ItemGrid.GetChild(index - 1).Find("Active").gameObject.SetActive(true);
        int xufeiDesKey = 590036;
        xufeiDes.text = StrDictionary.GetClientDictionaryString(xufeiDesKey);
        FB_VIPPower vData = FB_VIPPowerProvider.Instance.GetDataById(index);
        // With no power row for this level, the highlight and renewal text are updated but the
        // rest of the panel keeps its old content.
        if (vData == null)
        {
            return;
        }
        int En = vData.EndStrID;
        int St = vData.StartStrID;
        m_VipPanel2Title.text = StrDictionary.GetClientDictionaryString(St);
        FB_TitleBase titleBase = FB_TitleBaseProvider.Instance.GetDataById(vData.TitleId);
        if (titleBase != null && !string.IsNullOrEmpty(titleBase.EffectName))
        {
            if (m_vipPanel2EffectName != titleBase.EffectName)
            {
                UIManager.SetTitleAtlas(m_vipPanel2EffectSprite, titleBase.AtlasId);
                m_vipPanel2EffectAnimation.namePrefix = titleBase.EffectName;
                m_vipPanel2EffectName = titleBase.EffectName;
            }
        }
        NGUITools.HideChildren(m_Panel2Grid, itemRoot01);
        // The same row building as InitVipPabel1, using the details grid and the itemRoot01 pool.
        for (int i = St + 1; i <= En; i++)
        {
            GameObject go = NGUITools.GetChild(m_Panel2Grid.gameObject, itemRoot01, m_Panel2Obj);
            if (i != -1)
            {
                string str = StrDictionary.GetClientDictionaryString(i);
                if (str.Contains("|"))
                {
                    string[] ss = str.Split('|');
                    go.transform.Find("Label_0").GetComponent<UILabel>().text = ss[0];
                    go.transform.Find("Label_1").GetComponent<UILabel>().text = ss[1];
                }
                else
                {
                    go.transform.Find("Label_0").GetComponent<UILabel>().text = str;
                    go.transform.Find("Label_1").GetComponent<UILabel>().text = string.Empty;
                }
            }
        }
        m_Panel2Grid.Reposition();
        m_Panel2ScrollView.ResetPosition();

        UpdateDayGiftInfo();
        UpdateEnjoyGiftInfo();

        // Viewing the player's own level counts as seeing the enjoy gift, so its red point flag is
        // cleared and the list points are refreshed.
        if (GameManager.gameManager.PlayerDataPool.VipLvl == index)
        {
            GameManager.gameManager.PlayerDataPool.VipEnjoyGiftRedPoint = false;
            UpdateRedPoint_Panel2();
        }
    }

    /// <summary>
    /// Switches the header between topDisplay1 and topDisplay2. Exp, time and the renew button are
    /// updated only when show is true, and only when a power row exists for the player's level.
    /// </summary>
    private void ShowVipLeftTime(bool show, bool showXufeiBtn)
    {
        topDisplay1.SetActive(!show);
        topDisplay2.SetActive(show);
        if (show)
        {
            int curVipLvl = GameManager.gameManager.PlayerDataPool.VipLvl;
            FB_VIPPower vipPower = FB_VIPPowerProvider.Instance.GetDataById(curVipLvl);
            if (vipPower == null)
            {
                return;
            }
            mVipLvl.spriteName = curVipLvl.ToString();
            int vipExp = GameManager.gameManager.PlayerDataPool.VipExp;
            int maxExp = vipPower.Exp;
            // Exp above the level's cap is displayed as cap/cap with a full bar.
            if (vipExp > maxExp)
            {
                StringBuilder sb = MyStrBuilder.Get();
                sb.Append(maxExp);
                sb.Append("/");
                sb.Append(maxExp);
                string vipExpStr = sb.ToString();
                MyStrBuilder.Recycle(sb);

                m_ExpLabel.text = vipExpStr;
                m_ExpBar.value = 1;
            }
            else
            {
                StringBuilder sb = MyStrBuilder.Get();
                sb.Append(vipExp);
                sb.Append("/");
                sb.Append(maxExp);
                string vipExpStr = sb.ToString();
                MyStrBuilder.Recycle(sb);
                m_ExpLabel.text = vipExpStr;
                // Otherwise the bar is exp divided by the cap. For example, 300/1200 gives 0.25.
                m_ExpBar.value = ((float)vipExp) / ((float)maxExp);
            }
            if (m_ExpBar.value == 0)
            {
                m_ExpEffect.SetActive(false);
            }
            else
            {
                m_ExpEffect.SetActive(true);
                // The glow follows the bar's end along a 550-unit track, so 0.25 puts it at x =
                // 137.5. An empty bar hides it.
                m_ExpEffect.transform.localPosition = new Vector3(m_ExpBar.value * 550, 0);
            }

            // A single repeating one-second timer is created only when none is running. The direct
            // UpdateTime call fills the label at once instead of after the first tick.
            if (timerID2 < 0)
            {
                timerID2 = TimerManager.Inst.CreateTimer(0f, 1f, -1, false, UpdateTime);
            }
            UpdateTime(null);

            xufeiBtn.SetActive(showXufeiBtn);
        }
    }

    /// <summary>
    /// The remaining time is VipTime minus the server time converted from milliseconds to seconds,
    /// shown as days, hours and minutes with leftover seconds dropped.
    /// </summary>
    private void UpdateTime(object o)
    {
        long leftTimehou = GameManager.gameManager.PlayerDataPool.VipTime - ServerTimeHelper.CurServerTime / 1000;
        if (leftTimehou > 0)//过期时间
        {
            // Worked case: 90061 s left gives 1 day (86400), a remainder of 3661 gives 1 hour, and
            // 61 gives 1 minute.
            int day = (int)(leftTimehou / (3600 * 24));
            leftTimehou %= (3600 * 24);
            int hour = (int)(leftTimehou / 3600);
            leftTimehou %= 3600;
            int minute = (int)(leftTimehou / 60);
            m_TimeLabel.text = (StrDictionary.GetClientDictionaryString(590007, day, hour, minute));
        }
        else
        {
            // When the time runs out, the timer stops and its id is reset, so a later
            // ShowVipLeftTime can start a new one.
            TimerManager.Inst.RemoveTimer(timerID2);
            timerID2 = -1;
        }
    }


    /// <summary>
    /// Updates the daily gift header for selectVipLv. A claim state is worked out only when this is
    /// the player's own level. forceChange marks the gift as collected without reading the stored
    /// date, and isGetDayGift also clears the details-list red point.
    /// </summary>
    private void UpdateDayGiftInfo(bool forceChange = false, bool isGetDayGift = false)
    {
        FB_VipDayGift vData = FB_VipDayGiftProvider.Instance.GetDataById(selectVipLv);
        if (vData == null)
        { return; }
        vipLevel_dayGift.text = (StrDictionary.GetClientDictionaryString(3100007, selectVipLv));
        dayGiftWorthLabel.text = (vData.Cost.ToString());
        dayGiftWorthLabel2.text = (vData.Cost.ToString());
        int gMVipLvl = GameManager.gameManager.PlayerDataPool.VipLvl;
        if (gMVipLvl == selectVipLv)
        {
            DateTime dt = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
            // The stored value packs the last claim as a date number times 100 plus the VIP level,
            // so retDay / 100 is the date and retDay % 100 the level.
            int retDay = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionDataId_GetDayVipGiftTime);
            int yearTemp = retDay / 100;        //最近一次领取日常礼品时间_年月日
            int levelTemp = retDay % 100;
            // The current date is packed the same way as the stored one, from the year mod 1000,
            // month and day.
            int curDate = dt.Year % 1000 * 10000 + dt.Month * 100 + dt.Day;
            // The gift counts as collected when the stored date is today or later and the stored
            // level is at least the player's current one.
            if (forceChange || (yearTemp >= curDate && levelTemp >= gMVipLvl))
            {
                dayGiftGetBtn.SetActive(false);
                dayGiftHasGot.SetActive(true);
                dayGiftBtnEffect.SetActive(false);
                if (isGetDayGift)
                {
                    UpdateRedPoint_Panel2(true);
                }
            }
            else
            {
                dayGiftGetBtn.SetActive(true);
                dayGiftHasGot.SetActive(false);
                dayGiftBtnEffect.SetActive(true);
            }
            dayGiftWorthObj.SetActive(false);
            dayGiftWorthObj2.SetActive(true);
        }
        else
        {
            // For other levels, only the value display changes and the claim button is left as it
            // was.
            dayGiftWorthObj.SetActive(true);
            dayGiftWorthObj2.SetActive(false);
            dayGiftBtnEffect.SetActive(false);
        }
    }

    /// <summary>
    /// Rebuilds the enjoy gift icons for selectVipLv, skipping negative ids. For levels above the
    /// player's, the cost and claim area is hidden and the background shrinks to 196. Otherwise the
    /// area is shown at 276, the cost is colored by whether yuanbao covers RealCost, and the claim
    /// state is read from a per-level mission flag.
    /// </summary>
    private void UpdateEnjoyGiftInfo()
    {
        FB_VipEnjoyGift vData = FB_VipEnjoyGiftProvider.Instance.GetDataById(selectVipLv);
        if (vData == null)
        {
            return;
        }
        NGUITools.DestroyChildren(enjoyGiftList.transform);
        vipLevel_enjoyGift.text = (StrDictionary.GetClientDictionaryString(3100008, selectVipLv));
        GameObject vomItem = null;
        UIItemCtrl vomItemCtrl = null;
        for (int i = 0; i < vData.EnjoyGiftIDListLength; i++)
        {
            if (vData.GetEnjoyGiftIDList(i) >= 0)
            {
                vomItem = NGUITools.AddChild(enjoyGiftList.gameObject, enjoyGiftItem, false);
                vomItem.SetActive(true);
                vomItemCtrl = this.CheckAndAddComp<UIItemCtrl>(vomItem);
                if (vomItemCtrl != null)
                {
                    Games.Item.CItem data = new Games.Item.CItem();
                    data.ItemId = vData.GetEnjoyGiftIDList(i);
                    data.ItemCount = vData.GetEnjoyGiftNumList(i);
                    data.ItemShowGetPath = false;
                    data.BindFlag = true;
                    vomItemCtrl.ChangeItem(data, m_BitNumEnjoy);
                    vomItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
                }
            }
        }
        enjoyGiftList.Reposition();
        int gMVipLvl = GameManager.gameManager.PlayerDataPool.VipLvl;
        if (gMVipLvl < selectVipLv)
        {
            enjoyGiftCost.SetActive(false);
            giftBg.height = 196;
        }
        else
        {
            enjoyGiftCost.SetActive(true);
            giftBg.height = 276;
            enjoyGiftOriCost.text = vData.OriginalCost.ToString();
            enjoyGiftRealCost.text = vData.RealCost.ToString();
            if (GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao() < vData.RealCost)
            {
                UIManager.SetLabelColor(enjoyGiftRealCost, "[FF5D6BFF]");
            }
            else
            {
                UIManager.SetLabelColor(enjoyGiftRealCost, "[FFEAC5FF]");
            }
            // The claim flags are consecutive from EMissionFlagId_GetVipGiftBegin, so level 2
            // reads the flag at Begin + 1.
            if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((EMissionFlagId)((int)EMissionFlagId.EMissionFlagId_GetVipGiftBegin + selectVipLv - 1)))
            {
                enjoyGiftGetBtn.SetActive(false);
                enjoyGiftHasGot.SetActive(true);
            }
            else
            {
                enjoyGiftGetBtn.SetActive(true);
                enjoyGiftHasGot.SetActive(false);
            }
        }
        // Ends by refreshing the tier menu's red point, since this method also runs as the enjoy
        // gift event handler.
        UpdateRedPoint_Panel1();
    }

    /// <summary>
    /// Opens the daily gift list and rebuilds it on every open: one entry per non-negative gift id,
    /// with the item name from the common item table (left unchanged when the item is not found),
    /// an "x"-prefixed count and an icon control.
    /// </summary>
    private void OpenDayGift(GameObject obj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        dayGiftListPanel.SetActive(true);
        NGUITools.DestroyChildren(dayGiftList.transform);
        dayGiftListPanel.transform.Find("vipLevel").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(3100007, selectVipLv);
        FB_VipDayGift vData = FB_VipDayGiftProvider.Instance.GetDataById(selectVipLv);
        for (int i = 0; i < vData.DayGiftIDListLength; i++)
        {
            if (vData.GetDayGiftIDList(i) >= 0)
            {
                GameObject giftItem = NGUITools.AddChild(dayGiftList.gameObject, dayGiftItem, false);
                giftItem.SetActive(true);
                GameObject squareItem = giftItem.transform.Find("SquareItemBig").gameObject;
                UIItemCtrl squareItemCtrl = this.CheckAndAddComp<UIItemCtrl>(squareItem.gameObject);
                if (giftItem != null)
                {
                    FB_CommonItem itemData = FB_CommonItemProvider.Instance.GetDataById(vData.GetDayGiftIDList(i));
                    UILabel label = giftItem.transform.Find("Name").GetComponent<UILabel>();
                    if (itemData != null)
                    {
                        label.text = itemData.Name;
                    }
                    label = giftItem.transform.Find("Num").GetComponent<UILabel>();
                    label.text = "x" + vData.GetDayGiftNumList(i);
                }
                if (squareItemCtrl != null)
                {
                    Games.Item.CItem data = new Games.Item.CItem();
                    data.ItemId = vData.GetDayGiftIDList(i);
                    data.ItemCount = vData.GetDayGiftNumList(i);
                    data.ItemShowGetPath = false;
                    data.BindFlag = true;
                    squareItemCtrl.ChangeItem(data, m_BitNumDaily);
                    squareItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
                }
            }
        }
        dayGiftList.Reposition();
        dayGiftSV.ResetPosition();
    }

    /// <summary>
    /// Clicks on the mask are ignored while the bag or move window is open, so the list stays
    /// visible.
    /// </summary>
    private void CloseDayGift(GameObject vObj)
    {
        if (UIManager.GetUIByUIInfo(UIInfo.BagsUI) != null)
        {
            return;
        }
        if (UIManager.GetUIByUIInfo(UIInfo.MoveUI) != null)
        {
            return;
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        dayGiftListPanel.SetActive(false);
    }

    /// <summary>
    /// Only sends the claim request. The panel is marked as collected later, in
    /// UpdateDailyGiftInfo, which is registered for Event_UpdateDailyGiftInfo.
    /// </summary>
    private void GetDayGift(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)EClientSoundId.EClientSoundId_ClickBtn3);
        CG_GetVipDailyGift vInfo = new CG_GetVipDailyGift();
        NetworkSystem.Instance.SendMessage(vInfo);
    }

    /// <summary>
    /// Handler for a daily gift claim: it forces the collected state, clears the details-list red
    /// point and forces off the tier menu's red point.
    /// </summary>
    private void UpdateDailyGiftInfo()
    {
        UpdateDayGiftInfo(true, true);
        UpdateRedPoint_Panel1(true);
    }

    /// <summary>
    /// Before it sends the claim, the client checks the yuanbao balance against RealCost and that
    /// the free bag slots (total size minus item count) cover every gift slot, including
    /// negative-id ones. For example, a size of 100 with 97 items and 4 slots gives 3 &lt; 4, so
    /// tip 11325 is shown.
    /// </summary>
    private void GetEnjoyGift(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)EClientSoundId.EClientSoundId_ClickBtn3);
        int curYuanBao = GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao();
        FB_VipEnjoyGift vData = FB_VipEnjoyGiftProvider.Instance.GetDataById(selectVipLv);
        if (curYuanBao < vData.RealCost)
        {
            MessageTipManager.ShowTips((int)ETipType.eTipType_YuanBaoNotEnough);
            return;
        }
        if ((GameManager.gameManager.PlayerDataPool.TotalBagSize - GameManager.gameManager.PlayerDataPool.BackPack.GetItemCount()) < vData.EnjoyGiftIDListLength)
        {
            MessageTipManager.ShowTips(11325);
            return;
        }
        CG_GetVipEnjoyGift vInfo = new CG_GetVipEnjoyGift();
        vInfo.VipLvl = selectVipLv;
        NetworkSystem.Instance.SendMessage(vInfo);
    }
}

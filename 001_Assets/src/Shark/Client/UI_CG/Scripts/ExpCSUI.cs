/*
 * Drives the ExpCSUI window, which shows one of four panels: encourage, potion, end-of-run summary
 * and ShouHu. The panel is picked by the int that reaches OpenExpCSUI through Event_OpenExpCSUI,
 * usually fired by the static OnOpenExpCSUI. SetAttributes binds widgets by index from the
 * prefab's AttributeList and wires the buttons, and OnEnable registers the event handlers that
 * OnDestroy removes. Panels read backpack items, mission data and flags, and ExpCSData from
 * GameManager, and the buttons reply with CG_ExpEncourage_Ask or CG_ExpShouHu_Ask messages. Update
 * runs the end-panel countdown that closes the window and keeps the ShouHu exp-lost labels in step
 * with a mission flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Shark;
using Games.Item;

public class ExpCSUI : ComponentBase
{
    private GameObject m_Encourage;
    private GameObject m_Potion;
    private GameObject m_End;

    private GameObject m_CoinOne;
    private GameObject m_CoinTwo;
    private GameObject m_CoinThree;

    private UILabel m_LabInjuryValue;

    private UILabel m_ExpPotionTitle;
    private GameObject m_PrefExpPotionUnit;
    private UIGrid m_ExpPotionGrid;
    private GameObject itemRoot01 = null;   //复用垃圾桶
    private UIGrid m_HuaShenExpPotionGrid;
    private UISprite m_ExpPotionBg;
    private int m_ExpPotionBgBaseWidth;
    /// <summary>
    /// Order matters here: UpdateExpPotionUI treats index 2 specially before its loop, and the loop
    /// order sets the order of units in the grid.
    /// </summary>
    private int[] m_ExpPitionItemIdArray = new int[] { 102300003, 102300002, 102300001, 102300000 };
    /// <summary>
    /// Walked in this order by UpdateHuaShenExpPotionUI; only 103500021 gets an unconditional shop
    /// unit when missing.
    /// </summary>
    private int[] m_HuaShenExpPitionItemIdArray = new int[] { 103500026, 103500025, 103500024, 103500023, 103500022, 103500021 };
    /// <summary>
    /// Index 0 is the shop entry that every normal-potion shop unit is built from, whatever potion
    /// id it stands for.
    /// </summary>
    private int[] m_ExpPitionShopItemIdArray = new int[] { 6000001 };
    private int[] m_HuaShenExpPitionShopItemIdArray = new int[] { 6000022 };

    /// <summary>
    /// Searched in this order when the ShouHu panel opens; on equal rates the item found first
    /// wins.
    /// </summary>
    private int[] m_ExpShouHuItemIdArray = new int[] { 110010043, 110010053 };
    /// <summary>
    /// Index 0 feeds the m_ShouHu1 slot and OnClickOpShouHu1Btn, index 1 feeds m_ShouHu2 and
    /// OnClickOpShouHu2Btn, so the two arrays must stay aligned with those slots.
    /// </summary>
    private int[] m_ExpShouHuShopItemIdArray = new int[] { 1000014, 6000008 };

    private UILabel m_Time;
    private UILabel m_Kill;
    private UILabel m_Exp;
    private UILabel m_TimeCounter;
    /// <summary>
    /// Server-time deadline for the end panel, set when the End panel opens and read each Update.
    /// </summary>
    private DateTime m_EndTime;
    /// <summary>
    /// Last Seconds component shown on the countdown label; starting at -1 makes the first Update
    /// always write the text.
    /// </summary>
    private int nTime1 = -1;

    private GameObject m_BestRecord;
    private UILabel m_BestRecordLabel;
    private GameObject m_BestRecordEffectPos;
    private GameObject m_WinEffectPos;

    private GameObject m_ShouHu;
    private GameObject m_ShouHuNone;
    private UILabel m_ShouHuNoneTitle;
    private UILabel m_ShouHuNoneRate;
    private UILabel m_ShouHuNoneExpLost;
    private UILabel m_ShouHuNoneBottom;
    private GameObject m_ShouHu1;
    private Transform m_ShouHu1Tr;
    private GameObject m_ShouHu2;
    private Transform m_ShouHu2Tr;
    private GameObject m_ShouHuExist;
    private UILabel m_ShouHuExistTitle;
    private UILabel m_ShouHuExistExpLost;
    private UILabel m_ShouHuExistBottom;
    private GameObject m_ShouHu0;
    private Transform m_ShouHu0Tr;
    private GameObject m_ShouHuCloseBtn;
    private GameObject m_ShouHuBtn1;
    private GameObject m_ShouHuBtn2;
    /// <summary>
    /// Zero means no unexpired ShouHu item was found; the value is kept after opening so
    /// OnClickOpShouHu0Btn can look the same id up again.
    /// </summary>
    private int m_BestShouHuItemId;
    private int m_BestShouHuRate;
    /// <summary>
    /// Also used as the effect group name, so OnDisable can remove the effect by this string.
    /// </summary>
    private const string BestRecordEffectName = "BG_UI_jingyanjiesuan_01";
    private const string WinEffectName = "BG_ui_fuben_shengli_01";

    private GameObject m_EncourageOKBtn;
    private GameObject m_EncourageCancleBtn;
    private GameObject m_EncourageCoinOneBtn;
    private GameObject m_EncourageCoinTwoBtn;
    private GameObject m_EncourageCoinThreeBtn;
    private GameObject m_EncourageCloseBtn;

    private GameObject m_PotionCloseBtn;

    private float m_ClickEncourageBtnTime = 0.0f;

    //----------默认-所有属性都显示------
    private int m_BitNum = 0;

    /// <summary>
    /// Latches used by Update so the ShouHu exp-lost labels are rewritten only when
    /// EMFI_CopyTraceDeath changes, not every frame.
    /// </summary>
    private bool bSet1;
    private bool bSet2;

    public override void Awake()
    {
        // Must run first: OnEnable below calls UpdateExpEncourage, which writes m_LabInjuryValue,
        // and that field is only bound here.
        SetAttributes();
        // Bit mask passed to every UIItemCtrl.ChangeItem call in this window.
        m_BitNum = Utils.GetBitNumOfItemShowTypeList((int)ItemListType.EXPCOPYSCENEUI);
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        // Calls OnEnable directly so the event handlers exist and the injury label is filled as
        // soon as the component wakes.
        OnEnable();
        CreateUpdateTimer(ComponentBase.UpdateTimerType.FRAME);
    }

    public override void OnEnable()
    {
        // Each RegisterEvent here has a matching UnRegisterEvent in OnDestroy with the same
        // generic signature; a new handler needs both.
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_OpenExpCSUI, OpenExpCSUI);
        CEventManager.Instance.RegisterEvent<Int64, int>(EEventType.Event_ShowBestRecord, ShowBestRecord);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_SwitchEncourageType, SwitchEncourageType);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CloseExpSubUI, CloseExpSubUI);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateExpEncourage, UpdateExpEncourage);

        // Refreshes the label at once so it does not wait for the next Event_UpdateExpEncourage.
        UpdateExpEncourage();
    }

    public override void OnDisable()
    {
        // Only destroys the two effects by group name; the event handlers stay registered until
        // OnDestroy.
        EffectManager.Instance.RemoveByGroupName(BestRecordEffectName);
        EffectManager.Instance.RemoveByGroupName(WinEffectName);
    }

    public override void OnDestroy()
    {
        // Reuses OnDisable so effects are cleared even when the object is destroyed while it is
        // still enabled.
        OnDisable();
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_OpenExpCSUI, OpenExpCSUI);
        CEventManager.Instance.UnRegisterEvent<Int64, int>(EEventType.Event_ShowBestRecord, ShowBestRecord);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_SwitchEncourageType, SwitchEncourageType);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CloseExpSubUI, CloseExpSubUI);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateExpEncourage, UpdateExpEncourage);
    }

    public override void Update()
    {
        if (m_End.activeSelf == true)
        {
            // Multiplying by 10000 reads CurServerTime as milliseconds, because a DateTime tick is
            // 100 ns.
            TimeSpan tsEnd = m_EndTime - new DateTime(ServerTimeHelper.CurServerTime * 10000);
            // The cast truncates toward zero, so the window closes once less than one whole second
            // remains; for example 0.7 s left gives 0.
            if ((int)tsEnd.TotalSeconds == 0)
            {
                UIManager.CloseUI((int)eUIName.ExpCSUI, true);
            }
            else if (nTime1 != tsEnd.Seconds)
            {
                nTime1 = tsEnd.Seconds;
                m_TimeCounter.text = StrDictionary.GetClientDictionaryString(50403, (int)tsEnd.TotalSeconds);
            }
        }

        if (m_ShouHu.activeSelf == true)
        {
            // A set flag shows zero exp lost; otherwise ExpCSData.ExpLost is shown. Each branch
            // clears the other latch, so the labels are rewritten again when the flag flips back.
            if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.EMFI_CopyTraceDeath) == true)
            {
                bSet2 = false;
                if (bSet1 == false)
                {
                    bSet1 = true;
                    m_ShouHuNoneExpLost.text = StrDictionary.GetClientDictionaryString(50037, "0");
                    m_ShouHuExistExpLost.text = StrDictionary.GetClientDictionaryString(50037, "0");
                }
            }
            else
            {
                bSet1 = false;
                if (bSet2 == false)
                {
                    bSet2 = true;
                    m_ShouHuNoneExpLost.text = StrDictionary.GetClientDictionaryString(50037, Utils.GetExpString(GameManager.gameManager.PlayerDataPool.ExpCSData.ExpLost));
                    m_ShouHuExistExpLost.text = StrDictionary.GetClientDictionaryString(50037, Utils.GetExpString(GameManager.gameManager.PlayerDataPool.ExpCSData.ExpLost));
                }
            }
        }
    }

    private void SetAttributes()
    {
        // Each index is fixed by the prefab's list order; reordering the prefab list without
        // changing these indices binds the wrong widgets.
        AttributeList attrList = GetAttrList();
        m_Encourage = attrList.m_lstGameObj[0];
        m_Potion = attrList.m_lstGameObj[1];
        m_End = attrList.m_lstGameObj[2];

        m_CoinOne = attrList.m_lstGameObj[3];
        m_CoinTwo = attrList.m_lstGameObj[4];

        m_ExpPotionTitle = attrList.m_lstGameObj[5].GetComponent<UILabel>();
        m_PrefExpPotionUnit = attrList.m_lstGameObj[6];
        m_ExpPotionGrid = attrList.m_lstGameObj[7].GetComponent<UIGrid>();

        m_Time = attrList.m_lstGameObj[8].GetComponent<UILabel>();
        m_Kill = attrList.m_lstGameObj[9].GetComponent<UILabel>();
        m_Exp = attrList.m_lstGameObj[10].GetComponent<UILabel>();
        m_TimeCounter = attrList.m_lstGameObj[11].GetComponent<UILabel>();

        m_BestRecord = attrList.m_lstGameObj[12];
        m_BestRecordLabel = attrList.m_lstGameObj[13].GetComponent<UILabel>();
        m_BestRecordEffectPos = attrList.m_lstGameObj[14];
        m_WinEffectPos = attrList.m_lstGameObj[15];

        m_ShouHu = attrList.m_lstGameObj[16];

        m_ShouHuNone = attrList.m_lstGameObj[17];
        m_ShouHuNoneTitle = attrList.m_lstGameObj[18].GetComponent<UILabel>();
        m_ShouHuNoneRate = attrList.m_lstGameObj[19].GetComponent<UILabel>();
        m_ShouHuNoneExpLost = attrList.m_lstGameObj[20].GetComponent<UILabel>();
        m_ShouHuNoneBottom = attrList.m_lstGameObj[21].GetComponent<UILabel>();
        m_ShouHu1 = attrList.m_lstGameObj[22];
        m_ShouHu1Tr = m_ShouHu1.transform;
        m_ShouHu2 = attrList.m_lstGameObj[23];
        m_ShouHu2Tr = m_ShouHu2.transform;

        m_ShouHuExist = attrList.m_lstGameObj[24];
        m_ShouHuExistTitle = attrList.m_lstGameObj[25].GetComponent<UILabel>();
        m_ShouHuExistExpLost = attrList.m_lstGameObj[26].GetComponent<UILabel>();
        m_ShouHuExistBottom = attrList.m_lstGameObj[27].GetComponent<UILabel>();
        m_ShouHu0 = attrList.m_lstGameObj[28];
        m_ShouHu0Tr = m_ShouHu0.transform;

        // Bound out of order at index 29, after the ShouHu widgets, even though it sits with the
        // coin toggles.
        m_CoinThree = attrList.m_lstGameObj[29];

        m_LabInjuryValue = attrList.m_lstLabel[0] as UILabel;

        m_ShouHuCloseBtn = attrList.m_lstGameObj[30];
        UIButton btnClose = m_ShouHuCloseBtn.GetComponent<UIButton>();
        // The ShouHu close button shares CloseExpSubUI with Event_CloseExpSubUI, so both close the
        // whole window.
        btnClose.onClick.Add(new EventDelegate(CloseExpSubUI));

        m_ShouHuBtn1 = attrList.m_lstGameObj[31];
        UIButton btn1 = m_ShouHuBtn1.GetComponent<UIButton>();
        btn1.onClick.Add(new EventDelegate(OnClickOpShouHu1Btn));

        m_ShouHuBtn2 = attrList.m_lstGameObj[32];
        UIButton btn2 = m_ShouHuBtn2.GetComponent<UIButton>();
        btn2.onClick.Add(new EventDelegate(OnClickOpShouHu2Btn));

        m_EncourageOKBtn = attrList.m_lstGameObj[33];
        UIButton btnOK = m_EncourageOKBtn.GetComponent<UIButton>();
        btnOK.onClick.Add(new EventDelegate(OnClickOkBtn));

        m_EncourageCancleBtn = attrList.m_lstGameObj[34];
        UIButton btnCancle = m_EncourageCancleBtn.GetComponent<UIButton>();
        btnCancle.onClick.Add(new EventDelegate(OnClickCancelBtn));

        m_EncourageCoinOneBtn = attrList.m_lstGameObj[35];
        UIButton btnCoinOne = m_EncourageCoinOneBtn.GetComponent<UIButton>();
        btnCoinOne.onClick.Add(new EventDelegate(OnClickCoinOneBtn));

        m_EncourageCoinTwoBtn = attrList.m_lstGameObj[36];
        UIButton btnCoinTwo = m_EncourageCoinTwoBtn.GetComponent<UIButton>();
        btnCoinTwo.onClick.Add(new EventDelegate(OnClickCoinTwoBtn));

        m_EncourageCoinThreeBtn = attrList.m_lstGameObj[37];
        UIButton btnCoinThree = m_EncourageCoinThreeBtn.GetComponent<UIButton>();
        btnCoinThree.onClick.Add(new EventDelegate(OnClickCoinThreeBtn));

        m_EncourageCloseBtn = attrList.m_lstGameObj[38];
        UIButton btnCloseQingWu = m_EncourageCloseBtn.GetComponent<UIButton>();
        btnCloseQingWu.onClick.Add(new EventDelegate(OnClickCloseBtn));

        m_PotionCloseBtn = attrList.m_lstGameObj[39];
        UIButton btnPotionClose = m_PotionCloseBtn.GetComponent<UIButton>();
        // The potion and encourage close buttons both go to OnClickCloseBtn.
        btnPotionClose.onClick.Add(new EventDelegate(OnClickCloseBtn));

        m_HuaShenExpPotionGrid = attrList.m_lstGameObj[40].GetComponent<UIGrid>();
        m_ExpPotionBg = attrList.m_lstSprite[0];
        // The width is captured before any change, so UpdateExpPotionUIPosition can set base + 500
        // on each open without growing the width again and again.
        m_ExpPotionBgBaseWidth = m_ExpPotionBg.width;

        UIButton op = attrList.m_lstUIButton[0];
        // This button comes from m_lstUIButton rather than m_lstGameObj, so it has no GameObject
        // field of its own.
        op.onClick.Add(new EventDelegate(OnClickOpShouHu0Btn));
    }

    //界面打开
    public void OpenExpCSUI(int type)
    {
        //挑战界面
        if (type == (int)eExpCSUIType.Encourage)
        {
            m_Encourage.SetActive(true);
            m_Potion.SetActive(false);
            m_End.SetActive(false);
            m_ShouHu.SetActive(false);

            // Sum of mission data 985 and 986, the same value UpdateExpEncourage shows; at 5 or
            // more the second coin option is preselected, below 5 the first.
            int uselessBookCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)985) + GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)986);
            if (uselessBookCount >= 5)
            {
                m_CoinOne.SetActive(false);
                m_CoinTwo.SetActive(true);
            }
            else
            {
                m_CoinOne.SetActive(true);
                m_CoinTwo.SetActive(false);
            }

            // The four PeaceMijing scenes read a separate preference from all other scenes.
            // OnClickCoinThreeBtn uses the same list to decide which preference to write, so both
            // lists must match.
            if (GameManager.gameManager.RunningScene == (int)EScene.Dungeon_PeaceMijing_Begin
                || GameManager.gameManager.RunningScene == (int)EScene.Dungeon_PeaceMijing_Hold
                || GameManager.gameManager.RunningScene == (int)EScene.Dungeon_PeaceMijing_WaitToStart
                || GameManager.gameManager.RunningScene == (int)EScene.Dungeon_PeaceMijing_StageNotice)
            {
                m_CoinThree.SetActive(PlayerPreferenceData.AutoEncouragePeaceMiJing);
            }
            else
            {
                m_CoinThree.SetActive(PlayerPreferenceData.AutoEncourage);
            }
        }

        //药品界面
        if (type == (int)eExpCSUIType.Potion)
        {
            // The potion panel keeps its own show and hide logic in InitExpPotionUI so it can be
            // rebuilt separately.
            InitExpPotionUI();
        }

        //结束界面
        if (type == (int)eExpCSUIType.End)
        {
            m_Encourage.SetActive(false);
            m_Potion.SetActive(false);
            m_End.SetActive(true);
            m_ShouHu.SetActive(false);

            ExpCSData data = GameManager.gameManager.PlayerDataPool.ExpCSData;
            m_Kill.text = data.MonsterKillNum.ToString();
            // Scale steps for the exp text: below 10000 the raw value is shown, and each larger
            // range shows a quotient, a dot and the remainder divided by one hundredth of the
            // step, followed by a dictionary suffix.
            const int MILLION = 10000;
            const int YI = 100000000;
            const long WAN_YI = 1000000000000L;

            StringBuilder sb = MyStrBuilder.Get();
            if (data.Exp < MILLION)
            {
                sb.Append(data.Exp);
            }
            else if (data.Exp < YI)
            {
                sb.Append(data.Exp / MILLION);
                sb.Append(".");
                // Worked example: Exp 123456 gives 123456 / 10000 = 12 and (3456) / 100 = 34, so
                // "12.34" plus suffix 1662033.
                sb.Append((data.Exp % MILLION) / (MILLION / 100));
                sb.Append(StrDictionary.GetClientDictionaryString(1662033));
            }
            else if (data.Exp < WAN_YI)
            {
                sb.Append(data.Exp / YI);
                sb.Append(".");
                sb.Append((data.Exp % YI) / (YI / 100));
                sb.Append(StrDictionary.GetClientDictionaryString(2030115));
            }
            else
            {
                sb.Append(data.Exp / WAN_YI);
                sb.Append(".");
                sb.Append((data.Exp % WAN_YI) / (WAN_YI / 100));
                sb.Append(StrDictionary.GetClientDictionaryString(2030116));
            }
            string strExp = sb.ToString();
            MyStrBuilder.Recycle(sb);

            m_Exp.text = strExp;

            // Row 702 gives the time shown and the wait before auto-close. If the row is missing,
            // both the time label and m_EndTime keep their old values.
            FB_CopySceneLimit limitData = FB_CopySceneLimitProvider.Instance.GetDataById(702);
            if (limitData != null)
            {
                // LogicTime is in milliseconds; for example 905000 gives 905 s, shown as 15
                // minutes and 5 seconds.
                m_Time.text = (limitData.LogicTime / 1000 / 60) + Utils.Minute + (limitData.LogicTime / 1000 % 60) + Utils.Second;
                // WaitEndTime is divided by 1000 in integer math, so any part below one second is
                // dropped before it is added to the current server time.
                m_EndTime = new DateTime(ServerTimeHelper.CurServerTime * 10000).AddSeconds(limitData.WaitEndTime / 1000);
            }

            //播放胜利特效
            StringBuilder sbEffect = MyStrBuilder.Get();
            sbEffect.Append("UIEffect/");
            sbEffect.Append(WinEffectName);
            string strWinEffectPath = sbEffect.ToString();
            MyStrBuilder.Recycle(sbEffect);
            // WinEffectName is also passed as the group name so OnDisable can remove this effect.
            EffectManager.Instance.CreateEffect(strWinEffectPath, m_WinEffectPos, 0, WinEffectName);
            GameManager.gameManager.SoundManager.PlaySoundEffect(22029);
        }

        //修魂界面打开
        if (type == (int)eExpCSUIType.ShouHua)
        {
            m_Encourage.SetActive(false);
            m_Potion.SetActive(false);
            m_End.SetActive(false);
            m_ShouHu.SetActive(true);

            // Reset before the search so a ShouHu item from an earlier opening cannot carry over.
            m_BestShouHuItemId = 0;
            m_BestShouHuRate = 0;
            CItemContainer itemContainer = GameManager.gameManager.PlayerDataPool.BackPack;
            for (int i = 0; i < m_ExpShouHuItemIdArray.Length; i++)
            {
                for (int j = 0; j < itemContainer.GetItemCount(); j++)
                {
                    CItem item = itemContainer.ItemList[j];
                    if (item != null)
                    {
                        // Only items whose ActiveTime is not yet past the current server time
                        // count. For example, if both ids are present and unexpired with rates 10
                        // and 20, the second one is chosen.
                        if (item.ItemId == m_ExpShouHuItemIdArray[i] && item.ActiveTime >= ServerTimeHelper.CurServerTime)
                        {
                            if (m_BestShouHuItemId == 0)
                            {
                                m_BestShouHuItemId = item.ItemId;
                                m_BestShouHuRate = ExpCopySceneStageUILogic.GetShouHuExpRate(m_BestShouHuItemId);
                            }
                            else
                            {
                                int rate = ExpCopySceneStageUILogic.GetShouHuExpRate(item.ItemId);
                                if (rate > m_BestShouHuRate)
                                {
                                    m_BestShouHuItemId = item.ItemId;
                                    m_BestShouHuRate = rate;
                                }
                            }
                        }
                    }
                }
            }

            // With no usable item, the two shop offers are shown instead of the owned item.
            if (m_BestShouHuItemId == 0)
            {
                m_ShouHuNone.SetActive(true);
                m_ShouHuExist.SetActive(false);

                FB_ShopItem shopItem1 = FB_ShopItemProvider.Instance.GetDataById(m_ExpShouHuShopItemIdArray[0]);
                if (shopItem1 != null)
                {
                    FB_CommonItem item1 = FB_CommonItemProvider.Instance.GetDataById(shopItem1.ItemID);
                    if (item1 != null)
                    {
                        m_ShouHu1.SetActive(true);
                        CItem item = new CItem();
                        item.ItemId = item1.Id;
                        // CheckAndAddComp reuses or adds the UIItemCtrl on the child found by
                        // name; the prefab must have children named SquareItemBig, NameLabel,
                        // CoinIcon and CoinLabel.
                        UIItemCtrl itemBig = CheckAndAddComp<UIItemCtrl>(m_ShouHu1Tr.Find("SquareItemBig").gameObject, true, null);
                        itemBig.ChangeItem(item, m_BitNum);
                        itemBig.SetBtnOnClickNoneBtnAndNoneGetPath();

                        UILabel nameLabel = m_ShouHu1Tr.Find("NameLabel").GetComponent<UILabel>();
                        nameLabel.text = item1.Name;
                        // The name colour comes from the quality of the CItem built here, not of
                        // an item in the backpack.
                        nameLabel.color = Utils.GetColorByString(null, true, item.GetQuality());

                        m_ShouHu1Tr.Find("CoinIcon").GetComponent<UISprite>().spriteName = Utils.GetMoneyIcon((MONEYTYPE)shopItem1.GoldType);
                        m_ShouHu1Tr.Find("CoinLabel").GetComponent<UILabel>().text = shopItem1.PayGold.ToString();
                    }
                    // Runs whenever the shop row exists, even if its common item row is missing
                    // and the slot above was left as it was.
                    m_ShouHuNoneRate.text = StrDictionary.GetClientDictionaryString(50036, ExpCopySceneStageUILogic.GetShouHuExpRate(shopItem1.ItemID) + "%");
                }

                FB_ShopItem shopItem2 = FB_ShopItemProvider.Instance.GetDataById(m_ExpShouHuShopItemIdArray[1]);
                if (shopItem2 != null)
                {
                    FB_CommonItem item2 = FB_CommonItemProvider.Instance.GetDataById(shopItem2.ItemID);
                    if (item2 != null)
                    {
                        m_ShouHu2.SetActive(true);
                        CItem item = new CItem();
                        item.ItemId = item2.Id;
                        // Unlike slot 1, this preview item is marked bound before it is shown.
                        item.BindFlag = true;
                        CheckAndAddComp<UIItemCtrl>(m_ShouHu2Tr.Find("SquareItemBig").gameObject, true, null).ChangeItem(item, m_BitNum);
                        CheckAndAddComp<UIItemCtrl>(m_ShouHu2Tr.Find("SquareItemBig").gameObject, true, null).SetBtnOnClickNoneBtnAndNoneGetPath();
                        m_ShouHu2Tr.Find("NameLabel").GetComponent<UILabel>().text = item2.Name;
                        m_ShouHu2Tr.Find("NameLabel").GetComponent<UILabel>().color = Utils.GetColorByString(null, true, item.GetQuality());
                        m_ShouHu2Tr.Find("CoinIcon").GetComponent<UISprite>().spriteName = Utils.GetMoneyIcon((MONEYTYPE)shopItem2.GoldType);
                        m_ShouHu2Tr.Find("CoinLabel").GetComponent<UILabel>().text = shopItem2.PayGold.ToString();
                    }
                }

                m_ShouHuNoneTitle.text = StrDictionary.GetClientDictionaryString(50035);
                if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.EMFI_CopyTraceDeath) == true)
                {
                    m_ShouHuNoneExpLost.text = StrDictionary.GetClientDictionaryString(50037, "0");
                }
                else
                {
                    m_ShouHuNoneExpLost.text = StrDictionary.GetClientDictionaryString(50037, Utils.GetExpString(GameManager.gameManager.PlayerDataPool.ExpCSData.ExpLost));
                }
                m_ShouHuNoneBottom.text = StrDictionary.GetClientDictionaryString(50038);
            }
            else
            {
                m_ShouHuNone.SetActive(false);
                m_ShouHuExist.SetActive(true);

                FB_CommonItem bestItem = FB_CommonItemProvider.Instance.GetDataById(m_BestShouHuItemId);
                if (bestItem != null)
                {
                    m_ShouHu0.SetActive(true);
                    CItem item = new CItem();
                    item.ItemId = bestItem.Id;
                    CheckAndAddComp<UIItemCtrl>(m_ShouHu0Tr.Find("SquareItemBig").gameObject, true, null).ChangeItem(item, m_BitNum);
                    // Shows the rate picked by the search above, not one read again from the item
                    // table.
                    m_ShouHu0Tr.Find("DescLabel").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(2030114, m_BestShouHuRate);
                }

                m_ShouHuExistTitle.text = StrDictionary.GetClientDictionaryString(50039);
                if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.EMFI_CopyTraceDeath) == true)
                {
                    m_ShouHuExistExpLost.text = StrDictionary.GetClientDictionaryString(50037, "0");
                }
                else
                {
                    m_ShouHuExistExpLost.text = StrDictionary.GetClientDictionaryString(50037, Utils.GetExpString(GameManager.gameManager.PlayerDataPool.ExpCSData.ExpLost));
                }
                m_ShouHuExistBottom.text = StrDictionary.GetClientDictionaryString(50038);
            }
        }
    }

    private void InitExpPotionUI()
    {
        m_Encourage.SetActive(false);
        m_Potion.SetActive(true);
        m_End.SetActive(false);
        m_ShouHu.SetActive(false);

        // Whether the second grid is shown depends on the Hero_Sprite bit of FunctionOpen; layout
        // must be set before the grids are filled.
        bool isShowHuaShen = BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EFunctionOpenFlag.Hero_Sprite);
        UpdateExpPotionUIPosition(isShowHuaShen);
        bool hasExpPotion = UpdateExpPotionUI();
        bool hasHuaShenExpPotion = UpdateHuaShenExpPotionUI();
        // Shop units do not count here; the empty title appears whenever neither grid found an
        // owned potion, even if shop units were added.
        if (hasExpPotion == false && hasHuaShenExpPotion == false)
        {
            m_ExpPotionTitle.text = StrDictionary.GetClientDictionaryString(50044);
        }
        else
        {
            if (isShowHuaShen)
            {
                m_ExpPotionTitle.text = StrDictionary.GetClientDictionaryString(1669900);
            }
            else
            {
                m_ExpPotionTitle.text = StrDictionary.GetClientDictionaryString(50045);
            }
        }
    }

    //更新道具界面
    private bool UpdateExpPotionUI()
    {
        CItemContainer itemContainer = GameManager.gameManager.PlayerDataPool.BackPack;
        // Clears the units from the last opening so the grid is rebuilt from the current backpack
        // each time.
        ComponentTools.DestroyChildrenComponents(m_ExpPotionGrid.gameObject.transform, this);
        UIChecker.SetActive(m_ExpPotionGrid.gameObject, true);

        bool showItem = false;
        // The leading shop unit, and the skip of 102300001 in the loop, both depend on mission
        // data 470 being zero.
        bool isTestServer = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)470) > 0;
        // The bound copy is tried first and the unbound copy only if no bound one is found; the
        // loop below does the same.
        CItem item = itemContainer.GetBindItemByItemId(m_ExpPitionItemIdArray[2]);
        if (item == null)
        {
            item = itemContainer.GetItemByItemId(m_ExpPitionItemIdArray[2]);
        }
        if (isTestServer == false && item == null)
        {
            //恒赋药剂商店按钮
            GameObject expPotionUnitShop = NGUITools.AddChild(m_ExpPotionGrid.gameObject, m_PrefExpPotionUnit);
            ExpPotionUnit expPotionUnit = CheckAndAddComp<ExpPotionUnit>(expPotionUnitShop, true, null);
            // The third argument is true only for this leading unit; the shop units added in the
            // loop pass false.
            expPotionUnit.CreateExpPotion(m_ExpPitionShopItemIdArray[0], m_ExpPitionItemIdArray[2], true);
        }
        
        for (int i = 0; i < m_ExpPitionItemIdArray.Length; i++)
        {
            item = itemContainer.GetBindItemByItemId(m_ExpPitionItemIdArray[i]);
            if (item == null)
            {
                item = itemContainer.GetItemByItemId(m_ExpPitionItemIdArray[i]);
            }
            if (item != null)
            {
                showItem = true;
                GameObject expPotionUnit = NGUITools.AddChild(m_ExpPotionGrid.gameObject, m_PrefExpPotionUnit);
                ExpPotionUnit unitCtrl = CheckAndAddComp<ExpPotionUnit>(expPotionUnit, true, null);
                unitCtrl.SetExpPotion(item.ItemId, item.ItemGuid, item.ItemCount);
            }
            else if (m_ExpPitionItemIdArray[i] == 102300000)
            {
                //恒赋符箓的商店
                GameObject expPotionUnitShop = NGUITools.AddChild(m_ExpPotionGrid.gameObject, m_PrefExpPotionUnit);
                ExpPotionUnit expPotionUnit = CheckAndAddComp<ExpPotionUnit>(expPotionUnitShop, true, null);
                expPotionUnit.CreateExpPotion(m_ExpPitionShopItemIdArray[0], m_ExpPitionItemIdArray[i], false);
            }
            else if (m_ExpPitionItemIdArray[i] == 102300001 && !isTestServer)
            {
                //无
            }
            else
            {
                FB_CommonItem itemTable = FB_CommonItemProvider.Instance.GetDataById(m_ExpPitionItemIdArray[i]);
                // A missing potion gets a shop unit only when the current ExpPotion equals
                // (UseParam % 100) * 10; for example UseParam 1205 gives 5 * 10 = 50.
                if (itemTable != null && GameManager.gameManager.PlayerDataPool.ExpCSData.ExpPotion == (itemTable.UseParam % 100) * 10)
                {
                    GameObject expPotionUnitShop = NGUITools.AddChild(m_ExpPotionGrid.gameObject, m_PrefExpPotionUnit);
                    ExpPotionUnit expPotionUnit = CheckAndAddComp<ExpPotionUnit>(expPotionUnitShop, true, null);
                    expPotionUnit.CreateExpPotion(m_ExpPitionShopItemIdArray[0], m_ExpPitionItemIdArray[i], false);
                    //经验加成的文本
                    expPotionUnit.m_NotUseFlag = true;
                }
            }
        }

        // Reposition lays out the new children before the scroll view on the grid's parent resets,
        // so scrolling starts at the first unit.
        m_ExpPotionGrid.Reposition();
        m_ExpPotionGrid.transform.parent.GetComponent<UIScrollView>().ResetPosition();
        // True only if at least one potion in the list was found in the backpack.
        return showItem;
    }

    private bool UpdateHuaShenExpPotionUI()
    {
        bool showItem = false;
        CItemContainer itemContainer = GameManager.gameManager.PlayerDataPool.BackPack;
        // Same rebuild as the normal grid but with no leading shop unit, and the ExpPotion
        // comparison uses HuaShenExpPotion instead.
        ComponentTools.DestroyChildrenComponents(m_HuaShenExpPotionGrid.gameObject.transform, this);
        UIChecker.SetActive(m_HuaShenExpPotionGrid.gameObject, true);

        {
            for (int i = 0; i < m_HuaShenExpPitionItemIdArray.Length; i++)
            {
                CItem item = itemContainer.GetBindItemByItemId(m_HuaShenExpPitionItemIdArray[i]);
                if (item == null)
                {
                    item = itemContainer.GetItemByItemId(m_HuaShenExpPitionItemIdArray[i]);
                }
                if (item != null)
                {
                    showItem = true;
                    GameObject expPotionUnit = NGUITools.AddChild(m_HuaShenExpPotionGrid.gameObject, m_PrefExpPotionUnit);
                    ExpPotionUnit unitCtrl = CheckAndAddComp<ExpPotionUnit>(expPotionUnit, true, null);
                    unitCtrl.SetExpPotion(item.ItemId, item.ItemGuid, item.ItemCount);
                }
                else if (m_HuaShenExpPitionItemIdArray[i] == 103500021)
                {
                    //恒赋符箓的商店
                    GameObject expPotionUnitShop = NGUITools.AddChild(m_HuaShenExpPotionGrid.gameObject, m_PrefExpPotionUnit);
                    ExpPotionUnit expPotionUnit = CheckAndAddComp<ExpPotionUnit>(expPotionUnitShop, true, null);
                    expPotionUnit.CreateExpPotion(m_HuaShenExpPitionShopItemIdArray[0], m_HuaShenExpPitionItemIdArray[i], false);
                }
                else
                {
                    FB_CommonItem itemTable = FB_CommonItemProvider.Instance.GetDataById(m_HuaShenExpPitionItemIdArray[i]);
                    // Same UseParam rule as the normal potions, compared against HuaShenExpPotion.
                    if (itemTable != null && GameManager.gameManager.PlayerDataPool.ExpCSData.HuaShenExpPotion == (itemTable.UseParam % 100) * 10)
                    {
                        GameObject expPotionUnitShop = NGUITools.AddChild(m_HuaShenExpPotionGrid.gameObject, m_PrefExpPotionUnit);
                        ExpPotionUnit expPotionUnit = CheckAndAddComp<ExpPotionUnit>(expPotionUnitShop, true, null);
                        expPotionUnit.CreateExpPotion(m_HuaShenExpPitionShopItemIdArray[0], m_HuaShenExpPitionItemIdArray[i], false);
                        //经验加成的文本
                        expPotionUnit.m_NotUseFlag = true;
                    }
                }
            }
        }

        m_HuaShenExpPotionGrid.Reposition();
        m_HuaShenExpPotionGrid.transform.parent.GetComponent<UIScrollView>().ResetPosition();
        return showItem;
    }

    private void UpdateExpPotionUIPosition(bool isShowHuaShen)
    {
        // The second grid's grandparent is the container that is shown, hidden and moved; the
        // normal grid's grandparent is moved to mirror it.
        Transform parent = m_HuaShenExpPotionGrid.transform.parent.parent;
        UIChecker.SetActive(parent.gameObject, isShowHuaShen);
        if(isShowHuaShen)
        {
            // The width is set from the stored base, so repeated opens keep it at base + 500.
            m_ExpPotionBg.width = m_ExpPotionBgBaseWidth + 500;
            parent.localPosition = new Vector3(245, -64, 0);
            m_ExpPotionGrid.transform.parent.parent.localPosition = new Vector3(-245, -64, 0);
        }
    }

    private void UpdateExpEncourage()
    {
        // The same two mission data values as the encourage panel; the label gets ten times their
        // sum. For example, 3 passes 30 to dictionary entry 50050, and 0 or less clears the label.
        int uselessBookCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)985) + GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)986);
        if (uselessBookCount > 0)
        {
            m_LabInjuryValue.text = StrDictionary.GetClientDictionaryString(50050, uselessBookCount * 10);
        }
        else
        {
            m_LabInjuryValue.text = string.Empty;
        }
    }

    public void OnClickOpShouHu1Btn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1);
        CG_ExpShouHu_Ask msg = new CG_ExpShouHu_Ask();
        // Sends the shop entry id from slot 1 in the ItemGuid field, with Type 0.
        msg.ItemGuid = m_ExpShouHuShopItemIdArray[0];
        msg.Type = 0;//购买修魂丹
        NetworkSystem.Instance.SendMessage(msg);
    }

    public void OnClickOpShouHu2Btn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1);
        CG_ExpShouHu_Ask msg = new CG_ExpShouHu_Ask();
        msg.ItemGuid = m_ExpShouHuShopItemIdArray[1];
        msg.Type = 0;//购买修魂丹
        NetworkSystem.Instance.SendMessage(msg);
    }

    public void OnClickOpShouHu0Btn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1);
        CItemContainer itemContainer = GameManager.gameManager.PlayerDataPool.BackPack;
        // Searches the backpack again at click time, since the item found when the panel opened
        // may have expired or been used since.
        CItem item = null;
        for (int i = 0; i < itemContainer.ItemList.Count; i++)
        {
            // Takes the first unexpired item with the remembered id; if none is left, nothing is
            // sent.
            if (itemContainer.ItemList[i] != null && itemContainer.ItemList[i].ItemId == m_BestShouHuItemId && itemContainer.ItemList[i].ActiveTime >= ServerTimeHelper.CurServerTime)
            {
                item = itemContainer.ItemList[i];
                break;
            }
        }

        if (item != null)
        {
            CG_ExpShouHu_Ask msg = new CG_ExpShouHu_Ask();
            msg.ItemGuid = item.ItemGuid;
            msg.Type = 1;//消耗修魂丹
            NetworkSystem.Instance.SendMessage(msg);
        }
    }

    IEnumerator CloseEndUI()
    {
        // Waits ten seconds of scaled game time and then closes the window.
        yield return new WaitForSeconds(10);
        UIManager.CloseUI((int)eUIName.ExpCSUI, true);
    }

    public void OnClickCoinOneBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1);
        // Coin one and coin two act as a pair of radio options: selecting one hides the other.
        m_CoinOne.SetActive(true);

        if (m_CoinTwo.activeSelf)
        {
            m_CoinTwo.SetActive(false);
        }
    }

    public void OnClickCoinTwoBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1);
        m_CoinTwo.SetActive(true);

        if (m_CoinOne.activeSelf)
        {
            m_CoinOne.SetActive(false);
        }
    }

    public void OnClickCoinThreeBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1);
        // Flips the auto option and saves it to the preference that belongs to the current scene
        // group, matching how OpenExpCSUI reads it.
        m_CoinThree.SetActive(!m_CoinThree.activeSelf);
        if (GameManager.gameManager.RunningScene == (int)EScene.Dungeon_PeaceMijing_Begin
            || GameManager.gameManager.RunningScene == (int)EScene.Dungeon_PeaceMijing_Hold
            || GameManager.gameManager.RunningScene == (int)EScene.Dungeon_PeaceMijing_WaitToStart
            || GameManager.gameManager.RunningScene == (int)EScene.Dungeon_PeaceMijing_StageNotice)
        {
            PlayerPreferenceData.AutoEncouragePeaceMiJing = m_CoinThree.activeSelf;
        }
        else
        {
            PlayerPreferenceData.AutoEncourage = m_CoinThree.activeSelf;
        }

    }

    public void OnClickOkBtn()
    {
        // Resets UIButton.lastClickTime before the request is built.
        UIButton.lastClickTime = 0;
        CG_ExpEncourage_Ask msg = new CG_ExpEncourage_Ask();
        if (m_CoinOne == null)
        {
            return;
        }
        // CoinOne maps to Type 2 and CoinTwo to Type 1, the opposite of the numbering
        // SwitchEncourageType uses. The same message object is reused for both sends.
        if (m_CoinOne.activeSelf)
        {
            msg.Type = 2;
            NetworkSystem.Instance.SendMessage(msg);
        }
        if(m_CoinTwo == null)
        {
            return;
        }
        if (m_CoinTwo.activeSelf)
        {
            msg.Type = 1;
            NetworkSystem.Instance.SendMessage(msg);
        }
    }

    public void OnClickCancelBtn()
    {
        UIButton.lastClickTime = 0;
        CG_ExpEncourage_Ask msg = new CG_ExpEncourage_Ask();
        // Type 3 is sent whatever the coin selection is.
        msg.Type = 3;
        NetworkSystem.Instance.SendMessage(msg);
    }

    public void OnClickCloseBtn()
    {
        UIManager.CloseUI((int)eUIName.ExpCSUI, true);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
    }

    public void OnClickQuitBtn()
    {
        UIManager.CloseUI((int)eUIName.ExpCSUI, true);
        // The window is closed before the main player quits the copy scene.
        Singleton<ObjManager>.Instance.MainPlayer.QuitCopyScene();
    }

    public static void OnOpenExpCSUI(bool bSync, params object[] vParam)
    {
        // Only the first parameter is forwarded. It must be a boxed int matching the <int> handler
        // registered in OnEnable, and vParam needs at least one element.
        CEventManager.Instance.FireEvent(EEventType.Event_OpenExpCSUI, vParam[0]);
    }

    /// <summary>
    /// Shows the best-record marker and its effect. Type 0 formats ratio with entry 50029, type 1
    /// adds ratio as exp text after entry 50046, and type 2 hides the label. Any other type leaves
    /// the label visible with its old text.
    /// </summary>
    public void ShowBestRecord(Int64 ratio, int type)
    {
        m_BestRecord.SetActive(true);
        StringBuilder sb = MyStrBuilder.Get();
        sb.Append("UIEffect/");
        sb.Append(BestRecordEffectName);
        string strBestRecordEffectPath = sb.ToString();
        MyStrBuilder.Recycle(sb);

        EffectManager.Instance.CreateEffect(strBestRecordEffectPath, m_BestRecordEffectPos, 0, BestRecordEffectName);

        m_BestRecordLabel.gameObject.SetActive(true);
        if (type == 0)
        {
            m_BestRecordLabel.text = StrDictionary.GetClientDictionaryString(50029, ratio);
        }
        else if (type == 1)
        {
            m_BestRecordLabel.text = StrDictionary.GetClientDictionaryString(50046) + Utils.GetExpStringNoDot(ratio);
        }
        else if (type == 2)
        {
            m_BestRecordLabel.gameObject.SetActive(false);
        }
    }

    public void SwitchEncourageType(int type)
    {
        // Maps 1 to coin one and 2 to coin two; any other value leaves the selection unchanged.
        if (type == 1)//type 1代表一个蒲团
        {
            OnClickCoinOneBtn();
        }
        else if (type == 2)// type 2代表两个蒲团
        {
            OnClickCoinTwoBtn();
        }
    }

    /// <summary>
    /// Serves both Event_CloseExpSubUI and the ShouHu close button, and closes the whole window
    /// instead of one panel.
    /// </summary>
    public void CloseExpSubUI()
    {
        OnClickCloseBtn();
    }
}

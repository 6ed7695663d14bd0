/*
 * Drives a six-tier paid draw wheel. On enable it registers for three server events and sends a
 * sync request (Action 0). The sync handler stores the reply in m_Ret and recomputes the cost, the
 * unlocked draws, the recharge hint and the eight wheel labels. The draw-result handler runs the
 * same sync and then spins the wheel; isMoving blocks new draws until the tween's finished
 * callback runs. Tier rows are looked up by id (m_Group+1)*100+tier, with tier 1 to 6. Personal
 * records come from m_Ret, and the global list comes from its own event.
 */
using System;
using System.Collections.Generic;
using hotfix.FB;
using NGUI.UI;
using Shark;
using Games.Item;
using UnityEngine;

public class JuBaoPenUILogic : ComponentBase
{
    #region 控件

    //奖盘
    private TweenRotation m_TurnTableTR;
    private GameObject m_CanDrawEffect;
    private GameObject m_DrawingEffect;
    //记录
    private GameObject m_RecordItem;
    private GameObject m_NoRecord;
    private UIScrollView m_RecordScrollView;
    private UITable m_RecordGrid;
    private GameObject m_PersonalRecordPanel;
    private GameObject m_PersonalRecordItem;
    private UIScrollView m_PersonalRecordScrollView;
    private UIGrid m_PersonalRecordGrid;
    //停止点击
    private GameObject m_StopBtn;
    //文本
    private UILabel m_BindYuanBaoValue;
    private UILabel m_YuanBaoValue;
    private UILabel m_MoneyNum;
    private UILabel m_CountNum;
    private UILabel m_Cost;
    private UILabel m_Times1;
    private UILabel m_Times2;
    private UILabel m_Times3;
    private UILabel m_Times4;
    private UILabel m_Times5;
    private UILabel m_Times6;
    private UILabel m_Times7;
    private UILabel m_Times8;
    private UILabel m_PayDesc;
    private UILabel m_NowCount;
    //图标
    private UISprite m_RewardIcon1;
    private UISprite m_RewardIcon2;
    private UISprite m_RewardIcon3;
    private UISprite m_RewardIcon4;
    private UISprite m_RewardIcon5;
    private UISprite m_RewardIcon6;
    private UISprite m_RewardIcon7;
    private UISprite m_RewardIcon8;
    private UIButton m_Recharge;

    #endregion 控件

    /// <summary>
    /// Roots for cloned rows, created once in Awake: itemRoot01 for the global record list and
    /// itemRoot02 for the personal records.
    /// </summary>
    private GameObject itemRoot01;
    private GameObject itemRoot02;

    /// <summary>
    /// Stops a second open animation from starting while the personal record panel is already
    /// showing.
    /// </summary>
    private bool m_isShowingRecordPanel = false;
    private int m_CurTableIndex = 0;
    /// <summary>
    /// Maps each wheel slot to a position in the tier's TimesList: slot s shows
    /// TimesList[TimesListIndex[s]]. BeginRotateTable uses the reverse lookup to find the slot to
    /// stop on.
    /// </summary>
    private int[] TimesListIndex = new int[] { 7, 0, 4, 1, 5, 2, 6, 3 };
    /// <summary>
    /// True from the start of a spin until EndRotateTable; OnClickDraw ignores clicks while it is
    /// set.
    /// </summary>
    private bool isMoving = false;
    /// <summary>
    /// Latest sync or draw reply. OnClickDraw, BeginRotateTable and UpdatePersonalRecordList read
    /// it, so they depend on a sync having arrived.
    /// </summary>
    private GC_JuBaoPen_Ret m_Ret;
    

    /// <summary>
    /// Base of the tier row ids; it is re-read from player data on enable and on every sync.
    /// </summary>
    private int m_Group;

    #region 初始化

    /// <summary>
    /// Slots are positional. Labels 0 to 13 are required and label 14 is optional. Its presence
    /// sets m_NowCount, which also decides which UI id OnClickClose closes. Buttons 0 to 6 are
    /// close, info, draw, stop, recharge, record and close-panel.
    /// </summary>
    private void InitInspector()
    {
        AttributeList attr = GetAttrList();
        m_TurnTableTR = attr.m_lstGameObj[0].GetComponent<TweenRotation>();
        m_CanDrawEffect = attr.m_lstGameObj[1];
        m_DrawingEffect = attr.m_lstGameObj[2];
        m_RecordItem = attr.m_lstGameObj[4];
        m_NoRecord = attr.m_lstGameObj[5];
        m_RecordScrollView = attr.m_lstGameObj[6].GetComponent<UIScrollView>();
        m_RecordGrid = attr.m_lstGameObj[7].GetComponent<UITable>();
        m_PersonalRecordPanel = attr.m_lstGameObj[8];
        m_PersonalRecordItem = attr.m_lstGameObj[9];
        m_PersonalRecordScrollView = attr.m_lstGameObj[10].GetComponent<UIScrollView>();
        m_PersonalRecordGrid = attr.m_lstGameObj[11].GetComponent<UIGrid>();
        m_StopBtn = attr.m_lstGameObj[12];

        m_BindYuanBaoValue = attr.m_lstLabel[0];
        m_YuanBaoValue = attr.m_lstLabel[1];
        m_MoneyNum = attr.m_lstLabel[2];
        m_CountNum = attr.m_lstLabel[3];
        m_Cost = attr.m_lstLabel[4];
        m_Times1 = attr.m_lstLabel[5];
        m_Times2 = attr.m_lstLabel[6];
        m_Times3 = attr.m_lstLabel[7];
        m_Times4 = attr.m_lstLabel[8];
        m_Times5 = attr.m_lstLabel[9];
        m_Times6 = attr.m_lstLabel[10];
        m_Times7 = attr.m_lstLabel[11];
        m_Times8 = attr.m_lstLabel[12];
        m_PayDesc = attr.m_lstLabel[13];

        if (attr.m_lstLabel.Count >= 15)
        {
            m_NowCount = attr.m_lstLabel[14];
        }

        m_RewardIcon1 = attr.m_lstSprite[0];
        m_RewardIcon2 = attr.m_lstSprite[1];
        m_RewardIcon3 = attr.m_lstSprite[2];
        m_RewardIcon4 = attr.m_lstSprite[3];
        m_RewardIcon5 = attr.m_lstSprite[4];
        m_RewardIcon6 = attr.m_lstSprite[5];
        m_RewardIcon7 = attr.m_lstSprite[6];
        m_RewardIcon8 = attr.m_lstSprite[7];

        List<UIButton> btns =attr.m_lstUIButton;
        btns[0].onClick.Add(new EventDelegate(OnClickClose));
        btns[1].onClick.Add(new EventDelegate(OnClickInfo));
        btns[2].onClick.Add(new EventDelegate(OnClickDraw));
        btns[3].onClick.Add(new EventDelegate(OnClickStop));
        btns[4].onClick.Add(new EventDelegate(OnClickRecharge));
        btns[5].onClick.Add(new EventDelegate(OnClickRecord));
        btns[6].onClick.Add(new EventDelegate(OnClickClosePanel));

        m_Recharge = btns[4];
    }

    /// <summary>
    /// The controls must be wired before OnEnable runs, because OnEnable writes the money labels
    /// and hides the row templates.
    /// </summary>
    public override void Awake()
    {
        InitInspector();

        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        if (itemRoot02 == null)
        {
            itemRoot02 = UIManager.CreateEmptyNode(gameObject);
        }

        OnEnable();
    }

    #endregion 初始化

    #region 生命周期

    public override void OnEnable()
    {
        // Handlers are registered before the sync request goes out, so the reply has a receiver.
        CEventManager.Instance.RegisterEvent<GC_JuBaoPen_Ret>(EEventType.Event_JuBaoPen_SyncData, OnEvent_JuBaoPen_SyncData);
        CEventManager.Instance.RegisterEvent<GC_JuBaoPen_Ret>(EEventType.Event_JuBaoPen_DrawResult, OnEvent_JuBaoPen_DrawResult);
        CEventManager.Instance.RegisterEvent<GC_JuBaoPenGrandPrize_Ret>(EEventType.Event_JuBaoPen_GlobalList, OnEvent_JuBaoPen_GlobalList);

        m_BindYuanBaoValue.text = GetMoneyCountStr(MONEYTYPE.MONEYTYPE_BINDINGYUANBAO);
        m_YuanBaoValue.text = GetMoneyCountStr(MONEYTYPE.MONEYTYPE_YUANBAO);

        // The templates stay hidden so that only their clones show in the lists.
        m_RecordItem.SetActive(false);
        m_PersonalRecordItem.SetActive(false);

        CG_JuBaoPen_Ask askMsg = new CG_JuBaoPen_Ask();
        askMsg.Action = 0;
        NetworkSystem.Instance.SendMessage(askMsg);
        m_Group = GameManager.gameManager.PlayerDataPool.JuBaoPenData.Group;
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<GC_JuBaoPen_Ret>(EEventType.Event_JuBaoPen_SyncData, OnEvent_JuBaoPen_SyncData);
        CEventManager.Instance.UnRegisterEvent<GC_JuBaoPen_Ret>(EEventType.Event_JuBaoPen_DrawResult, OnEvent_JuBaoPen_DrawResult);
        CEventManager.Instance.UnRegisterEvent<GC_JuBaoPenGrandPrize_Ret>(EEventType.Event_JuBaoPen_GlobalList, OnEvent_JuBaoPen_GlobalList);
    }

    public override void OnDestroy()
    {
    }

    #endregion

    #region 按键

    private void OnClickClose()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);

        // The UI id to close is picked by whether the optional fifteenth label was found.
        int uiId = (m_NowCount == null ? 804 : 805);
        UIManager.CloseUI(uiId);
    }

    private void OnClickInfo()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // The configured pen id picks the title and body strings: 2400 selects one pair and any
        // other id selects the other.
        string title = StrDictionary.GetClientDictionaryString(GameManager.gameManager.ServerCfg.JuBaoPenId == 2400 ? 194202 : 194211);
        HelpTipsUI.OpenWaitBox(
            StrDictionary.GetClientDictionaryString(GameManager.gameManager.ServerCfg.JuBaoPenId == 2400 ? 194203 : 194212),
            title,
            NGUIText.Alignment.Left);
    }

    private void OnClickDraw()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22012);

        if (this.isMoving)
        {
            LogModule.DebugLog("isMoving=true");
            return;
        }

        // Multiplying by 10000 turns a millisecond count into 100-nanosecond DateTime ticks.
        DateTime now = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        TimeSpan dis = GameManager.gameManager.ServerCfg.JuBaoPenEndTime - now;
        if (dis.TotalSeconds < 0)
        {
            MessageTipManager.ShowTips(2002405);
            return;
        }
        //没有次数
        int itemCount = 6;
        for (int i = 1; i <= 6; i++)
        {
            int id = (m_Group + 1) * 100 + i;
            var data = FB_JuBaoPenTreasureProvider.Instance.GetDataById(id);
            if (data.Recharge > GameManager.gameManager.PlayerDataPool.JuBaoPenData.RechargeYuanBao)
            {
                itemCount = i - 1;
                break;
            }
        }

        // Draws left = unlocked tiers minus draws already used; only an exact zero stops the
        // request here.
        if (Math.Min(6, itemCount) - GameManager.gameManager.PlayerDataPool.JuBaoPenData.DrawTimes == 0)
        {
            MessageTipManager.ShowTips(194201);
            return;
        }

        //钱不够
        int index = m_Ret.Data.DrawTimes+1;
        int id0 = (m_Group + 1) * 100 + index;
        int cost = FB_JuBaoPenTreasureProvider.Instance.GetDataById(id0).Cost;
        long curCount = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType((int)MONEYTYPE.MONEYTYPE_YUANBAO);
        if (cost > curCount)
        {
            MessageTipManager.ShowTips(2010711);
            return;
        }

        //开奖
        CG_JuBaoPen_Ask msg = new CG_JuBaoPen_Ask();
        msg.Action = 1;
        NetworkSystem.Instance.SendMessage(msg);
    }

    private void OnClickStop()
    {
    }

    private void OnClickRecord()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        if (m_isShowingRecordPanel)
        {
            return;
        }
        m_isShowingRecordPanel = true;
        UIAnimationUtil.AddPopUIAnimation(1, m_PersonalRecordPanel, false);
        UpdatePersonalRecordList();
    }

    private void OnClickRecharge()
    {
      // Opens UI 309 with a callback that does nothing.
      UIManager.ShowUI(309, new UILoadTask.OnOpenUIDelegate((bool bSync, object[] vParam)=> { }));
    }

    private void OnClickClosePanel()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);

        // The flag is cleared at once, while the panel itself is only deactivated in the callback
        // after the close animation.
        UIAnimationUtil.CommonCloseUI(m_PersonalRecordPanel, OnCloseRecordPanel);
        m_isShowingRecordPanel = false;
    }

    private void OnCloseRecordPanel()
    {
        m_PersonalRecordPanel.SetActive(false);
    }

    /// <summary>
    /// Thresholds are tested from largest to smallest, and each branch formats a quotient with a
    /// Utils format string. For example, 150,000,000 divided by 100,000,000 gives 1 with Utils.Yi.
    /// The last branch triggers at 1,000,000 or more but divides by 10,000, so 2,345,678 shows as
    /// 234 with Utils.Wan. Smaller amounts are printed in full.
    /// </summary>
    private string GetMoneyCountStr(MONEYTYPE eMoney)
    {
        long moneyCount = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType((int)eMoney);
        long moneyWanYi = moneyCount / 10000000000000000L;

        if (moneyWanYi > 0)
        {
            moneyWanYi = moneyCount / 10000000000000000L;
            return string.Format(Utils.YiYi, moneyWanYi);
        }

        long moneyYi = moneyCount / 1000000000000L;
        if (moneyYi > 0)
        {
            moneyYi = moneyCount / 1000000000000L;
            return string.Format(Utils.WanYi, moneyYi);
        }

        long moneyWan = moneyCount / 100000000L;
        if (moneyWan > 0)
        {
            moneyWan = moneyCount / 100000000L;
            return string.Format(Utils.Yi, moneyWan);
        }

        long moneyTenThousand = moneyCount / 1000000L;
        if (moneyTenThousand > 0)
        {
            moneyTenThousand = moneyCount / 10000L;
            return string.Format(Utils.Wan, moneyTenThousand);
        }

        return moneyCount.ToString();
    }

    #endregion
    
    #region 更新列表
    /// <summary>
    /// Rebuilds the personal list from m_Ret. Each record's Time is used directly as DateTime
    /// ticks, and each line uses the main player's own role name.
    /// </summary>
    private void UpdatePersonalRecordList()
    {
        //整理
        NGUITools.HideChildren(m_PersonalRecordGrid, itemRoot02, 0);

        //写入
        List<SMDDrawPrizeRecord> recordList = m_Ret.Data.Records;
        if (recordList == null || (recordList != null && recordList.Count == 0))
        {
            //没有记录
            m_NoRecord.SetActive(true);
        }
        else
        {
            m_NoRecord.SetActive(false);
            for (int i = 0; i < recordList.Count; i++)
            {
                GameObject recordObj =  NGUITools.GetChild(m_PersonalRecordGrid, itemRoot02,m_PersonalRecordItem);
                recordObj.transform.Find("Label").gameObject.GetComponent<UILabel>().text =new DateTime(recordList[i].Time).ToString();
                // Prize is shown both as Prize*0.01 and as Cost*Prize/100 with integer division.
                // For example, cost 100 and prize 250 give 2.5 and 250; cost 3 and prize 150 give
                // 1.5 and 4, because 450/100 is truncated.
                recordObj.transform.Find("Label (1)").gameObject.GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(194204, Singleton<ObjManager>.Instance.MainPlayer.BaseAttr.RoleName, recordList[i].Cost, recordList[i].Prize*0.01f, recordList[i].Cost * recordList[i].Prize / 100);
            }

            m_PersonalRecordGrid.Reposition();
            m_PersonalRecordScrollView.ResetPosition();
        }
    }

    /// <summary>
    /// Uses the same line format as the personal list, but with each record's own Name. It shares
    /// m_NoRecord with the personal list, so whichever list refreshes last decides whether that
    /// marker shows.
    /// </summary>
    private void UpdateRecordList(GC_JuBaoPenGrandPrize_Ret ret)
    {
        List<SMDJuBaoPenPrizeRecord> recordList = ret.Records;

        //整理
        NGUITools.HideChildren(m_RecordGrid, itemRoot01, 0);

        //写入
        if (recordList == null || (recordList != null && recordList.Count == 0))
        {
            //没有记录
            m_NoRecord.SetActive(true);
        }
        else
        {
            m_NoRecord.SetActive(false);
            for (int i = 0; i < recordList.Count; i++)
            {
               GameObject p =  NGUITools.GetChild(m_RecordGrid, itemRoot01, m_RecordItem);
               p.GetComponent<UILabel>().text =StrDictionary.GetClientDictionaryString(194204,recordList[i].Name,recordList[i].Cost,recordList[i].Prize*0.01f,recordList[i].Cost*recordList[i].Prize/100);
            }
            m_RecordGrid.Reposition();
            m_RecordScrollView.ResetPosition();
        }
    }
    #endregion 更新列表

    #region 开奖效果

    /// <summary>
    /// Finds the position of the drawn multiplier value in the current tier's TimesList and turns
    /// it into a wheel slot. It then tweens the wheel to that slot and locks drawing until
    /// EndRotateTable.
    /// </summary>
    private void BeginRotateTable(int times)
    {
        //结果
        int index = Math.Min(6, m_Ret.Data.DrawTimes + 1);
        int id = (m_Group + 1) * 100 + index;
        FB_JuBaoPenTreasure data = FB_JuBaoPenTreasureProvider.Instance.GetDataById(id);
        List<int> timesList = FBTools.GetListInt(data.GetTimesList, data.TimesListLength);

        // If the value is not in the list, the wheel stops on the slot that shows list position 0.
        int resultIndex = 0;
        for (int i = 0; i < timesList.Count; i++)
        {
            if (timesList[i] == times)
            {
                resultIndex = i;
                break;
            }
        }

        // Reverse lookup through TimesListIndex. For example, list position 4 sits at
        // TimesListIndex[2], so the wheel stops at slot 2.
        for (int i = 0; i < TimesListIndex.Length; i++)
        {
            if (TimesListIndex[i] == resultIndex)
            {
                resultIndex = i;
                break;
            }
        }

        //动画
        m_TurnTableTR.to.z = -720 - (8 - resultIndex) * 45;
        m_TurnTableTR.duration = 2f;
        m_TurnTableTR.ResetToBeginning();
        m_TurnTableTR.PlayForward();
        m_TurnTableTR.SetOnFinished(EndRotateTable);

        m_CurTableIndex = resultIndex;

        //UI
        m_DrawingEffect.SetActive(false);
        m_CanDrawEffect.SetActive(false);
        m_DrawingEffect.SetActive(true);

        //开始动画，禁止点击按钮
        isMoving = true;
    }

    /// <summary>
    /// Tween finish callback. It unlocks drawing, recomputes whether any draws are left for the
    /// ready effect, refreshes both money labels and shows the pending yuanbao gain.
    /// </summary>
    private void EndRotateTable()
    {
        isMoving = false;

        //按鈕开启
        int itemCount = 6;
        for (int i = 1; i <= 6; i++)
        {
            int id = (m_Group + 1) * 100 + i;
            var data = FB_JuBaoPenTreasureProvider.Instance.GetDataById(id);
            if (data.Recharge > GameManager.gameManager.PlayerDataPool.JuBaoPenData.RechargeYuanBao)
            {
                itemCount = i - 1;
                break;
            }
        }

        // This is the same count as in OnClickDraw: unlocked tiers minus draws used.
        int canPlayCountIndex = Math.Min(6, itemCount) - GameManager.gameManager.PlayerDataPool.JuBaoPenData.DrawTimes;
        m_CanDrawEffect.SetActive(canPlayCountIndex > 0);
        m_DrawingEffect.SetActive(false);
        //货币更新
        m_BindYuanBaoValue.text = GetMoneyCountStr(MONEYTYPE.MONEYTYPE_BINDINGYUANBAO);
        m_YuanBaoValue.text = GetMoneyCountStr(MONEYTYPE.MONEYTYPE_YUANBAO);
        //飘字
        if (GameManager.gameManager.PlayerDataPool.JuBaoPenShowMoneyCount > 0)
        {
            MessageTipManager.ShowMoneyTips(Utils.GetMoneyName(MONEYTYPE.MONEYTYPE_YUANBAO), Utils.GetMoneyIcon(MONEYTYPE.MONEYTYPE_YUANBAO), 7, GameManager.gameManager.PlayerDataPool.JuBaoPenShowMoneyCount);
            // Cleared after the tip is shown, so each gain floats only once.
            GameManager.gameManager.PlayerDataPool.JuBaoPenShowMoneyCount = 0;
        }
    }
    #endregion

    #region EVENT

    /// <summary>
    /// Stores the reply, then rebuilds every figure from tier rows (m_Group+1)*100+1 through +6.
    /// </summary>
    private void OnEvent_JuBaoPen_SyncData(GC_JuBaoPen_Ret ret)
    {
        m_Ret = ret;
        m_Group = GameManager.gameManager.PlayerDataPool.JuBaoPenData.Group;

        //整理1.本次次数 2.本次消耗  3.累积充值  4.大奖次数
        int index = Math.Min(6, ret.Data.DrawTimes + 1);
        int id = (m_Group + 1) * 100 + index;
        //1.本次消耗
        m_Cost.text = FB_JuBaoPenTreasureProvider.Instance.GetDataById(id).Cost.ToString();
        //2.累积充值
        m_MoneyNum.text = StrDictionary.GetClientDictionaryString(194205, ret.Data.RechargeYuanBao);
        //3.大奖次数
        int itemCount = 6;
        // Stays 0 when every threshold is already met; otherwise it is the gap to the first unmet
        // threshold.
        int nextRechargeYuanbao = 0;
        for (int i = 1; i <= 6; i++)
        {
            int id2 = (m_Group + 1) * 100 + i;
            int rechargeYuanBao = FB_JuBaoPenTreasureProvider.Instance.GetDataById(id2).Recharge;
            if (rechargeYuanBao > ret.Data.RechargeYuanBao)
            {
                itemCount = i - 1;
                nextRechargeYuanbao = rechargeYuanBao - ret.Data.RechargeYuanBao;
                break;
            }
        }
        int canGetCount = Math.Min(6, itemCount) - ret.Data.DrawTimes;
        // The second value is the number of draws still locked behind recharge. For example, with
        // 3 tiers unlocked and 1 draw used, canGetCount is 2 and 6-1-2 = 3 are locked.
        m_CountNum.text = StrDictionary.GetClientDictionaryString(194206,canGetCount,6-ret.Data.DrawTimes-canGetCount);
        int maxRecharge = FB_JuBaoPenTreasureProvider.Instance.GetDataById((m_Group + 1) * 100 + 6).Recharge;
        // The recharge hint shows while draws remain and the total is below the tier 6 threshold.
        // Pen id 2400 also moves the money and count labels between two fixed layouts, while other
        // ids only swap the hint text.
        if (ret.Data.DrawTimes < 6 && ret.Data.RechargeYuanBao < maxRecharge)
        {
            if (GameManager.gameManager.ServerCfg.JuBaoPenId == 2400)
            {
                m_PayDesc.text = StrDictionary.GetClientDictionaryString(194207, nextRechargeYuanbao);
                m_PayDesc.gameObject.SetActive(true);
                m_MoneyNum.transform.localPosition = new Vector3(51f, 149f, 0);
                m_CountNum.transform.localPosition = new Vector3(591f, 152f, 0);
            }
            else
            {
                m_PayDesc.text = StrDictionary.GetClientDictionaryString(194215, nextRechargeYuanbao, 6 - ret.Data.DrawTimes - canGetCount);
                m_PayDesc.gameObject.SetActive(true);
            }
        }
        else
        {
            if (GameManager.gameManager.ServerCfg.JuBaoPenId == 2400)
            {
                m_PayDesc.gameObject.SetActive(false);
                m_MoneyNum.transform.localPosition = new Vector3(51f, 115f, 0);
                m_CountNum.transform.localPosition = new Vector3(591f, 127f, 0);
            }
            else
            {
                m_PayDesc.text = StrDictionary.GetClientDictionaryString(194216);
                m_PayDesc.gameObject.SetActive(true);
            }
        }

        //概率开启
        string moneyName = StrDictionary.GetClientDictionaryString(60000008);

        // Slot k takes TimesList[TimesListIndex[k]] from the current tier and shows it divided by
        // 100 plus the currency name.
        m_Times1.text = (FB_JuBaoPenTreasureProvider.Instance.GetDataById(id).GetTimesList(TimesListIndex[0]) * 0.01f).ToString() + moneyName;
        m_Times2.text = (FB_JuBaoPenTreasureProvider.Instance.GetDataById(id).GetTimesList(TimesListIndex[1]) * 0.01f).ToString() + moneyName;
        m_Times3.text = (FB_JuBaoPenTreasureProvider.Instance.GetDataById(id).GetTimesList(TimesListIndex[2]) * 0.01f).ToString() + moneyName;
        m_Times4.text = (FB_JuBaoPenTreasureProvider.Instance.GetDataById(id).GetTimesList(TimesListIndex[3]) * 0.01f).ToString() + moneyName;
        m_Times5.text = (FB_JuBaoPenTreasureProvider.Instance.GetDataById(id).GetTimesList(TimesListIndex[4]) * 0.01f).ToString() + moneyName;
        m_Times6.text = (FB_JuBaoPenTreasureProvider.Instance.GetDataById(id).GetTimesList(TimesListIndex[5]) * 0.01f).ToString() + moneyName;
        m_Times7.text = (FB_JuBaoPenTreasureProvider.Instance.GetDataById(id).GetTimesList(TimesListIndex[6]) * 0.01f).ToString() + moneyName;
        m_Times8.text = (FB_JuBaoPenTreasureProvider.Instance.GetDataById(id).GetTimesList(TimesListIndex[7]) * 0.01f).ToString() + moneyName;

        //充值按钮
        m_DrawingEffect.SetActive(false);
        m_CanDrawEffect.SetActive(canGetCount > 0);
        // The recharge button uses the same condition as the hint.
        m_Recharge.gameObject.SetActive(ret.Data.DrawTimes < 6 && ret.Data.RechargeYuanBao < maxRecharge);

        if (GameManager.gameManager.ServerCfg.JuBaoPenId == 2401)
        {
            // Only pen id 2401 writes m_NowCount, which exists only when the fifteenth label slot
            // was present.
            m_NowCount.text = StrDictionary.GetClientDictionaryString(194214, canGetCount);
        }

    }

    private void OnEvent_JuBaoPen_DrawResult(GC_JuBaoPen_Ret ret)
    {
        // The sync runs first so m_Ret and m_Group are current before the wheel reads them, and
        // then the reply's prize value drives the spin.
        OnEvent_JuBaoPen_SyncData(ret);
        BeginRotateTable(ret.Draw.Prize);
    }

    private void OnEvent_JuBaoPen_GlobalList(GC_JuBaoPenGrandPrize_Ret ret)
    {
        UpdateRecordList(ret);
    }
    #endregion

}

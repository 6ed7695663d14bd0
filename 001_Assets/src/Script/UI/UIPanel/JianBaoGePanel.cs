/*
 * Drives the 鉴宝阁 panel from server state: on enable it sends a `CG_JianBaoGe_Ask` with
 * `RequestType` -1 and subscribes to `Event_JianBaoGe`, and that event rebuilds the panel just as
 * the first show does. `SetLeftInfo` and `SetRightInfo` both look up the `FB_SYHJianBaoGe` row
 * whose id is stored in the mission data `MISSIONDATA_ITEM_SYHJIANBAOGE`. The left side shows the
 * fake-object model, a progress slider and the single and multi request slots with their cost item
 * or money price; the right side shows the prize grid. `Update` redraws a countdown to
 * `ServerCfg.JianBaoGeEndTime`, but only when its seconds component changes. The one/ten buttons
 * store the request count in the static `m_JianBaoNum` before the static `OnClickOK` sends it,
 * either straight away or from a confirmation box.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Games.GlobeDefine;
using Shark;
using Games.Scene;
using Games.Item;
using Games.LogicObj;
using Shark.net;
using ScrollRectHelper;
using Games.FakeObject;
using UnityEngine.UI;
using System.Text;

/// <summary>
/// 鉴宝阁UI
/// </summary>
public class JianBaoGePanel : ComponentBase
{
    /// <summary>
    /// Seconds component of the countdown last written to `m_Time`; starting at -1 makes the first
    /// `SetTimeInfo` call draw, unless the span's seconds also happen to be -1.
    /// </summary>
    private System.Int32 m_LastSecond = -1;
    private UITexture m_FakeTexture;
    private UILabel m_Time;
    private UISlider m_Slider;
    private GameObject m_Hit;
    private UILabel m_Count;
    private UILabel m_Tip;
    private UILabel m_OneName;
    private GameObject m_OneItem;
    private UIItemCtrl m_OneItemCtrl;
    private UILabel m_OneNum;
    private GameObject m_OnePrice;
    private UISprite m_OneType;
    private UILabel m_OneCost;
    private UILabel m_TenName;
    private GameObject m_TenItem;
    private UIItemCtrl m_TenItemCtrl;
    private UILabel m_TenNum;
    private GameObject m_TenPrice;
    private UISprite m_TenType;
    private UILabel m_TenCost;
    private GameObject m_BigItem;
    private UIItemCtrl m_BigItemCtrl;
    private UIScrollView m_SV;
    private UIGrid m_Grid;
    private GameObject m_ItemObj;
    private FakeObject m_FakeObj;
    /// <summary>
    /// Result of `GetBitNumOfItemShowTypeList(2201)`, passed to every `ChangeItem` call on this
    /// panel.
    /// </summary>
    private Int32 m_BitNum;
    /// <summary>
    /// Empty node created under this panel, passed with `m_Grid` to `NGUITools.HideChildren` and
    /// `GetChild` whenever the prize grid is rebuilt.
    /// </summary>
    private GameObject m_ItemRoot01;
    private MissionContainer m_Missions { get { return GameManager.gameManager.MissionManager.Missions; } }
    /// <summary>
    /// Static so that the static `OnClickOK`, used as the message-box callback, can read the count
    /// chosen by the last button press; `JianBaoGeTip` keeps its own separate copy.
    /// </summary>
    private static Int32 m_JianBaoNum;

    //初始化参数
    private void InitVariables()
    {
        m_LastSecond = -1;
        m_FakeObj = new FakeObject();
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(2201);

        m_ItemRoot01 = UIManager.CreateEmptyNode(gameObject);

        m_JianBaoNum = 1;

        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    //初始化组件对象引用
    private void InitInspector()
    {
        AttributeList attributeList = GetAttrList();
        List<GameObject> listGameObj = attributeList.m_lstGameObj;
        List<UILabel> listLabel = attributeList.m_lstLabel;
        List<UIButton> listUIButton = attributeList.m_lstUIButton;

        // Indexes follow the prefab's attribute list; the two money-type sprites sit at 20 and 21,
        // after the other entries.
        m_FakeTexture = listGameObj[0].GetComponent<UITexture>();
        // Shows the fake-object camera's render target, so the model set up in `SetLeftInfo`
        // appears inside this texture.
        m_FakeTexture.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;

        m_Time = listGameObj[1].GetComponent<UILabel>();
        m_Slider = listGameObj[2].GetComponent<UISlider>();
        m_Hit = listGameObj[3];
        m_Count = listGameObj[4].GetComponent<UILabel>();
        m_Tip = listGameObj[5].GetComponent<UILabel>();

        m_OneName = listGameObj[6].GetComponent<UILabel>();
        m_OneItem = listGameObj[7];
        m_OneItemCtrl = CheckAndAddComp<UIItemCtrl>(m_OneItem);
        m_OneItem.GetComponent<UIButton>().onClick.Add(new EventDelegate(m_OneItemCtrl.NoneBtnOnClick));
        m_OneNum = listGameObj[8].GetComponent<UILabel>();
        m_OnePrice = listGameObj[9];
        m_OneType = listGameObj[20].GetComponent<UISprite>();
        m_OneCost = listGameObj[10].GetComponent<UILabel>();

        m_TenName = listGameObj[11].GetComponent<UILabel>();
        m_TenItem = listGameObj[12];
        m_TenItemCtrl = CheckAndAddComp<UIItemCtrl>(m_TenItem);
        m_TenItem.GetComponent<UIButton>().onClick.Add(new EventDelegate(m_TenItemCtrl.NoneBtnOnClick));
        m_TenNum = listGameObj[13].GetComponent<UILabel>();
        m_TenPrice = listGameObj[14];
        m_TenType = listGameObj[21].GetComponent<UISprite>();
        m_TenCost = listGameObj[15].GetComponent<UILabel>();

        m_BigItem = listGameObj[16];
        m_BigItemCtrl = CheckAndAddComp<UIItemCtrl>(m_BigItem);
        m_BigItem.GetComponent<UIButton>().onClick.Add(new EventDelegate(m_BigItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath));

        m_SV = listGameObj[17].GetComponent<UIScrollView>();
        m_Grid = listGameObj[18].GetComponent<UIGrid>();
        m_ItemObj = listGameObj[19];

        listUIButton[0].onClick.Add(new EventDelegate(OnCloseBtnClick));
        listUIButton[1].onClick.Add(new EventDelegate(OnOneBtnClick));
        listUIButton[2].onClick.Add(new EventDelegate(OnTenBtnClick));
    }


    /// <summary>
    /// Variables must exist before `InitInspector` wires them; `OnEnable` and `Start` are then
    /// called by hand, so the state request is sent and the first build is done during `Awake`.
    /// </summary>
    public override void Awake()
    {
        this.InitVariables();
        this.InitInspector();

        OnEnable();
        Start();
    }

    void Start()
    {
        OnShow();
    }

    public override void OnEnable()
    {
        // Asks the server for the current state; the reply is expected to arrive as
        // `Event_JianBaoGe`, which calls `UpdatePanelInfo`.
        GetMsg();

        CEventManager.Instance.RegisterEvent(EEventType.Event_JianBaoGe, UpdatePanelInfo);
    }

    public override void Update()
    {
        SetTimeInfo();
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_JianBaoGe, UpdatePanelInfo);
    }

    void Dispose()
    {
        if (m_FakeObj != null)
        {
            m_FakeObj.HideFakeObj(true);
        }
    }

    /// <summary>
    /// Hides the fake object first, then unregisters the event handler through `OnDisable`.
    /// </summary>
    public override void OnDestroy()
    {
        Dispose();
        OnDisable();
    }

    public void OnShow()
    {
        SetLeftInfo();

        SetRightInfo();
    }

    public void OnHide()
    {

    }

    private void SetLeftInfo()
    {
        // The mission data value is the row id; every handler in this class repeats this lookup
        // rather than caching the row, so each one reads the current value.
        Int32 itemIndex = m_Missions.GetMissionDataById(EMissionDataId.MISSIONDATA_ITEM_SYHJIANBAOGE);
        FB_SYHJianBaoGe fB_SYHJianBaoGe = FB_SYHJianBaoGeProvider.Instance.GetDataById(itemIndex);
        if (fB_SYHJianBaoGe == null)
        {
            MessageTipManager.ShowTips(StringUtility.Contact(itemIndex, " 该ID在SYHJianBaoGe中未配置，通知策划人员"));
            LogModule.ErrorLog(StringUtility.Contact(itemIndex, " 该ID在SYHJianBaoGe中未配置，通知策划人员"));
            return;
        }
        LogModule.DebugLog("=====SYHJianBaoGe===============" + fB_SYHJianBaoGe.ID);

        //物象
        if (m_FakeObj.FakeObjectById == null || m_FakeObj.FakeObjectById.Id != fB_SYHJianBaoGe.FakeObjId)
        {
            m_FakeObj.initFakeObject(fB_SYHJianBaoGe.FakeObjId, GameManager.gameManager.ActiveScene.FakeObjTrans, GameDefine_Globe.EFakeObjType.MainPlayer);
        }
        else
        {
            m_FakeObj.ShowFakeObj();
        }

        //进度
        Int32 MaxTime = fB_SYHJianBaoGe.MaxTime - 1;
        Int32 haveGetTime = m_Missions.GetMissionDataById(EMissionDataId.MISSIONDATA_ITEM_JIANBAOGE);
        float progressValue = haveGetTime * 1f / MaxTime;
        m_Slider.value = progressValue;

        //完成
        if (MaxTime == haveGetTime)
        {
            m_Hit.SetActive(true);
        }
        else
        {
            m_Hit.SetActive(false);
        }

        //剩余
        UIManager.SetLabel(m_Count, StrDictionary.GetClientDictionaryString(30212003, fB_SYHJianBaoGe.MaxTime - haveGetTime));
        // The remaining-count label uses the full `MaxTime`, so the same example shows 10 - 4 = 6.
        UIManager.SetLabel(m_Tip, StrDictionary.GetClientDictionaryString(30212006));

        // The shop row supplies the money type and unit price used when the bag lacks the cost
        // item; if it is missing, both request slots are left unchanged.
        FB_ShopItem fB_ShopItem = FB_ShopItemProvider.Instance.GetDataById(fB_SYHJianBaoGe.ShopItemId);
        if (fB_ShopItem == null)
        {
            MessageTipManager.ShowTips(StringUtility.Contact(fB_SYHJianBaoGe.ShopItemId, " 该ID在ShopItem表中未配置，通知策划人员"));
            LogModule.ErrorLog(StringUtility.Contact(fB_SYHJianBaoGe.ShopItemId, " 该ID在ShopItem表中未配置，通知策划人员"));
            return;
        }
        MONEYTYPE costType = (MONEYTYPE)fB_ShopItem.GoldType;
        Int32 costMoney = fB_ShopItem.PayGold;

        //一次
        UIManager.SetLabel(m_OneName, StrDictionary.GetClientDictionaryString(30212000, 1));
        // One `CItem` for the cost item is shared by both the single and the multi slot.
        CItem cItem = new CItem();
        cItem.ItemId = fB_SYHJianBaoGe.CostItem;
        cItem.ItemCount = 1;
        m_OneItemCtrl.ChangeItem(cItem, m_BitNum);
        m_OneItemCtrl.ClearQualityEffect();
        Int32 itemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(fB_SYHJianBaoGe.CostItem);
        // The count label's NGUI colour tag depends on whether the bag already holds enough; the
        // money price is shown only when it does not.
        if (itemCount >= 1)
        {
            UIManager.SetLabel(m_OneNum, StringUtility.Contact("[1b7f27ff]", 1));
            m_OnePrice.SetActive(false);
        }
        else
        {
            UIManager.SetLabel(m_OneNum, StringUtility.Contact("[bc1523ff]", 1));
            m_OnePrice.SetActive(true);
            UIManager.SetSprite(m_OneType, Utils.GetMoneyIcon(costType));
            UIManager.SetLabel(m_OneCost, costMoney.ToString());
        }

        //十次
        UIManager.SetLabel(m_TenName, StrDictionary.GetClientDictionaryString(30212000, fB_SYHJianBaoGe.BuyManyTime));
        m_TenItemCtrl.ChangeItem(cItem, m_BitNum);
        m_TenItemCtrl.ClearQualityEffect();
        if (itemCount >= fB_SYHJianBaoGe.BuyManyTime)
        {
            UIManager.SetLabel(m_TenNum, StringUtility.Contact("[1b7f27ff]", fB_SYHJianBaoGe.BuyManyTime));
            m_TenPrice.SetActive(false);
        }
        else
        {
            UIManager.SetLabel(m_TenNum, StringUtility.Contact("[bc1523ff]", fB_SYHJianBaoGe.BuyManyTime));
            m_TenPrice.SetActive(true);
            UIManager.SetSprite(m_TenType, Utils.GetMoneyIcon(costType));
            // Only the shortfall is priced: with `BuyManyTime` 10, 3 in the bag and `PayGold` 20,
            // the label reads 20 × (10 - 3) = 140.
            UIManager.SetLabel(m_TenCost, (costMoney * (fB_SYHJianBaoGe.BuyManyTime - itemCount)).ToString());
        }
    }

    private void SetTimeInfo()
    {
        // `CurServerTime` × 10000 is turned into `DateTime` ticks (100 ns each), which treats the
        // server time as milliseconds; `left` is the span until the end time.
        var left = GameManager.gameManager.ServerCfg.JianBaoGeEndTime - new DateTime(ServerTimeHelper.CurServerTime * 10000L);
        // Redraws once per change of the seconds component; after the end time the span goes
        // negative, and values below -1 stop further redraws.
        if (m_LastSecond != left.Seconds && left.Seconds > -2)
        {
            StringBuilder sb = MyStrBuilder.Get();
            // The largest nonzero unit picks the format: 1 day 2 h 5 m shows days, hours and
            // minutes; 40 m 7 s shows minutes and seconds.
            if (left.Days > 0)
            {
                sb.Append(left.Days);
                sb.Append(Utils.Day);
                sb.Append(left.Hours);
                sb.Append(Utils.Hour);
                sb.Append(left.Minutes);
                sb.Append(Utils.Minute);
            }
            else if (left.Hours > 0)
            {
                sb.Append(left.Hours);
                sb.Append(Utils.Hour);
                sb.Append(left.Minutes);
                sb.Append(Utils.Minute);
                sb.Append(left.Seconds);
                sb.Append(Utils.Second);
            }
            else if (left.Minutes > 0)
            {
                sb.Append(left.Minutes);
                sb.Append(Utils.Minute);
                sb.Append(left.Seconds);
                sb.Append(Utils.Second);
            }
            else if (left.Seconds >= 0)
            {
                sb.Append(left.Seconds);
                sb.Append(Utils.Second);
            }
            else if (left.Seconds == -1)
            {
                sb.Append(StrDictionary.GetClientDictionaryString(34615));
            }
            var str = sb.ToString();
            // The pooled builder is returned only after its text has been copied out by
            // `ToString`.
            MyStrBuilder.Recycle(sb);
            m_Time.text = StrDictionary.GetClientDictionaryString(30212008, str);

            m_LastSecond = left.Seconds;
        }
    }

    private void SetRightInfo()
    {
        Int32 itemIndex = m_Missions.GetMissionDataById(EMissionDataId.MISSIONDATA_ITEM_SYHJIANBAOGE);
        FB_SYHJianBaoGe fB_SYHJianBaoGe = FB_SYHJianBaoGeProvider.Instance.GetDataById(itemIndex);
        if (fB_SYHJianBaoGe == null)
        {
            MessageTipManager.ShowTips(StringUtility.Contact(itemIndex, " 该ID在SYHJianBaoGe中未配置，通知策划人员"));
            LogModule.ErrorLog(StringUtility.Contact(itemIndex, " 该ID在SYHJianBaoGe中未配置，通知策划人员"));
            return;
        }

        //大奖励
        CItem cItem = new CItem();
        // Entry 0 of the configured item list is the big prize; the grid loop below starts at 1 so
        // it is not shown twice.
        cItem.ItemId = fB_SYHJianBaoGe.GetItemIdList(0);
        cItem.ItemCount = fB_SYHJianBaoGe.GetItemNumList(0);
        m_BigItemCtrl.ChangeItem(cItem, m_BitNum);
        LogModule.DebugLog("=====鉴宝阁=大奖=====" + cItem.ItemId + "==名字==" + cItem.GetName());

        //奖励
        NGUITools.HideChildren(m_Grid, m_ItemRoot01);

        for (int i = 1; i < fB_SYHJianBaoGe.ItemIdListLength; i++)
        {
            // Negative item ids are skipped, so configured slots can be left empty.
            if (fB_SYHJianBaoGe.GetItemIdList(i) >= 0)
            {
                CItem citem = new CItem();
                citem.ItemId = fB_SYHJianBaoGe.GetItemIdList(i);
                citem.ItemCount = fB_SYHJianBaoGe.GetItemNumList(i);

                // Fetches a child under the grid, built from the `m_ItemObj` template and tied to
                // `m_ItemRoot01`; it is activated below because `HideChildren` hid it.
                GameObject item = NGUITools.GetChild(m_Grid.gameObject, m_ItemRoot01, m_ItemObj);
                UIItemCtrl UIItemCtrl = CheckAndAddComp<UIItemCtrl>(item);
                UIItemCtrl.gameObject.SetActive(true);
                UIItemCtrl.ChangeItem(citem, m_BitNum);
                UIItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
            }
        }
        // The grid is repositioned once, after all children are filled.
        m_Grid.Reposition();
    }

    /// <summary>
    /// Handler for `Event_JianBaoGe`; runs the same two builders as `OnShow`.
    /// </summary>
    private void UpdatePanelInfo()
    {
        SetLeftInfo();

        SetRightInfo();
    }

    //关闭按钮
    public void OnCloseBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1.0f);
        UIManager.CloseUI(819, true);
    }

    private void OnOneBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1.0f);

        Int32 itemIndex = m_Missions.GetMissionDataById(EMissionDataId.MISSIONDATA_ITEM_SYHJIANBAOGE);
        FB_SYHJianBaoGe fB_SYHJianBaoGe = FB_SYHJianBaoGeProvider.Instance.GetDataById(itemIndex);
        if (fB_SYHJianBaoGe == null)
        {
            MessageTipManager.ShowTips(StringUtility.Contact(itemIndex, " 该ID在SYHJianBaoGe表中未配置，通知策划人员"));
            LogModule.ErrorLog(StringUtility.Contact(itemIndex, " 该ID在SYHJianBaoGe表中未配置，通知策划人员"));
            return;
        }

        FB_ShopItem fB_ShopItem = FB_ShopItemProvider.Instance.GetDataById(fB_SYHJianBaoGe.ShopItemId);
        if (fB_ShopItem == null)
        {
            MessageTipManager.ShowTips(StringUtility.Contact(fB_SYHJianBaoGe.ShopItemId, " 该ID在ShopItem表中未配置，通知策划人员"));
            LogModule.ErrorLog(StringUtility.Contact(fB_SYHJianBaoGe.ShopItemId, " 该ID在ShopItem表中未配置，通知策划人员"));
            return;
        }

        // The count is set before any dialog opens, because the static `OnClickOK` sends whatever
        // value this field holds when it runs.
        m_JianBaoNum = 1;
        int purchaseCount = fB_ShopItem.PayGold;
        Int32 itemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(fB_SYHJianBaoGe.CostItem);

        // Asks for confirmation only when the player has not set `JianBaoGeOption` and the bag
        // lacks the single cost item; the text shows the unit price.
        if (!GameManager.gameManager.PlayerDataPool.JianBaoGeOption && itemCount < 1)
        {
            //"重要道具提示"
            string title = StrDictionary.GetClientDictionaryString(13206);
            string content = StrDictionary.GetClientDictionaryString(30212007, purchaseCount);
            //"取消"
            string btntip = StrDictionary.GetClientDictionaryString(2471);
            // `OnClickOK` is the OK callback; the cancel callback is null.
            MessageBoxLogic.OpenOptionOkCancelBox(content, title, OnClickOK, null, btntip);

            //新界面弹出
            GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);
        }
        else
        {
            //因为领取物品
            OnClickOK(null);
        }
    }

    private void OnTenBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1.0f);

        Int32 itemIndex = m_Missions.GetMissionDataById(EMissionDataId.MISSIONDATA_ITEM_SYHJIANBAOGE);
        FB_SYHJianBaoGe fB_SYHJianBaoGe = FB_SYHJianBaoGeProvider.Instance.GetDataById(itemIndex);
        if (fB_SYHJianBaoGe == null)
        {
            MessageTipManager.ShowTips(StringUtility.Contact(itemIndex, " 该ID在SYHJianBaoGe表中未配置，通知策划人员"));
            LogModule.ErrorLog(StringUtility.Contact(itemIndex, " 该ID在SYHJianBaoGe表中未配置，通知策划人员"));
            return;
        }

        FB_ShopItem fB_ShopItem = FB_ShopItemProvider.Instance.GetDataById(fB_SYHJianBaoGe.ShopItemId);
        if (fB_ShopItem == null)
        {
            MessageTipManager.ShowTips(StringUtility.Contact(fB_SYHJianBaoGe.ShopItemId, " 该ID在ShopItem表中未配置，通知策划人员"));
            LogModule.ErrorLog(StringUtility.Contact(fB_SYHJianBaoGe.ShopItemId, " 该ID在ShopItem表中未配置，通知策划人员"));
            return;
        }

        // The multi button uses the configured `BuyManyTime` as the count sent to the server.
        m_JianBaoNum = fB_SYHJianBaoGe.BuyManyTime;
        int purchaseCount = fB_ShopItem.PayGold;
        Int32 itemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(fB_SYHJianBaoGe.CostItem);

        if (!GameManager.gameManager.PlayerDataPool.JianBaoGeOption && itemCount < fB_SYHJianBaoGe.BuyManyTime)
        {
            //"重要道具提示"
            string title = StrDictionary.GetClientDictionaryString(13206);
            // As in `SetLeftInfo`, only the missing items are priced: `PayGold` × (`BuyManyTime` -
            // items in the bag).
            string content = StrDictionary.GetClientDictionaryString(30212007, purchaseCount * (fB_SYHJianBaoGe.BuyManyTime - itemCount));
            //"取消"
            string btntip = StrDictionary.GetClientDictionaryString(2471);
            MessageBoxLogic.OpenOptionOkCancelBox(content, title, OnClickOK, null, btntip);

            //打开新界面
            GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);
        }
        else
        {
            //因为领取物品
            OnClickOK(null);
        }
    }

    //消息
    private void GetMsg()
    {
        CG_JianBaoGe_Ask mgs = new CG_JianBaoGe_Ask();
        // -1 is used as a query for the current state, unlike the positive counts sent by
        // `OnClickOK`.
        mgs.RequestType = -1;
        NetworkSystem.Instance.SendMessage(mgs);
    }

    /// <summary>
    /// A non-null `param` comes from the message box and is converted to bool and saved as
    /// `JianBaoGeOption`; once it is true, later clicks skip the dialog. The request then carries
    /// `m_JianBaoNum`.
    /// </summary>
    private static void OnClickOK(object param)
    {
        if (param != null)
        {
            //是否免提示
            bool isTip = Convert.ToBoolean(param);
            GameManager.gameManager.PlayerDataPool.JianBaoGeOption = isTip;
        }

        CG_JianBaoGe_Ask mgs = new CG_JianBaoGe_Ask();
        mgs.RequestType = m_JianBaoNum;
        NetworkSystem.Instance.SendMessage(mgs);
    }
}

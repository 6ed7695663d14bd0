/*
 * Shows a wedding scene's status panel: a per-second timer text, experience gained in the scene, a
 * daily task count, a ceremony state, and two consumable item slots with use/buy buttons. Awake
 * binds widgets by list index, then OnEnable registers five event handlers that push server values
 * into fields or labels. Update runs on the timer created in Awake; it picks the timer text from
 * the stored XiTangTime and refreshes the task count. When the ceremony flag goes from false to
 * true, a story movie is chosen from both partners' MenPai values. OnDisable and OnDestroy
 * unregister the handlers and reset the per-second guards.
 */
using System;
using System.Linq;
using UnityEngine;
using MobaFrame;
using Games.Item;
using Games.Events;
using Games.GlobeDefine;
using Games.Operation;
using Games.Map;
using GCGame;
using GCGame.Chat;
using Games.LogicObj;
using DataTable;
using Shark;

/// <summary>
/// The labels and item controls are public, but Awake overwrites them from the AttributeList, so
/// values set in the Inspector do not survive.
/// </summary>
public class MarryStageUI : ComponentBase {
    public UILabel Label_XiTang;
    public UILabel Label_Exp;
    public UILabel Label_MeiShi;
    public UILabel Label_BaiTang;
    public UILabel Label_CeHua;

    public UIItemCtrl ItemCtrl_1;
    public UIItemCtrl ItemCtrl_2;

    public UILabel m_Btn_Label_2;
    public UILabel m_Btn_Label_1;

    /// <summary>
    /// Server timestamp in milliseconds from Event_UpdateXiTangTime. While it stays 0, the span to
    /// the current time is huge, so Update shows the ≥2-minute text.
    /// </summary>
    private long XiTangTime = 0;
    private long MarrySceneExp = 0;
    /// <summary>
    /// Starts true, so a first Event_UpdateBaiTang(true) with no false before it plays no movie.
    /// Only a false-to-true change does.
    /// </summary>
    private bool BaiTang = true;
    /// <summary>
    /// Each item id is paired with a shop id, and the shop id is used only to check that a shop row
    /// exists before the shop opens.
    /// </summary>
    private const int ItemId_1 = 103051001;
    private const int ShopId_1 = 32000102;
    private const int ItemId_2 = 103051002;
    private const int ShopId_2 = 32000101;
    /// <summary>
    /// Display bit masks from Utils for the two item slots, passed to ChangeItem.
    /// </summary>
    private int m_BitNum1;
    private int m_BitNum2;

    /// <summary>
    /// Last span.Seconds value handled by Update. -1 forces the label check to run on the first
    /// tick after enable.
    /// </summary>
    private int nTime1 = -1;
    private bool m_isMoreTimeSetText = false;
    private bool m_isLittleTimeSetText = false;
    private int nTime2 = -1;
    /// <summary>
    /// Row for the wedding-day task group. If it is null, UpdateMeiShi never writes its label.
    /// </summary>
    private FB_GroupPoint vTab;

    public override void Awake()
    {
        vTab = FB_GroupPointProvider.Instance.GetDataById((int)EGroupPoint.WeddingDayAboardTasks);

        m_BitNum1 = Utils.GetBitNumOfItemShowTypeList((int)EItemOfShowType.EItemOfShowType_GTDFBMainPanelFirstItem);
        m_BitNum2 = Utils.GetBitNumOfItemShowTypeList((int)EItemOfShowType.EItemOfShowType_GTDFBMainPanelSecondItem);

        // The label list is read by position: 0–4 are the status labels, 5 is button 2's label and
        // 6 is button 1's, so the prefab's order must match.
        AttributeList mAttrList = GetAttrList();
        var LstLabel = mAttrList.m_lstLabel;
        Label_XiTang = LstLabel[0];
        Label_Exp = LstLabel[1];
        Label_MeiShi = LstLabel[2];
        Label_BaiTang = LstLabel[3];
        Label_CeHua = LstLabel[4];

        var LstGameObj = mAttrList.m_lstGameObj;
        ItemCtrl_1 = CheckAndAddComp<UIItemCtrl>(LstGameObj[0]);
        ItemCtrl_2 = CheckAndAddComp<UIItemCtrl>(LstGameObj[1]);

        m_Btn_Label_2 = LstLabel[5];
        m_Btn_Label_1 = LstLabel[6];

        var LstButton = mAttrList.m_lstUIButton;
        LstButton[0].onClick.Add(new EventDelegate(OnClick_1));
        LstButton[1].onClick.Add(new EventDelegate(OnClick_2));

        // OnEnable is called directly so the handlers are registered and the labels filled as soon
        // as the widgets are bound, before the first timer tick.
        OnEnable();

        CreateUpdateTimer(UpdateTimerType.OneThousand);
    }

    /// <summary>
    /// Registration must follow Awake's binding, because the handlers write to the bound labels.
    /// Experience is reset on every enable, so the count restarts each time the panel is shown
    /// again.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<Int64>(EEventType.Event_UpdateXiTangTime, this.UpdateXiTang);
        CEventManager.Instance.RegisterEvent<Int64>(EEventType.Event_UpdateMarryExp, this.UpdateExp);
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_UpdateBaiTang, this.UpdateBaiTang);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateMarryMeiShi, this.UpdateMeiShi);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateMarryItem, this.UpdateItem);

        Label_CeHua.text = StrDictionary.GetClientDictionaryString(34572);
        UpdateItem();
        ResetExp();
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<Int64>(EEventType.Event_UpdateXiTangTime, this.UpdateXiTang);
        CEventManager.Instance.UnRegisterEvent<Int64>(EEventType.Event_UpdateMarryExp, this.UpdateExp);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_UpdateBaiTang, this.UpdateBaiTang);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateMarryMeiShi, this.UpdateMeiShi);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateMarryItem, this.UpdateItem);

        // -1 can never equal DateTime.Second (0–59), so the next UpdateMeiShi call redraws its
        // label at once.
        nTime2 = -1;
        nTime1 = -1;
    }

    public override void OnDestroy()
    {
        // Unregisters the CEventManager handlers so the destroyed component gets no further
        // events.
        OnDisable();
    }

    /// <summary>
    /// Does nothing until the component is initialised. With bReset false, the experience total
    /// built up so far is kept and only the item slots refresh.
    /// </summary>
    public void OnShow(bool bReset = true)
    {
        if (IsInited == false)
            return;
        UpdateItem();
        if (bReset)
        {
            ResetExp();
        }        
    }

    public override void Update()
    {
        // DateTime ticks are 100 ns, so multiplying a millisecond count by 10000 gives ticks. Both
        // times use the same scale, so their difference is correct.
        DateTime nowTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        DateTime XiTangDateTime = new DateTime(XiTangTime * 10000);
        TimeSpan span = nowTime - XiTangDateTime;
        // span.Seconds is the 0–59 seconds part, not the total, so this block runs about once per
        // second rather than every frame.
        if (nTime1 != span.Seconds)
        {
            nTime1 = span.Seconds;

            // Two flags make each text get assigned only when the state changes. Example:
            // XiTangTime = now gives span 0, so text 2030383 is set once; after 120 s the other
            // text is set once. Resetting the opposite flag lets the label switch back if a newer
            // timestamp arrives.
            if(span.TotalMinutes >= 2)
            {
                if (m_isMoreTimeSetText == false)
                {
                    Label_XiTang.text = StrDictionary.GetClientDictionaryString(2030382);
                    m_isMoreTimeSetText = true;
                } 
                m_isLittleTimeSetText = false;
            }
            else
            {
                if (m_isLittleTimeSetText == false)
                {
                    Label_XiTang.text = StrDictionary.GetClientDictionaryString(2030383);
                    m_isLittleTimeSetText = true;
                }
                m_isMoreTimeSetText = false;
            }
        }

        // Called every tick; UpdateMeiShi has its own per-second guard.
        UpdateMeiShi();
    }

    /// <summary>
    /// Only stores the value; the label follows on the next Update.
    /// </summary>
    public void UpdateXiTang(Int64 XiTang)
    {
        XiTangTime = XiTang;
    }

    /// <summary>
    /// Closes the level reward UI first, if it is open, then plays one story by the pair of
    /// vocation types. Pairs not listed here, such as 1 with 1 or 2 with 2, play nothing.
    /// </summary>
    void PlayMov(object param)
    {
        GameObject UIInfo = UIManager.GetUIByUIInfo((int)EUIType.EUIType_LevelReward);
        if (UIInfo != null)
        {
            UIManager.CloseUI((int)EUIType.EUIType_LevelReward);
        }

        // Integer division keeps the tens digit; for example, MenPai 23 gives type 2.
        Int32 nVocationType1 = GameManager.gameManager.PlayerDataPool.XinRen_1.MenPai / 10;
        Int32 nVocationType2 = GameManager.gameManager.PlayerDataPool.XinRen_2.MenPai / 10;

        // Types 1 and 2 pick by the partner's type alone, and mirrored pairs share a story (1–2
        // and 2–1 both play 9010). Types 3 and 4 also branch on XinRen_1.Sex: Sex 1 covers partner
        // types 2–4, any other value covers 1, 3 and 4.
        if (nVocationType1 == 1)
        {
            if (nVocationType2 == 2)
                Singleton<StoryManager>.Instance.Play(9010);
            else if (nVocationType2 == 3)
                Singleton<StoryManager>.Instance.Play(9011);
            else if (nVocationType2 == 4)
                Singleton<StoryManager>.Instance.Play(9012);
        }
        else if (nVocationType1 == 2)
        {
            if (nVocationType2 == 1)
                Singleton<StoryManager>.Instance.Play(9010);
            else if (nVocationType2 == 3)
                Singleton<StoryManager>.Instance.Play(9020);
            else if (nVocationType2 == 4)
                Singleton<StoryManager>.Instance.Play(9030);
        }
        else if (nVocationType1 == 3)
        {
            if (GameManager.gameManager.PlayerDataPool.XinRen_1.Sex == 1)
            {
                if (nVocationType2 == 2)
                    Singleton<StoryManager>.Instance.Play(9020);
                else if (nVocationType2 == 3)
                    Singleton<StoryManager>.Instance.Play(9021);
                else if (nVocationType2 == 4)
                    Singleton<StoryManager>.Instance.Play(9022);
            }
            else
            {
                if (nVocationType2 == 1)
                    Singleton<StoryManager>.Instance.Play(9011);
                else if (nVocationType2 == 3)
                    Singleton<StoryManager>.Instance.Play(9021);
                else if (nVocationType2 == 4)
                    Singleton<StoryManager>.Instance.Play(9031);
            }
        }
        else if (nVocationType1 == 4)
        {
            if (GameManager.gameManager.PlayerDataPool.XinRen_1.Sex == 1)
            {
                if (nVocationType2 == 2)
                    Singleton<StoryManager>.Instance.Play(9030);
                else if (nVocationType2 == 3)
                    Singleton<StoryManager>.Instance.Play(9031);
                else if (nVocationType2 == 4)
                    Singleton<StoryManager>.Instance.Play(9032);
            }
            else
            {
                if (nVocationType2 == 1)
                    Singleton<StoryManager>.Instance.Play(9012);
                else if (nVocationType2 == 3)
                    Singleton<StoryManager>.Instance.Play(9022);
                else if (nVocationType2 == 4)
                    Singleton<StoryManager>.Instance.Play(9032);
            }
        }
                
    }

    public void UpdateBaiTang(bool bFlag)
    {
        // Only a false-to-true change triggers the movie, and the stored flag is updated after
        // this check, so a repeated true does not replay it.
        if (bFlag && !BaiTang)
        {
            // The couple themselves, matched by GUID to the main player, get the movie at once.
            // Everyone else is first asked by an OK/Cancel box that names the partner.
            if(GameManager.gameManager.PlayerDataPool.XinRen_1.Guid == Singleton<ObjManager>.Instance.MainPlayer.GUID || GameManager.gameManager.PlayerDataPool.XinRen_2.Guid == Singleton<ObjManager>.Instance.MainPlayer.GUID)
            {
                PlayMov(null);
            }
            else
            {
                // PlayMov is handed to the box as a callback, so for guests the movie starts from
                // the box and not here.
                MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(34598, GameManager.gameManager.PlayerDataPool.PartnerName), null,
                    PlayMov, null, null, null, NGUIText.Alignment.Left, -1, -1, StrDictionary.GetClientDictionaryString(2030359), StrDictionary.GetClientDictionaryString(2030358));
            }
        }

        BaiTang = bFlag;
        if (BaiTang == false)
        {
            Label_BaiTang.text = StrDictionary.GetClientDictionaryString(2030384);
        }
        else
        {
            Label_BaiTang.text = StrDictionary.GetClientDictionaryString(2030385);
        }
    }

    public void UpdateExp(Int64 Exp)
    {
        // Experience events that arrive while the object is inactive are dropped, not added later.
        if(this.gameObject.activeSelf == true)
        {
            MarrySceneExp += Exp;
            Label_Exp.text = Utils.GetExpString(MarrySceneExp);
        }        
    }

    public void ResetExp()
    {
        MarrySceneExp = 0;
        // Writes a literal "0" rather than going through Utils.GetExpString.
        Label_Exp.text = "0";
    }

    public void UpdateMeiShi()
    {
        if (vTab == null)
        {
            return;
        }

        DateTime nowTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        // Current month, day and hour packed into one number. Example: 5 March at 14:00 gives
        // 3*10000 + 5*100 + 14 = 30514.
        int nTime = nowTime.Month*10000 + nowTime.Day*100 + nowTime.Hour;
        // A shared step with Update's check: the label is rebuilt only when the clock second
        // changes.
        if (nTime2 != nowTime.Second)
        {
            nTime2 = nowTime.Second;

            var sbText = MyStrBuilder.Get();
            // The mission value holds count*1000000 plus the packed hour. Example: 2030514 %
            // 1000000 = 30514, which matches, so the label reads 2030514 / 1000000 = 2, giving
            // "2/LimitNum". A stored hour that is not the current hour shows 0, so the count
            // resets each hour.
            if (nTime == GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)(vTab.LimitIndex + (int)EMissionDataId.EMissionDataId_MarryTask1)) % 1000000)
            {
                sbText.Append(GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)(vTab.LimitIndex + (int)EMissionDataId.EMissionDataId_MarryTask1)) / 1000000);
                sbText.Append("/");
                sbText.Append(vTab.LimitNum);
            }
            else
            {
                sbText.Append("0/");
                sbText.Append(vTab.LimitNum);
            }

            var desc = sbText.ToString();
            // The builder goes back to the pool right after ToString and must not be touched
            // afterwards.
            MyStrBuilder.Recycle(sbText); 

            Label_MeiShi.text = desc;
        }
    }

    /// <summary>
    /// Rebuilds both slots from current backpack counts. A count of 0 or less selects text 2030386
    /// for the button, any other count 2030387. Both slots show a need count of 1.
    /// </summary>
    public void UpdateItem()
    {
        CItem item1 = new CItem();
        Int32 nNum1 = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(ItemId_1);
        item1.ItemId = ItemId_1;
        item1.ItemCount = nNum1;
        ItemCtrl_1.ChangeItem(item1, m_BitNum1);
        ItemCtrl_1.SetBtnOnClickNoneBtnAndNoneGetPath();
        if (nNum1 <= 0)
        {
            m_Btn_Label_1.text = StrDictionary.GetClientDictionaryString(2030386);
        }
        else
        {
            m_Btn_Label_1.text = StrDictionary.GetClientDictionaryString(2030387);
        }
        ItemCtrl_1.SetNeedCount(1, true, false);

        CItem item2 = new CItem();
        Int32 nNum2 = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(ItemId_2);
        item2.ItemId = ItemId_2;
        item2.ItemCount = nNum2;
        ItemCtrl_2.ChangeItem(item2, m_BitNum2);
        ItemCtrl_2.SetBtnOnClickNoneBtnAndNoneGetPath();
        if (nNum2 <= 0)
        {
            m_Btn_Label_2.text = StrDictionary.GetClientDictionaryString(2030386);
        }
        else
        {
            m_Btn_Label_2.text = StrDictionary.GetClientDictionaryString(2030387);
        }
        ItemCtrl_2.SetNeedCount(1, true, false);
    }

    /// <summary>
    /// Without a backpack copy (GUID ≤ 0), it opens the shop for the item, but only when the
    /// ShopId_1 row exists. Otherwise it sends a request to use one copy, with IsConfirmed false.
    /// No backpack change happens here; the count refreshes through Event_UpdateMarryItem.
    /// </summary>
    public void OnClick_1()
    {
        Int64 Guid = GameManager.gameManager.PlayerDataPool.BackPack.GetItemGuidByDataID(ItemId_1);//道具guid
        if(Guid <= 0)
        {
            FB_ShopItem ShopData = FB_ShopItemProvider.Instance.GetDataById(ShopId_1);
            if (ShopData == null)
                return;
            ShopHelper.OpenShopBuyItemById(ItemId_1, null, 0);//打开商店
            return;
        }
        CG_USE_ITEM Item = new CG_USE_ITEM();
        Item.ItemGuid = Guid;
        Item.ItemNum = 1;
        Item.IsConfirmed = false;
        NetworkSystem.Instance.SendMessage(Item);
    }

    /// <summary>
    /// Same flow as OnClick_1 with ItemId_2 and ShopId_2.
    /// </summary>
    public void OnClick_2()
    {
        Int64 Guid = GameManager.gameManager.PlayerDataPool.BackPack.GetItemGuidByDataID(ItemId_2);//道具guid
        if (Guid <= 0)
        {
            FB_ShopItem ShopData = FB_ShopItemProvider.Instance.GetDataById(ShopId_2);
            if (ShopData == null)
                return;
            ShopHelper.OpenShopBuyItemById(ItemId_2, null, 0);//打开商店
            return;
        }
        CG_USE_ITEM Item = new CG_USE_ITEM();
        Item.ItemGuid = Guid;
        Item.ItemNum = 1;
        Item.IsConfirmed = false;
        NetworkSystem.Instance.SendMessage(Item);
    }
}

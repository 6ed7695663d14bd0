/*
 * Drives a panel that shows one direct-purchase gift offer and lets the player buy it, claim its
 * reward or read its skill. Awake binds widgets from the attribute lists and registers event
 * handlers. If a base id is already stored on the shared ActivityDaZhiGouData, it fills the panel
 * straight away. OnInitData follows the chain from base id to activity trigger, IapGift,
 * IapGiftReward and RMB row, and stops at the first missing link. Only when every link is found
 * does it set the price, background, model, item list, purchase count and red point. Update ticks
 * a countdown to the activity's end time, and the buttons pay, claim, show a tip or close.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Shark;
using Games.GlobeDefine;
using Games.Item;
using Games.Mission;
using Games.LogicObj;
using Games.Events;

public class ActivityBuyMiddleUILogic : ComponentBase
{
    private UIScrollView m_ItemScrollView;
    private UIGrid m_ItemGrid;
    private GameObject m_ItemInfo;

    private GameObject m_GetBtnRedPoint;
    private UISprite m_SpriteDes;
    private UISprite m_SkillIcon;
    private UISprite m_CloseSpr;
    private UITexture m_BG;

    private UITexture FakeTexture;
    private Games.FakeObject.FakeObject FakeObj;

    private UILabel m_BuyBtnLabel;
    private UILabel m_LimitLabel;
    private UILabel m_TimeLable;

    private CombatShow m_Combat;


    private GameObject m_HasBuyObj;
    private GameObject m_BuyBtnObj;

    /// <summary>
    /// Holds -1 until OnInitData finds a trigger; UpdateRedPoint reads it even while it is still
    /// -1.
    /// </summary>
    private int m_CurActivityID = -1;
    private int m_SkillID = -1;
    private bool m_IsBought = false;
    private bool m_IsUpdateTime;

    private FB_IapGiftReward m_IapGiftReward = null;
    private FB_ActivityDaZhiGouReward m_DaZhiGouReward = null;


    private ActivityDaZhiGouData ActivityDaZhiGouData { get { return GameManager.gameManager.PlayerDataPool.ActivityDaZhiGouData; } }
    private FB_RMB m_RMB = null;

    /// <summary>
    /// InitInspector must run before OnInitData, because OnInitData writes to the widgets it binds.
    /// </summary>
    public override void Awake()
    {
        InitVar();
        InitInspector();
        OnEnable();

        CreateUpdateTimer(UpdateTimerType.OneThousand);

        // A base id stored before this component woke is shown at once; otherwise the panel waits
        // for Event_OpenDaZhiGouUI.
        if(ActivityDaZhiGouData.CurOpenMiddleBaseID > 0)
        {
            OnInitData(ActivityDaZhiGouData.CurOpenMiddleBaseID);
        }
    }

    public override void OnEnable()
    {
        // The open event carries a base id and refills the panel; the daily update event only
        // re-evaluates the claim red point.
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_OpenDaZhiGouUI, OnInitData);

        CEventManager.Instance.RegisterEvent(EEventType.Event_DaZhiGouDailyUpdate, UpdateRedPoint);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_OpenDaZhiGouUI, OnInitData);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_DaZhiGouDailyUpdate, UpdateRedPoint);
    }

    /// <summary>
    /// Hides the model shown through the fake-object camera, then unregisters both event handlers
    /// through OnDisable.
    /// </summary>
    public override void OnDestroy()
    {
        if (FakeObj != null)
        {
            FakeObj.HideFakeObj(true);
        }

        OnDisable();
    }

    public override void Update()
    {
        CountDown();
    }




    private void InitVar()
    {
        FakeObj = new Games.FakeObject.FakeObject();
    }

    /// <summary>
    /// Every binding depends on the index order of the inspector lists: objects 0 to 5, labels 0 to
    /// 2, sprites 0 to 1, textures 0 to 1 and buttons 0 to 3. Reordering a list silently rebinds
    /// the wrong widget.
    /// </summary>
    private void InitInspector()
    {
        var att = GetAttrList();
        List<GameObject> lstGameObj = att.m_lstGameObj;
        m_ItemScrollView = lstGameObj[0].GetComponent<UIScrollView>();
        m_ItemGrid = lstGameObj[1].GetComponent<UIGrid>();
        m_ItemInfo = lstGameObj[2];
        m_GetBtnRedPoint = lstGameObj[3];
        m_Combat = CheckAndAddComp<CombatShow>(lstGameObj[4]);
        m_HasBuyObj = lstGameObj[5];

        List<UILabel> lstLabel = att.m_lstLabel;
        m_BuyBtnLabel = lstLabel[0];
        m_LimitLabel = lstLabel[1];
        m_TimeLable = lstLabel[2];
        
        List<UISprite> lstSprite = att.m_lstSprite;
        m_SpriteDes = lstSprite[0];
        m_SkillIcon = lstSprite[1];

        List<UITexture> lstSprite2 = att.m_lstTexture;
        m_BG = lstSprite2[0];
        FakeTexture = lstSprite2[1];
        // The texture shows the render target of the scene's fake-object camera, so the model
        // built in UpdateFakeObj appears inside this UI.
        FakeTexture.mainTexture = GameManager.gameManager.ActiveScene.FakeObjCam.targetTexture;

        List<UIButton> lstUIButton = att.m_lstUIButton;
        lstUIButton[0].onClick.Add(new EventDelegate(OnCloseBtnClick));
        lstUIButton[1].onClick.Add(new EventDelegate(OnBuyBtnClick));
        lstUIButton[2].onClick.Add(new EventDelegate(OnGetBtnClick));
        lstUIButton[3].onClick.Add(new EventDelegate(OnSkillBtnClick));

        // Keeps the skill button's object so OnSkillBtnClick can place the tip next to it.
        go = lstUIButton[3].gameObject;

        m_CloseSpr = lstUIButton[0].GetComponent<UISprite>();

        m_BuyBtnObj = lstUIButton[1].gameObject;
    }
    
    /// <summary>
    /// Holds default(DateTime) until OnInitData sets it; the server time is then always past it, so
    /// the ended text is shown.
    /// </summary>
    private DateTime endtime;

    /// <summary>
    /// Holds the seconds component last drawn. The label is rebuilt only when that component
    /// changes, so at most once a second and not on every frame.
    /// </summary>
    private int nTime1 = -1;

    public void CountDown()
    {
        // The product is used as DateTime ticks of 100 ns, so CurServerTime is treated as
        // milliseconds. endtime is compared with it directly.
        var now = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        if(now < endtime)
        {
            var span = endtime - now;
            if(nTime1 != span.Seconds)
            {
                nTime1 = span.Seconds;
                // For a span of 1 day, 2 h, 3 min and 4 s the label reads 1, Day, 2, Hour, 3,
                // Minute, 4, Second; the day part is dropped when it is zero.
                if(span.Days != 0)
                {
                    m_TimeLable.text = span.Days + Utils.Day + span.Hours + Utils.Hour + span.Minutes + Utils.Minute + span.Seconds + Utils.Second;
                }
                else
                {
                    m_TimeLable.text = span.Hours + Utils.Hour + span.Minutes + Utils.Minute + span.Seconds + Utils.Second;
                }
            }
        }
        else
        {
            m_TimeLable.text = StrDictionary.GetClientDictionaryString(1671001);
        }
    }


    /// <summary>
    /// The base id is stored first, so reopening the panel uses it even when a later lookup fails.
    /// Each early return leaves the widgets as they were last set.
    /// </summary>
    private void OnInitData(int baseId)
    {
        ActivityDaZhiGouData.CurOpenMiddleBaseID = baseId;

        this.endtime = ActivityDaZhiGouData.GetActivityEndTimeByBaseId(baseId);

        FB_IapGift iapGift = null;

        SMDActivityTrigger activityData = ActivityDaZhiGouData.GetActivityDataByBaseId(baseId);
        if (activityData == null)
        {
            return;
        }


        m_CurActivityID = activityData.ActivityId;

        
        // Takes the first gift whose IapId matches and whose world-level range, from index 0 to
        // index 1 inclusive, contains the trigger's WorldLv. With a range of 30 to 50, a WorldLv
        // of 50 matches and 51 does not.
        foreach (var item in FB_IapGiftProvider.Instance.ListData)
        {
            if(item.IapId == m_CurActivityID && item.GetWorldLvList(0) <= activityData.WorldLv && item.GetWorldLvList(1) >= activityData.WorldLv)
            {
                iapGift = item;
                break;
            }
        }

        foreach (var item in FB_ActivityDaZhiGouRewardProvider.Instance.ListData)
        {
            if(item.TriggerId == m_CurActivityID)
            {
                m_DaZhiGouReward = item;
                break;
            }
        }

        if (iapGift == null)
        {
            return;
        }

        // Only the first entry of the gift's RmbId list is used.
        this.m_IapGiftReward = FB_IapGiftRewardProvider.Instance.GetDataById(iapGift.GetRmbIdList(0));

        if (m_IapGiftReward == null)
        {
            return;
        }

        m_RMB = FB_RMBProvider.Instance.GetDataById(m_IapGiftReward.RmbId);

        if (m_RMB == null)
        {
            return;
        }


        // Price / 100 is integer division, so 600 shows 6 and 1299 shows 12.
        UIManager.SetLabel(m_BuyBtnLabel, StrDictionary.GetClientDictionaryString(40002003, m_RMB.Price / 100));

        SetBackgroundAndIcon();

        CreateItemList();

        UpdateLimitCount();

        UpdateRedPoint();
    }

    /// <summary>
    /// Reuses the grid's children by index and counts only entries with an id of at least 0 and a
    /// count above 0. With four entries whose third has count 0, children 0 to 2 are filled and
    /// child 3 onward are hidden.
    /// </summary>
    private void CreateItemList()
    {
        if (m_IapGiftReward == null)
        {
            return;
        }

        int count = 0;
        for (int i = 0; i < m_IapGiftReward.ItemIdListLength; i++)
        {
            int itemBaseId = m_IapGiftReward.GetItemIdList(i);
            int itemNum = m_IapGiftReward.GetItemCountList(i);
            if (itemBaseId >= 0 && itemNum > 0)
            {
                GameObject ItemObj = UITool.GetOrCreateGo(count, m_ItemGrid.transform, m_ItemInfo);
                CItem item = new CItem();
                item.ItemId = itemBaseId;
                item.ItemCount = itemNum;
                var ctrl = CheckAndAddComp<UIItemCtrl>(ItemObj);
                ctrl.ChangeItem(item);
                ctrl.SetBtnOnClickNoneBtnAndNoneGetPath();

                count++;
            }
        }

        UITool.SetChildActiveFalse(count, m_ItemGrid.transform);

        // The scroll position and layout are reset after the set of active children changes, so no
        // gaps or stale offsets are left.
        m_ItemScrollView.ResetPosition();
        m_ItemGrid.Reposition();
    }

    private void UpdateLimitCount()
    {
        if (m_IapGiftReward == null)
        {
            return;
        }

        // maxNum and nowNum fill the "now/max" label. When the limit is reached, the bought marker
        // replaces the buy button.
        m_IsBought = ActivityDaZhiGouData.IsBought(m_IapGiftReward, out var maxNum, out var nowNum);

        UIManager.SetLabel(m_LimitLabel, string.Format("{0}/{1}", nowNum, maxNum));
        m_HasBuyObj.gameObject.SetActive(m_IsBought);
        m_BuyBtnObj.gameObject.SetActive(!m_IsBought);
    }

    private void SetBackgroundAndIcon()
    {
        if(m_DaZhiGouReward == null)
        {
            return;
        }

        var DaZhi = FB_ActivityDaZhiGouShowProvider.Instance.GetDataById(m_DaZhiGouReward.ShowId);
        if (DaZhi == null)
        {
            return;
        }

        UIManager.SetSprite(m_SpriteDes, DaZhi.DesSprite);
        UIManager.SetSprite(m_CloseSpr, DaZhi.CloseSpr);
        GameManager.gameManager.ABManager.AddLoadTask(new TexutrueLoadTask("Texture/DaZhiGou/" + DaZhi.Texture, m_BG));
        
        m_SkillID = DaZhi.SkillID;
        FB_PassiveSkillBase passSkill = FB_PassiveSkillBaseProvider.Instance.GetDataById(m_SkillID);
        if (passSkill != null)
        {
            UIManager.SetSkillIcon(m_SkillIcon, passSkill.Icon, 0);
        }

        if (m_Combat != null)
        {
            m_Combat.SetCombat(DaZhi.Combat, false, true);
        }

        // MenPai / 10 is integer division, and seq selects an entry of FakeObjIDList. Group 1
        // gives 0, group 2 gives 1, group 3 gives 1 + sex, group 4 gives 3 + sex, and group 5
        // gives 4.
        var menpai = GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10;
        var sex = GameManager.gameManager.PlayerDataPool.AttrData.Sex;

        var seq = menpai - 1;
        if(menpai == 3)
        {
            seq = 1 + sex;
        }
        else if(menpai == 4)
        {
            seq = 3 + sex;
        }
        UpdateFakeObj(DaZhi.GetFakeObjIDList(seq));
    }

    /// <summary>
    /// The model is rebuilt only when none exists or its id differs, so reopening the same offer
    /// keeps the current model and its idle animation.
    /// </summary>
    private void UpdateFakeObj(int nId)
    {
        if (FakeObj.FakeObjectById == null || FakeObj.FakeObjectById.Id != nId)
        {
            FakeObj.initFakeObject(nId, GameManager.gameManager.ActiveScene.FakeObjTrans, GameDefine_Globe.EFakeObjType.MainPlayer, -1, -1, -1, -1, -1, -1, -1, EFakeObjActivityAvatarType.Type_UIShow);
            FakeObj.PlayLeisureAnim(true);
        }
    }

    private void UpdateRedPoint()
    {
        var ret = ActivityDaZhiGouData.CanGetRewardByActivityId(m_CurActivityID);
        m_GetBtnRedPoint.SetActive(ret);
    }

    private void OnBuyBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        var PlayerData = GameManager.gameManager.PlayerDataPool;
        var LoginData = GameManager.gameManager.LoginInfo;

        // Does nothing unless OnInitData reached the RMB lookup.
        if(m_RMB != null)
        {
            // ShopPrice is 1 when a shop id is set, and Price / 10 otherwise. A price of 600 with
            // no shop id gives a ShopPrice of 60 and an amount of 6.
            int ShopPrice = m_RMB.ShopId > 0 ? 1 : (m_RMB.Price / 10);
            Utils.Pay(m_RMB.Name, m_RMB.ID, 1, m_RMB.Price / 100, m_RMB.Name, PlayerData.Money.GetMoney_YuanBao(), Singleton<ObjManager>.Instance.MainPlayer.GUID.ToString(), PlayerData.MainPlayerBaseAttr.Level, PlayerData.MainPlayerBaseAttr.RoleName, LoginData.AccData.m_nServerId.ToString(), LoginData.AccData.m_strServerName, PlayerData.VipLvl.ToString(), m_RMB.PlatformProductId, m_RMB.ShopId, ShopPrice.ToString());
        }
    }

    private void OnGetBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        if (m_DaZhiGouReward == null)
            return;

        CG_RewardType nMsg = new CG_RewardType();
        // The claim request names the reward row by its id under the DaZhiGouTrigger reward type.
        nMsg.Type = (int)ERewardType.DaZhiGouTrigger;
        nMsg.nParam1 = m_DaZhiGouReward.Id;
        NetworkSystem.Instance.SendMessage(nMsg);
    }

    private GameObject go;

    private void OnSkillBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);

        // Converts the skill button's world position into the local space of the first UIRoot,
        // where the tip is placed.
        var pos = UIRoot.list[0].gameObject.transform.InverseTransformPoint(go.transform.position);
        Singleton<TipsManager>.Instance.ShowCommonSkillTips(Shark.SkillTipType.PassiveSkill, pos, m_SkillID);
    }

    private void OnCloseBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        // Clearing the id stops a later Awake from reopening the panel with this offer.
        ActivityDaZhiGouData.CurOpenMiddleBaseID = -1;

        UIManager.CloseUI(UIInfo.ActivityBuyMiddleUI);
    }
}

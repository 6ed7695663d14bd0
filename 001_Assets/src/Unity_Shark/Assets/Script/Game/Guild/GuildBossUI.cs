/*
 * Drives the guild boss window. It reads the player data pool's guild boss fields, the backpack
 * count of item 105600001 and the tables for activity 43 and the current boss tier, then fills
 * labels, the reward grid and a rendered boss model. Awake binds every widget from the
 * AttributeList by index and wires five buttons. It then runs Start for the first fill and
 * OnEnable to register events. Later item, donation and start events refresh only the counts, the
 * donate button look, the alert dot and the return button. The donate and start buttons only send
 * network messages; the screen changes when the matching events fire.
 */
using UnityEngine;
using Shark;
using Games.Item;
using Games.GlobeDefine;

public class GuildBossUI : ComponentBase
{
    /// <summary>
    /// Display-mode bit value for the feeding item cell, read in Awake from item show type list
    /// 4702; m_RewardBitNum plays the same role for reward cells, from list 4704.
    /// </summary>
    private int m_BitNum;//物品显示方式枚举
    private int m_RewardBitNum;
    public UILabel m_BossCountLabel;//可挑战boss数量
    public UILabel m_FoodCountLabel1;//喂养道具拥有数量
    public UILabel m_FoodCountLabel2;//喂养消耗道具数量
    public UILabel m_TimeLabel;//boss时间

    public Games.FakeObject.FakeObject m_BossShow = new Games.FakeObject.FakeObject();

    public UILabel m_BottomLabel;//公会BOSS底部文字
    public UIItemCtrl m_FoodItemCtrl;//喂养道具

    public UISprite DonateBtnSprite;//捐赠进度条

    public UILabel m_BossName;//Boss名字和等级

    public GameObject m_BossReward;//Boss奖励
    public UIGrid m_BossRewardGrid;
    public GameObject m_BossRewardUnit;

    public GameObject m_DonationAlert;//捐赠红点
    public GameObject m_BackToSceneBtn;//在FB状态下返回按钮显隐
    public UITexture m_BossShowTex;

    private int GuildBossIndex;


    private UICommonTitle m_title;
    public override void Awake()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(4702);
        m_RewardBitNum = Utils.GetBitNumOfItemShowTypeList(4704);
        m_BossReward = transform.Find("BossReward").gameObject;
        m_DonationAlert = transform.Find("BossInfo/DonateBtn/DonateAlert").gameObject;
        m_BackToSceneBtn = transform.Find("BossInfo/BackToScene").gameObject;

        // Indices into m_lstGameObj and m_lstUIButton must match the order of the prefab's
        // AttributeList; if that list is reordered, each field binds to a different widget.
        AttributeList tempAttr = transform.GetComponent<AttributeList>();
        m_BossCountLabel = tempAttr.m_lstGameObj[0].GetComponent<UILabel>();
        m_FoodCountLabel1 = tempAttr.m_lstGameObj[1].GetComponent<UILabel>();
        m_FoodCountLabel2 = tempAttr.m_lstGameObj[2].GetComponent<UILabel>();
        m_TimeLabel = tempAttr.m_lstGameObj[3].GetComponent<UILabel>();
        m_BottomLabel = tempAttr.m_lstGameObj[4].GetComponent<UILabel>();
        m_FoodItemCtrl = this.CheckAndAddComp<UIItemCtrl>(tempAttr.m_lstGameObj[5]);
        DonateBtnSprite = tempAttr.m_lstGameObj[6].GetComponent<UISprite>();
        m_BossName = tempAttr.m_lstGameObj[7].GetComponent<UILabel>();
        m_BossRewardGrid = tempAttr.m_lstGameObj[8].GetComponent<UIGrid>();
        m_BossRewardUnit = tempAttr.m_lstGameObj[9];
        m_BossShowTex = tempAttr.m_lstGameObj[10].GetComponent<UITexture>();
        m_title = this.CheckAndAddComp<UICommonTitle>(tempAttr.m_lstGameObj[11]);
        m_title.Init(UIInfo.GuildBossUI, true, false, MONEYTYPE.MONEY_DIAMOND, MONEYTYPE.MONEY_PHYSICAL_POWER,
          MONEYTYPE.MONEY_GOLD, MONEYTYPE.MONEY_COUNT);
            

        tempAttr.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickRewardBtn));
        tempAttr.m_lstUIButton[1].onClick.Add(new EventDelegate(OnClickStartBtn));
        tempAttr.m_lstUIButton[2].onClick.Add(new EventDelegate(OnClickDonateBtn));
        tempAttr.m_lstUIButton[3].onClick.Add(new EventDelegate(OnClickBackToSence));
        tempAttr.m_lstUIButton[4].onClick.Add(new EventDelegate(OnClickRewardCloseBtn));
        // Start and OnEnable are invoked directly here, so the labels are filled and the three
        // events are registered as soon as the window is created.
        Start();
        OnEnable();
    }

    void Start()
    {
        // GuildBossIndex picks the entry of the tier's RoleBaseIDList that supplies the boss name
        // and model further down.
        GuildBossIndex = GameManager.gameManager.PlayerDataPool.GuildBossId;

        //可挑战boss次数
        int a = GameManager.gameManager.PlayerDataPool.GuildBossCount;
        // The color tag switches at the cap of 5: for example 3 yields "[5FFFB9]3/5" and 5 yields
        // "[FF5D6B]5/5". UpdateStore builds the same text.
        string b = (a < 5) ? "[5FFFB9]" : "[FF5D6B]";
        m_BossCountLabel.text = string.Format("{0}{1}/{2}",b, a, 5);

        //可挑战boss时间
        m_FoodCountLabel1.text = GameManager.gameManager.PlayerDataPool.GuildBossItemCount.ToString();
        // Each open-time entry packs weekday, hour and minute as weekday*10000 + hour*100 +
        // minute; for example 31930 gives weekday 3 (31930/10000) and 19:30 (1930/100 and
        // 1930%100). Negative entries are skipped, and a separator follows every entry except the
        // one at the last index.
        FB_ActivityBase itemActivity = FB_ActivityBaseProvider.Instance.GetDataById(43);

        if (itemActivity != null)
        {
            string Tempdata = StrDictionary.GetClientDictionaryString(1663076);
            for (int i = 0; i < itemActivity.OpenTimeListLength; i++)
            {
                if (itemActivity.GetOpenTimeList(i) >= 0)
                {
                    if (i != itemActivity.OpenTimeListLength - 1)
                    {
                        Tempdata = Tempdata + GetWeekChinese(itemActivity.GetOpenTimeList(i) / 10000) + "、";
                    }
                    else
                    {
                        Tempdata = Tempdata + GetWeekChinese(itemActivity.GetOpenTimeList(i) / 10000);
                    }
                }
            }
            // Only the first open and end entries supply the time range, so every listed weekday
            // shows the same window; for example open 31930 and end 32000 give 19:30-20:00.
            // Minutes are zero padded with "00", hours are not.
            System.Text.StringBuilder sb = MyStrBuilder.Get();
            {
                sb.Append(Tempdata);
                sb.Append(itemActivity.GetOpenTimeList(0) % 10000/100);
                sb.Append(":");
                sb.Append((itemActivity.GetOpenTimeList(0) % 10000 % 100).ToString("00"));
                sb.Append("-");
                sb.Append(itemActivity.GetEndTimeList(0) % 10000 / 100);
                sb.Append(":");
                sb.Append((itemActivity.GetEndTimeList(0) % 10000 % 100).ToString("00"));
                Tempdata = sb.ToString();
            }
            // The builder comes from a shared pool and goes back to it once ToString has run, so
            // sb must not be used after Recycle.
            MyStrBuilder.Recycle(sb);
            m_TimeLabel.text = Tempdata;
        }

        m_BottomLabel.text = StrDictionary.GetClientDictionaryString(57010);
        CItem item = new CItem();
        item.ItemId = 105600001;
        item.ItemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(105600001);
        m_FoodItemCtrl.ChangeItem(item, m_BitNum);
        m_FoodItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
        // With zero owned items the donate button sprite, and the UIButton's normal sprite when a
        // UIButton is present, become "1_public_Tab_2"; any positive count uses "1_public_tab_3".
        // The alert dot below turns on from 80 items, the same threshold CheckGuildDonationAlert
        // uses.
        if (item.ItemCount == 0)
        {
            DonateBtnSprite.spriteName = "1_public_Tab_2";
            if (DonateBtnSprite.GetComponent<UIButton>() != null)
            {
                DonateBtnSprite.GetComponent<UIButton>().normalSprite = "1_public_Tab_2";
            }
        }
        else
        {
            DonateBtnSprite.spriteName = "1_public_tab_3";
            if (DonateBtnSprite.GetComponent<UIButton>() != null)
            {
                DonateBtnSprite.GetComponent<UIButton>().normalSprite = "1_public_tab_3";
            }
        }
        if (item.ItemCount < 80)
        {
            m_DonationAlert.SetActive(false);
        }
        else
        {
            m_DonationAlert.SetActive(true);
        }
        // GuildBossState 2 is the only state that shows the return button; OnClickBackToSence
        // checks the same value.
        if (GameManager.gameManager.PlayerDataPool.GuildBossState == 2)
        {
            m_BackToSceneBtn.SetActive(true);
        }
        else
        {
            m_BackToSceneBtn.SetActive(false);
        }
        // Each boss tier covers ten levels: levels 1 to 10 give data id 1, levels 11 to 20 give 2,
        // and level 23 gives (22/10)+1 = 3.
        FB_GuildBoss bossData = FB_GuildBossProvider.Instance.GetDataById((GameManager.gameManager.PlayerDataPool.GuildBossLevel-1)/10+1);
        if (null != bossData)
        {
            // The cost shown is FirstExpend when GuildBossCount is 0 and OpenExpend otherwise;
            // state 3 overrides both with "1".
            string dataStr = (GameManager.gameManager.PlayerDataPool.GuildBossCount == 0) ? bossData.FirstExpend.ToString() : bossData.OpenExpend.ToString();
            if (GameManager.gameManager.PlayerDataPool.GuildBossState == 3)
            {
                dataStr = "1";
            }
            m_FoodCountLabel2.text = (dataStr);
            // One reward cell is cloned from m_BossRewardUnit for each positive id in
            // ShowItemIDList; the cells show the item id only, with no count.
            for (int i = 0; i < bossData.ShowItemIDListLength; i++)
            {
                if (bossData.GetShowItemIDList(i) > 0)
                {
                    GameObject item1 = NGUITools.AddChild(m_BossRewardGrid.gameObject, m_BossRewardUnit, false);
                    UIItemCtrl uiItemCtrl = this.CheckAndAddComp<UIItemCtrl>(item1);
                    CItem item11 = new CItem();
                    item11.ItemId = bossData.GetShowItemIDList(i);

                    uiItemCtrl.ChangeItem(item11, m_RewardBitNum);
                    uiItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
                }
            }
            int roleID = bossData.GetRoleBaseIDList(GuildBossIndex);
            FB_RoleBaseAttr roleData = FB_RoleBaseAttrProvider.Instance.GetDataById(roleID);
            if (null != roleData)
            {
                m_BossName.text = roleData.Name + " LV." + GameManager.gameManager.PlayerDataPool.GuildBossLevel;
                FB_CharModel charData = FB_CharModelProvider.Instance.GetDataById(roleData.CharModelID);
                if (null != charData)
                {
                    // The model is built only when the role window is not open. The UITexture is
                    // still pointed at the shared fake-object camera's render target either way,
                    // so it shows whatever that camera renders.
                    if (UIManager.GetUIByUIInfo(UIInfo.RoleUI) == null)
                    {
                        m_BossShow.initFakeObject(charData.FakeObjId, GameManager.gameManager.ActiveScene.FakeObjTrans, Games.GlobeDefine.GameDefine_Globe.EFakeObjType.MainPlayer, -1, -1, -1, -1, -1, -1, -1, EFakeObjActivityAvatarType.Type_UIShow);
                    }
                    // 设置UITexture
                    m_BossShowTex.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;
                }
            }
        }
    }

    public override void OnEnable()
    {
        // Each registration here has a matching UnRegisterEvent in OnDisable, which OnDestroy also
        // calls.
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateItem, UpdateItem);
        CEventManager.Instance.RegisterEvent(EEventType.Event_DonateGuildBossItem, UpdateDonate);
        CEventManager.Instance.RegisterEvent(EEventType.Event_StartGuildBoss, UpdateStore);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateItem, UpdateItem);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_DonateGuildBossItem, UpdateDonate);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_StartGuildBoss, UpdateStore);
    }

    public override void OnDestroy()
    {
        OnDisable();
    }
    /// <summary>
    /// Handles the donation event: it updates the donated total, then reruns the backpack display
    /// through UpdateItem.
    /// </summary>
    public void UpdateDonate()
    {
        m_FoodCountLabel1.text = GameManager.gameManager.PlayerDataPool.GuildBossItemCount.ToString();
        UpdateItem();
    }

    /// <summary>
    /// Repeats Start's feeding-item block on item events, so the cell, the donate button sprite and
    /// the alert dot follow the backpack. It then fires the two alert refresh events so that their
    /// listeners can recompute.
    /// </summary>
    public void UpdateItem()
    {
        CItem item = new CItem();
        item.ItemId = 105600001;
        item.ItemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(105600001);
        m_FoodItemCtrl.ChangeItem(item, m_BitNum);
        m_FoodItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
        if (item.ItemCount == 0)
        {
            DonateBtnSprite.spriteName = "1_public_Tab_2";
            if (DonateBtnSprite.GetComponent<UIButton>() != null)
            {
                DonateBtnSprite.GetComponent<UIButton>().normalSprite = "1_public_Tab_2";
            }
        }
        else
        {
            DonateBtnSprite.spriteName = "1_public_tab_3";
            if (DonateBtnSprite.GetComponent<UIButton>() != null)
            {
                DonateBtnSprite.GetComponent<UIButton>().normalSprite = "1_public_tab_3";
            }
        }

        if (item.ItemCount < 80)
        {
            m_DonationAlert.SetActive(false);
        }
        else
        {
            m_DonationAlert.SetActive(true);
        }

        //刷新按钮提醒界面
        CEventManager.Instance.FireEvent(EEventType.Event_RefreshGuildBossAlert);
        CEventManager.Instance.FireEvent(EEventType.Event_RefreshGuildFormationAlert);
    }
    /// <summary>
    /// Handles the start event: it redraws the challenge count and the donated total and reveals
    /// the return button, without touching the boss model or the rewards.
    /// </summary>
    public void UpdateStore()
    {
        int a = GameManager.gameManager.PlayerDataPool.GuildBossCount;
        string b = (a < 5) ? "[5FFFB9]" : "[FF5D6B]";
        m_BossCountLabel.text = string.Format("{0}{1}{2}{3}", b, a, "/", 5);
        m_FoodCountLabel1.text = GameManager.gameManager.PlayerDataPool.GuildBossItemCount.ToString();
        if (!m_BackToSceneBtn.activeSelf)
        {
            m_BackToSceneBtn.SetActive(true);
        }
    }

    public void OnClickCloseBtn()
    {
        UIManager.CloseUI(UIInfo.GuildBossUI);
    }

    /// <summary>
    /// Shows the m_BossReward panel with a pop animation; OnClickRewardCloseBtn only hides it again
    /// and leaves the cells that Start created in place.
    /// </summary>
    public void OnClickRewardBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(ConstantId.SCOUND_UI_BUTTON);
        UIAnimationUtil.AddPopUIAnimation(UIAnimationType.ALPHA_SCALE, m_BossReward, false);
        m_BossReward.SetActive(true);
    }
    public void OnClickRewardCloseBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(ConstantId.SCOUND_UI_BUTTON_CLOSE);
        m_BossReward.SetActive(false);
    }
    public void OnClickDonateBtn()
    {
        // 捐赠点击
        GameManager.gameManager.SoundManager.PlaySoundEffect(ConstantId.SCOUND_DOWNLOAD);
        // The request carries the whole backpack count of the item, so every owned unit is offered
        // at once; the window redraws only when Event_DonateGuildBossItem fires and UpdateDonate
        // runs.
        CG_DonateGuildBossItem msg = new CG_DonateGuildBossItem();
        msg.ItemId = 105600001;
        msg.ItemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(105600001);
        NetworkSystem.Instance.SendMessage(msg);
    }

    public void OnClickStartBtn()
    {
        // 挑战点击
        GameManager.gameManager.SoundManager.PlaySoundEffect(ConstantId.SCOUND_DOWNLOAD);
        // The request has no fields; the window changes only when Event_StartGuildBoss fires and
        // UpdateStore runs.
        CG_StartGuildBoss msg = new CG_StartGuildBoss();
        NetworkSystem.Instance.SendMessage(msg);
    }

    public void OnClickBackToSence()
    {
        if (GameManager.gameManager.PlayerDataPool.GuildBossState != 2)//开战时不能返回公会BOSS战场
        {
            return;
        }
        FB_ActivityBase itemActivity = FB_ActivityBaseProvider.Instance.GetDataById(43);
        if (itemActivity != null)
        {
            // Paths to activity 43's target NPC position, with change type 3 bound to the guild
            // boss scene instance id. Current moves are cancelled before the path is built. When
            // the path completes, AutoPathCallBack puts the main player into auto combat. Both
            // this window and the role window are then closed if they are open.
            AutoSearchPoint point = new AutoSearchPoint(itemActivity.TargetNpcSceneID, itemActivity.TargetNpcPosX, itemActivity.TargetNpcPosZ, -1);
            point.ChangeSenceType = 3;
            point.ChangeBindId = GameManager.gameManager.PlayerDataPool.GuildSceneInstId;    //公会BOSS场景
            Singleton<ObjManager>.Instance.MainPlayer.CancelAllMoveOpt();
            GameManager.gameManager.AutoSearch.BuildPath(point, true, true, 2, AutoPathCallBack);
            if (UIManager.GetUIByUIInfo(UIInfo.GuildBossUI))
            {
                UIManager.CloseUI(UIInfo.GuildBossUI);
            }
            if (UIManager.GetUIByUIInfo(UIInfo.RoleUI))
            {
                UIManager.CloseUI(UIInfo.RoleUI);
            }
        }
    }
    private void AutoPathCallBack(params object[] param)
    {
        Singleton<ObjManager>.Instance.MainPlayer.EnterAutoCombat();   // 自动寻路完成调用的方法
    }
    /// <summary>
    /// Static, so it needs no instance: returns true once the backpack holds 80 or more of item
    /// 105600001, the same rule that lights m_DonationAlert.
    /// </summary>
    public static bool CheckGuildDonationAlert()
    {
        bool showAlert = false;
        int iTemID = 105600001;
        CItem item = new CItem();
        item.ItemId = iTemID;
        item.ItemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(iTemID);
        if (item.ItemCount >= 80)
        {
            showAlert = true;
        }
        return showAlert;
    }
    /// <summary>
    /// Maps 1 to 7 to dictionary strings 1663077 to 1663083; any other value, 0 included, falls
    /// back to the string used for 1.
    /// </summary>
    private string GetWeekChinese(int week)
    {
        switch (week)
        {
            case 1:
                return StrDictionary.GetClientDictionaryString(1663077);
            case 2:
                return StrDictionary.GetClientDictionaryString(1663078);
            case 3:
                return StrDictionary.GetClientDictionaryString(1663079);
            case 4:
                return StrDictionary.GetClientDictionaryString(1663080);
            case 5:
                return StrDictionary.GetClientDictionaryString(1663081);
            case 6:
                return StrDictionary.GetClientDictionaryString(1663082);
            case 7:
                return StrDictionary.GetClientDictionaryString(1663083);
        }
        return StrDictionary.GetClientDictionaryString(1663077);
    }
}

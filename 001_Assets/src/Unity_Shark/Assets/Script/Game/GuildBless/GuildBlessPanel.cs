/*
 * Fills the guild blessing panel for the current guild battle champion: guild and leader names,
 * win count, a rendered leader model, the default gift list and a daily reward claim button. Awake
 * binds widgets from the AttributeList, sets the assignment red dot and the realm sprite, then
 * registers two events and builds the model through OnEnable. After that it fills the panel with
 * InitBlessPanel. A ceasefire popup is rebuilt on each open from the champion's win count and the
 * server level. Claim rights come from the static IsLingQu, which CheckGuildBlessAlert also uses
 * so that the alert can be evaluated without an instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Shark;
using Games.GlobeDefine;
using Games.Item;
using UnityEngine.SceneManagement;
using Games.Chat;
using DG.Tweening;

public class GuildBlessPanel : ComponentBase
{
    GameObject m_GiftTypeObj = null;//礼物条目
    GameObject LingquBtn = null;
    GameObject NoLingqu = null;
    GameObject m_WinRedPoint = null;// 公会胜利红点
    GameObject m_ShutDownPanel = null;//公会停战界面
    GameObject m_ShutDownGiftTypeObj;//奖励条目
    UIGrid m_GiftGrid = null;//礼物
    UIGrid m_ShutDownGiftGrid = null;//奖励
    UIScrollView m_GiftScrollView;
    UIScrollView m_ShutDownGiftScrollView;
    UILabel m_InfoLabel = null;//主界面提示信息
    UILabel m_GuildNameLabel = null;//公会名字
    UILabel m_VictoryLabel = null;//胜利次数
    UILabel m_LeaderNameLabel = null;//会长名字
    UILabel m_buffInfo = null;//停战界面buff信息
    UILabel m_TipsTop = null;//停战界面上面文字信息
    UILabel m_WinInfo = null;//胜利场次
    UILabel m_TipsButton = null;//停战界面下方文字信息
    UILabel m_TipInfo = null;//有礼物描述信息
    UISprite m_Real = null;
    UITexture m_TexFakeObj;
    /// <summary>
    /// tip, tip1 and tip2 are client dictionary ids for the gift hint and for the ceasefire panel's
    /// top and bottom texts.
    /// </summary>
    public const int tip = 14201;
    public const int tip1 = 14034;
    public const int tip2 = 14035;

    /// <summary>
    /// Binds widgets by fixed index, so the indices must match the prefab's AttributeList.
    /// itemRoot01 is created once here as an empty child node and is passed together with the
    /// ceasefire grid to NGUITools.HideChildren and GetChild, so it must exist before
    /// OnClickShutDownBtn runs.
    /// </summary>
    void InitInspector()
    {
        AttributeList tempAttr = transform.GetComponent <AttributeList>();
        List<GameObject> objs = tempAttr.m_lstGameObj;
        List<UILabel> labels = tempAttr.m_lstLabel;
        List<UISprite> sprites = tempAttr.m_lstSprite;
        List<UITexture> textures = tempAttr.m_lstTexture;
        List<UIButton> buttons = tempAttr.m_lstUIButton;
        m_GiftTypeObj = objs[0];
        LingquBtn = objs[1];
        NoLingqu = objs[2];
        m_WinRedPoint = objs[3];
        m_ShutDownPanel = objs[4];
        m_ShutDownGiftTypeObj = objs[5];
        m_GiftGrid = objs[7].GetComponent<UIGrid>();
        m_ShutDownGiftGrid = objs[8].GetComponent<UIGrid>();
        m_GiftScrollView = objs[9].GetComponent<UIScrollView>();
        m_ShutDownGiftScrollView = objs[10].GetComponent<UIScrollView>();
        if(null == itemRoot01) {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        m_InfoLabel = labels[0];
        m_GuildNameLabel = labels[1];
        m_VictoryLabel = labels[2];
        m_LeaderNameLabel = labels[3];
        m_buffInfo = labels[5];
        m_TipsTop = labels[6];
        m_WinInfo = labels[7];
        m_TipsButton = labels[8];
        m_TipInfo = labels[9];
        m_Real = sprites[0];
        m_TexFakeObj = textures[0];
        buttons[0].onClick.Add(new EventDelegate(OnClickShutDownBtn));
        buttons[1].onClick.Add(new EventDelegate(OnClickVictoryBtn));
        buttons[2].onClick.Add(new EventDelegate(OnClickDailyReward));
        buttons[3].onClick.Add(new EventDelegate(OnClickCloseTips));
    }

    /// <summary>
    /// m_BigIcon holds the leader model; OnDisable hides it and clears the field, so each OnEnable
    /// builds a fresh FakeObject.
    /// </summary>
    public Games.FakeObject.FakeObject m_BigIcon = null;
    public bool Flag = false;
    public override void Awake()
    {
        m_BitNum01 = Utils.GetBitNumOfItemShowTypeList(4707);
        m_BitNum02 = Utils.GetBitNumOfItemShowTypeList(4709);
        InitInspector();
        CheckGuildAssgin();
        // The realm sprite is shown only when the champion has a positive guild id and leader
        // avatar data; InitFakeObj, reached through OnEnable just below, may change it again.
        SMDGuildBattleChampion temp = GameManager.gameManager.GuildManager.GuildBattle.Champion;
        SMDKingAvatarData temp01 = temp.LeaderAvatarData;
        if(temp.GuildGuid <= 0 || null == temp01)
        {
            m_Real.gameObject.SetActive(false);
        }
        else
        {
            m_Real.gameObject.SetActive(true);
        }
        // OnEnable runs before InitBlessPanel, so the events are registered and the leader model
        // is requested before the labels are filled.
        OnEnable();
        InitBlessPanel();
    }
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_RefreshChampionReward, RefreshLingqu);
        CEventManager.Instance.RegisterEvent(EEventType.Event_RefreshGuildBattleAssign, CheckGuildAssgin);
        InitFakeObj();
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_RefreshChampionReward, RefreshLingqu);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_RefreshGuildBattleAssign, CheckGuildAssgin);
        if (null != m_BigIcon)
        {
            m_BigIcon.HideFakeObj(true);
            m_BigIcon = null;
        }
    }
    public override void OnDestroy()
    {
        OnDisable();
    }
    public void OnClickCloseTips()//关闭公会停战界面
    {
        m_ShutDownPanel.SetActive(false);
    }
    /// <summary>
    /// There are three outcomes. With no avatar data, the default model 8100 is shown. With avatar
    /// data but a null name, the same default is shown and the realm sprite is hidden. Otherwise
    /// the leader's own model is built, and the texture stays hidden until LoadFinish. The texture
    /// also stays hidden if the cloth unit, its skin row or that skin's char model is missing,
    /// because those checks return early.
    /// </summary>
    private void InitFakeObj()
    {
        if (null == m_BigIcon)
        {
            m_BigIcon = new Games.FakeObject.FakeObject();
        }
        SMDKingAvatarData userADDTempAvatarInfo = GameManager.gameManager.GuildManager.GuildBattle.Champion.LeaderAvatarData;
        if (null == userADDTempAvatarInfo)
        {
            m_BigIcon.initFakeObject(8100, GameManager.gameManager.ActiveScene.FakeObjTrans, GameDefine_Globe.EFakeObjType.MainPlayer, -1, -1, -1, -1, -1, -1, -1, EFakeObjActivityAvatarType.Type_UIShow);
            m_TexFakeObj.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;
            return;
        }
        if (null == userADDTempAvatarInfo.Name)
        {
            m_BigIcon.initFakeObject(8100, GameManager.gameManager.ActiveScene.FakeObjTrans, GameDefine_Globe.EFakeObjType.MainPlayer, -1, -1, -1, -1, -1, -1, -1, EFakeObjActivityAvatarType.Type_UIShow);
            m_TexFakeObj.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;
            m_Real.gameObject.SetActive(false);
            return;
        }
        else
        {
            m_TexFakeObj.gameObject.SetActive(false);
            m_Real.gameObject.SetActive(true);
            // Realm levels below 10 get a leading zero so sprite names always have two digits:
            // level 7 gives "JJ07", level 12 gives "JJ12".
            if (userADDTempAvatarInfo.RealmLvl < 10)
            {
                m_Real.spriteName = ("JJ0" + userADDTempAvatarInfo.RealmLvl.ToString());
            }
            else
            {
                m_Real.spriteName = ("JJ" + userADDTempAvatarInfo.RealmLvl.ToString());
            }
            if (null == userADDTempAvatarInfo.ClothAvatarUnit)
            {
                return;
            }
            FB_PlayerSkinBase skin = FB_PlayerSkinBaseProvider.Instance.GetDataById(userADDTempAvatarInfo.ClothAvatarUnit.Id);
            if (null == skin)
            {
                return;
            }
            FB_CharModel charModel = FB_CharModelProvider.Instance.GetDataById(skin.ModelID);
            if (null == charModel)
            {
                return;
            }
            // The model data id combines MenPai and Sex: MenPai 2 with Sex 1 gives 2*100+6+1-1 =
            // 206, and with Sex 2 gives 207.
            int dataId = userADDTempAvatarInfo.MenPai * 100 + 6 + userADDTempAvatarInfo.Sex - 1;
            m_BigIcon.initFakeObject(dataId, GameManager.gameManager.ActiveScene.FakeObjTrans, GameDefine_Globe.EFakeObjType.GuildLeader, -1, userADDTempAvatarInfo.WingId, userADDTempAvatarInfo.MenPai, userADDTempAvatarInfo.StartNum,
                userADDTempAvatarInfo.StartNum, -1, -1, EFakeObjActivityAvatarType.Type_UIShow, new CharModelLoadTask.LoadSingleFinish(LoadFinish), userADDTempAvatarInfo.KneadFaceFinalData);
            m_TexFakeObj.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;
        }
    }
    /// <summary>
    /// Load callback for the leader model; DelayShow waits one frame before activating the texture.
    /// </summary>
    private void LoadFinish(string modelName, GameObject resObj, object param1, object param2,object param3 = null)
    {
        AddAndProcessCoroutine(DelayShow());
    }
    IEnumerator DelayShow()
    {
        yield return 0;
        m_TexFakeObj.gameObject.SetActive(true);
    }

    /// <summary>
    /// 检查公会战勇夺
    /// </summary>
    public void CheckGuildAssgin()
    {
        // The dot mirrors GuildBattleWSUI.CheckAssign and is re-evaluated whenever
        // Event_RefreshGuildBattleAssign fires.
        if (GuildBattleWSUI.CheckAssign() == true)
        {
            m_WinRedPoint.SetActive(true);
        }
        else
        {
            m_WinRedPoint.SetActive(false);
        }
    }
    /// <summary>
    /// 检查公会祝福Alert
    /// </summary>
    /// <returns></returns>
    public static bool CheckGuildBlessAlert()
    {
        // True when either the daily champion reward can be claimed or GuildBattleWSUI.CheckAssign
        // returns true; these are the same two rules this panel shows separately through LingquBtn
        // and m_WinRedPoint.
        if (IsLingQu() == true)
        {
            return true;
        }
        if (GuildBattleWSUI.CheckAssign() == true)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Display modes for the default gift cells (list 4707) and the ceasefire reward cells (list
    /// 4709), read in Awake before InitInspector.
    /// </summary>
    private int m_BitNum01 = 0;
    private int m_BitNum02 = 0;
    private GameObject itemRoot01;
    /// <summary>
    /// 公会停战界面按钮
    /// </summary>
    public void OnClickShutDownBtn()//显示公会停战界面
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(ConstantId.SCOUND_UI_BUTTON);
        NGUITools.HideChildren(m_ShutDownGiftGrid, itemRoot01, 0);
        m_TipsTop.text = StrDictionary.GetClientDictionaryString(tip1);
        m_TipsButton.text =  StrDictionary.GetClientDictionaryString(tip2);
        // The displayed win count never drops below 2. It takes WinCount only when the leader
        // data, guild name and name are all set and WinCount is at least 2. So WinCount 5 shows 5,
        // while WinCount 1 or missing data shows 2.
        int temp = 2;
        SMDGuildBattleChampion temp1 = GameManager.gameManager.GuildManager.GuildBattle.Champion;
        if (temp1.LeaderAvatarData != null && temp1.LeaderAvatarData.GuildName != null && temp1.LeaderAvatarData.Name != null && temp1.WinCount >= temp)
        {
            temp = temp1.WinCount;
        }
        m_WinInfo.text = StrDictionary.GetClientDictionaryString(1663075) + temp.ToString() + StrDictionary.GetClientDictionaryString(1663072);
        int buffID = 0;
        // The bless row id is WinCount + 100, floored at 100: WinCount 0 reads row 100, 3 reads
        // row 103, and a negative count also reads 100. Unlike the displayed count, this uses
        // WinCount even when the leader data is missing.
        buffID = temp1.WinCount + 100;
        if(buffID < 100)
        {
            buffID = 100;
        }
        FB_GuildBlessBase tempData = FB_GuildBlessBaseProvider.Instance.GetDataById(buffID);
        //公会停战界面礼物
        if (null != tempData)
        {
            m_buffInfo.text = StrDictionary.GetClientDictionaryString(tempData.DictID);
            for (int i = 0; i < tempData.RewardIDListLength; i++)
            {
                // Entries equal to -1 mark empty slots. Each other id gets a cell carrying the
                // amount from RewardNumList at the same index, and the grid is repositioned after
                // every addition.
                if (tempData.GetRewardIDList(i) != -1)
                {
                    GameObject item = NGUITools.GetChild(m_ShutDownGiftGrid.gameObject, itemRoot01, m_ShutDownGiftTypeObj);
                    UIItemCtrl uiItemCtrl = this.CheckAndAddComp<UIItemCtrl>(item);
                    CItem item1 = new CItem();
                    item1.ItemId = tempData.GetRewardIDList(i);
                    item1.ItemCount = tempData.GetRewardNumList(i);
                    uiItemCtrl.ChangeItem(item1, m_BitNum02);
                    uiItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
                    m_ShutDownGiftGrid.Reposition();
                }
            }
        }
        FB_ActivityBonus tempData1 = FB_ActivityBonusProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.ServerLevel);
        if (tempData1 != null)
        {
            // Params 24 and 25 of the server-level bonus row are used as item ids and added after
            // the bless rewards; these cells carry no count, and a value of -1 skips the slot.
            for (int i = 24; i <= 25; i++)
            {
                if (tempData1.GetParamList(i) != -1)
                {
                    GameObject item = NGUITools.GetChild(m_ShutDownGiftGrid.gameObject, itemRoot01, m_ShutDownGiftTypeObj);
                    UIItemCtrl uiItemCtrl = this.CheckAndAddComp<UIItemCtrl>(item);
                    CItem item1 = new CItem();
                    item1.ItemId = (int)tempData1.GetParamList(i);
                    uiItemCtrl.ChangeItem(item1, m_BitNum02);
                    uiItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
                    m_ShutDownGiftGrid.Reposition();
                }
            }
        }
        UIAnimationUtil.AddPopUIAnimation(UIAnimationType.ALPHA_SCALE, m_ShutDownPanel, false);
        m_ShutDownPanel.SetActive(true);
    }
    /// <summary>
    /// 公会胜利说明界面
    /// </summary>
    public void OnClickVictoryBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(ConstantId.SCOUND_UI_BUTTON);
        UIManager.ShowUI(UIInfo.GuildBattleRules);
    }


    /// <summary>
    /// 判断是否有领取权限
    /// </summary>
    /// <returns></returns>
    public static bool IsLingQu()
    {
        int missonData = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionDataId_ChampionReward);

        //获取每日刷新时间
        int timenow = TimeCheckHelp.CheckRefreshTime(missonData, ERefreshType.ERT_PerDay);
        if (timenow == missonData) // 如果数据的时间戳与当前时间戳一致,则,不可领取
        {
            return false;
        }
        // After the daily check, only a player whose guild id is valid and equal to the champion's
        // GuildGuid may claim; a player with the invalid guild id always gets false.
        long leaderGloadId = GameManager.gameManager.PlayerDataPool.GuildId;
        if (leaderGloadId != EConstDefineNum.ECDNum_InvalidGuildId && GameManager.gameManager.GuildManager.GuildBattle.Champion.GuildGuid == leaderGloadId)
        {
            return true;
        }

        return false;
    }
    /// <summary>
    /// LingquBtn and NoLingqu are always set opposite to each other, so exactly one of them shows;
    /// Event_RefreshChampionReward reruns this.
    /// </summary>
    public void RefreshLingqu()
    {
        bool ret = IsLingQu();
        LingquBtn.SetActive(ret);
        NoLingqu.SetActive(!ret);
    }


    //初始化界面
    public void InitBlessPanel()
    {
        // Order: claim button state, then champion labels, then the ceasefire panel is closed, and
        // finally the default gifts from bless row 1 are added using m_BitNum01.
        RefreshLingqu();
        SetChampionInfo();//设置公会信息
        OnClickCloseTips();//关闭公会停战界面
        //默认礼包礼物
        FB_GuildBlessBase tempData = FB_GuildBlessBaseProvider.Instance.GetDataById(1);
        if (tempData != null)
        {
            for (int i = 0; i < tempData.RewardIDListLength; i++)
            {
                if (tempData.GetRewardIDList(i) != -1)
                {
                    GameObject item = NGUITools.AddChild(m_GiftGrid.gameObject, m_GiftTypeObj, false);
                    UIItemCtrl uiItemCtrl = this.CheckAndAddComp<UIItemCtrl>(item);
                    CItem item1 = new CItem();
                    item1.ItemId = tempData.GetRewardIDList(i);
                    item1.ItemCount = tempData.GetRewardNumList(i);
                    uiItemCtrl.ChangeItem(item1, m_BitNum01);
                    uiItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
                    m_GiftGrid.Reposition();
                }
            }
        }
        m_TipInfo.text = StrDictionary.GetClientDictionaryString(tip);
        m_InfoLabel.text = StrDictionary.GetClientDictionaryString(tempData.DictID);
    }

    /// <summary>
    /// 设置公会祝福界面公会信息
    /// </summary>
    public void SetChampionInfo()
    {
        SMDGuildBattleChampion bc = GameManager.gameManager.GuildManager.GuildBattle.Champion;
        // Champion labels are filled only when the leader avatar data, its guild name and its name
        // are all non-null. Otherwise only the guild label changes, to dictionary string 2003007
        // with a red tag, and the victory and leader labels keep their previous text.
        if (bc.LeaderAvatarData != null && bc.LeaderAvatarData.GuildName != null && bc.LeaderAvatarData.Name != null)
        {
            m_GuildNameLabel.text = bc.LeaderAvatarData.GuildName;
            UIManager.SetLabelColor(m_GuildNameLabel, "[FFEAC5FF]");
            // WinCount is shown as is here, without the floor of 2 used in the ceasefire panel.
            m_VictoryLabel.text = bc.WinCount.ToString() + StrDictionary.GetClientDictionaryString(1663074);
            UIManager.SetLabelColor(m_VictoryLabel, "[5FFFB9FF]");
            m_LeaderNameLabel.text = bc.LeaderAvatarData.Name;
            UIManager.SetLabelColor(m_LeaderNameLabel, "[FBFFFFFF]");
            m_LeaderNameLabel.transform.localPosition = new Vector3(7, 0, 0);
        }
        else
        {
            m_GuildNameLabel.text = StrDictionary.GetClientDictionaryString(2003007);
            UIManager.SetLabelColor(m_GuildNameLabel, "[FF5D6BFF]");
        }
    }
    /// <summary>
    /// 点击每日领取
    /// </summary>
    public void OnClickDailyReward()
    {
        // Claim rights are checked locally before sending, so a request goes out only when both
        // the daily check and the guild match pass; the buttons update when
        // Event_RefreshChampionReward fires and RefreshLingqu runs.
        if (IsLingQu() == true)
        {
            CG_RequestChampionReward tempdata = new CG_RequestChampionReward();
            NetworkSystem.Instance.SendMessage(tempdata);
        }
    }
    public void OnClickCloseBtn()
    {
        UIManager.CloseUI(UIInfo.GuildBlessPanel);
    }
}

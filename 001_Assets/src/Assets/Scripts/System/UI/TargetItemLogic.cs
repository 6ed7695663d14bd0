/*
 * Shows one eternal-treasure target row: its score, its name, a progress text built from the
 * target's mission value and Parm, a display item, and either a go-to button or a done marker.
 * InitItem stores the row in vInfo, which the click handler reads later. A go-to click first
 * checks the target's function-open bit, then looks up the row's ID in the static gotoFuncDic
 * table of jump callbacks. IDs missing from the table or mapped to null fall back to opening UI
 * 142 and firing an activity-jump event. Most callbacks open a UI by id and, in its open callback,
 * fire an event or cache a sub-tab; the guild ones first require a guild id of at least 1.
 */
using System.Collections.Generic;
using Games.Item;
using Shark;
using UnityEngine;
using Games.GlobeDefine;
using Games;

public class TargetItemLogic : ComponentBase
{
    public override void Awake()
    {
        InitAttr();
        // Replaces the field's initial value with the bit number for show type 1201; ChangeItem in
        // InitItem uses it.
        m_activityTargetItemBitNum = Utils.GetBitNumOfItemShowTypeList(1201);
        OnEnable();
    }


    private void InitAttr()
    {
        // Each binding depends on the order of entries in the attribute list.
        AttributeList attr = GetAttrList();
        m_Dic = attr.m_lstLabel[0];
        m_Cost = attr.m_lstLabel[1];
        m_ActivityName = attr.m_lstLabel[2];
        m_GotoBtn = attr.m_lstGameObj[0];
        // Adds a UIItemCtrl to object 1 when it has none.
        m_ShowItem = this.CheckAndAddComp<UIItemCtrl>(attr.m_lstGameObj[1]);
        m_YiLingQuBtn = attr.m_lstGameObj[2];
        // Button 0's click runs OnClickGotoBtn, which does nothing until InitItem has set vInfo.
        attr.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickGotoBtn));
    }

    public void InitItem(FB_EternalTreasure Info)
    {
        vInfo = Info;

        m_Cost.text = Info.Score.ToString();
        m_ActivityName.text = Info.Name;

        int curNum = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)Info.MDID);
        // The dictionary text for DicId is filled with the current mission value and the target
        // Parm.
        m_Dic.text = StrDictionary.GetClientDictionaryString_WithNameSex(Info.DicId, curNum, Info.Parm);

        // This is the same threshold that EternalTreasureUILogic.RefreshTargetList sorts by, so
        // rows listed first show the go-to button. With Parm 3, a value of 2 shows go-to and a
        // value of 3 shows the done marker.
        if (curNum < Info.Parm)
        {
            m_GotoBtn.SetActive(true);
            m_YiLingQuBtn.SetActive(false);
        }
        else
        {
            m_GotoBtn.SetActive(false);
            m_YiLingQuBtn.SetActive(true);
        }

        // A new CItem carrying only the show item id, with the get-path display turned off on both
        // the item and the control.
        CItem item = new CItem();
        item.ItemShowGetPath = false;
        item.ItemId = vInfo.ShowItemId;
        m_ShowItem.ChangeItem(item, m_activityTargetItemBitNum);
        m_ShowItem.SetBtnOnClickNoneBtnAndNoneGetPath();
        m_ShowItem.m_ShowGetPath = false;
    }

    private bool CheckFunctionOpen()
    {
        // A FuntionOpenID of -1 skips the check. Otherwise, when the player's FunctionOpen bit is
        // unset, the locked tip is shown if the function row exists, and false is returned either
        // way.
        if (vInfo.FuntionOpenID != -1)
        {
            bool bRet = BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, vInfo.FuntionOpenID);
            if (!bRet)
            {
                FB_FunctionBase functionBase = FB_FunctionBaseProvider.Instance.GetDataById(vInfo.FuntionOpenID);
                if (functionBase != null)
                {
                    MessageTipManager.ShowTips(functionBase.LockedTipsID);
                }

                return false;
            }
        }

        return true;
    }

    public void OnClickGotoBtn()
    {
        if (vInfo == null || CheckFunctionOpen() == false)
        {
            return;
        }

        // Tip windows are closed before any jump.
        UIManager.CloseAllTipUI();

        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        // A key that maps to null is treated like an unknown ID and takes the else branch.
        if (gotoFuncDic.ContainsKey((ETargetLogidID)vInfo.ID) && gotoFuncDic[(ETargetLogidID)vInfo.ID] != null)
        {
            //特殊处理(挑战114区->华丽大礼) 
            if (GameManager.gameManager.PlayerDataPool.FuLiDaTing.IsFuLiDaTingActivity(vInfo.ActivityId))
            {
                // For a FuLiDaTing activity, the jump event fires with 56 instead of running the
                // callback, and UI info 3 is not cached.
                CEventManager.Instance.FireEvent<int>(EEventType.Event_ActivityJump, 56, null);
            }
            else
            {
                // UI info 3 is cached before the callback opens its own UI.
                UIManager.AddCacheUIInfo(3);
                gotoFuncDic[(ETargetLogidID)vInfo.ID](vInfo);
            }
        }
        else
        {
            // The fallback opens UI 142 and, once it is open, runs the same FuLiDaTing check;
            // otherwise it jumps to the row's ActivityId.
            UIManager.ShowUI(142, (success, p) =>
            {
                if (GameManager.gameManager.PlayerDataPool.FuLiDaTing.IsFuLiDaTingActivity(vInfo.ActivityId))
                {
                    CEventManager.Instance.FireEvent<int>(EEventType.Event_ActivityJump, 56, null);
                    return;
                }

                CEventManager.Instance.FireEvent<int>(EEventType.Event_ActivityJump, vInfo.ActivityId);
            });
        }

        // Fires on every path that passed the null and function-open checks.
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateTopRightMenu);
    }

    /// <summary>
    /// vInfo.ID is cast to this enum for the lookup. Value 31 is absent, and ID_GuildDinner has no
    /// table entry, so it takes the fallback.
    /// </summary>
    private enum ETargetLogidID
    {
        ID_DailyMission = 1,    //游戏内->日常
        ID_ExpCopyScene = 2,    //游戏内->副本->经验副本
        ID_TaiGuJiTan = 3,      //游戏内->副本->太古祭坛
        ID_ShiLianBoss = 4,     //游戏内->世界Boss
        ID_WorldBoss = 5,       //游戏内->国家Boss
        ID_Pvp = 6,             //游戏内->竞技
        ID_GuildBattle = 7,     //游戏内->军团战
        ID_GuildMoney = 8,      //游戏内->军团资金
        ID_ExpTicket = 9,       //游戏内->经验->商店购买门票
        ID_JuHunCopyScene = 10, //游戏内->副本->聚魂副本
        ID_YinYan = 11,         //游戏内->荣誉商店
        ID_XiLian = 12,         //游戏内->熔炼
        ID_KuangYeZhanTai = 13, //游戏内->活动->矿野占台
        ID_CardCopyScene = 14,  //游戏内->副本->图鉴副本
        ID_KillMonster = 15,    //游戏内->怪物图鉴
        ID_GuildBoss = 16,       //游戏内->军团Boss
        ID_GuildDinner = 17,        //游戏内->军团盛宴         
        ID_ShenJueLu = 18,      //游戏内->经验->神诀录
        ID_MiJingTiaoZhan = 19,  //游戏内->秘境挑战
        ID_PersonalBoss = 20,   //游戏内->个人Boss
        ID_MoXiangYa = 21,      //游戏内->付本->魔乡崖
        ID_XunBao = 22,         //游戏内->装备寻宝
        ID_Wish = 23,           //游戏内->目标->许愿
        ID_StarSoul = 24,       //游戏内->天赋
        ID_PetCost = 25,        //游戏内->宠物
        ID_YuanBaoCost = 26,    //游戏内->商城->绑定元宝兑换
        ID_BindYuanBaoCost = 27, //游戏内->商城->绑定元宝兑换
        ID_ReCharge = 28,        //游戏内->充值
        ID_YuanBaoEncourage = 29, //游戏内->元宝鼓励
        ID_ShenBingBox = 30,     //领取神兵宝箱
        ID_EquipXunBao = 32,    //游戏内->神格寻宝
    }

    private delegate void GotoCallback(FB_EternalTreasure vInfo);

    /// <summary>
    /// Shared by all instances and never modified. Lambdas bind a fixed copy-scene type or a fixed
    /// extra argument for ShowUI, and null entries take the fallback in OnClickGotoBtn.
    /// </summary>
    private static readonly IDictionary<ETargetLogidID, GotoCallback> gotoFuncDic = new Dictionary<ETargetLogidID, GotoCallback>()
    {
        { ETargetLogidID.ID_DailyMission, JumpToDailyMission },
        { ETargetLogidID.ID_ExpCopyScene, (vInfo) => { JumpToCopyScene(ECopySceneEnterType.Type_Exp, vInfo); } },
        { ETargetLogidID.ID_TaiGuJiTan, (vInfo) => { JumpToCopyScene(ECopySceneEnterType.Type_TaiGuJiTanXu, vInfo); } },
        { ETargetLogidID.ID_ShiLianBoss, (vInfo) => { UIManager.ShowUI(248); }} ,
        { ETargetLogidID.ID_WorldBoss, (vInfo) => { UIManager.ShowUI(vInfo.UIID, new UILoadTask.OnOpenUIDelegate(WorldBossUILogic.OnItemBtnClick), 1); }},
        { ETargetLogidID.ID_Pvp, null},
        { ETargetLogidID.ID_GuildBattle,OpenGuildBattleBtnOnClick},
        { ETargetLogidID.ID_GuildMoney, GuildMoneyBtnOnClick},
        { ETargetLogidID.ID_ExpTicket, MenPiaoBtnClick},
        { ETargetLogidID.ID_JuHunCopyScene, (vInfo) => { JumpToCopyScene(ECopySceneEnterType.Type_JuHun, vInfo); } },
        { ETargetLogidID.ID_YinYan, null},
        { ETargetLogidID.ID_XiLian, OpenXiLianBtnOnClick},
        { ETargetLogidID.ID_KuangYeZhanTai, null},
        { ETargetLogidID.ID_CardCopyScene, null},
        { ETargetLogidID.ID_KillMonster, null},
        { ETargetLogidID.ID_GuildBoss,OpenGuildBossBtnOnClick},
        { ETargetLogidID.ID_ShenJueLu, null},
        { ETargetLogidID.ID_MiJingTiaoZhan, (vInfo) => { UIManager.ShowUI(vInfo.UIID, new UILoadTask.OnOpenUIDelegate(WorldBossUILogic.OnItemBtnClick), 2); }},
        { ETargetLogidID.ID_PersonalBoss, (vInfo) => { UIManager.ShowUI(vInfo.UIID, new UILoadTask.OnOpenUIDelegate(WorldBossUILogic.OnItemBtnClick), 4); }},
        { ETargetLogidID.ID_MoXiangYa, (vInfo) => { UIManager.ShowUI(vInfo.UIID, new UILoadTask.OnOpenUIDelegate(WorldBossUILogic.OnItemBtnClick), 4); }},
        { ETargetLogidID.ID_XunBao, OpenUIOnClick},
        { ETargetLogidID.ID_Wish, OpenUIOnClick},
        { ETargetLogidID.ID_StarSoul, OpenStarSoulBtnOnClick},
        { ETargetLogidID.ID_PetCost, OpenUIOnClick},
        { ETargetLogidID.ID_YuanBaoCost, YuanBaoShopBtnClick},
        { ETargetLogidID.ID_BindYuanBaoCost, BindYuanBaoShopBtnClick},
        { ETargetLogidID.ID_ReCharge, RechargeBtnOnClick},
        { ETargetLogidID.ID_YuanBaoEncourage, null },
        { ETargetLogidID.ID_ShenBingBox, ShenbingBoxBtnClick },
        { ETargetLogidID.ID_EquipXunBao, XunBaoBtnOnClick },
    };

    private static void JumpToDailyMission(FB_EternalTreasure vInfo)
    {
        // Once UI 82 is open, it selects the daily mission list with -1 and true.
        UIManager.ShowUI(82, (bool success, object[] p) =>
        {
            CEventManager.Instance.FireEvent<MissionType, int, bool>(EEventType.Event_SetMissionListSelect, MissionType.Daily, -1, true);
        });
    }

    private static void JumpToCopyScene(ECopySceneEnterType type, FB_EternalTreasure vInfo)
    {
        // The activity row is fetched before the UI opens and is passed to the event as is, even
        // if the lookup found nothing.
        FB_ActivityBase actInfo = FB_ActivityBaseProvider.Instance.GetDataById(vInfo.ActivityId);
        UIManager.ShowUI(314, (bool bSync, object[] vParam) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_SelectEnterPanel, type, actInfo);
        });
    }

    private static void YuanBaoShopBtnClick(FB_EternalTreasure vInfo)
    {
        // Shop class 1 must exist, or nothing opens. This jump opens tab arguments 1,2, while
        // BindYuanBaoShopBtnClick uses 1,4.
        FB_ShopClass shopClass = FB_ShopClassProvider.Instance.GetDataById(1);
        if (shopClass != null)
        {
            UIManager.ShowUI(18, (bool bSucc, object[] param) =>
            {
                CEventManager.Instance.FireEvent(EEventType.Event_ExShopOpenTab, 1, 2);
            });
        }
    }

    private static void MenPiaoBtnClick(FB_EternalTreasure vInfo)
    {
        UIManager.ShowUI(211, (bool bSync, object[] vParam) =>
        {
            // The item id is set in the open callback, before the tab event fires.
            GameManager.gameManager.PlayerDataPool.InlayData.CurrentItemId = 102500054;
            CEventManager.Instance.FireEvent(EEventType.Event_SetDiamondCompoundPanelActiveTab, 1);
        }
        );
    }

    private static void ShenbingBoxBtnClick(FB_EternalTreasure vInfo)
    {
        // Returns without opening anything when Utils.IsInOtherWorld is true. RechargeBtnOnClick
        // opens the same UI 309 but caches 1 instead of 2.
        if (Utils.IsInOtherWorld())
            return;

        UIManager.ShowUI(309, (bool bSync, object[] vParam) =>
        {
            UIManager.AddCacheUIInfo(2);
        }
        );
    }

    private static void BindYuanBaoShopBtnClick(FB_EternalTreasure vInfo)
    {
        FB_ShopClass shopClass = FB_ShopClassProvider.Instance.GetDataById(1);
        if (shopClass != null)
        {
            UIManager.ShowUI(18, (bool bSucc, object[] param) =>
            {
                // Same as YuanBaoShopBtnClick except for the second tab argument, 4.
                CEventManager.Instance.FireEvent(EEventType.Event_ExShopOpenTab, 1, 4);
            });
        }
    }

    private static void GuildMoneyBtnOnClick(FB_EternalTreasure vInfo)
    {
        // A guild id below 1 shows tip 1671026 instead of opening the UI.
        if (GameManager.gameManager.PlayerDataPool.GuildId >= 1)
        {
            UIManager.ShowUI(vInfo.UIID);
        }
        else
        {
            MessageTipManager.ShowTips(1671026);
        }
    }
    private static void RechargeBtnOnClick(FB_EternalTreasure vInfo)
    {
        if (Utils.IsInOtherWorld())
            return;

        UIManager.ShowUI(309, (bool bSync, object[] vParam) =>
        {
            UIManager.AddCacheUIInfo(1);
        }
        );
    }
    private static void OpenUIOnClick(FB_EternalTreasure vInfo)
    {
        // Only ID_EquipXunBao also caches sub-tab 2 into the opened UI; every other ID opens
        // vInfo.UIID plainly.
        if (vInfo.ID == (int)ETargetLogidID.ID_EquipXunBao)
        {
            UIManager.ShowUI(vInfo.UIID, (bool bSync, object[] vParam) =>
            {
                UIManager.AddCacheUIInfoToUI(vInfo.UIID, 2);
            });
        }
        else
        {
            UIManager.ShowUI(vInfo.UIID);
        }
    }

    private static void XunBaoBtnOnClick(FB_EternalTreasure vInfo)
    {
        // Like OpenUIOnClick, but the ID_EquipXunBao branch also fires Event_SwitchPanel after
        // caching the sub-tab.
        if (vInfo.ID == (int)ETargetLogidID.ID_EquipXunBao)
        {
            UIManager.ShowUI(vInfo.UIID, (bool bSync, object[] vParam) =>
            {
                UIManager.AddCacheUIInfoToUI(vInfo.UIID, 2);
                CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel);
            });
        }
        else
        {
            UIManager.ShowUI(vInfo.UIID);
        }
    }

    private static void OpenGuildBattleBtnOnClick(FB_EternalTreasure vInfo)
    {
        if (GameManager.gameManager.PlayerDataPool.GuildId >= 1)
        {
            // Guild members get UI 100 with UI info 3 cached once it opens; others get tip
            // 1671026.
            UIManager.ShowUI(100, (bool bSync, object[] vParam) =>
            {
                UIManager.AddCacheUIInfo(3);
            });
        }
        else
        {
            MessageTipManager.ShowTips(1671026);
        }
    }

    private static void OpenGuildBossBtnOnClick(FB_EternalTreasure vInfo)
    {
        if (GameManager.gameManager.PlayerDataPool.GuildId >= 1)
        {
            // Sends a guild boss data request and opens no UI here.
            var req = new CG_GetGuildBossData();
            NetworkSystem.Instance.SendMessage(req);
        }
        else
        {
            MessageTipManager.ShowTips(1671026);
        }
    }

    private static void GotoGuildDinnerBtnOnClick(FB_EternalTreasure vInfo)
    {
        // Uses the same guild check and tip as the other guild jumps, and opens UI 151.
        if (GameManager.gameManager.PlayerDataPool.GuildId >= 1)
        {
            UIManager.ShowUI(151);
        }
        else
        {
            MessageTipManager.ShowTips(1671026);
        }
    }

    private static void OpenXiLianBtnOnClick(FB_EternalTreasure vInfo)
    {
        // Caches sub-tab 4 before ShowUI, unlike the jumps that cache in the open callback.
        UIManager.AddCacheUIInfoToUI(49, 4);
        UIManager.ShowUI(49);
    }

    private static void OpenStarSoulBtnOnClick(FB_EternalTreasure vInfo)
    {
        // Once UI 86 is open, caches info 2 and fires the integral item click with 1 and 0.
        UIManager.ShowUI(86, (bool bSync, object[] vParam) =>
        {
            UIManager.AddCacheUIInfo(2);
            CEventManager.Instance.FireEvent(EEventType.Event_IntegralItemBtnClick, 1, 0);
        }
        );
    }

    private UILabel m_Dic;
    private UILabel m_Cost;
    private GameObject m_GotoBtn;
    private GameObject m_ItemRoot;
    private GameObject m_YiLingQuBtn;
    private UILabel m_ActivityName;
    private GameObject m_CommonItemPrefab;
    private UIItemCtrl m_ShowItem;
    /// <summary>
    /// Stays null until InitItem runs, which OnClickGotoBtn checks.
    /// </summary>
    private FB_EternalTreasure vInfo;

    /// <summary>
    /// Awake overwrites this initial value.
    /// </summary>
    private int m_activityTargetItemBitNum = 1048575;
}

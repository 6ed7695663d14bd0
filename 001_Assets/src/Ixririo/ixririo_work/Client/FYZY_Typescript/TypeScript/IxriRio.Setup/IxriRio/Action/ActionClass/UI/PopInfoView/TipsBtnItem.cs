/*
 * Handles several buttons on an item tips popup, each acting on the selected item held in
 * m_SelectItem. Most handlers follow one pattern: optionally gate on CheckFunctionOpen, close the
 * popup with ClosePopUI, then open another UI by numeric id. The ShowUI callback usually fires an
 * event on CEventManager so the newly opened UI can pick a tab or display mode. One handler sends
 * a network request instead of opening a UI, and another hands the item to the main player's
 * backpack collection. EItemBtnLogidID numbers the button logic kinds, grouped into value ranges.
 */
using UnityEngine;
using Games.GlobeDefine;
using Games.Item;
using GCGame.Table;
using GCGame;
using UnityEngine.UI;
using Games.LevelData;
using Shark;
using Games.Wish;

using GCGame.UI;


public partial class TipsBtnItem : ComponentBase
{
    /// <summary>
    /// Does nothing unless CheckFunctionOpen passes and the item's FB_CommonItem record exists. A
    /// missing record returns before ClosePopUI, so the popup stays open. ClosePopUI runs right
    /// after the ShowUI call returns, not inside the callback.
    /// </summary>
    public void JiLingAddAttr(GameObject go)
    {
        if (!CheckFunctionOpen()) return;
        FB_CommonItemDataRecord commonItemDataRecord = FB_CommonItemProvider.Instance.GetDataById(m_SelectItem.ItemId);
        if (commonItemDataRecord == null)
            return;
        // The callback fires Event_JiLingAttrShowType first and only then requests UI 618. So that
        // event is raised before the second UI is asked for.
        UIManager.ShowUI(612, (bool bSucc, object[] param) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_JiLingAttrShowType);
            UIManager.ShowUI(618, null);
        });
        ClosePopUI();
    }

    /// <summary>
    /// Unlike the other handlers, this one closes the popup before working out the tab index, and
    /// it does no table lookup.
    /// </summary>
    private void HuaShenBtnOnClick(GameObject vObj)
    {
        if (!CheckFunctionOpen()) return;

        ClosePopUI();

        // The tab index passed with the event comes from m_CommonData.Id. An Id of 39 gives 3, an
        // Id of 40 gives 1, and any other Id keeps the default 0. For example, Id 40 opens UI 701,
        // and the callback raises Event_OnDiamondTabSelect with 1.
        int index = 0;
        if (m_CommonData.Id == 39) index = 3;
        else if (m_CommonData.Id == 40) index = 1;

        UIManager.ShowUI(701, (bool bSync, object[] vParam) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_OnDiamondTabSelect, index);
        });
    }

    /// <summary>
    /// 兽皇戒
    /// </summary>
    /// <param name="go"></param>
    public void OnBtnShouHuangXi(GameObject go)
    {
        // Has the same guard and lookup as JiLingAddAttr, so a missing record leaves the popup
        // open. Here the callback raises Event_OnDiamondTabSelect with a fixed 2 instead of a
        // computed index.
        if (!CheckFunctionOpen()) return;
        FB_CommonItemDataRecord commonItemDataRecord = FB_CommonItemProvider.Instance.GetDataById(m_SelectItem.ItemId);
        if (commonItemDataRecord == null)
            return;
        UIManager.ShowUI(341, (bool bSucc, object[] param) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_OnDiamondTabSelect, 2);
        });
        ClosePopUI();
    }

    /// <summary>
    /// 打开二级密码拆解装备卡片
    /// </summary>
    /// <param name="vObj"></param>
    private void EquipStepUpChaiJieBtnOnClick(GameObject vObj)
    {
        // Has no CheckFunctionOpen gate. The popup closes first, then the request below is sent
        // whether or not the bag UI was found.
        ClosePopUI();
        GameObject uiGO_Bag = UIManager.GetUIByUIInfo(77);
        // UI 77 may not exist yet. In that case the item is not stored on a UIBagCtrl, but the
        // level-2 password request is still sent.
        if (null != uiGO_Bag)
        {
            UIBagCtrl uiBagCtrl = CheckAndAddComp<UIBagCtrl>(uiGO_Bag, true);
            // The selected item is written onto the bag controller before the request is sent, so
            // the field is already set when any reply is handled.
            uiBagCtrl.m_curSelectCitemForLevel2PwdUnLock = m_SelectItem;
        }
        CG_Level2PwdShow cmd = new CG_Level2PwdShow();
        // The type value 24 is sent as given; no other code here reads it.
        cmd.type = 24;
        NetworkSystem.Instance.SendMessage(cmd);
    }


    /// <summary>
    /// 炼宝收集按钮
    /// </summary>
    /// <param name="vObj"></param>
    private void EquipCollectBtnOnClick(GameObject vObj)
    {
        ClosePopUI();
        // Hands the selected item straight to the main player's CollectionItemInBackPack with -1
        // as the second argument. Nothing is checked or gated first.
        Singleton<ObjManager>.Instance.MainPlayer.CollectionItemInBackPack(m_SelectItem, -1);
    }

    //技能和神通CForUsed
    private int m_SkillIndex = -1;
    /// <summary>
    /// Both indices start at -1 rather than 0, so an unset value can be told apart from index 0.
    /// </summary>
    private int m_ShenTongIndex = -1;

    //开启界面和建筑物CForUsed
    private int m_StrId = -1;
    /// <summary>
    /// m_StrId starts at -1 and m_Message starts empty until something assigns them.
    /// </summary>
    private string m_Message = string.Empty;

    ///// <summary>
    ///// 按钮执行的逻辑ID
    ///// </summary>
    public enum EItemBtnLogidID
    {
        /// <summary>
        /// Explicit values are assigned out of order, and each unassigned member takes the previous
        /// member's value plus one. Adding or reordering members can therefore shift values or
        /// create duplicates.
        /// </summary>
        ID_CommonUsed = 1,  //常用道具的按钮ID
        ID_NoUsed,  //不可使用的按钮item也会弹出，但是没有任何操作
        /// <summary>
        /// The three Skill_0 members take 32 to 34.
        /// </summary>
        ID_Skill_0_ShenTong_1 = 32,
        ID_Skill_0_ShenTong_2,
        ID_Skill_0_ShenTong_3,
        /// <summary>
        /// Restarting at 3 makes Skill_1 through Skill_4 fill 3 to 14. The next members then run
        /// from ID_ShoutUsed at 15 to ID_XingYu at 31, ending just below 32. Inserting any member
        /// in this run would push ID_XingYu onto 32 and collide with ID_Skill_0_ShenTong_1.
        /// </summary>
        ID_Skill_1_ShenTong_1 = 3,
        ID_Skill_1_ShenTong_2,
        ID_Skill_1_ShenTong_3,
        ID_Skill_2_ShenTong_1,
        ID_Skill_2_ShenTong_2,
        ID_Skill_2_ShenTong_3,
        ID_Skill_3_ShenTong_1,
        ID_Skill_3_ShenTong_2,
        ID_Skill_3_ShenTong_3,
        ID_Skill_4_ShenTong_1,
        ID_Skill_4_ShenTong_2,
        ID_Skill_4_ShenTong_3,
        ID_ShoutUsed,   //称号使用
        ID_ShenBingUsed,    //神兵使用
        ID_XunZhangUsed,    //勋章使用
        ID_XiLian,          //洗炼
        ID_QiLing,          //器灵
        ID_XiangDorvera,       //镶嵌
        ID_ShiZhuang,       //时装合成
        ID_HuanYi,          //幻衣
        ID_Friend,
        ID_CollectItem,     //收集
        ID_GuildBoss,     //帮派Boss
        ID_TianFu,          //灵根
        ID_ZongZi,
        ID_ZhuHun,
        ID_RandShopItem,    //随机礼包

        ID_XingShi,         //兽皇戒星石
        ID_XingYu,          //兽皇戒星玉
        /// <summary>
        /// The value 35 is set explicitly because 32 to 34 are already taken. ID_CardShop and
        /// ID_BaoYu follow at 36 and 37.
        /// </summary>
        ID_CardTreasureHunt = 35,//夺宝令
        ID_CardShop,        //卡牌商店移除卡片
        ID_BaoYu,           // 报余道具
        /// <summary>
        /// The value 39 skips 38, which Type_AcWGQiBaoItemUse holds further down. ID_ShenZhiJing
        /// becomes 40.
        /// </summary>
        ID_ShenShi = 39,
        ID_ShenZhiJing,
        /// <summary>
        /// 43 is declared before 42, and ID_QiZhuan fills 41 further down, so 41 to 43 are all used
        /// but not in declaration order.
        /// </summary>
        ID_CollectUnlockItem = 43,//解锁掉落卡牌的道具
        ID_ShenZhuangHeCheng = 42,//神装合成
        /// <summary>
        /// These members run from 1600 to 1611.
        /// </summary>
        ID_ShengLing_0 = 1600,
        ID_ShengLing_1,
        ID_ShengLing_2,
        ID_ShengLing_3,
        ID_ShengLing_4,
        ID_ShengLing_5,
        ID_ShengLing_6,
        ID_ShengLing_7,
        ID_ShengLing_8,
        ID_ShengLing_9,
        ID_ShengLing_10,
        ID_ShengLing_11,
        ID_QiZhuan = 41,
        ID_PeiShi_00 = 1700,//"item_325": "兽皇令碎片"

        ID_StarSoulLevelUpItem = 2000,//提升斗魂等级按钮
        ID_StarSoulZhuanJingItem = 2001,//转晶斗魂按钮
        ID_StarSoulZhuanJingResetItem = 2002,//重置转晶斗魂按钮
        ID_KneadFaceItem = 2003,
        ID_ItemXiangDorvera = 2004,//生灵界面的镶嵌按钮
        ID_StarSoulKuoZhanKa = 2801,//斗魂扩展卡
        ID_StarSoulJiBan = 2802,//斗魂苏醒卡
        ID_StarSoulQiShen = 2805,//斗魂契神卡

        /// <summary>
        /// A single member at 100, separate from the other ranges.
        /// </summary>
        ID_AutoFindWayUsed_0 = 100,

        //---------------------------------------------------------------------------
        //              道具开启其他界面ID
        ID_OpenUIUsed_0 = 200,
        ID_OpenUIUsed_1,
        ID_OpenUIUsed_2,
        ID_OpenUIUsed_3,
        ID_OpenSevenStar,
        ID_OpenHuiJiUI,
        ID_OpenLingYu,
        ID_OpenHuanMo,
        /// <summary>
        /// The named UI-opening members take 200 to 207, and 299 is set explicitly as the top of
        /// this block.
        /// </summary>
        ID_OpenUIUsedMax = 299,

        //              道具开启副本界面ID
        ID_CopySceneUsed_0 = 300,
        /// <summary>
        /// The copy-scene members run from 300 to 313.
        /// </summary>
        ID_CopySceneUsed_1,
        ID_CopySceneUsed_2,
        ID_CopySceneUsed_3,
        ID_CopySceneUsed_4,
        ID_CopySceneUsed_5,
        ID_CopySceneUsed_6,
        ID_CopySceneUsed_7,
        ID_CopySceneUsed_8,
        ID_CopySceneUsed_9,
        ID_CopySceneUsed_10,
        ID_CopySceneUsed_11,
        ID_CopySceneUsed_12,
        ID_CopySceneUsed_13,

        /// <summary>
        /// The HeCheng members take 400 to 404.
        /// </summary>
        ID_HeCheng_0 = 400,
        ID_HeCheng_1,
        ID_HeCheng_2,
        ID_HeCheng_3,
        ID_HeCheng_4,

        //灵根道具
        ID_StartSoulUsed_0 = 500,
        /// <summary>
        /// The StartSoul members take 500 to 510.
        /// </summary>
        ID_StartSoulUsed_1,
        ID_StartSoulUsed_2,
        ID_StartSoulUsed_3,
        ID_StartSoulUsed_4,
        ID_StartSoulUsed_5,
        ID_StartSoulUsed_6,
        ID_StartSoulUsed_7,
        ID_StartSoulUsed_8,
        ID_StartSoulUsed_9,
        ID_StartSoulUsed_10,

        /// <summary>
        /// The pet members take 600 to 604.
        /// </summary>
        ID_PetUsed_0=600,
        ID_PetUsed_1,
        ID_PetUsed_2,
        ID_PetUsed_3,
        ID_PetUsed_4,

        /// <summary>
        /// The blood members take 700 to 711.
        /// </summary>
        ID_BloodUsed_0=700,
        ID_BloodUsed_1,
        ID_BloodUsed_2,
        ID_BloodUsed_3,
        ID_BloodUsed_4,
        ID_BloodUsed_5,
        ID_BloodUsed_6,
        ID_BloodUsed_7,
        ID_BloodUsed_8,
        ID_BloodUsed_9,
        ID_BloodUsed_10,
        ID_BloodUsed_11,

        /// <summary>
        /// The world boss members take 800 to 802, so the explicit 803 on ID_WorldServer_1 matches
        /// what implicit numbering would give.
        /// </summary>
        ID_WorldBossUserd_1=800,
        ID_WorldBossUserd_2,
        ID_WorldBossUserd_3,

        ID_WorldServer_1 = 803,
        //寻宝类，解析道具
        ID_XunBao_0 = 900,
        ID_XunBao_1,
        ID_XunBao_2,
        ID_XunBao_3,
        /// <summary>
        /// ID_WishStar sits inside the XunBao run at 904. As a result, ID_XunBao4 is 905 and
        /// ID_XunBao7 is 908.
        /// </summary>
        ID_WishStar,
        ID_XunBao4,
        ID_XunBao5,
        ID_XunBao6,
        ID_XunBao7,
        //神兵队列类
        ID_ShenBing_0 = 1000,
        /// <summary>
        /// The ShenBing members run from 1000 to 1032.
        /// </summary>
        ID_ShenBing_1,
        ID_ShenBing_2,
        ID_ShenBing_3,
        ID_ShenBing_4,
        ID_ShenBing_5,
        ID_ShenBing_6,
        ID_ShenBing_7,
        ID_ShenBing_8,
        ID_ShenBing_9,
        ID_ShenBing_10,
        ID_ShenBing_11,
        ID_ShenBing_12,
        ID_ShenBing_13,
        ID_ShenBing_14,
        ID_ShenBing_15,
        ID_ShenBing_16,
        ID_ShenBing_17, 
        ID_ShenBing_18,
        ID_ShenBing_19,
        ID_ShenBing_20,
        ID_ShenBing_21,
        ID_ShenBing_22,
        ID_ShenBing_23,
        ID_ShenBing_24,
        ID_ShenBing_25,
        ID_ShenBing_26,
        ID_ShenBing_27,
        ID_ShenBing_28,
        ID_ShenBing_29,
        ID_ShenBing_30,
        ID_ShenBing_31,
        ID_ShenBing_32,

        //---------------------------------------------------------------------------
        ID_SuiCong_0 = 1101,
        /// <summary>
        /// Every value from 1101 to 1114 is written out. They are declared out of order, and 1112
        /// is not used.
        /// </summary>
        ID_SuiCong_1 = 1102,
        ID_SuiCong_2 = 1103,
        ID_SuiCong_3 = 1104,
        ID_Vip = 1105,
        ID_Gifts = 1106,
        ID_ChangeMenPai = 1107,
        ID_ShenShouAddSelectCount = 1108,
        ID_ChangeName = 1109,
        ID_ChangeGuildName = 1113,
        ID_CreateGuildItem = 1114,
        ID_ArtifactLevelUp = 1110,
        ID_Artifact = 1111,

        //---------------------------------------------------------------------------
        ID_SiZhuan = 1200,
        ID_WuZhuan = 1201,
        ID_SixZhuan = 1202,

        //---------------------------------------------------------------------------
        //              继承元神
        ID_BenYuanHeCheng = 1300,
        /// <summary>
        /// Continues from 1300, so this member is 1301.
        /// </summary>
        ID_BenYuanStepUp,

        //---------------------------------------------------------------------------
        //              灵宝分解
        ID_LingBaoDecompose = 1400,
        /// <summary>
        /// Continues from 1400, so these two are 1401 and 1402.
        /// </summary>
        ID_LingBaoItemSelect,
        ID_LingBaoQiLingItemSelect,

        //---------------------------------------------------------------------------
        //              烟花
        ID_Firework = 1500,
        ID_MarryXinWuItem = 1501,

        //---------------------------------------------------------------------------
        //              界王结界
        ID_JieSoul_0 = 1810,
        /// <summary>
        /// The JieSoul members run from 1810 to 1818.
        /// </summary>
        ID_JieSoul_1,
        ID_JieSoul_2,
        ID_JieSoul_3,
        ID_JieSoul_4,
        ID_JieSoul_5,
        ID_JieSoul_6,
        ID_JieSoul_7,
        ID_JieSoul_8,

        ID_JieYuanCompound_0 = 1850,
        /// <summary>
        /// The JieYuanCompound members run from 1850 to 1853.
        /// </summary>
        ID_JieYuanCompound_1,
        ID_JieYuanCompound_2,
        ID_JieYuanCompound_3,
        //---------------------------------------------------------------------------
        //祝福道具
        ID_Blessing = 1900,


        //灵根芬解
        ID_LingGangFenJie = 2400,
        /// <summary>
        /// The LingGang values are all explicit and declared out of order: 2400, 2402 to 2408. 2401
        /// is not used.
        /// </summary>
        ID_LingGangTrain = 2405,
        ID_LingGangSetup = 2406,
        ID_LingGangResetSkill = 2407,
        ID_LingGangLingXin = 2408,
        ID_LingGangXuLingStar = 2402,
        ID_LingGangXuLingMoon = 2403,
        ID_LingGangXuLingSun = 2404,

        //---------------------------------------------------------------------------
        ID_EquipQuickChangePanel = 3002,//交换位置面板
        ID_MingHunLevelUp_1 = 3100, //命魂升级卡甲
        ID_MingHunLevelUp_2 = 3101,//命魂升级卡乙
        ID_MingHunLevelUp_3 = 3102,//命魂升级卡丙
        ID_MingHunBreakOut_1 = 3103,//命魂突破卡甲
        ID_MingHunBreakOut_2 = 3104,//命魂突破卡乙
        ID_MingHunBreakOut_3 = 3105,//命魂突破卡丙
        ID_MingYuanChuiLian_1 = 3106,//名元捶炼卡甲
        ID_MingYuanChuiLian_2 = 3107,//名元捶炼卡乙
        ID_MingYuanChuiLian_3 = 3108,//名元捶炼卡丙
        ID_MingYuanPeiYuan_1 = 3109,//名元培元炼神经甲
        ID_MingYuanPeiYuan_2 = 3110,//名元培元炼神经乙
        ID_MingYuanPeiYuan_3 = 3111,//名元培元炼神经丙
        ID_YuanShenTuPo  =3112, //元神突破
        /// <summary>
        /// The eight MingHun members from 3120 to 3127 are each assigned explicitly, so none
        /// depends on its neighbour.
        /// </summary>
        ID_MingHunDorvera = 3120,
        ID_MingHunKun = 3121,
        ID_MingHunGen = 3122,
        ID_MingHunXun = 3123,
        ID_MingHunLi = 3124,
        ID_MingHunKan = 3125,
        ID_MingHunDui = 3126,
        ID_MingHunZhen = 3127,
        ID_MingHunGalaxy_1 = 3130,//命魂银河卡甲
        ID_MingHunGalaxy_2 = 3131,//命魂银河卡乙
        ID_MingHunGalaxy_3 = 3132,//命魂银河卡丙
        ID_MingHunGalaxy_4 = 3133,//命魂银河卡丁
        ID_MingHunGalaxy_5 = 3134,//命魂银河卡戊
        ID_MingHunGalaxy_6 = 3135,//命魂银河卡己
        ID_MingHunGalaxy_7 = 3136,//命魂银河卡庚
        ID_MingHunGalaxy_8 = 3137,//命魂银河卡辛
        ID_MingHunGalaxy_9 = 3138,//命魂银河卡壬
        ID_MingHunSpirit_1 = 3140,//命魂元灵卡甲
        ID_MingHunSpirit_2 = 3141,//命魂元灵卡乙
        ID_MingHunSpirit_3 = 3142,//命魂元灵卡丙
        ID_MingHunSpirit_4 = 3143,//命魂元灵卡丁
        ID_MingHunSpirit_5 = 3144,//命魂元灵卡戊
        ID_MingHunSpirit_6 = 3145,//命魂元灵卡己
        ID_MingHunSpirit_7 = 3146,//命魂元灵卡庚
        ID_MingHunSpirit_8 = 3147,//命魂元灵卡辛
        ID_MingHunSpirit_9 = 3148,//命魂元灵卡壬
        ID_MingYuanPeiYuan_4 = 3150,//名元培元炼神经天
        ID_MingYuanPeiYuan_5 = 3151,//名元培元炼神经地
        ID_MingYuanPeiYuan_6 = 3152,//名元培元炼神经玄
        ID_MingYuanPeiYuan_7 = 3153,//名元培元炼神经黄
        ID_MingYuanPeiYuan_8 = 3154,//名元培元炼神经宙
        ID_MingYuanPeiYuan_9 = 3155,//名元培元炼神经宇
        ID_MingYuanPeiYuan_10 = 3156,//名元培元炼神经洪
        ID_MingYuanPeiYuan_11 = 3157,//名元培元炼神经荒
        ID_MingYuanGalaxy_1 = 3160,//名元银河卡甲
        ID_MingYuanGalaxy_2 = 3161,//名元银河卡乙
        ID_MingYuanGalaxy_3 = 3162,//名元银河卡丙
        ID_MingYuanGalaxy_4 = 3163,//名元银河卡丁
        ID_MingYuanGalaxy_5 = 3164,//名元银河卡戊
        ID_MingYuanGalaxy_6 = 3165,//名元银河卡己
        ID_MingYuanGalaxy_7 = 3166,//名元银河卡庚
        ID_MingYuanGalaxy_8 = 3167,//名元银河卡辛
        ID_MingYuanGalaxy_9 = 3168,//名元银河卡壬
        ID_MingYuanSpirit_1 = 3180,//名元元灵卡甲
        ID_MingYuanSpirit_2 = 3181,//名元元灵卡乙
        ID_MingYuanSpirit_3 = 3182,//名元元灵卡丙
        ID_MingYuanSpirit_4 = 3183,//名元元灵卡丁
        ID_MingYuanSpirit_5 = 3184,//名元元灵卡戊
        ID_MingYuanSpirit_6 = 3185,//名元元灵卡己
        ID_MingYuanSpirit_7 = 3186,//名元元灵卡庚
        ID_MingYuanSpirit_8 = 3187,//名元元灵卡辛
        ID_MingYuanSpirit_9 = 3188,//名元元灵卡壬


        ID_RealmPracticeLevelUp = 3200,//境界修为升级
        ID_RealmPracticeSetUp = 3201,//境界修为突破

        ID_AcTreasHuntItemUse1 = 3301,//积分兑换按钮的道具
        ID_AcTreasHuntItemUse2 = 3302,//小秘匣积分兑换按钮的道具
        ID_AcTreasHuntItemUse3 = 3303,//端阳节壶中日月背包按钮的道具
        ID_AcTreasHuntItemUse4 = 3304,//端阳节壶中日月起源宝藏背包按钮的道具

        ID_WarPetSkillLevelUp = 3401,//战灵主动技提升按钮
        ID_WarPetTianFu = 3402,//战灵天赋按钮
        ID_WarPetSkill = 3403,//战灵技能按钮
        ID_WarPetDecomposes = 3404,//战灵分解按钮
        ID_WarPetEvolve = 3405,//战灵进化按钮
        ID_WarPetTacticalLevelUp = 3406,//战灵战阵升级 按钮
        ID_WarPetTacticalLanWei = 3407,//战灵战阵兰位 按钮
        //战灵打造按钮
        ID_WatPetEquipCompoundPanel_0 = 3410,//合成
        /// <summary>
        /// These members take 3410 to 3415, one per button of this group, as the trailing comments
        /// list.
        /// </summary>
        ID_WatPetEquipStarUpgrade = 3411,//星级提升
        ID_WatPetEquipCompoundPanel_1 = 3412,//+1
        ID_WatPetEquipCompoundPanel_2 = 3413,//+2
        ID_WatPetEquipCompoundPanel_3 = 3414,//直接打开礼包查看界面
        ID_WatPetEquipCompoundPanel_4 = 3415,//随机打开礼包查看界面

        /// <summary>
        /// Has the value 38, which lies in the low range, even though it is declared among the
        /// 3000s. This is the gap that ID_ShenShi = 39 steps over.
        /// </summary>
        Type_AcWGQiBaoItemUse = 38,//武功旗用掉

        //道具表邪神之门解锁元神兽按钮
        ID_SoulPowerPanel = 3500,//元神兽背包中的道具ID
        /// <summary>
        /// The members from 3500 to 3504 are consecutive and each assigned explicitly.
        /// </summary>
        ID_ShowSoulPowerLevelUpPanel = 3501,//显示元神兽等级提升界面
        ID_ShowSoulPowerJieUpPanel = 3502,//显示元神兽突破界面
        ID_ShowSoulPowerLevelUpPanel2 = 3503,//显示元神兽进阶界面
        ID_SoulPowerCompound = 3504,//元神兽合成界面

        /// <summary>
        /// According to the trailing comments, each step up in value adds five cards of capacity
        /// from a base of 30. For example, 3605 is five steps above 3600 and is listed as 55.
        /// </summary>
        ID_CardExpandItem0 = 3600,//扩展卡牌背包权限(30张卡牌权限)
        ID_CardExpandItem1 = 3601,//扩展卡牌背包权限(35张卡牌权限)
        ID_CardExpandItem2 = 3602,//扩展卡牌背包权限(40张卡牌权限)
        ID_CardExpandItem3 = 3603,//扩展卡牌背包权限(45张卡牌权限)
        ID_CardExpandItem4 = 3604,//扩展卡牌背包权限(50张卡牌权限)
        ID_CardExpandItem5 = 3605,//扩展卡牌背包权限(55张卡牌权限)
        ID_CardExpandItem6 = 3606,//扩展卡牌背包权限(60张卡牌权限)
        ID_CardExpandItem7 = 3607,//扩展卡牌背包权限(65张卡牌权限)
        ID_CardExpandItem8 = 3608,//扩展卡牌背包权限(70张卡牌权限)
        ID_CardExpandItem9 = 3609,//扩展卡牌背包权限(75张卡牌权限)
        ID_CardExpandItem10 = 3610,//扩展卡牌背包权限(80张卡牌权限)
        ID_CardExpandItem11 = 3611,//扩展卡牌背包权限(85张卡牌权限)
        ID_CardExpandItem12 = 3612,//扩展卡牌背包权限(90张卡牌权限)
        ID_CardExpandItem13 = 3613,//扩展卡牌背包权限(95张卡牌权限)
        ID_CardExpandItem14 = 3614,//扩展卡牌背包权限(100张卡牌权限)
        ID_CardExpandItem15 = 3615,//扩展卡牌背包权限(105张卡牌权限)
        ID_CardExpandItem16 = 3616,//扩展卡牌背包权限(110张卡牌权限)
        ID_CardExpandItem17 = 3617,//扩展卡牌背包权限(115张卡牌权限)
        ID_CardExpandItem18 = 3618,//扩展卡牌背包权限(120张卡牌权限)
        ID_CardExpandItem19 = 3619,//扩展卡牌背包权限(125张卡牌权限)
        ID_CardExpandItem20 = 3620,//扩展卡牌背包权限(130张卡牌权限)
        ID_CardExpandItem21 = 3621,//扩展卡牌背包权限(135张卡牌权限)
        ID_CardExpandItem22 = 3622,//扩展卡牌背包权限(140张卡牌权限)
        ID_CardExpandItem23 = 3623,//扩展卡牌背包权限(145张卡牌权限)

        ID_JiLingAddAttr = 3700,//器灵打开万界道具提升命星等级进阶
        /// <summary>
        /// Values from here to the end jump in larger blocks: 4000, 4100, 5000 to 5004, and 6001 to
        /// 6006.
        /// </summary>
        ID_ShouHuangXi = 4000, //兽皇戒署名卡
        ID_DiaCuiLian = 4100, //碧纹钻璀璨链
        ID_DiaGongZhen = 4101, //碧纹钻宫镇符

        ID_ShenWangDian = 5000,
        ID_ShenWangDianAttr = 5001,//神王殿打开属性
        ID_ShenWangDianLegend = 5002,
        ID_ShenWangDianEquip = 5003,//神王殿打开装备
        ID_ShenWangDianFetter = 5004,//神王打开命星缘分

        //古董道具表
        ID_MiJuan=6001,//密卷
        /// <summary>
        /// The antique group runs from 6001 to 6006 with every value written out.
        /// </summary>
        ID_MiBao=6002,//密宝
        ID_QiYuanBaoGe=6003,//起源宝格
        ID_XinWuDuiHuan = 6004, //心悟兑换卡
        ID_OpenLongHun = 6005,// 日月龙魂
        ID_OpenRongYaoSuit = 6006, //嫦娥-太乙玲珑套装
    }
}

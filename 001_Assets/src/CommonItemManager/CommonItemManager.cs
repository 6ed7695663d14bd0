/*
 * Holds one shared manager that loads two UI item prefabs, keeps them hidden under the UI root and
 * hands them out by CommonItemType, next to a large table of integer IDs. Init asks
 * UIManager.LoadItem for each item that is still missing and passes the CommonItemType as the
 * callback parameter. SetItem receives the loaded object, uses that parameter to pick the field to
 * fill, then reparents the object and hides it. GetCommonItemByCommonItemType reads those fields
 * back and returns null until the matching load has arrived.
 */
using Shark;
public class CommonItemManager
{
    /// <summary>
    /// Created on first use by Instacne and kept for the rest of the run.
    /// </summary>
    private static CommonItemManager instance = null;

    /// <summary>
    /// The first access builds the instance, and every later access returns that same object.
    /// </summary>
    public static CommonItemManager Instacne
    {
        get
        {
            if (instance == null)
            {
                instance = new CommonItemManager();
                return instance;
            }
            return instance;
        }
    }

    /// <summary>
    /// The constructor is private, so Instacne is the only way to get an instance.
    /// </summary>
    private CommonItemManager() { }

    private UnityEngine.GameObject m_SquareBig;
    private UnityEngine.GameObject m_SquareSmall;
    private UnityEngine.GameObject m_CircleBig;
    private UnityEngine.GameObject m_CircleSmall;

    /// <summary>
    /// Loading answers through SetItem, so the items can still be null right after Init returns.
    /// </summary>
    public void Init()
    {
        // A field that is already filled skips its request, so calls made after both loads have
        // arrived do nothing.
        if (null == m_SquareBig)
        {
            // The enum value rides along as the callback parameter and tells SetItem which field
            // to fill.
            UIManager.LoadItem(478, new UILoadTask.OnLoadUIItemDelegate(SetItem), CommonItemType.Square_Big);
        }
        if (null == m_SquareSmall)
        {
            UIManager.LoadItem(479, new UILoadTask.OnLoadUIItemDelegate(SetItem), CommonItemType.Square_Small);
        }
    }

    private void SetItem(UnityEngine.GameObject itemObj, object param)
    {
        // A failed load logs and leaves the field null, so a later Init call requests it again.
        if (null == itemObj)
        {
            LogModule.ErrorLog("create common item error");
            return;
        }

        // param must be the boxed CommonItemType that Init passed to LoadItem.
        CommonItemType nType = (CommonItemType)param;

        // Negative values return without storing the object.
        if ((int)nType < 0)
        {
            return;
        }

        // A type with no case here is ignored, and its object stays where the loader put it.
        switch (nType)
        {
            case CommonItemType.Square_Big:
                {
                    m_SquareBig = itemObj;
                    // Setting transform.parent keeps the world position, so the local position and
                    // scale are reset afterwards to put the object at the root's origin at unit
                    // scale.
                    m_SquareBig.transform.parent = UIManager.Instance().GetUIRootTransform();
                    m_SquareBig.transform.localPosition = UnityEngine.Vector3.zero;
                    m_SquareBig.transform.localScale = UnityEngine.Vector3.one;
                    // The object stays hidden until a caller fetches it and turns it on.
                    m_SquareBig.SetActive(false);
                }
                break;
            case CommonItemType.Square_Small:
                {
                    m_SquareSmall = itemObj;
                    m_SquareSmall.transform.parent = UIManager.Instance().GetUIRootTransform();
                    m_SquareSmall.transform.localPosition = UnityEngine.Vector3.zero;
                    m_SquareSmall.transform.localScale = UnityEngine.Vector3.one;
                    m_SquareSmall.SetActive(false);
                }
                break;
        }
    }

    /// <summary>
    /// Returns null for types without a case, and for any type whose load callback has not yet run.
    /// </summary>
    public UnityEngine.GameObject GetCommonItemByCommonItemType(CommonItemType nType)
    {
        switch (nType)
        {
            case CommonItemType.Square_Big:
                return m_SquareBig;
            case CommonItemType.Square_Small:
                return m_SquareSmall;
        }

        return null;
    }

#region  UI MANAGER
    // msg define : common
    public const int StengthenEquipItem1                  = 1001;                     //变强的装备icon1
    /// <summary>
    /// IDs are grouped by feature, and most groups take their own block of a hundred, counting up
    /// from xx01. These are const fields, so their values are compiled into every place that uses
    /// them, and changing a value means rebuilding those places.
    /// </summary>
    public const int StengthenEquipItem2                  = 1002;                     //变强的装备icon2
    public const int FusionConsumeItem                    = 1003;                     //消耗物

    // msg define : inlay
    public const int InlayItem1                           = 1101;
    /// <summary>
    /// The inlay group fills 1101–1103 in steps of one.
    /// </summary>
    public const int InlayItem2                           = 1102;
    public const int InlayItem3                           = 1103;

    /// <summary>
    /// These three share the 1100 block with inlay and start at the next ten, 1111–1113.
    /// </summary>
    public const int TacticsEquipItem                     = 1111;                     //战法系统的装备
    public const int TacticsUsedItem                      = 1112;                     //消耗列表
    public const int SetStoneEquipItem                    = 1113;

    // msg define : combat analyze
    public const int CombatUpAnalyzeUIItem                = 1201;                     //combat up 的小物件

    /// <summary>
    /// This one shares the 1200 block with the combat analyze item and takes the next number, 1202.
    /// </summary>
    public const int RealmPanelRootItem                   = 1202;                     //界面root上的小物件预设

    // msg define : blood cost item
    public const int BooldCostItem                        = 1301;                     // 培养消耗 公用预设                                  

    // msg define : wing
    public const int WingUIItem                           = 1401;                     // 翅膀 公用预设     

    // msg define : pet
    public const int PetAttrItem                          = 1501;                     // 宠物的系统名称 公用预设 
    /// <summary>
    /// The pet group runs consecutively from 1501 to 1504.
    /// </summary>
    public const int PetSoulItem                          = 1502;                     // 宠物的 品阶等级预设
    public const int PetSkillItem                         = 1503;                     // 宠物技能预设
    public const int PetSLItem                            = 1504;                     // 宠物升级预设

    // msg define : equipSMP
    public const int MenPiaoLeftItem                      = 1601;                     // 门票升级材料预设
    /// <summary>
    /// The 1600 block holds nine consecutive IDs, 1601–1609, spread across several feature names.
    /// </summary>
    public const int MenPiaoRightItem                     = 1602;                     // 门票升级目标物品预设
    public const int MenPiaoTargetItem                    = 1603;                     // 提示材料预设
    public const int EquipItem                            = 1604;                     // 装备物
    public const int EquipShowItem                        = 1605;                     // 升级目标物品预设

    /// <summary>
    /// These continue the 1600 sequence straight after EquipShowItem. The separate JuHunItem1–4
    /// constants sit much later, at 7101–7104.
    /// </summary>
    public const int JuHunLeftItem                        = 1606;                     // 聚魂消耗材料预设
    public const int JuHunRightItem                       = 1607;                     // 聚魂升级目标物品预设
    public const int JuHunTargetItem                      = 1608;                     // 提升属性目标预设

    public const int ShenShouLeftItem                     = 1609;                     // 神兽升级消耗；

    // msg define : artifact
    public const int ArtifactUIItem                      = 1701;                      // 神器公用预设

    // msg define : activity
    public const int ActivityRewardItem                   = 1801;                     // 活动奖励预设
    /// <summary>
    /// The activity group fills 1801–1803.
    /// </summary>
    public const int ActivityCommonItem                   = 1802;                     // 活动奖励预设通用
    public const int ActivityFindRweardItem               = 1803;                     // 活动找回奖励预设通用

    //msg define : tiphelper goguaji
    public const int TipGotoGuaJiCommonItem               = 1901;                     //引导tip公用预设

    //msg define : star soul level up
    public const int StarSoulLevelUp                      = 2001;                     // 星魂升级预设
    /// <summary>
    /// The 2000 block runs 2001–2005 and mixes star soul and equip entries in one sequence.
    /// </summary>
    public const int StarSoulDecompose                    = 2002;                     // 星魂分解预设
    public const int EquipTunShi                          = 2003;                     // 装备吞噬预设
    public const int StarSoulBattleItem                   = 2004;                     // 星魂装备预设
    public const int StarSoulRongLianItem                 = 2005;                     // 星魂熔炼预设

    //msg define : Bag UI
    public const int UIBagItem                            = 2101;                     // 背包的系统预设
    /// <summary>
    /// The bag group fills 2101–2108 without gaps.
    /// </summary>
    public const int TipSellItem                          = 2102;                     // 出售提醒
    public const int AchievementPanelItem                 = 2103;                     // 成就item
    public const int UIBagEquipedItem                     = 2104;                     // 穿戴列表
    public const int UIBagBatchUsedItem                   = 2105;                     // 批量使用预设
    public const int UIBagEquipRingItem                   = 2106;                     // 打开时的装备戒指 
    public const int UIBagTaiGuStepUpBatch                = 2107;                     // 太古批量使用预设
    public const int UIBagCollectEquipedItem              = 2108;                     // 找装备

    //msg define : blood culture comsume
    public const int BloodCultureDecomposeItem            = 2201;                     // 血脉培养 强化石的分解预设

    //msg define : mail unit
    public const int MailUnitItem                         = 2301;                     // 邮件item

    // msg define : common item
    public const int TipChangeNameCItem                   = 2401;                     // 改名item

    // msg define : tip common item
    public const int TipCommonItemCItem                   = 2501;                     // 展示Tip小物件
    /// <summary>
    /// The tip group uses only 2501 and 2502.
    /// </summary>
    public const int TipCommonEquipCItem                  = 2502;                     // 展示TipItem小物件

    // msg define : shop ui
    // 极品商城预设1
    public const int ShopPrefDetailCItem                  = 2601;                     // 1《商城》装备和激活码使用预设
    /// <summary>
    /// The shop IDs alternate detail and display: 2601/2602 form the first pair and 2603/2604 the
    /// second.
    /// </summary>
    public const int ShopDisplayCItem                     = 2602;                     // 1《商店》装备和激活码使用预设
    // 极品商城预设2
    public const int ShopPrefDetailDiamondCItem           = 2603;                     // 2《商城》钻石使用预设
    public const int ShopDisplayDiamondCItem              = 2604;                     // 2《商店》钻石使用预设
    // msg define : auction system
    public const int AuctionNewThirdTypeItem              = 2701;                     // 拍卖第三级界面右侧listview
    /// <summary>
    /// The auction group fills 2701–2707 without gaps.
    /// </summary>
    public const int AuctionSaleItem                      = 2702;                     // 寄售界面寄售列表
    public const int AuctionNewMySaleItem                 = 2703;                     // 拍卖我的寄售界面listview
    public const int AuctionItem                          = 2704;                     // 拍卖界面右侧item
    public const int AuctionOtherSaleItem                 = 2705;                     // 拍卖《购买拍卖品》界面mExchangeShop界面预设
    public const int AuctionDealItem                      = 2706;                     // 拍卖《寄售交易》界面mSaleOrderShop界面预设
    public const int AuctionBuyTipCItem                   = 2707;                     // 拍卖交易tipitem
    //msg define : Equip Message Tip
    public const int EquipMessageTipCItem                 = 2801;                     // 装备消息Tip预设

    // msg define : Avatar UI
    public const int AvatarShowItem                       = 2901;                     // 神装的系统名称 
    /// <summary>
    /// The avatar group runs 2901–2904; 2903 sits between cost and decompose.
    /// </summary>
    public const int AvatarCostItem                       = 2902;                     // Cost
    public const int AvatarFitItem                        = 2903;
    public const int AvatarDecomposeItem                  = 2904;                     // 神装分解

    // msg define : 积分
    public const int ShopJiFenItem                        = 3001;                     // 商店UI中积分预设

    //msg define : 招式试玩
    public const int SkillShenTongNeedItem                = 3101;                     // 成就界面达成剩余条件的预设

    //msg define : 任务界面
    public const int MissionRewardItem                    = 3201;                     // 任务奖励预设

    //msg define : 世界BOSS采集
    public const int BossCopySceneGiftItem                = 3301;                     // 采集界面礼包预设
    /// <summary>
    /// These follow 3301 as 3302 and 3303 in the same block.
    /// </summary>
    public const int BossCopySceneShopInfoAwardItem       = 3302;                     // 采集界面奖励预设
    public const int BossCopySceneShopInfoCostItem        = 3303;                     // 采集界面消耗预设

    //msg define : 世界BOSS
    public const int WorldBossCItem                       = 3401;                     // 世界BOSS大厅预设
    /// <summary>
    /// The 3400 block holds three IDs, 3401–3403.
    /// </summary>
    public const int TipGotoWorldBoss                     = 3402;                     // 开BOSS提示预设
    public const int BossFirstKillCItem                   = 3403;                     // 世界BOSS第一击公告


    //msg define : 离线挂机
    public const int OffLineReward                        = 3501;                     // 离线挂机

    //msg define : 临时背包
    public const int TempBagItem                          = 3601;                     // 临时背包

    //msg define : 副本界面战斗结束统计
    public const int PveCopyEndItem                       = 3701;                     // 副本界面战斗结束统计预设

    //msg define : 符文背包
    public const int RuneBagCItem                         = 3801;                     // 符文背包预设

    //msg define : 太古遗迹
    public const int TaiGuJiTanSceneCItem                 = 3901;                     // 太古遗迹
    /// <summary>
    /// These share the 3900 block with 3901 and continue as 3902 and 3903.
    /// </summary>
    public const int EXPSceneCItem                        = 3902;                     // 经验副本
    public const int EXPSceneGiftCItem                    = 3903;                     // 经验副本


    //msg define : 升阶
    public const int RuneJieUpCItem                       = 4001;                     // 符文升阶预设
    /// <summary>
    /// The 4000 block runs 4001–4006 in one sequence.
    /// </summary>
    public const int RuneComposeGoldCItem                 = 4002;                     // 符文合成-金币
    public const int RuneComposeCItem                     = 4003;                     // 符文合成
    public const int RuneComposeTargetCItem               = 4004;                     // 符文合成的目标符文
    public const int RuneJieUpOrLevelUpCItem              = 4005;                     // 符文升阶-进阶升级共用预设
    public const int RuneAllCItem                         = 4006;                     // 符文Item

    //msg define : 经验副本
    public const int EXPCSShouHuCItem                     = 4101;                     // 守护归属预设

    //msg define : 通天塔预览战斗
    public const int TowerPreItem                         = 4201;                     // 通天塔诸神预览预设
    /// <summary>
    /// The 4200 block holds 4201–4203.
    /// </summary>
    public const int TowerPreItem2                        = 4202;                     // 通天塔预设
    public const int TowerPreItem3                        = 4203;                     // 通天塔诸神预览预设伙伴头像

    //msg define : 招募培训
    public const int PeiShiCItem                          = 4301;                     // 培养

    //msg define : tip奖励对话提示
    public const int DialogRewardCItem                    = 4401;                     // 奖励对话

    //msg define : 领取寄售奖励
    public const int SelectGiftsCItem                     = 4501;                     // 领取金币钻石

    //msg define : 兵器
    public const int ShengBingCItem                       = 4601;                     // 兵器公用预设

    //msg define : 工会
    public const int GuildRewardCItem                     = 4701;                     // 工会奖励
    /// <summary>
    /// The guild group is the longest run in the low range, 4701–4709.
    /// </summary>
    public const int GuildBossCItem                       = 4702;                     // Boss战
    public const int GuildWarehouseCItem                  = 4703;                     // 仓库
    public const int GuildBossRewardCItem                 = 4704;                     // Boss伤害排名
    public const int GuildHornCItem                       = 4705;                     // 喇叭预设
    public const int GuildWarehouseMustCItem              = 4706;                     // 仓库消耗预设
    public const int GuildBlessCItem                      = 4707;                     // 玩家祈福预设
    public const int GuildBlessWinCItem                   = 4708;
    public const int GuildBlessLoseCItem                  = 4709;

    /// <summary>
    /// 4801 stands alone in the 4800 block.
    /// </summary>
    public const int NoticeUICItem                        = 4801;

    //msg define : 诸神宝库
    public const int BaoXiangCItem = 4901;                                            // 诸神宝库预设
    /// <summary>
    /// The 4900 block holds 4901–4903.
    /// </summary>
    public const int BaoXiangNormalCItem = 4902;                                      // 普通诸神宝库预设
    public const int BaoXiangRuneCItem = 4903;                                        // 傲天 符文宝库预设

    //msg define : 聊天系统
    public const int ChatRoomCItem                        = 5001;                     // 聊天频道

    /// <summary>
    /// 5002 sits inside the chat block, between 5001 and the emotion IDs 5003 and 5004.
    /// </summary>
    public const int EventQueueCItem                      = 5002;                     // 事件队列小物件
    //msg define : 表情包
    public const int ChatEmotionCItem                     = 5003;                     //聊天表情

    /// <summary>
    /// This ends the 5000 block at 5004.
    /// </summary>
    public const int TipEmotionCItem                      = 5004;                     //聊天表情Tips

    //引导看世界boss
    public const int MissionShortCutCItem1                = 5101;                    //引导传送门预设
    /// <summary>
    /// C# names are case-sensitive, and this name is written with a lower-case "i" in "Citem".
    /// </summary>
    public const int MissionShortCutCitem2                = 5102;                    //左下角提示预设

    //msg define : equipUpStar
    // 洗练界面
    public const int TipPkStateCItem1                     = 5201;                    // 洗练界面攻击PK
    /// <summary>
    /// The 5200 block holds only 5201 and 5202.
    /// </summary>
    public const int TipPkStateCItem2                     = 5202;                    // 洗练界面防御PK
    
    public const int JingXiXianGouUnitCItem                 = 5301;                    // 精细闲够

    //msg define : 开服排行
    public const int KaiFuPaiHangTagCItem                 = 5401;                     //开服排行标签预设
    /// <summary>
    /// 5401–5403 in one block.
    /// </summary>
    public const int KaiFuPaiHangZheKouCItem              = 5402;                     //开服排行折扣预设
    public const int KaiFuPaiHangZheKouTipsCItem          = 5403;                     //开服排行折扣tips预设

    // 主动展示item获取飘飞显示
    public const int ItemflyeffectUICItem                 = 5501;                     // 飘飞显示

    // 充值界面
    public const int FirstRechargePanelCItem              = 5601;                     // 4.3首充-　6钻石预设
    /// <summary>
    /// The 5600 block runs 5601–5605.
    /// </summary>
    public const int RechargeGiftTagCItem                 = 5602;                     // 4.3累充标签栏预设
    public const int VIPInvestGiftItemCItem               = 5603;                     // 4.3vip7;
    public const int VipRenewCItem                        = 5604;                     // 续费引导界面预设
    public const int RMBGiftCItem                         = 5605;                       // 充值界面人民币预设item

    public const int MessageBoxCItem                      = 5701;                     // 4.3展示区域的通用文本框;

    public const int YueKaTagCItem                        = 5801;                     // 4.3月卡标签预设
    /// <summary>
    /// The 5800 block holds 5801–5804, with the three numbered VIP entries consecutive.
    /// </summary>
    public const int VIPMainPanelCItem1                   = 5802;                     // 4.3vip主界面预设1
    public const int VIPMainPanelCItem2                   = 5803;                     // 4.3vip主界面预设2
    public const int VIPMainPanelCItem3                   = 5804;                     // 4.3vip主界面预设3

    public const int ChiJiMainUICItem                     = 5901;                     // 4.3超级基金主界面


    /// <summary>
    /// The 6000 block runs 6001–6004.
    /// </summary>
    public const int RechargeAndConsumeTagCItem           = 6001;                     // 4.3月卡界面
    public const int YueKaPanelCItem                      = 6002;                     // 4.3月卡界面
    public const int VIPMainPanel_RechargePanelCItem      = 6003;                     // 4.3充值界和vip这个通用充值界面预设
    public const int BOSSInvestPanelCItem                 = 6004;                     // 4.3BOSS投资

    // 神兽契约界面
    public const int ShouHuChangeTagCItem                 = 6101;                     // 神兽界面标签

    //福利界面
    public const int FuLiCItem                            = 6201;                     //福利签到

    /// <summary>
    /// 6202 shares the 6200 block with 6201.
    /// </summary>
    public const int KaiFuJiZiCItem                       = 6202;                     //app

    // 聚宝盆
    public const int ItemTreasureCItem                    = 6301;                     // 聚宝盆常规panel预设
    /// <summary>
    /// The 6300 block runs 6301–6308 here, and the two entries after it fill 6309 and 6310, so all
    /// ten slots up to 6310 are taken.
    /// </summary>
    public const int TreasureShopCItem                    = 6302;                     // 聚宝盆聚宝商店预设
    public const int TreasureWarehouseCItem               = 6303;                     // 聚宝盆仓库预设
    public const int RuneTreasureCItem                    = 6304;                     // 聚宝盆符文宝库
    public const int TreasureShowPanelCItem               = 6305;                     // 聚宝盆的摇将预览预设
    public const int TianJiaoZhanItem                     = 6306;                     // 天劫战特殊预设
    public const int RuneTreasureAllPanelCItem            = 6307;                     // 符文宝库总览预设
    public const int QuickEquipUnLockItem                 = 6308;                     // 装备极品属性快速解锁预设

    //神装宝库
    public const int EquipTreasureCItem                   = 6309;                     //聚宝盆的神装宝库预设

    //神装宝库仓库入口
    public const int TreasureWarehouseShenZhuangCItem     = 6310;                     // 聚宝盆神装仓库预设

    // 武圣殿
    public const int KingMoBaiReward = 6401;                                         // 膜拜将领

    /// <summary>
    /// 6501 and 6502 share one block.
    /// </summary>
    public const int SevenDayGiftShowedReward = 6501;                                 // 领奖Item
    public const int SevenDayGiftListedReward = 6502;

    //卡牌训练
    public const int CardTrainPanelItem                   = 6601;                    //卡牌训练界面

    //mopup广告
    public const int TipMopUpItem                         = 6701;
    /// <summary>
    /// The 6700 block holds 6701–6703.
    /// </summary>
    public const int MopUpItem                            = 6702;
    public const int YunGouGiftItem                        = 6703;

    //神灵兑换奖励
    public const int ShengLingRewardItem                  = 6801;

    //工会任务
    public const int GuildMissionItem                     = 6901;

    //PVECard
    public const int PVECardWinItem = 7001;

    //聚魂
    public const int JuHunItem1 = 7101;
    /// <summary>
    /// These continue 7101 through 7104.
    /// </summary>
    public const int JuHunItem2 = 7102;
    public const int JuHunItem3 = 7103;
    public const int JuHunItem4 = 7104;

    //职业
    public const int ZhuanZhiItem = 7201;

    //婚配
    public const int MarryJiNianRiItem                    = 7301;                 //纪念日设置
    /// <summary>
    /// The 7300 block holds 7301–7304.
    /// </summary>
    public const int MarryAskPanelItem                    = 7302;                 //提亲界面
    public const int MarryYuYueItem                       = 7303;                 //婚期预约界面
    public const int YuYueChengGongItem                   = 7304;                 //预约界面

    //每日充值
    public const int DailyRechargeItem = 7401;

    //主界面限时折扣专区
    public const int LimitSpecialDiscount = 7501;
    /// <summary>
    /// Listed under the 7501 group's heading, but it opens its own block at 7601.
    /// </summary>
    public const int MondayLuckDrawItem = 7601;               // 周一的 幸运抽奖

    // 战神祝福
    public const int ZhanShouKaItem = 8001;//战神卡元宝购买预设
    /// <summary>
    /// The 8000 block holds 8001–8003.
    /// </summary>
    public const int DingShiBaoXiangItem = 8002;// 战神限时宝箱预设
    public const int MingGeItem = 8003;// 战神命格预设

    // 春节限时抢购
    public const int XianShiQiangGouItem = 9001;      // 年兽降临，限时抢购
    /// <summary>
    /// The 9000 block runs 9001–9004.
    /// </summary>
    public const int FestivalSignInItem = 9002;// 礼包签到
    public const int FestivalShopItem = 9003;// 礼包兑换所需道具
    // 积分兑换界面的兑换预设
    public const int FestivalShopByTipsItem = 9004;// 兑换积分兑换礼包

    //礼包
    public const int ActivityGiftItem                     = 10001;

    // 跨服战
    public const int BrawlCSUIItem = 10002;// 跨服战界面预设

    // 天梯赛
    public const int LadderRewardShowItem = 10011;// 奖励查看预设
    /// <summary>
    /// After 10000 the spacing changes: 10001 and 10002 are consecutive, and this group starts at
    /// the next ten, 10011–10013.
    /// </summary>
    public const int LadderMissionItem = 10012;// 天梯赛任务预设
    public const int LadderShenQiTipsItem = 10013;// 神器详细预设

    // 天赋
    public const int TianFuChongZhiItem = 10100;  //天赋充值预设

    // 调查问卷
    public const int WenJuanDiaoChaItem = 10200;  //问卷调查预设

    // 洗练技能
    public const int XiLianEquipTabItem = 10300;   // 洗练装备列表预设

    //msg define : 令戒
    public const int LingGangFenJieItem                   = 10400;
    /// <summary>
    /// 10400–10402 start at the round hundred rather than at xx01.
    /// </summary>
    public const int LingGangTrainItem                    = 10401;
    public const int LingGangXuLingLvUp                   = 10402;

    // 冲级大比拼 
    public const int LevelRewardUIItem = 10500;
    // 全民活动
    public const int AllPeopleActivityItem = 10600;
    // 神魄聚魂界面预设
    public const int SPJvHun = 10700;
    /// <summary>
    /// From 10100 to 10900, most features take one round hundred each.
    /// </summary>
    public const int SPJiBan = 10800;

    // 太古遗宝 2019-1-3
    public const int TaiGuYiBaoItem = 10900;

    /// <summary>
    /// From 11000 upward, most features start at a round hundred and add +1 for extra entries.
    /// </summary>
    public const int DestintNatalChart = 11000;
    public const int OpenKaiFuActivityTipItem = 11100;
    public const int EquipFuLingTabItem = 11200;
    public const int EquipFuLingCenterItem = 11201;
    public const int LingBaoItem = 11300;
    public const int DorveraKunDuoBaoItem = 11400;
    /// <summary>
    /// 11202 continues the 11200 block after 11200 and 11201, although it is listed after 11400.
    /// </summary>
    public const int JuLingEnterTipsItem = 11202;
    public const int MarryXinWuUseItem = 11500;
    public const int MarryCopyRewardItem = 11501;
    public const int MarryGiftItem = 11502;
    public const int MarryCopySceneRewardItem = 11503;
    public const int MarryLoverActivityItem = 11504;
    public const int ATreascHuntItem = 11600;
    public const int ATreascHuntPreviewItem = 11601;
    public const int ChickenLittleMysteriousGiftItem = 11700;
    public const int XingYuXinYuanRewardItem = 11800;
    public const int TipAcRedBag = 11900;
    public const int CoinSCSelectCardItem = 12000;
    /// <summary>
    /// 13001 and 13002 start one above 13000, while the entries after them use the round hundreds
    /// 13100–13300.
    /// </summary>
    public const int CombatPetCopySceneItem = 13001;
    public const int CombatPetEquipStarUpgradeItem = 13002;
    public const int AcWGQiBaoAwItem = 13100;
    public const int ZhanJiaCSRewardItem = 13200;
    public const int XingyunRewardItem = 13300;
    /// <summary>
    /// From here on the step between groups widens to a thousand or a hundred, such as 14000,
    /// 15000–15003 and 15100–15101.
    /// </summary>
    public const int CombatPetCompoundItem = 14000;
    public const int JiLingTreeItem = 15000;
    public const int JiLingMapItem = 15001;
    public const int JiLingJingJieCostItem = 15002;
    public const int JiLingMapTipsItem = 15003;
    public const int ZhuHunItem = 15100;
    public const int ZhuHunCostItem = 15101;
    public const int DiamondCuiLian = 15201;
    public const int DiamondCuiLianItem = 15202;
    public const int DiamondGongZhenItem = 15203;
    public const int ShenZhiJingItem = 15301;
    public const int IapGiftItem = 15401;
    public const int ZhuShenPianCItem = 15501;
    public const int GrowGiftItem = 16000;
    public const int ShenWangDianConsumeCItem = 17000;
    public const int ShenWangDianUpConsumeCItem = 17001;
    public const int ShenWangDianheroDebris = 17002;
    public const int TianJiBaoHeItem = 17003;
    /// <summary>
    /// The 18000 block holds 18001–18003.
    /// </summary>
    public const int XingYuTuStarItem = 18001;
    public const int XingYuRewardItem = 18002;
    public const int BlackCardItem = 18003;
    public const int BaiWanJiJieItem = 19000;
    public const int CollectSuitItem = 20000;
    public const int ActivityPrayItem = 20100;
    public const int ActivityPrayShowItem = 20101;
    public const int JuBaoItem = 22000;
    /// <summary>
    /// 22010 sits ten above 22000. No two constants in this table share a value, so a new ID should
    /// take a free number, usually the next unused one in its feature's block.
    /// </summary>
    public const int OfflineCompetionItem = 22010;
#endregion
}
